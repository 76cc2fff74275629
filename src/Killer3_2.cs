using UnityEngine;

public class Killer3_2 : MonoBehaviour
{
    private float a;
    public float max;
    public float min;
    public Animator anim;
    private float destroyTime;
    // Start is called before the first frame update
    void Start()
    {
        destroyTime = Random.Range(0.1f,0.5f);
        a = Random.Range(min, max + 1);
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("a" , a);
        destroyTime -= Time.deltaTime;
        if (destroyTime < 0 &&!PlayerControler.isStop)
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
    }
}
