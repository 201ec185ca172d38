using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke uses the method name as a string, so renaming NextScene breaks this.
        Invoke("NextScene", 1);
    }

    void NextScene()
    {
        SceneManager.LoadScene("TrrekRun");
    }
}
