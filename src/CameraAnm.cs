/*
 * Runs the intro and makes the camera follow the Dizo. Each frame it finds the Dizo by tag and
 * shifts the camera height toward it. When the Dizo's start flag is set, it plays the police and
 * Dizo intro. Once the Dizo reaches running_anim, it turns on Play, the flag the other scripts
 * wait on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraAnm : MonoBehaviour
{
    public Animator CameraAn;
    public Animator PoliceAnim;
    public GameObject police;
    public Dizo dz;

    private Vector3 pos;
    public bool Play;
    /// <summary>
    /// Counter that lets Play be set true only on the first running frame; it stops at 1.
    /// </summary>
    public int a;

    void Start()
    {
        CameraAn.SetBool("Play", false);
    }

    void Update()
    {
        dz = GameObject.FindGameObjectWithTag("Dizo").GetComponent<Dizo>();
        CameraPositionForDizo();
        // Read after the height shift, so next frame's shift starts from this clamped value; while
        // the Dizo stays high, the camera holds at 15.3 + 0.6 = 15.9.
        pos = transform.position;
        pos.y = Mathf.Clamp(pos.y, 0, 15.3f);
        if (dz.start == true)
        {
            PoliceAnim.SetBool("Playy", true);
            dz.anim.SetInteger("Sit2", -1);
            StartCoroutine(dizoanm());
            Debug.Log("Anim Oynuyor");
            dz.start = false;
        }
        if (dz.anim.GetCurrentAnimatorStateInfo(0).IsName("running_anim"))
        {
            CameraAn.SetBool("Play", true);
            Destroy(police, .2f);
            StartCoroutine(UnableCameraAnm());
            if (a != 1)
            {
                Play = true;
                a++;
            }

        }
    }

    IEnumerator dizoanm()
    {

        yield return new WaitForSeconds(.9f);
        dz.anim.SetInteger("AnimPar", 1);
    }
    IEnumerator UnableCameraAnm()
    {

        yield return new WaitForSeconds(1f);
        CameraAn.GetComponent<Animator>().enabled = false;
    }
    void CameraPositionForDizo()
    {
        if (dz.position.y >= 6.5f)
        {
            pos.y += 0.6f;
            pos.z = -16.31259f;
            transform.position = pos;

        }
        else if (dz.position.y < 6.5f && pos.y > 12.41f)
        {

            pos.y -= 0.6f;
            pos.z = -16.31259f;
            transform.position = pos;
        }
    }
}
