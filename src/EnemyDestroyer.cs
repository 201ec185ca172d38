/*
 * Destroys any entering object whose tag is one of the listed obstacle or pickup tags and leaves
 * all other objects alone. Enemy2 and IettEnemy are not listed here, so objects with those tags
 * pass through this trigger untouched.
 */
using UnityEngine;

public class EnemyDestroyer : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        // Each tag is read through the entering object's BoxCollider, so that object must have
        // one. Skills, 50kr and 2x pickups are removed here along with the cars and barriers.
        if (col.GetComponent<BoxCollider>().tag == "SahinCar" || col.GetComponent<BoxCollider>().tag == "Doblos" || col.GetComponent<BoxCollider>().tag == "TaxiCar" || col.GetComponent<BoxCollider>().tag == "Enemy" || col.GetComponent<BoxCollider>().tag == "Skills" || col.GetComponent<BoxCollider>().tag == "50kr" || col.GetComponent<BoxCollider>().tag == "EnemyDolmus" || col.GetComponent<BoxCollider>().tag == "OrangeEnemyCar" || col.GetComponent<BoxCollider>().tag == "PoliceBarrier" || col.GetComponent<BoxCollider>().tag == "Barrier" || col.GetComponent<BoxCollider>().tag == "PoliceEnemy" || col.GetComponent<BoxCollider>().tag == "BlueEnemyCar" || col.GetComponent<BoxCollider>().tag == "EgoEnemyCar" || col.GetComponent<BoxCollider>().tag == "RedEnemyCar" || col.GetComponent<BoxCollider>().tag == "TrushEnemy" || col.GetComponent<BoxCollider>().tag == "TruckEnemy" || col.GetComponent<BoxCollider>().tag == "WhiteEnemyCar" || col.GetComponent<BoxCollider>().tag == "CementEnemy" || col.GetComponent<BoxCollider>().tag == "2x")
        {
            Destroy(col.gameObject);
        }
    }
}
