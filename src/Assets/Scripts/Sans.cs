/*
 * Drops this object from y 437.8, speeding up until it passes 400. It then snaps it there, spawns
 * rocks and plays a hit sound. From then on it feeds the static behave value into the animator's
 * type parameter. Grave switches Determination between three states, and each state picks the next
 * behave value.
 */
using UnityEngine;

public class Sans : MonoBehaviour
{
    bool start = true;
	public GameObject rocks;
    float y = 0;
	public static int behave = -1;
	public Animator anim;
	public GameObject gasterBlaster;
	// Start is called before the first frame update
	void Start()
    {
		transform.position = new Vector3(-5.2f, 437.8f);
	}
	private void Update()
	{
		if (start)
		{
			if (transform.position.y > 400)
			{
				// y is a speed rising by 500 each second, so at 60 fps it gains about 8.3 per
				// frame.
				y += 500 * Time.deltaTime;
				transform.position -= new Vector3(0, y * Time.deltaTime);
			}
			if (transform.position.y < 400)
			{
				Instantiate(rocks, new Vector3(0, 400, 0), Quaternion.Euler(Vector3.zero));
				transform.position = new Vector3(-5.2f, 400, 0);
				start = false;
				PlayerControler.hitSound.Play();
			}
		}
		else
		{
			anim.SetInteger("type", behave);
		}
	}
	public static void Behave(int a)
    {
		behave = a;
	}
	public void GasterBlaster(float e,Vector2 p)
    {
		GameObject g = Instantiate(gasterBlaster);
		g.GetComponent<Killer_8>().angle = e;
		g.GetComponent<Killer_8>().position = p;
	}
	public void Grave(int a)
    {
		if (!GameObject.Find("Determination").GetComponent<Determination>().isDead)
		{
			// -1 flips Determination by 180 degrees and sets behave to 1. 0 unflips it and sets
			// -1. 1 sets 0, and other values do nothing.
			switch (a)
			{
				case -1:
					GameObject.Find("Determination").GetComponent<Determination>().sansG = 1f;
					GameObject.Find("Determination").GetComponent<Determination>().g.SetActive(true);
					GameObject.Find("Determination").transform.localEulerAngles = new Vector3( 0, 0, 180);
					PlayerControler.ut_hit_1.Play();
					Behave(1);
					break;
				case 0:
					GameObject.Find("Determination").GetComponent<Determination>().sansG = 0f;
					GameObject.Find("Determination").GetComponent<Determination>().g.SetActive(false);
					GameObject.Find("Determination").transform.localEulerAngles = new Vector3(0, 0, 0);
					PlayerControler.ut_start_1.Play();
					Behave(-1);
					break;
				case 1:
					GameObject.Find("Determination").GetComponent<Determination>().sansG = -1f;
					GameObject.Find("Determination").GetComponent<Determination>().g.SetActive(true);
					GameObject.Find("Determination").transform.localEulerAngles = new Vector3(0, 0, 0);
					PlayerControler.ut_hit_1.Play();
					Behave(0);
					break;
			}
		}
    }
}
