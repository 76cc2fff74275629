/*
 * Each physics step, eases the camera toward the target position and size set by other code, using
 * SmoothDamp with velocity fields that carry over between calls; scale follows size/10 and
 * orthographic size follows size. The object survives scene loads, and setting stop freezes all of
 * it.
 */
using UnityEngine;
public class MainCamera : MonoBehaviour
{
    public static float shake = 0;
    public float speed = 0.3f;
    public float size;
    public Camera c;
    public Vector2 position;
    private Vector2 velocity;//速度（横纵）
    private Vector2 velocity1;//大小（横纵）
    private float velocity2;//缩放
    public bool stop;
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    void FixedUpdate()
    {
        if (!stop) 
        {
            //平滑移动相机
            transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, position.x, ref velocity.x, speed), Mathf.SmoothDamp(transform.position.y, position.y, ref velocity.y, speed), -10);
            //相机放缩
            transform.localScale = new Vector3(Mathf.SmoothDamp(transform.localScale.x, size / 10, ref velocity1.x, speed), Mathf.SmoothDamp(transform.localScale.y, size / 10, ref velocity1.y, speed), 1);
            c.orthographicSize = Mathf.SmoothDamp(c.orthographicSize, size, ref velocity2, speed);
            //抖动
            if (shake > 0 && !Score.compeleted)
            {
                shake -= Time.deltaTime;
                // Jitter of up to half a unit per axis is added after smoothing, so the next
                // step's SmoothDamp starts from the shaken position while the static shake timer
                // runs down.
                transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), -10);
            }
        }
    }
}
