/*
 * Controls the player's piece in the stage Boss enters with stage switch 2. StartUt starts a
 * FixedUpdate countdown that blinks de three times with sounds and then sets move. Update then
 * glides the piece to (0, 392) and hands it to physics. From then on, Update turns the flags
 * raised by the static Jump, Down, Left and Right calls into velocity, using the sign of sansG to
 * choose free movement or gravity pulling up or down, and clears the flags each frame. A hit from
 * a killer sets isDead, after which Update plays a timed death sequence.
 */
using UnityEngine;

public class Determination : MonoBehaviour
{
    public GameObject de;
    public GameObject kuang;
    public Rigidbody2D rigi;
    public float speed;
    public GameObject g;
    public GameObject r;
    public GameObject d;
    public GameObject d2;
    /// <summary>
    /// The sign picks the vertical mode: 0 moves freely up and down, positive pulls up and negative
    /// pulls down, with the opposite key giving a jump.
    /// </summary>
    public float sansG;
    bool move;
    bool start;
    Vector3 position;
    /// <summary>
    /// Static so callers can set them through Jump, Down, Left and Right without a reference;
    /// Update clears them each frame, so a held key must be reported again each frame.
    /// </summary>
    static bool isDown;
    static bool isJump;
    static bool isLeft;
    static bool isRight;
    /// <summary>
    /// Jump timer: reset to 0 on landing; a jump lasts while it is under 0.4 s, and setting it to
    /// 10 while airborne blocks a new jump until the next landing.
    /// </summary>
    float timmer2;
    public bool isDead;
    /// <summary>
    /// Seconds into the death sequence, pushed to 5 and then 10 to mark the first two phases as
    /// done.
    /// </summary>
    float deadCount;
    bool isOnGround;
    void Update()
    {
        if (move)
        {
            // Moves a fixed fraction of the start offset per second, so the glide takes about 0.2
            // s whatever the distance.
            transform.position+= (new Vector3(0, 392)-position)*5*Time.deltaTime;
            rigi.simulated = false;
            // Stops once x has crossed 0 from whichever side it started on, snapping exactly to
            // the target and enabling physics.
            if (transform.position.x <= 0&&position.x>=0){
                transform.position = new Vector3(0, 392);
                move = false;
                start = true;
                rigi.simulated = true;
            }
            if (transform.position.x >= 0 && position.x <= 0)
            {
                transform.position = new Vector3(0, 392);
                move = false;
                rigi.simulated = true;
                start = true;
            }
        }
        else
        {
            if (start&&!isDead)
            {
                // Holding only one of left or right sets the horizontal speed; both or neither
                // zero it further down.
                if (isLeft && !isRight&&!PlayerControler.isStop)
                {
                    rigi.velocity = new Vector2(-speed, rigi.velocity.y);
                }
                if (isRight && !isLeft && !PlayerControler.isStop)
                {
                    rigi.velocity = new Vector2(speed, rigi.velocity.y);
                }

                if (isJump && !isDown && !PlayerControler.isStop)
                {
                    // With gravity pulling up, the up key just accelerates that way, and doing so
                    // in the air blocks a jump until landing.
                    if (sansG > 0)
                    {
                        rigi.velocity += new Vector2(0, 100 * Time.deltaTime);
                        if (!isOnGround)
                        {
                            timmer2 = 10;
                        }
                    }
                    else if (sansG < 0)
                    {
                        timmer2 += Time.deltaTime;
                        // A jump away from gravity holds speed for 0.4 s after the last landing,
                        // then gravity takes over.
                        if (timmer2 < 0.4f)
                        {
                            rigi.velocity = new Vector2(rigi.velocity.x, speed);
                            isOnGround = false;
                        }
                        else
                        {
                            rigi.velocity += new Vector2(0, -100 * Time.deltaTime);
                        }

                    }
                    else
                    {
                        // With sansG at 0, the piece moves straight up at speed.
                        rigi.velocity = new Vector2(rigi.velocity.x, speed);
                    }
                }
                if (isDown && !isJump && !PlayerControler.isStop)
                {
                    if (sansG > 0)
                    {
                        timmer2 += Time.deltaTime;
                        if (timmer2 < 0.4f)
                        {
                            rigi.velocity = new Vector2(rigi.velocity.x, -speed);
                            isOnGround = false;
                        }
                        else
                        {
                            rigi.velocity += new Vector2(0, 100 * Time.deltaTime);
                        }
                    }
                    else if (sansG < 0)
                    {
                        rigi.velocity += new Vector2(0, -100 * Time.deltaTime);
                        if (!isOnGround)
                        {
                            timmer2 = 10;
                        }
                    }
                    else
                    {
                        rigi.velocity = new Vector2(rigi.velocity.x, -speed);
                    }
                }
                if ((isRight && isLeft) || (!isRight && !isLeft))
                {
                    rigi.velocity = new Vector2(0, rigi.velocity.y);
                }
                // No vertical key, or both, lets gravity act; in the free mode vertical velocity
                // is zeroed so the piece stops.
                if ((isJump && isDown) || (!isJump && !isDown))
                {
                    if (sansG > 0)
                    {
                        rigi.velocity += new Vector2(0, 100 * Time.deltaTime);
                        if (!isOnGround)
                        {
                            timmer2 = 10;
                        }
                    }
                    else if (sansG < 0)
                    {
                        rigi.velocity += new Vector2(0, -100 * Time.deltaTime);
                        if (!isOnGround)
                        {
                            timmer2 = 10;
                        }
                    }
                    else
                    {
                        rigi.velocity = new Vector2(rigi.velocity.x, 0);
                    }
                }
                if (PlayerControler.isStop)
                {
                    rigi.simulated = false;
                }
                if (rigi.simulated)
                {
                    // Stores the position 2.5 below and to the left of this transform; Boss adds
                    // the 2.5 back when it places this object.
                    MySystem.dinoPosition = transform.position - new Vector3(2.5f, 2.5f) ;
                }
                else
                {
                    rigi.velocity = Vector3.zero;
                    rigi.angularVelocity = 0;
                }
                // The flags are consumed here, so each frame needs fresh input.
                isJump = false;
                isDown = false;
                isLeft = false;
                isRight = false;
            }
            else if(start)
            {
                MySystem.stop = true;
                deadCount += Time.deltaTime;
                rigi.simulated = false;
                // First death frame: freezes the camera, parents this object to it, moves the
                // camera to (600, 600), shows r and hides g, then jumps deadCount to 5 so this
                // branch runs once.
                if (deadCount < 5)
                {
                    GameObject.Find("Main Camera").GetComponent<MainCamera>().stop = true;
                    transform.SetParent(GameObject.Find("Main Camera").transform);
                    GameObject.Find("Main Camera").transform.position = new Vector3(600, 600, -10);
                    r.SetActive(true);
                    g.SetActive(false);
                    deadCount = 5;
                }
                else if (deadCount>6&&deadCount<10)
                {
                    // About a second later, d replaces r and ut_dead_2 plays once; deadCount jumps
                    // to 10.
                    r.SetActive(false);
                    g.SetActive(false);
                    d.SetActive(true);
                    PlayerControler.ut_dead_2.Play();
                    deadCount = 10;
                }
                else if (deadCount > 11&&isDead2)
                {
                    // isDead2 makes this phase run once, about a second after the last: d2
                    // replaces d and ut_dead plays.
                    isDead2 = false;
                    deadCount += Time.deltaTime;
                    d.SetActive(false);
                    PlayerControler.ut_dead.Play();
                    d2.SetActive(true);
                    
                }else if (deadCount > 12)
                {
                    // After one more second, the game is marked stopped.
                    PlayerControler.isStop = true;
                }
            }
        }
    }
    /// <summary>
    /// Intro step counter; 999 keeps the intro idle until StartUt resets it to 0, and it stops
    /// counting after 30.
    /// </summary>
    int timmer = 999;
    bool isDead2 = true;
    private void FixedUpdate()
    {
        if (timmer <= 30)
        {
            

            // Steps 0, 7 and 14 hide de with a sound and steps 3, 10 and 17 show it again, one
            // blink every seven fixed steps; step 21 starts the glide.
            if (timmer == 0)
            {
                PlayerControler.ut_start_1.Play();
                de.SetActive(false);
            }
            if (timmer == 3)
            {
                de.SetActive(true);
            }
            if (timmer == 7)
            {
                PlayerControler.ut_start_1.Play();
                de.SetActive(false);
            }
            if (timmer == 10)
            {
                de.SetActive(true);
            }
            if (timmer == 14)
            {
                PlayerControler.ut_start_1.Play();
                de.SetActive(false);
            }
            if (timmer == 17)
            {
                de.SetActive(true);
            }
            if (timmer == 21)
            {
                PlayerControler.ut_start.Play();
                move = true;
            }


            timmer++;
        }
    }
    public void StartUt()
    {
        // Clearing start keeps input off until the glide finishes.
        timmer = 0;
        move = false;
        position = transform.position;
        start = false;
    }
    public void Open()
    {
        kuang.GetComponent<Kuang>().Open();
    }
    public void Close()
    {
        // Takes the current point as the glide's start, so the piece slides back to (0, 392)
        // before input resumes.
        move = true;
        position = transform.position;
        kuang.GetComponent<Kuang>().Close();
    }
    public void ShouKuang(bool b)
    {
        kuang.SetActive(b);
    }
    public static void Jump() { isJump = true; }
    public static void Down() { isDown = true; }
    public static void Left() { isLeft = true; }
    public static void Right() { isRight = true; }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "killer")
        {
            
            // Holding both o and p at impact skips the death flag.
            if (!(Input.GetKey("o")&& Input.GetKey("p")))
            {
                isDead = true;
            }
        }
        if (collision.collider.tag == "ground")
        {
            // Landing lets the next jump run its full 0.4 s.
            isOnGround = true;
            timmer2 = 0;
        }
    }
}
