/*
 * Spawns building prefabs at this object's position on a countdown while the camera's Play flag is
 * set. The enemy spawner's random value picks which slice of the Building array to draw from, and
 * the spawn interval starts from a high-score tier and then shrinks during play.
 */
using UnityEngine;

public class buildingSpawner : MonoBehaviour
{

    public CameraAnm canm;
    public GameObject[] Building;
    int buildingNo;
    public float delayTimer = .8f;
    float timer;
    float delayTimer2 = 1.5f;
    float timer2;
    public EnemySpawner enmsp;
    // Start is called before the first frame update
    void Start()
    {
        // timer takes the inspector value of delayTimer before the tier below replaces it, so only
        // the first spawn uses that value.
        timer = delayTimer;
        timer2 = delayTimer2;
        // For example, a stored high score of 700 gives .7 s, 1200 gives .6 s, and 300 gives .8 s.
        if (PlayerPrefs.GetInt("highScore") >= 550 & PlayerPrefs.GetInt("highScore") < 1000)
        {
            delayTimer = .7f;
        }
        else if (PlayerPrefs.GetInt("highScore") >= 1000)
        {
            delayTimer = .6f;
        }
        else
        {
            delayTimer = .8f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canm.Play)
        {
            timer -= Time.deltaTime;
            timer2 -= Time.deltaTime;
            if (timer <= 0)
            {
                // Integer Random.Range excludes its upper bound: 1 picks 0–5, 0 picks 6–12, 2
                // picks 13–16 and 3 picks 17–20. Any other value leaves timer unreset, so the
                // check repeats every frame.
                if (enmsp.random == 1)
                {
                    buildingNo = Random.Range(0, 6);
                    Instantiate(Building[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;
                }
                else if (enmsp.random == 0)
                {
                    buildingNo = Random.Range(6, 13);
                    Instantiate(Building[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;
                }
                else if (enmsp.random == 2)
                {
                    buildingNo = Random.Range(13, 17);
                    Instantiate(Building[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;

                }
                else if (enmsp.random == 3)
                {
                    buildingNo = Random.Range(17, 21);
                    Instantiate(Building[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;
                    // After a value-3 building, enmsp.random is redrawn from 0–2 after 0.3 s.
                    Invoke("returnBuildRandom1", .3f);
                }

            }
            // Every 1.5 s the interval drops by .004 until it is below .36; from .8 that is 111
            // steps, about 166 s.
            if (delayTimer >= .36f)
            {
                if (timer2 <= 0f)
                {
                    delayTimer -= .004f;
                    timer2 = delayTimer2;
                }
            }



        }
    }
    void returnBuildRandom1()
    {
        enmsp.random = Random.Range(0, 3);
        enmsp.times = 5f;
    }



}
