/*
 * Makes the menu dinosaur blink: Update waits a random 6 to 12 seconds, sets isClose, then clears
 * it 0.1 s into the next wait. Static up becomes true once no key or mouse button is held, or on
 * touch devices once a touch ends. Only after that does a click call PlayerControler.Jump.
 */
using UnityEngine;

public class MenuDino : MonoBehaviour
{
    public Animator dinoAnimator;//动画控制器
    private float timmer;//计时部分
    private float time;
    public static bool up;//准备开始
	private void Start() 
    {
        up = false;
    }
	private void Update()//动画部分
	{
        if (time == 0)
        {
            time = Random.Range(6f,12f);
            timmer = 0;
        }
        else if (timmer > time)
        {
            dinoAnimator.SetBool("isClose", true);
            time = 0;
        }
        else
        {
            timmer += Time.deltaTime;
            if(timmer > 0.1)
            {
                dinoAnimator.SetBool("isClose", false);
            }
        }
        if (!Input.anyKey && !Input.GetMouseButton(0))
        {
            if (Input.touchSupported)
            {
                if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended)
                {
                    up = true;
                }
            }
            else { up = true; }
        }
    }
	private void OnMouseDown()//点击开始
    {	
		if(up){
			PlayerControler.Jump();	
		}
    }
}
