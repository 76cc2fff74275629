using UnityEngine;

public class Rocks : MonoBehaviour
{
	public Rigidbody2D r;
	// Start is called before the first frame update
	void Start()
    {
		r.velocity = new Vector3(Random.Range(-30, 30), Random.Range(0, 30));
    }
}
