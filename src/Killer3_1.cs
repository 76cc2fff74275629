/*
 * Drives a falling projectile aimed at the object named Dino. Start shifts it sideways at random
 * and derives a horizontal speed toward Dino. Update moves it by hand above height 10 and pushes
 * its Rigidbody2D below that. FixedUpdate leaves a trail of pi copies, and touching ground ends it
 * in a burst of rocks. The static PlayerControler.isStop flag halts the movement and the trail and
 * turns physics off.
 */
using UnityEngine;

public class Killer3_1 : MonoBehaviour
{
    private float sx;
    private float x, y;
    public GameObject pi;
    public GameObject rocks;
    public Rigidbody2D r;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload of Random.Range excludes 30, so the offset is a whole number from -30
        // to 29.
        transform.position = new Vector2(transform.position.x + Random.Range(-30, 30), transform.position.y);
        // Example: with Dino at x 50 and this object at 10, sx is 800; Update divides by 100, so
        // it drifts 8 units per second.
        sx = (GameObject.Find("Dino").transform.position.x - transform.position.x) * 20;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < 10)
        {
            // Below height 10, the last manual x and y become a force; the
            // deltaTime/fixedDeltaTime factor scales it to the length of this frame.
            r.AddForce(new Vector2(100 * x,100 * y) * (Time.deltaTime / Time.fixedDeltaTime));
        }else if(!PlayerControler.isStop)
        {
            x = sx / 100;
            y = -5;
            transform.position = new Vector2(transform.position.x + x * Time.deltaTime, transform.position.y + y * Time.deltaTime);
        }
        if (transform.position.y < -100)
        {
            Destroy(this.gameObject);
        }
        if (PlayerControler.isStop)
        {
            // Turning off simulation freezes the body while isStop holds; nothing here turns it
            // back on.
            r.simulated = false;
        }
    }
    private void FixedUpdate()
    {
        if (!PlayerControler.isStop)
        {
            Instantiate(pi,new Vector2(transform.position.x + Random.Range(-0.33f,0.33f), transform.position.y + Random.Range(-0.33f, 0.33f)), transform.rotation);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "ground")
        {
            PlayerControler.hitSound.Play();
            MainCamera.shake = 0.1f;
            // Three rocks scatter within 0.66 units before the object is destroyed.
            Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
            Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
            Instantiate(rocks, new Vector2(transform.position.x + Random.Range(-0.66f, 0.66f), transform.position.y + Random.Range(-0.66f, 0.66f)), transform.rotation);
            Destroy(gameObject);
        }
    }

}
