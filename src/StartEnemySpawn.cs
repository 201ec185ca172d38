using UnityEngine;

public class StartEnemySpawn : MonoBehaviour
{
    public GameObject[] cars;
    private int carNo;


    void Start()
    {
        // Range max is exclusive: index 0–13, so cars needs 14 entries.
        carNo =Random.Range(0,14);
        Vector3 creatSpawnPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        Instantiate(cars[carNo], creatSpawnPos, transform.rotation);
        // One-shot spawner removes itself after placing a car.
        Destroy(this.gameObject);
    }

   
}
