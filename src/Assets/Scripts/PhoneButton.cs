/*
 * A touch button that calls the PlayerControler action mapped to key w, a, s or d. Any other key
 * does nothing.
 */
using UnityEngine;

public class PhoneButton : MonoBehaviour
{
	public GameObject _button;
	public string key;
	private bool down;
	// Update is called once per frame
	void Update()
    {
        // down is cleared here, so _button hides for just one frame after each press.
        if (down)
		{
			_button.SetActive(false);
			down = false;
		}
		else
		{
			_button.SetActive(true);
		}
    }
	private void OnMouseDown()
	{
		down = true;
	}
	public void Down()
	{
		switch (key)
		{
			case "w":
				PlayerControler.Jump();
				break;
			case "a":
				PlayerControler.Left();
				break;
			case "s":
				PlayerControler.Down();
				break;
			case "d":
				PlayerControler.Right();
				break;
		}
		down = true;
	}
	/// <summary>
	/// Runs every frame while held, so the action repeats.
	/// </summary>
	private void OnMouseDrag()
	{
		switch (key)
		{
			case "w":
				PlayerControler.Jump();
				break;
			case "a":
				PlayerControler.Left();
				break;
			case "s":
				PlayerControler.Down();
				break;
			case "d":
				PlayerControler.Right();
				break;
		}
	}
}
