using UnityEngine;

public class Ground : MonoBehaviour
{
    private int a;
    public int max;
    public int min;
    public Animator anim;
    private float x;
    // Start is called before the first frame update
    void Start()
    {
        a = Random.Range(min, max + 1);
        this.x = GameObject.Find("groundSummon").GetComponent<groundSummon>().x;
        anim.SetFloat("a", a);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector2(x - MySystem.x, transform.position.y);
        if (transform.position.x<-100 ||transform.position.x > 61|| !PlayerControler.isStart)
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        
    }
}
