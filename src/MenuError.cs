/*
 * Clicking the object shows error_1. Once static leave is set, the object moves left, then turns
 * right as speed rises by 150 per second (reversing after 0.2 s), and destroys itself past x =
 * 100.
 */
using UnityEngine;

public class MenuError : MonoBehaviour
{
    public GameObject error_1;
    public static bool leave;
    float speed = -30;
    // Start is called before the first frame update
    void Start()
    {
        error_1.SetActive(false);
        DontDestroyOnLoad(this.gameObject);
    }

    private void OnMouseDown()
    {
        error_1.SetActive(true);
    }
    private void Update()
    {
        if (leave)
        {
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y);
            speed += 150 * Time.deltaTime;
            if (transform.position.x > 100) { Destroy(this.gameObject); }
        }
    }
}
