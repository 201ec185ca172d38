/*
 * Sets the Animator integer "Crush" to 1 for one LateUpdate every 10 seconds and writes 0 on every
 * other frame.
 */
using UnityEngine;

public class DızoFCrash : MonoBehaviour
{
    public Animator fiatCrash;

    private float timer = 10f;

    private void start()
    {
        timer = 10f;
    }
    private void LateUpdate()
    {
        fiatCrash = GetComponent<Animator>();
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            fiatCrash.SetInteger("Crush", 1);
            timer = 10f;
        }
        else
        {
            fiatCrash.SetInteger("Crush", 0);
        }
    }
}
