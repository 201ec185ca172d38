using UnityEngine;

public class BuildingsMove : MonoBehaviour
{
    public CameraAnm cman;
    public uiManager ui;
    // Start is called before the first frame update
    void Start()
    {        
        cman = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraAnm>();
        ui = GameObject.FindGameObjectWithTag("ui").GetComponent<uiManager>();        
    }

    // Update is called once per frame
    void Update()
    {
        if (cman.Play == true)
        {
            // Scrolls upward along local Y at half the shared speed plus 3 units per second, e.g.
            // sp 10 gives 8 units/s; frame-rate independent via deltaTime.
            transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime * (ui.sp/2+3));
        }
    }
}
