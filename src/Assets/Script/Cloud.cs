using UnityEngine;

public class Cloud : MonoBehaviour
{
    float speed;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(36, Random.Range(0f, 6f));
        speed = Random.Range(1.5f, 2.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!PlayerControler.isStop)
        {
            transform.position -= new Vector3(speed * Time.deltaTime, 0);
        }
        if(transform.position.x<-50||transform.position.x > 61)
        {
            Destroy(gameObject);
        }
    }
}
