using UnityEngine;

public class killer_5 : MonoBehaviour
{
    public float angle;//角度
    public float speed;//速度
    // Start is called before the first frame update
    void Start()
    {
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    // Update is called once per frame
    void Update()
    {
        if (!PlayerControler.isStop)
        {
            // The +90 makes an angle of 0 move straight up: cos 90° is 0 and sin 90° is 1.
            transform.position += new Vector3(speed * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), speed * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))) * Time.deltaTime;
        }
        // This runs even while isStop holds the object still.
        if (Mathf.Abs(transform.position.x) > 1000 || Mathf.Abs(transform.position.y) > 1000)
        {
            Destroy(this.gameObject);
        }
    }
}
