/*
 * For its first second, timed by its own clock, the object springs toward position and angle with
 * a 0.2 s smooth time. For the next two seconds it flies at v along the way it faces, and then it
 * destroys itself.
 */
using UnityEngine;

public class killer_9 : MonoBehaviour
{
    public float angle;
    public Vector2 position;
    public float v;
    private float velocityE;
    private Vector2 velocity;
    private float timmer;

    // Update is called once per frame
    void Update()
    {
        timmer += Time.deltaTime;
        if (timmer < 1)
        {
            transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, position.x, ref velocity.x, 0.2f), Mathf.SmoothDamp(transform.position.y, position.y, ref velocity.y, 0.2f), 0);
            transform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDampAngle(transform.localEulerAngles.z, angle, ref velocityE, 0.2f));
        }
        else if (timmer < 3)
        {
            // Adding 90 to z makes a z of 0 fly along +y; with z = 90 the step is (-v, 0) per
            // second.
            transform.position += new Vector3(v * Mathf.Cos(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad)), v * Mathf.Sin(((transform.localEulerAngles.z + 90) * Mathf.Deg2Rad))) * Time.deltaTime;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
