using UnityEngine;

public class Killer_6 : MonoBehaviour
{
    private float time = 1.6f;//预警时间
    private bool b = true;//子弹音效
    public float angle;//角度
    public Collider2D c;//子弹碰撞体
    // Start is called before the first frame update
    void Start()
    {
        // Only positive angles get the extra 180, so 30 becomes 210; zero and negative angles stay
        // as they are.
        if (angle > 0) { angle += 180; }
        transform.localEulerAngles = new Vector3(0, 0, angle);
        transform.position = GameObject.Find("BossCenter").transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        // Counting down from 1.6, the collider is live only from 0.4 s to 1.0 s after spawn; the
        // first 0.4 s is the warning.
        if (time < 1.2 && time > 0.6)
        {
            MainCamera.shake = 0.1f;
            c.enabled = true;
            // b keeps the sound to one play per bullet.
            if (b)
            {
                PlayerControler.hitSound_2.Play();
                b = false;
            }
        }
        else
        {
            c.enabled = false;
        }
        if (time < 0)
        {
            Destroy(this.gameObject);
        }
    }
}
