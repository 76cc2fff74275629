/*
 * Controls one of a boss's two hands, mirrored by isLeft. Each frame it runs one of three modes in
 * priority order: a bite while isBit differs from 114514, a sweeping wave while isWave is set, and
 * otherwise an eased hover at a rest point unless isBitTogether is set. Bit, Wave and BitTogether
 * only set these fields, so each mode starts on the next Update. OnCollisionStay2D records ground
 * contacts, which FixedUpdate turns into rocks during a wave, and FixedUpdate also bobs the rest
 * height on a 100-step cycle.
 */
using UnityEngine;

public class Killer_7 : MonoBehaviour
{
    public GameObject l1;//左手普通
    public GameObject l2;//左手卷起
    public GameObject r1;//右手普通
    public GameObject r2;//右手卷起
    public bool isLeft;
    /// <summary>
    /// Rest point the hover mode eases toward; Start sets it and FixedUpdate shifts its y.
    /// </summary>
    public Vector2 position;
    /// <summary>
    /// Smoothing time in seconds for the hover move.
    /// </summary>
    private float speed = 0.2f;
    private Vector2 velocity;//速度（横纵）
    /// <summary>
    /// SmoothDamp state for rotation, shared by every rotation ease in all modes.
    /// </summary>
    private float velocityE;//角速度
    /// <summary>
    /// Target x of a bite; the value 114514 means no bite is running, and a bite ends by writing it
    /// back.
    /// </summary>
    public float isBit;
    public bool isWave = false;//是否要突刺
    public bool isBitTogether = false;//一起攒人
    public GameObject rocks;
    /// <summary>
    /// Seconds into the current bite; it advances only in the bite branch and is reset when a bite
    /// ends, so each bite starts from 0.
    /// </summary>
    private float timmer;//时间戳
    /// <summary>
    /// Last ground contact point; Vector2.zero means none is pending.
    /// </summary>
    private Vector2 hitPoint;//落点
    /// <summary>
    /// Hand speed built up during a bite (x only) or a wave (both axes); it is reset to zero before
    /// each one starts moving.
    /// </summary>
    private Vector2 v_1;
    /// <summary>
    /// Set during the thrust and cleared once the impact rocks spawn, so a bite spawns them only
    /// once.
    /// </summary>
    private bool isRock = false;
    public Collider2D finger;//手指碰撞体
    /// <summary>
    /// Physics-step counter that drives the rest-height bob and limits the hit sound; it wraps at
    /// 100.
    /// </summary>
    private int timmer2 = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Only this side's normal sprite is switched on; the rest x is 18 for the left hand and
        // -18 for the right.
        if (isLeft)
        {
            l1.SetActive(true);
            position = new Vector2(18, 20);
        }
        else { r1.SetActive(true); position = new Vector2(-18, 20); }

        
    }

    // Update is called once per frame
    void Update()
    {
        if (isBit != 114514)
        {
            // Runs every frame of a bite: it curls the hand and disables the finger collider until
            // UnJuan.
            Juan();
            timmer += Time.deltaTime;
            if (isLeft)
            {
                
                if (timmer < 0.5)
                {   
                    // Aims from the rest column x 18, at height 20, toward x = isBit: the target
                    // is 180 plus atan((isBit - 18) / 20). Example: isBit 38 gives atan(1) = 45
                    // degrees, so the target z is 225.
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z,180 + Mathf.Atan((isBit - 18) / 20) * Mathf.Rad2Deg, ref velocityE, 0.2f));
                    v_1 = Vector2.zero;
                }
                else
                {
                    // From 0.5 s the hand thrusts along its rotated up axis (z + 90 degrees), its
                    // speed growing by 1000 per second, until it reaches y -3.
                    if(transform.position.y > -3) 
                    {
                        v_1.x += 1000 * Time.deltaTime;
                        transform.position += new Vector3(v_1.x * Mathf.Cos(((transform.localEulerAngles.z + 90)*Mathf.Deg2Rad)), v_1.x * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))) * Time.deltaTime
                            ;
                        isRock = true;
                    }
                    else
                    {
                        if(timmer < 1)
                        {
                            if (isRock)
                            {
                                // Rocks appear 6 units further along the same axis.
                                Instantiate(rocks, transform.position + new Vector3(6 * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), 6 * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))), Quaternion.Euler(Vector3.zero));
                                MainCamera.shake = 0.1f;
                                PlayerControler.hitSound.Play();
                                isRock = false;
                            }
                        }
                        else
                        {
                            // After one second the bite ends: the timer is reset, the hand
                            // uncurls, and isBit returns to 114514 so the hover resumes.
                            timmer = 0;
                            UnJuan();
                            isBit = 114514;
                        }
                    }
                }
            }
            else
            {
                if (timmer < 0.5)
                {
                    // Mirror of the left aim with the rest column at -18: isBit -38 gives atan(-1)
                    // = -45, so the target z is 135.
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 180 + Mathf.Atan((isBit + 18) / 20) * Mathf.Rad2Deg, ref velocityE, 0.2f));
                    v_1 = Vector2.zero;
                }
                else
                {
                    if (transform.position.y > -3)
                    {
                        v_1.x += 1000 * Time.deltaTime;
                        transform.position += new Vector3(v_1.x * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), v_1.x * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))) * Time.deltaTime
                            ;
                        isRock = true;
                    }
                    else
                    {
                        if (timmer < 1)
                        {
                            if (isRock)
                            {
                                Instantiate(rocks, transform.position + new Vector3(6 * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), 6 * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))), Quaternion.Euler(Vector3.zero));
                                MainCamera.shake = 0.1f;
                                PlayerControler.hitSound.Play();
                                isRock = false;
                            }
                        }
                        else
                        {
                            timmer = 0;
                            UnJuan();
                            isBit = 114514;
                        }
                    }
                }
            }
        }
        else if(isWave)
        {
            if (isLeft)
            {
                // Left-hand wave: while above 3 and right of 0, it eases to (30, 2.5). Below 3 it
                // sweeps left through three x bands, each changing v_1 differently, and the wave
                // ends once the hand is back above 3 left of 0.
                if(transform.position.y > 3 && transform.position.x > 0)
                {
                    transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, 30, ref velocity.x, 0.2f), Mathf.SmoothDamp(transform.position.y, 2.5f, ref velocity.y, 0.2f), 0);
                    v_1 = Vector2.zero;
                }
                else if(transform.position.y <= 3 && transform.position.x > 20) 
                {
                    // Right of 20: speeds up leftward and downward.
                    v_1.x -= 500 * Time.deltaTime;
                    v_1.y -= 150 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 150, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if (transform.position.y <= 3 && transform.position.x <= 20 && transform.position.x > -20)
                {
                    // Middle band: keeps accelerating left while the vertical speed turns upward.
                    v_1.x -= 300 * Time.deltaTime;
                    v_1.y += 150 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 150, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if (transform.position.y <= 3 && transform.position.x <= -20)
                {
                    // Past -20: the strong rightward gain brakes the leftward speed, and the
                    // upward gain lifts the hand back above 3.
                    v_1.x += 1500 * Time.deltaTime;
                    v_1.y += 200 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 150, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if (transform.position.y > 3 && transform.position.x < 0)
                {
                    // With isWave cleared, the hover branch eases the hand back to its rest point.
                    isWave = false;
                }
            }
            else
            {
                // The right hand mirrors the sweep: it eases to (-30, 2.5) turning toward 110
                // degrees, then sweeps right at 210 degrees.
                if(transform.position.y > 3 && transform.position.x < 0)
                {
                    transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, -30, ref velocity.x, 0.2f), Mathf.SmoothDamp(transform.position.y, 2.5f, ref velocity.y, 0.2f), 0);
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 110, ref velocityE, 0.15f));
                    v_1 = Vector2.zero;
                }
                else if (transform.position.y <= 3 && transform.position.x < -20)
                {
                    v_1.x += 500 * Time.deltaTime;
                    v_1.y -= 150 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 210, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if (transform.position.y <= 3 && transform.position.x >= -20 && transform.position.x < 20)
                {
                    v_1.x += 500 * Time.deltaTime;
                    v_1.y += 150 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 210, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if (transform.position.y <= 3 && transform.position.x >= 20)
                {
                    // Past 20, the large leftward gain brakes the sweep while the hand rises.
                    v_1.x -= 1500 * Time.deltaTime;
                    v_1.y += 200 * Time.deltaTime;
                    transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 210, ref velocityE, 0.3f));
                    transform.position += new Vector3(v_1.x, v_1.y) * Time.deltaTime;
                }
                else if(transform.position.y > 3 && transform.position.x > 0)
                {
                    isWave = false;
                }
            }

        }
        else if(!isBitTogether)
        {
            // Hover: eases to the bobbing rest point, tilted 210 degrees for the left hand and 150
            // for the right.
            transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, position.x, ref velocity.x, speed), Mathf.SmoothDamp(transform.position.y, position.y, ref velocity.y, speed),0);
            if (isLeft)
            {

                transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 210, ref velocityE, 0.2f));
            }
            else { transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDamp(transform.localEulerAngles.z, 150, ref velocityE, 0.2f)); }
        }

    }
    private void FixedUpdate()
    {
        // During a wave, turns at most one recorded ground contact per physics step into rocks;
        // the sound plays only when timmer2 is a multiple of 5, so steady contact does not play it
        // every step.
        if(hitPoint != Vector2.zero && isWave)
        {
            Instantiate(rocks, hitPoint, Quaternion.Euler(Vector3.zero));
            if (timmer2 % 5 == 0) { PlayerControler.hitSound.Play(); }
            hitPoint = Vector2.zero;
        }
        timmer2 += 1;
        // Rest-height bob: below step 40 it lowers by 0.02 per step while above 19; from step 50
        // to 89 it rises by 0.02 while below 21; the counter wraps at 100.
        if (timmer2 < 40 && position.y > 19) { position.y -= 0.02f; }
        else if (timmer2 >= 50)
        {
            if (timmer2 < 90 && position.y < 21) { position.y += 0.02f; }
            else if (timmer2 >= 100) { timmer2 = 0; }
        }
    }
    public void Bit(float x)
    {
        // Only stores the target; the bite begins on the next Update and overrides the wave and
        // the hover.
        isBit = x;
    }
    public void Wave()
    {
        isWave = true;
    }
    public void BitTogether()
    {
        // Stops the hover branch; nothing in this class clears the flag again.
        isBitTogether = true;
    }
    /// <summary>
    /// Plays the hit sound, shakes the camera, scatters three rocks within 0.66 units, then
    /// destroys the hand.
    /// </summary>
    public void Delete()
    {
        PlayerControler.hitSound.Play();
        MainCamera.shake = 0.1f;
        Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
        Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
        Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
        Destroy(gameObject);
    }
    private void Juan()
    {
        // The finger collider stays off while the hand is curled, that is, for the whole bite.
        finger.enabled = false;
        if (isLeft)
        {
            l2.SetActive(true);
            l1.SetActive(false);
        }
        else
        {
            r2.SetActive(true);
            r1.SetActive(false);
        }
    }
    private void UnJuan()
    {
        finger.enabled = true;
        if (isLeft)
        {
            l1.SetActive(true);
            l2.SetActive(false);
        }
        else
        {
            r1.SetActive(true);
            r2.SetActive(false);
        }
    }
    /// <summary>
    /// Any contact shakes the camera lightly; only ground contacts set hitPoint, to the first
    /// contact point, refreshed every physics step.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        if(collision.collider.tag == "ground")
        {
            hitPoint = collision.GetContact(0).point;
        }
        MainCamera.shake = 0.05f;
        
    }
}
