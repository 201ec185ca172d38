using UnityEngine;

public class BuildingsMoveLeft : MonoBehaviour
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
            // Mirror of BuildingsMove: same speed formula (sp/2 + 3) but along local negative Y,
            // so both sides stay in step.
            transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * (ui.sp/2 + 3));
        }
    }
}
