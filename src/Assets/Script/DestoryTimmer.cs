using UnityEngine;

public class DestoryTimmer : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        transform.SetParent(GameObject.Find("Main Camera").transform);
    }

    void FixedUpdate()
    {
        time -= Time.deltaTime;
        if (time < 0)
        {
            Destroy(gameObject);
        }
    }
}
