/*
 * Once the game has started and then stopped, this shows the reset button and cursor and stops the
 * camera. It resets on a click, escape, up, w or space. Otherwise everything stays hidden.
 */
using UnityEngine;

public class Reset : MonoBehaviour
{
	public GameObject button;
	public Collider2D button2;
	// Start is called before the first frame update
	void Start()
	{
		button.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{
		if (PlayerControler.isStart && PlayerControler.isStop)
		{
			button.SetActive(true);
			button2.enabled = true;
			if (Input.GetKeyDown("escape") || Input.GetKeyDown(PlayerControler.keys.up) || Input.GetKeyDown(PlayerControler.keys.w) || Input.GetKeyDown(PlayerControler.keys.space))
			{
				MySystem._Reset();
			}
			Cursor.visible = true;
			GameObject.Find("Main Camera").GetComponent<MainCamera>().stop = true;
		}
		else
		{
			button.SetActive(false);
			button2.enabled = false;
			Cursor.visible = false;
		}

	}
	private void OnMouseDown()
	{
		MySystem._Reset();
	}
}
