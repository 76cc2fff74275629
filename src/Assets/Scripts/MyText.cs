/*
 * Spawns a UI text clone under the canvas2 object that follows this body's position and rotation
 * every frame. It also launches the body with random velocity and spin. On touching a
 * ground-tagged collider, it plays a hit sound, shakes the camera, spawns rocks nearby and
 * destroys both itself and the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyText : MonoBehaviour
{
	GameObject _text;
	public GameObject textObject;
	public string t;
	public Rigidbody2D r;
	public bool isDown;
	public GameObject rocks;
	public float time;
	// Start is called before the first frame update
	void Start()
    {
		_text = Instantiate(textObject);
		_text.transform.SetParent(GameObject.Find("canvas2").transform);
		r.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(-10f, 30f));
		r.angularVelocity = Random.Range(-100f, 100f);
	}
	private void Update()
	{
		_text.GetComponent<RectTransform>().position = gameObject.transform.position;
		_text.GetComponent<RectTransform>().rotation = gameObject.transform.rotation;
		_text.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f,1f);
		_text.GetComponent<Text>().text = t;
		if (isDown)
		{
			// With isDown set, the body's physics switches on once time counts below zero.
			time -= Time.deltaTime;
			if (time < 0)
			{
				r.simulated = true;
			}
		}
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.tag == "ground")
		{
			PlayerControler.hitSound.Play();
			MainCamera.shake = 0.1f;
			Instantiate(rocks, new Vector2(gameObject.transform.position.x + Random.Range(-0.66f, 0.66f), gameObject.transform.position.y + Random.Range(-0.66f, 0.66f)), gameObject.transform.rotation);
			Destroy(_text);
			Destroy(gameObject);
		}
	}
}
