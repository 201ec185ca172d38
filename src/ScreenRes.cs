/*
 * Fixes the main camera aspect at 0.6 and disables screen sleep.
 */
using UnityEngine;

public class ScreenRes : MonoBehaviour
{

    private void Awake()
    {
        Camera.main.aspect = 0.6f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

}
