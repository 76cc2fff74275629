/*
 * Keeps its object across scene loads; once MySystem.kill or destory is set, it latches destory
 * and destroys itself after more than ten fixed steps.
 */
using UnityEngine;

public class DoNotDestory : MonoBehaviour
{
    int count;
    public bool destory;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void FixedUpdate()
    {
        if(MySystem.kill||destory)
        {
            destory = true;
            count++;
            if (count > 10)
            {
                Destroy(gameObject);
            }
        }
    }
}
