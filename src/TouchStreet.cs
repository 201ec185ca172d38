/*
 * Destroys this object when a collider enters whose BoxCollider is tagged Enemy2.
 */
using UnityEngine;

public class TouchStreet : MonoBehaviour
{
    private void OnTriggerEnter(Collider colle)
    {
        if (colle.GetComponent<BoxCollider>().tag == "Enemy2")
        {
            Destroy(this.gameObject);

        }
    }
}
