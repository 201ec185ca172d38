/*
 * Destroys this object when a collider enters whose BoxCollider is tagged Enemy or Enemy2.
 */
using UnityEngine;

public class TouchEnemyLambvs : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if(col.GetComponent<BoxCollider>().tag=="Enemy" || col.GetComponent<BoxCollider>().tag == "Enemy2")
        {
            Destroy(this.gameObject);

        }

    }
}
