using UnityEngine;

public class DestroyerStreet : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        // Throws if the entering collider's object has no BoxCollider.
        if (col.GetComponent<BoxCollider>().tag == "Enemy2")
        {
            Destroy(col.gameObject);
        }
    }  
}
