/*
 * Drives the player body from one-frame input flags set through the static Jump, Down, Left and
 * Right methods. Each Update applies fixed velocities while the game is not stopped, nudges tilt
 * back toward upright, clamps spin and clears the flags. A killer-tagged collision stops the game
 * and freezes the body.
 */
using UnityEngine;

public class Dino_2 : MonoBehaviour
{
    public static bool isJump;
    public static bool isDown;
    public static bool isLeft;
    public static bool isRight;
    public Rigidbody2D rigi;



    // Update is called once per frame
    void Update()
    {
        // Tilt beyond 10 degrees either way is pushed back by one unit of angular velocity per
        // frame.
        if (CheckAngle(transform.localEulerAngles.z) > 10)
        {
            rigi.angularVelocity += -1;
        }
        if (CheckAngle(transform.localEulerAngles.z) < -10)
        {
            rigi.angularVelocity += 1;
        }
        // Opposite inputs set together cancel, since each branch requires the other flag unset.
        if (isLeft&&!isRight&&!PlayerControler.isStop)
        {
            rigi.velocity = new Vector2(-15, rigi.velocity.y);
            rigi.angularVelocity += 1;
        }
        if (isRight&&!isLeft && !PlayerControler.isStop)
        {
            rigi.velocity = new Vector2(15, rigi.velocity.y);
            rigi.angularVelocity += -1;
        }
        if (isJump&&!isDown && !PlayerControler.isStop)
        {
            rigi.velocity = new Vector2(rigi.velocity.x, 15);
            rigi.angularVelocity += -1;
        }
        if (isDown&&!isJump && !PlayerControler.isStop)
        {
            rigi.velocity = new Vector2(rigi.velocity.x, -15);
            rigi.angularVelocity += 1;
        }
        
        // Once stopped, simulation is switched off and the else branch below zeroes any leftover
        // motion.
        if (PlayerControler.isStop)
        {
            rigi.simulated = false;
        }
        if (rigi.simulated)
        {
            MySystem.dinoPosition = transform.position;
        }
        else
        {
            rigi.velocity = Vector3.zero;
            rigi.angularVelocity = 0;
        }


        if (rigi.angularVelocity > 10)
        {
            rigi.angularVelocity = 10;
        }
        if (rigi.angularVelocity < -10)
        {
            rigi.angularVelocity = -10;
        }
        // Flags last a single frame, so callers must set them again every frame to keep moving.
        isJump = false;
        isDown = false;
        isLeft = false;
        isRight = false;
    }
    public static void Jump() { isJump = true; }
    public static void Down() { isDown = true; }
    public static void Left() { isLeft = true; }
    public static void Right() { isRight = true; }
    public float CheckAngle(float value)
    {
        // Maps 0 to 360 onto -180 to 180: 350 gives 170, then -10; 30 gives -150, then 30.
        float angle = value - 180;
        if (angle > 0)
        {
            return angle - 180;
        }
        return angle + 180;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "killer")
        {

            if (! (Input.GetKey("o") && Input.GetKey("p")))
            {

                PlayerControler.isStop = true;
                PlayerControler.stopSound.Play();
                rigi.simulated = false;
            }
        }
    }
}
