using UnityEngine;

public class WallMove : MonoBehaviour
{
    public CameraAnm cman;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up at Start so instantiated copies find the scene camera.
        cman= GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraAnm>();
    }

    // Update is called once per frame
    void Update()
    {
        
       

        if (cman.Play)
        {
            // 8 units per second along local x.
            transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * 8f, Space.Self);

        }

    }
}
