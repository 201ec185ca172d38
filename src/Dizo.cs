/*
 * Runs the player in a lane runner. Each frame it clamps the position to x −6..6 and y 0..15,
 * moves a swipe lane change one step, and turns arrow keys and one-finger swipes into sideways
 * moves, jumps and slides. Physics callbacks set isGrounded, which gates jumping, and trigger
 * contacts end the game or collect pickups. The swipe method sets oldpos and the lane flags, and
 * Update then moves toward the target. A slide shrinks the capsule to height 1, and coroutines
 * restore it to 8. When the static restart is 1, Start begins play at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dizo: MonoBehaviour
{
    /// <summary>
    /// Its Play flag must be true for any swipe to act.
    /// </summary>
    public CameraAnm cmranm;
    public bool isGrounded;
    /// <summary>
    /// Static, so its value belongs to the class rather than to this object; Start reads it and
    /// sets it back to 0.
    /// </summary>
    public static int restart = 0;
    public Rigidbody rb;
    /// <summary>
    /// Working copy of the transform position, refreshed at the top of every Update and read by
    /// swipe() to choose lane-change targets.
    /// </summary>
    public Vector3 position;
    public uiManager ui;
    public Animator anim;
    public audioManager am2;
    /// <summary>
    /// Swipe limits: a touch counts only if it lasts less than maxTime seconds and moves more than
    /// minSwipeDist screen pixels.
    /// </summary>
    public float maxTime;
    public float minSwipeDist;
    private float startTime, endTime;
    private Vector3 startPos, endPos;
    private float swipeDistance, swipeTime;
    public CapsuleCollider capsl;
    public GameObject startButton;
    public admobreklam ar;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // startButton is found here before StartGame can run, so that StartGame has the object to
        // destroy.
        position = transform.position;
        startButton = GameObject.Find("StartGame");
        if (restart == 1)
        {
            StartGame();
            restart = 0;
            ar.reklamObjesi.Destroy();
        }
    }

    /// <summary>
    /// swipe() sets one flag and clears the other, so at most one lane change runs at a time.
    /// </summary>
    private bool rightLaneChange, leftLaneChange;

    public bool start;

    /// <summary>
    /// X position where the current lane change began; the target is oldpos plus or minus 6.
    /// </summary>
    private float oldpos;

    void Update()
    {
        position = transform.position;
        // Moves made later in this frame may carry x past the edge, for example 6 + 1.2 = 7.2. The
        // next frame's clamp pulls it back to 6.
        position.x = Mathf.Clamp(position.x, -6f, 6f);
        position.y = Mathf.Clamp(position.y, 0f, 15f);
        transform.position = position;

        // Swipe lane change in steps of 1.2 per frame: from 0 it reaches 6 after five frames (1.2,
        // 2.4, 3.6, 4.8, 6.0), then the flag clears. A change begun between lanes stops at the road's
        // edge at the latest, as its target is kept on the road.
        if ((position.x != oldpos + 6f) && (rightLaneChange == true))
        {
            position.x = position.x + 1.2f;
            transform.position = position;
            if (position.x >= Mathf.Clamp(oldpos + 6f, -6f, 6f))
            {
                rightLaneChange = false;
            }
        }
        if ((position.x != (oldpos - 6f)) && (leftLaneChange == true))
        {
            position.x = position.x - 1.2f;
            transform.position = position;
            if (position.x <= Mathf.Clamp(oldpos - 6f, -6f, 6f))
            {
                leftLaneChange = false;
            }
        }

        // While an arrow key is held, the player moves 1.2 units every frame, not scaled by
        // Time.deltaTime and not tied to lanes. Each animator parameter rests at 1 and takes its
        // own action value: LeftAnim 2, RightAnim 3, JumpAnim 4, SlideAnim 5.
        if (Input.GetKey("left"))
        {
            anim.SetInteger("LeftAnim", 2);
            position.x = position.x - 1.2f;
            transform.position = position;
        }
        else
        {
            anim.SetInteger("LeftAnim", 1);
        }
        if (Input.GetKey("right"))
        {
            anim.SetInteger("RightAnim", 3);
            position.x = position.x + 1.2f;
            transform.position = position;
        }
        else
        {
            anim.SetInteger("RightAnim", 1);
        }
        if (isGrounded == true)
        {
            if (Input.GetKey("up"))
            {
                anim.SetInteger("JumpAnim", 4);
                // The whole velocity is replaced, so any sideways or forward velocity drops to
                // zero. The capsule returns to full height 8 centred at 4.
                rb.velocity = new Vector3(0f, 14f, 0f);
                capsl.height = 8f;
                capsl.center = new Vector3(0f, 4f, 0f);
            }
            else
            {
                anim.SetInteger("JumpAnim", 1);
            }
        }
        // Each frame the key is held starts two more coroutines. For a single tap, the capsule
        // shrinks at 0 s and again at 0.12 s, then is restored at 0.5 s and 0.62 s.
        if (Input.GetKey("down"))
        {
            capsl.height = 1f;
            anim.SetInteger("SlideAnim", 5);
            capsl.center = new Vector3(0f, 1f, 0f);
            StartCoroutine(slide());
            StartCoroutine(slide2());
            // In the air the slide drives the player down: at −80 when ui.sp is below 70 and at
            // −90 from 70 up. For example, sp 65 gives −80.
            if (isGrounded == false)
            {
                if (ui.sp < 70f)
                {
                    rb.velocity = new Vector3(0f, -80f, 0f);
                }
                else if (ui.sp >= 70f)
                {
                    rb.velocity = new Vector3(0f, -90f, 0f);
                }
            }
        }
        else
        {
            anim.SetInteger("SlideAnim", 1);
        }
        //Mobile

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                startTime = Time.time;
                startPos = touch.position;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                endTime = Time.time;
                endPos = touch.position;

                swipeDistance = (endPos - startPos).magnitude;
                swipeTime = endTime - startTime;

                if (swipeTime < maxTime && swipeDistance > minSwipeDist && !ui.gameOver)
                {
                    swipe();
                }
            }
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.CompareTag("ground"))
        {
            // Set on every physics step while touching a ground-tagged object, so landing makes
            // the player grounded again.
            isGrounded = true;

        }
    }
    void OnCollisionExit(Collision cols)
    {
        if (cols.gameObject.CompareTag("ground"))
        {
            isGrounded = false;
            anim.SetInteger("JumpAnim", 4);
            capsl.height = 8f;
            capsl.center = new Vector3(0f, 4f, 0f);
        }
    }
    void OnTriggerEnter(Collider coll)
    {


        // Each tag is read through the entering object's BoxCollider, so that object must carry
        // one. Any of these 18 tags sets ui.gameOver, which also stops later swipes. The chain
        // below maps 16 of them to ui.overAnim 0–15 in order. Enemy and Enemy2 reach the final
        // else, play the crash sound and leave overAnim unchanged.
        if (coll.GetComponent<BoxCollider>().tag == "Enemy" || coll.GetComponent<BoxCollider>().tag == "Enemy2" || coll.GetComponent<BoxCollider>().tag == "EnemyDolmus" || coll.GetComponent<BoxCollider>().tag == "OrangeEnemyCar" || coll.GetComponent<BoxCollider>().tag == "IettEnemy" || coll.GetComponent<BoxCollider>().tag == "PoliceBarrier" || coll.GetComponent<BoxCollider>().tag == "Barrier" || coll.GetComponent<BoxCollider>().tag == "PoliceEnemy" || coll.GetComponent<BoxCollider>().tag == "BlueEnemyCar" || coll.GetComponent<BoxCollider>().tag == "EgoEnemyCar" || coll.GetComponent<BoxCollider>().tag == "RedEnemyCar" || coll.GetComponent<BoxCollider>().tag == "TrushEnemy" || coll.GetComponent<BoxCollider>().tag == "TruckEnemy" || coll.GetComponent<BoxCollider>().tag == "WhiteEnemyCar" || coll.GetComponent<BoxCollider>().tag == "CementEnemy" || coll.GetComponent<BoxCollider>().tag == "Doblos" || coll.GetComponent<BoxCollider>().tag == "TaxiCar" || coll.GetComponent<BoxCollider>().tag == "SahinCar")
        {
            Debug.Log("Death");
            ui.gameOver = true;
            if (coll.GetComponent<BoxCollider>().tag == "EnemyDolmus")
            {

                am2.crash.Play();
                ui.overAnim = 0;

            }
            else if (coll.GetComponent<BoxCollider>().tag == "OrangeEnemyCar")
            {

                am2.crash.Play();
                ui.overAnim = 1;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "IettEnemy")
            {
                am2.crash.Play();
                ui.overAnim = 2;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "PoliceBarrier")
            {

                // Barrier-type hits (PoliceBarrier, Barrier, TrushEnemy) play poleCrash instead of
                // crash.
                am2.poleCrash.Play();
                ui.overAnim = 3;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "Barrier")
            {
                am2.poleCrash.Play();
                ui.overAnim = 4;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "PoliceEnemy")
            {

                am2.crash.Play();
                ui.overAnim = 5;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "BlueEnemyCar")
            {

                am2.crash.Play();
                ui.overAnim = 6;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "EgoEnemyCar")
            {

                am2.crash.Play();
                ui.overAnim = 7;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "RedEnemyCar")
            {

                am2.crash.Play();
                ui.overAnim = 8;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "TrushEnemy")
            {

                am2.poleCrash.Play();
                ui.overAnim = 9;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "TruckEnemy")
            {

                am2.crash.Play();
                ui.overAnim = 10;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "WhiteEnemyCar")
            {

                am2.crash.Play();
                ui.overAnim = 11;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "CementEnemy")
            {

                am2.crash.Play();
                ui.overAnim = 12;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "Doblos")
            {

                am2.crash.Play();
                ui.overAnim = 13;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "TaxiCar")
            {

                am2.crash.Play();
                ui.overAnim = 14;
            }
            else if (coll.GetComponent<BoxCollider>().tag == "SahinCar")
            {

                am2.crash.Play();
                ui.overAnim = 15;
            }
            else
            {
                am2.crash.Play();
            }
        }
        // The pickup checks are separate from the obstacle branch and run even after a crash. Each
        // 50kr adds 0.5, so three of them add 1.5.
        if ((coll.GetComponent<BoxCollider>().tag == "50kr"))
        {
            Destroy(coll.gameObject);
            am2.money.Play();
            ui.money = ui.money + 0.5f;
        }
        if ((coll.GetComponent<BoxCollider>().tag == "Skills"))
        {
            Destroy(coll.gameObject);
            am2.boing.Play();
            // The launch speed of 30 is over twice the normal jump speed of 14, and it also clears
            // sideways velocity.
            rb.velocity = new Vector3(0f, 30f, 0f);
        }
        if ((coll.GetComponent<BoxCollider>().tag == "2x"))
        {
            Destroy(coll.gameObject);
            ui.newScoreUpdate();
            am2.pop.Play();
        }
    }
    void swipe()
    {
        if (cmranm.Play == true) {
            // The dominant axis decides the swipe. A stroke of (80, −30) counts as a right swipe;
            // equal magnitudes fall through both branches and do nothing.
            Vector2 swipe = endPos - startPos;
            if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
            {
                Debug.Log("Horizontal swipe");
                if (swipe.x > 0)
                {
                    // No lane change is started from the edge lane in the direction of the swipe.
                    // oldpos records where the lane change began; a new one replaces any under way.
                    if (isGrounded == true && position.x != 6f)
                    {
                        anim.SetInteger("RightAnim", 3);
                    }
                    if (position.x != 6f)
                    {
                        rightLaneChange = true;
                        leftLaneChange = false;
                        oldpos = position.x;
                    }
                }
                if (swipe.x < 0)
                {
                    if (isGrounded == true && position.x != -6f)
                    {
                        anim.SetInteger("LeftAnim", 2);
                    }
                    if (position.x != -6f)
                    {
                        leftLaneChange = true;
                        rightLaneChange = false;
                        oldpos = position.x;
                    }
                }
            }
            else if (Mathf.Abs(swipe.x) < Mathf.Abs(swipe.y))
            {
                Debug.Log("Vertical swipe");
                // An upward swipe jumps only when grounded. A downward swipe slides even in the
                // air and then adds the speed-dependent drop.
                if (swipe.y > 0 && isGrounded)
                {
                    anim.SetInteger("JumpAnim", 4);
                    rb.velocity = new Vector3(0f, 14f, 0f);
                    capsl.height = 8f;
                    capsl.center = new Vector3(0f, 4f, 0f);
                }
                if (swipe.y < 0)
                {
                    capsl.height = 1f;
                    capsl.center = new Vector3(0f, 1f, 0f);
                    // This SlideAnim 5 lasts only until the next Update, which writes 1 whenever
                    // the down key is not held.
                    anim.SetInteger("SlideAnim", 5);
                    StartCoroutine(slide2());
                    StartCoroutine(slide());
                    if (isGrounded == false)
                    {
                        if (ui.sp < 70f)
                        {
                            rb.velocity = new Vector3(0f, -80f, 0f);
                        }
                        else if (ui.sp >= 70f)
                        {
                            rb.velocity = new Vector3(0f, -90f, 0f);
                        }
                    }
                }
            }
        }
    }

   /// <summary>
   /// Restores the full capsule 0.5 s after it starts. It does not reset SlideAnim, which Update
   /// handles.
   /// </summary>
   IEnumerator slide(){
    yield return new WaitForSeconds(0.5f);
    capsl.height = 8f;
    capsl.center = new Vector3(0f, 4f, 0f);
}
    /// <summary>
    /// Shrinks the capsule again after 0.12 s and schedules one more restore, 0.62 s after the
    /// first start.
    /// </summary>
    IEnumerator slide2()
    {
        yield return new WaitForSeconds(0.12f);
        anim.SetInteger("SlideAnim", 5);
        capsl.height = 1f;
        capsl.center = new Vector3(0f, 1f, 0f);
        StartCoroutine(slide());
    }
    public void StartGame()
    {
            start = true;
            // Removes the start button so it cannot be pressed a second time.
            ui.uselessChar();
            Destroy(startButton);
            am2.hey.Play();
        if (ar.reklamObjesi != null)
        {
            ar.reklamObjesi.Destroy();
        }
    }
}
