/*
 * Destroys entering objects tagged Enemy2, Skills, 50kr or IettEnemy, reading each tag through the
 * object's BoxCollider.
 */
using UnityEngine;

public class EnemyDestroyer2 : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<BoxCollider>().tag == "Enemy2" || col.GetComponent<BoxCollider>().tag == "Skills" || col.GetComponent<BoxCollider>().tag == "50kr" || col.GetComponent<BoxCollider>().tag == "IettEnemy")
        {
            Destroy(col.gameObject);
        }
    }
}
