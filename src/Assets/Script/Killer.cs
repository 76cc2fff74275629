/*
 * Sets up an obstacle with a random variant from min to max, enables the matching collider, places
 * it against the world scroll MySystem.x, and swaps it for rocks when another killer hits it.
 */
using UnityEngine;

public class Killer : MonoBehaviour
{
    private int a;
    public int max;
    public int min;
    public Animator anim;
    public PolygonCollider2D _1;
    public PolygonCollider2D _2;
    public PolygonCollider2D _3;
    public PolygonCollider2D _4;
    public PolygonCollider2D _5;
    public PolygonCollider2D _6;
    public GameObject rocks;
    private float x;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes its upper bound, hence max + 1 so max itself can be
        // picked.
        a = Random.Range(min, max + 1);
        this.x = GameObject.Find("groundSummon").GetComponent<groundSummon>().xx;
        anim.SetFloat("a", a);
        // Only a from 1 to 6 enables a collider; any other value leaves all six as they are.
        switch (a)
        {
            case 1:
                _1.enabled = true;
                break;
            case 2:
                _2.enabled = true;
                break;
            case 3:
                _3.enabled = true;
                break;
            case 4:
                _4.enabled = true;
                break;
            case 5:
                _5.enabled = true;
                break;
            case 6:
                _6.enabled = true;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Screen x is the spawn x minus the scroll, so as MySystem.x grows the obstacle slides
        // left.
        transform.position = new Vector2(x - MySystem.x, transform.position.y);
        if (transform.position.x < -50)
        {
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "killer")
        {
            Instantiate(rocks, new Vector2(transform.position.x, transform.position.y), transform.rotation);
            Destroy(gameObject);
        }
    }
}
