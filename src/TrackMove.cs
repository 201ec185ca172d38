/*
 * Scrolls this renderer's texture vertically while play is on. The rate starts from a value picked
 * by the saved high score and rises slowly each frame until ui.sp reaches 100, after which it
 * stays fixed at 0.356.
 */
using UnityEngine;

public class TrackMove : MonoBehaviour
{
    

    private Renderer rend;
    private float offset;
    public CameraAnm cman;
    public float speed = 0.38f;
    float times;
    public uiManager ui;


    void Start()
    {
        if (PlayerPrefs.GetInt("highScore") >= 550 && PlayerPrefs.GetInt("highScore") < 1000)
        {
            speed = 0.205f;
        }
        else if (PlayerPrefs.GetInt("highScore") >= 1000)
        {
            speed = 0.224f;
        }
        else
        {
            speed = 0.156f;

        }

        offset = 0f;
        rend = GetComponent<Renderer>();
        rend.material.mainTextureOffset = new Vector2(0, 0);
        times = 0;
    }

    void Update()
    {
        if(cman.Play)
        {
            times += Time.deltaTime;
            if (ui.sp < 100f)
            {
                speed += 0.0000075f;

            }
            else if(ui.sp>=100f)
            {
                speed = 0.356f;
            }
            // The offset is total play time times the current speed rather than a running sum, so
            // any change in speed rescales the whole offset at once.
            offset = times * speed;
        rend.material.mainTextureOffset = new Vector2(0, offset);

        }

    }

  

}
