/*
 * Spawns either the first or second prefab, picked at random, at this object's position.
 */
using UnityEngine;

public class SkillOrMoney : MonoBehaviour
{
    public GameObject[] SkilOrMoney;
    private int no;

    

    void Start()
    {

        no = Random.Range(0,2);
        Instantiate(SkilOrMoney[no], transform.position, transform.rotation);
        
       
    }

   
}
