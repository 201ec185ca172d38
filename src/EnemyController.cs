/*
 * Once the camera's Play flag is set, moves the object along its local down axis at ui.sp/2 + 4
 * units per second; for example, sp 40 gives 24.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public CameraAnm cman;
    public uiManager ui;
    void Start()
    {
        cman = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraAnm>();
        ui = GameObject.FindGameObjectWithTag("ui").GetComponent<uiManager>();
    }
    void FixedUpdate()
    {
        if (cman.Play == true) {

            transform.Translate(Vector3.down *Time.deltaTime *((ui.sp/2)+4) );
        }
    }
}
