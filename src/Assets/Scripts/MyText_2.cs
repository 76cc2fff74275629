/*
 * Flies a text piece to a target: Start puts a copy of textObject under "canvas2" and records the
 * offset to mubiao. Update keeps that copy on this body's position and rotation, and FixedUpdate
 * pushes the body with a force ten times that offset. Within 0.5 units of mubiao both objects are
 * destroyed, and the piece whose self equals total - 1 first spawns kid and rocks, shakes the
 * camera and plays the hit sound. Beyond 1000 units on either axis both are removed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MyText_2 : MonoBehaviour
{
	GameObject _text;
	public GameObject textObject;
	public string t;
	public Rigidbody2D r;
	public bool isDown;
	public GameObject rocks;
	public float total;
	public float self;
	public Vector2 mubiao;
	public GameObject kid;
	float x, y;
	// Start is called before the first frame update
	void Start()
    {
		DontDestroyOnLoad(gameObject);
		_text = Instantiate(textObject);
		_text.transform.SetParent(GameObject.Find("canvas2").transform);
		r.angularVelocity = Random.Range(-100f, 100f);
		// The offset is only taken here, so the push keeps its first direction even after
		// overshooting.
		x = mubiao.x- gameObject.transform.position.x;
		y = mubiao.y - gameObject.transform.position.y;
	}
	private void Update()
	{
		_text.GetComponent<RectTransform>().position = gameObject.transform.position;
		_text.GetComponent<RectTransform>().rotation = gameObject.transform.rotation;
		_text.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f,1f);
		_text.GetComponent<Text>().text = t;
		if (isDown)
		{
			r.simulated = true;
		}
	}
	private void FixedUpdate()
	{
		r.AddForce(new Vector2(x * 10, y * 10));
		if (Mathf.Abs(mubiao.x-gameObject.transform.position.x)<0.5&& Mathf.Abs(mubiao.y - gameObject.transform.position.y) < 0.5)
		{
			//计数
			if (self == total - 1)
			{
				try//召唤Kid
				{
					Instantiate(kid, gameObject.transform.position, Quaternion.Euler(Vector3.zero));
					MainCamera.shake = 0.1f;
					Instantiate(rocks, new Vector2(gameObject.transform.position.x + Random.Range(-0.66f, 0.66f), gameObject.transform.position.y + Random.Range(-0.66f, 0.66f)), gameObject.transform.rotation);
					PlayerControler.hitSound.Play();
				}
				catch
				{
					
				}
			}
			Destroy(_text);
			Destroy(gameObject);
		}
		if (Mathf.Abs(gameObject.transform.position.x) > 1000 || Mathf.Abs(gameObject.transform.position.y) > 1000)
		{
			Destroy(_text);
			Destroy(gameObject);
		}
	}
}
