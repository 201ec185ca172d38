/*
 * Destroys any object tagged Enemy2 that enters this trigger.
 */
using UnityEngine;

public class DestroyerStreet : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Enemy2")
        {
            Destroy(col.gameObject);
        }
    }  
}
