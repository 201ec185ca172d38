/*
 * Spawns a decoration at this spot every 1.5 seconds while the camera's Play flag is on, picking
 * Decorate[0] unless the EnemySpawner has set randomDecorate to a nonzero value.
 */
using UnityEngine;

public class DecorateSpawner : MonoBehaviour
{
    public CameraAnm canm;
    public GameObject[] Decorate;
    public EnemySpawner enmsp;

    private int buildingNo;
    private float timer;
    private float delayTimer = 1.5f;

    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        if (canm.Play == true)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                if (enmsp.randomDecorate == 0)
                {
                    buildingNo = 0;
                    Instantiate(Decorate[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;
                }
                else
                {
                    // Integer Range excludes the top value, so indices run 1 to 9 and Decorate
                    // needs at least ten entries.
                    buildingNo = Random.Range(1, 10);
                    Instantiate(Decorate[buildingNo], transform.position, transform.rotation);
                    timer = delayTimer;
                    // Clears the request 0.7 seconds later, so later spawns go back to index 0
                    // unless it is set again.
                    Invoke("returnDecorate", 0.7f);
                }                
            }
        }
    }
    void returnDecorate()
    {
        enmsp.randomDecorate = 0;
    }
}
