/*
 * Spawns car prefabs at this transform on a timer while the camera component reports play. Each
 * spawn takes its prefab index from one of two fixed sequences, and a coin flip picks which
 * sequence. Start sets the spawn delay from the saved high score, and each spawn shortens that
 * delay down to a floor. A separate five-second countdown re-rolls two public random values.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject[] cars;
    private int carNo;
    private int diziIndex;
   

    /// <summary>
    /// Entries are indexes into cars and reach 16, so cars needs at least 17 prefabs.
    /// </summary>
    private int[] dizi = { 1 ,9 ,3,4,0,1,2,11,4,5,12,8,6,7,13,11,14,6,8,10,15,14,16 };
    private int[] dizi1 = { 0, 1,2,3,4,5,6,7,8,9,10,11,12,4,13,15,10,8,1,5,6,15,14,16 };
    float timer;
    public float delayTimer = 3;
    public CameraAnm canm;
    public float times = 5f;

    public uiManager ui;
    public int random;
    public int randomDecorate;
    private int diziRand;
    void Start()
    {
        // timer copies the inspector delay before the code below overwrites delayTimer, so the
        // first spawn waits that value, 3 by default.
        timer = delayTimer;
        
        randomNumber();
        
        // The walk starts at a position from 0 to 19, and diziRand picks dizi (0) or dizi1 (1).
        diziIndex=Random.Range(0,20);
        diziRand = Random.Range(0, 2);
        if (PlayerPrefs.GetInt("highScore")>= 550 && PlayerPrefs.GetInt("highScore")<1000) {
            delayTimer = 2.5f;
        }
        else if(PlayerPrefs.GetInt("highScore")>=1000)
        {
            delayTimer = 2.2f;
        }
        else
        {
            delayTimer = 2.7f;

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canm.Play)
        {
            timer -= Time.deltaTime;
            times -= Time.deltaTime;
            if (times <= 0)
            {
                randomNumber();

            }
            if (timer <= 0)
            {
                if (diziRand == 0)
                {
                    carNo = dizi[diziIndex];
                    diziIndex++;
                    Instantiate(cars[carNo], transform.position, transform.rotation);
                }
                else
                {
                    carNo = dizi1[diziIndex];
                    diziIndex++;
                    Instantiate(cars[carNo], transform.position, transform.rotation);
                }

                // Past the last position, the walk jumps to a random start from 0 to 21 and picks
                // a sequence again.
                if (diziIndex >= dizi.Length)
                {
                    diziIndex = Random.Range(0,22);
                    diziRand = Random.Range(0, 2);
                }
                
                timer= delayTimer;
                // Each spawn trims 0.015 s. From 2.7 it takes about 87 spawns to drop below 1.4,
                // where the shrinking stops.
                if (delayTimer>=1.4f) {
                    delayTimer -= 0.015f;

                }

            }
        }
       
    }

    



    void randomNumber()
    {
        random = Random.Range(0,4);
        randomDecorate = Random.Range(0,2);
        times = 5f;
    }
}
