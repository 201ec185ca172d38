using UnityEngine;

public class sidewalkMove : MonoBehaviour
{
    Renderer rend;
    float offset = 0;
    public CameraAnm cman;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.material.mainTextureOffset = new Vector2(0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(cman.Play)
        {
            // Built from Time.time rather than added up, so after a pause the texture jumps ahead.
            offset = Time.time * 1.9f;
            rend.material.mainTextureOffset = new Vector2(0, offset);
        }
        
    }
}
