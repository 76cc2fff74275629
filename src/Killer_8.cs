/*
 * Runs a timed three-second strike. In the first second the object eases toward a target point and
 * angle. From 1 to 3 seconds it fires along its rotated up axis after a short wind-up, starting
 * its animation and three sounds once. After 3 seconds it destroys itself.
 */
using UnityEngine;

public class Killer_8 : MonoBehaviour
{
    public Animator anim;
    public float angle;
    public Vector2 position;
    private float velocityE;
    private Vector2 velocity;
    private float timmer;
    private bool isPlay = false;
    private float v;
    // Start is called before the first frame update
    void Start()
    {
        // Raises the target y by 400 and starts x at ten times the target x, so the object slides
        // in sideways; for example, position.x 2 starts at x 20.
        position.y += 400;
        transform.position = new Vector3(position.x * 10, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {

        timmer += Time.deltaTime;
        if (timmer < 1)
        {
            
            transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, position.x, ref velocity.x, 0.2f), Mathf.SmoothDamp(transform.position.y, position.y, ref velocity.y, 0.2f), 0);
            // SmoothDampAngle handles the 0/360 wrap that localEulerAngles.z can show.
            transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDampAngle(transform.localEulerAngles.z, angle, ref velocityE, 0.2f));
            // v starts at -200 and gains 1000 per second, so the object only begins moving about
            // 0.2 s into the strike phase.
            v = -200;
        }
        else if (timmer < 3)
        {
            v += 1000 * Time.deltaTime;
            if (v > 0)
            {
                transform.position += new Vector3(v * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), v * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))) * Time.deltaTime;
            }
            if (!isPlay)
            {
                anim.SetBool("a", true);
                isPlay = true;
                PlayerControler.ut_hit_1.Play();
                PlayerControler.ut_hit_2_1.Play();
                PlayerControler.ut_hit_2_2.Play();
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
