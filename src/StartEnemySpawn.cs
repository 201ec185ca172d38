/*
 * Spawns one random car from the first fourteen prefabs here, then destroys its own spawner
 * object.
 */
using UnityEngine;

public class StartEnemySpawn : MonoBehaviour
{
    public GameObject[] cars;
    private int carNo;


    void Start()
    {
        carNo =Random.Range(0,14);
        Instantiate(cars[carNo], transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

   
}
