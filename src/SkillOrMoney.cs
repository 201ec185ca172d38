using UnityEngine;

public class SkillOrMoney : MonoBehaviour
{
    public GameObject[] SkilOrMoney;
    private int no;

    

    void Start()
    {

        // Picks index 0 or 1, so the array needs at least two prefabs.
        no = Random.Range(0,2);
        Vector3 creatSpawnPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        Instantiate(SkilOrMoney[no], creatSpawnPos, transform.rotation);
        
       
    }

   
}
