/*
 * Moves this enemy down its local Y axis each physics step while the camera's Play flag is set,
 * using the speed held by the ui manager, and mutes its engine sound when play stops. Touching a
 * collider with one of the listed vehicle or barrier tags switches it to a slower speed.
 */
using UnityEngine;

public class quickEnemyController : MonoBehaviour
{
    public CameraAnm cman;
    public AudioSource cars;
    public uiManager ui;
    private bool fullSpeed = true; 

    // Start is called before the first frame update
    void Start()
    {
        // Both references are looked up by tag, so the scene needs objects tagged MainCamera and
        // ui with these components; any inspector assignment is overwritten.
        cman = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraAnm>();
        ui = GameObject.FindGameObjectWithTag("ui").GetComponent<uiManager>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (cman.Play)
        {
            if (fullSpeed)
            {
                // ui.sp is read every step, so changes to it take effect at once.
                transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * ui.sp);
            }
            else
            {
                // Reduced speed is half of ui.sp plus 4; with sp 20 that gives 14 units per
                // second.
                transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * (ui.sp /2f + 4));
            }
            cars.volume = .2f;
        }
        else
        {
            cars.volume = 0f;
        }
    }
    private void OnTriggerEnter(Collider cl)
    {
        // The other object's tag is compared against every listed vehicle and barrier tag.
        if (cl.GetComponent<BoxCollider>().tag == "SahinCar" || cl.GetComponent<BoxCollider>().tag == "Doblos" || cl.GetComponent<BoxCollider>().tag == "TaxiCar" || cl.GetComponent<BoxCollider>().tag == "Enemy"  || cl.GetComponent<BoxCollider>().tag == "Enemy2" || cl.GetComponent<BoxCollider>().tag == "EnemyDolmus" || cl.GetComponent<BoxCollider>().tag == "IettEnemy" || cl.GetComponent<BoxCollider>().tag == "PoliceBarrier" || cl.GetComponent<BoxCollider>().tag == "Barrier" || cl.GetComponent<BoxCollider>().tag == "PoliceEnemy" || cl.GetComponent<BoxCollider>().tag == "BlueEnemyCar" || cl.GetComponent<BoxCollider>().tag == "EgoEnemyCar" || cl.GetComponent<BoxCollider>().tag == "RedEnemyCar" || cl.GetComponent<BoxCollider>().tag == "TrushEnemy" || cl.GetComponent<BoxCollider>().tag == "TruckEnemy" || cl.GetComponent<BoxCollider>().tag == "WhiteEnemyCar" || cl.GetComponent<BoxCollider>().tag == "CementEnemy" || cl.GetComponent<BoxCollider>().tag == "OrangeEnemyCar")
        {
            // fullSpeed is never set back to true in this class, so the slowdown lasts for the
            // object's lifetime.
            fullSpeed = false;
        }
    }

}
