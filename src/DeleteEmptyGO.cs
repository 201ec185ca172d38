/*
 * Destroys its own object after 13 seconds, counting only while the game is not over and the
 * camera's Play flag is on, so the countdown pauses otherwise.
 */
using UnityEngine;

public class DeleteEmptyGO : MonoBehaviour
{
    private float timer = 13f;
    private uiManager ui;
    private CameraAnm cmn;

    private void Awake()
    {
        ui = GameObject.FindGameObjectWithTag("ui").GetComponent<uiManager>();
        cmn = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraAnm>();
    }

    private void LateUpdate()
    {
        if (ui.gameOver == false && cmn.Play == true)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
