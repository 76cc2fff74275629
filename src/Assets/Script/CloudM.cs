/*
 * Spawns one cloud prefab at start, then another each time a fixed-step counter passes a random
 * threshold.
 */
using UnityEngine;

public class CloudM : MonoBehaviour
{
    int Timmer;
    int t;
    public GameObject C;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(C);
        t = Random.Range(800, 1200);
    }
    private void FixedUpdate()
    {
        Timmer++;
        // t is 800 to 1199, so spawns come 801 to 1200 fixed steps apart.
        if (Timmer > t)
        {

            Instantiate(C);
            Timmer = 0;
            t = Random.Range(800, 1200);
        }
    }
}
