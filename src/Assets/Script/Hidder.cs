/*
 * Moves its object sideways with speed growing by adspeed every frame, so motion accelerates;
 * right picks the direction, and passing x 100 destroys it.
 */
using UnityEngine;

public class Hidder : MonoBehaviour
{
    public float adspeed;
    public bool right;
    float speed;
    // Update is called once per frame
    void Update()
    {
        speed += adspeed;
        if (right)
        {
            transform.position += Vector3.right*Time.deltaTime*speed;
        }
        else
        {
            transform.position -= Vector3.right * Time.deltaTime * speed;
        }
        if (transform.position.x > 100)
        {
            Destroy(gameObject);
        }
    }
}
