/*
 * Keeps the zipticikti source at 0.1 volume until the camera component reports play, then holds it
 * at full volume, set again every frame.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{

    public AudioSource zipticikti;
    public AudioSource money;
    public AudioSource boing;
    public AudioSource hey;
    public AudioSource crash;
    public AudioSource poleCrash;
    public AudioSource cantBuy;
    public AudioSource bought;
    public AudioSource pop;
    public CameraAnm cnm;

    void Start()
    {
        zipticikti.volume = 0.1f;
    }

    void LateUpdate()
    {
        if (cnm.Play)
        {
            zipticikti.volume = 1;

        }
    }
}
