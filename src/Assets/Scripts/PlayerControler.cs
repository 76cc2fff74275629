/*
 * Reads the configured keys each frame, turns them into one-frame intent flags and applies them to
 * the shared Rigidbody2D. Static fields let other scripts read its state, play its sounds and call
 * its actions. Update runs GetKeys, SetAnim and Control in that order, and Control clears the
 * flags at its end, so a flag set by Jump, Down, Left or Right anywhere lasts until the next
 * Control. The first jump after a reset starts the round and activates the preloaded scene. After
 * that, FixedUpdate adds points.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControler : MonoBehaviour
{
	public Animator anim;
	public static bool reset = false;
	public static Rigidbody2D rigi;
	public Collider2D stand,down;
	public float jumpSpeed;
	public static bool isDown=false, isStop=false, isStart = false,isLeft=false, isRight=false, isJump = false;
	/// <summary>
	/// Jump budget: set to 0.1 on ground contact, reduced by frame time while jump is held, and
	/// zeroed when jump is released below 0.1.
	/// </summary>
	public static float isOnGround = 1;
	/// <summary>
	/// Lets the jump sound play once per landing.
	/// </summary>
	private bool js;
	private int count = 0;
	public struct keys//按键
	{
		public static string w = "w";
		public static string a = "a";
		public static string s = "s";
		public static string d = "d";
		public static string up = "up";
		public static string down = "down";
		public static string left = "left";
		public static string right = "right";
		public static string space = "space";
	}
	private AudioSource jumpSound;
	public static AudioSource stopSound, scoreSound, hitSound,hitSound_2, ut_dead, ut_dead_2, ut_hit_1, ut_hit_2_1, ut_hit_2_2, ut_hurt, ut_start, ut_start_1;
	// Start is called before the first frame update
	void Start()
	{
		// Needs a "Dino" object with a Rigidbody2D. ResetDino below uses rigi, so this comes
		// first.
		rigi = GameObject.Find("Dino").GetComponent<Rigidbody2D>();
		DontDestroyOnLoad(gameObject);
		ResetDino();
		jumpSound = GameObject.Find("System").AddComponent<AudioSource>();
		jumpSound.clip = Resources.Load<AudioClip>("Jump");
		stopSound = GameObject.Find("System").AddComponent<AudioSource>();
		stopSound.clip = Resources.Load<AudioClip>("Stop");
		scoreSound = GameObject.Find("System").AddComponent<AudioSource>();
		scoreSound.clip = Resources.Load<AudioClip>("Score");
		hitSound = GameObject.Find("System").AddComponent<AudioSource>();
		hitSound.clip = Resources.Load<AudioClip>("hit");
		hitSound.volume = 0.3f;
		hitSound_2 = GameObject.Find("System").AddComponent<AudioSource>();
		hitSound_2.clip = Resources.Load<AudioClip>("hit_2");
		hitSound_2.volume = 3f;
		ut_dead =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_dead.clip = Resources.Load<AudioClip>("dead");
		ut_dead_2 =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_dead_2.clip = Resources.Load<AudioClip>("dead_2");
		ut_hit_1 =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_hit_1.clip = Resources.Load<AudioClip>("hit_3");
		ut_hit_2_1 =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_hit_2_1.clip = Resources.Load<AudioClip>("hit_4_1");
		ut_hit_2_2 =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_hit_2_2.clip = Resources.Load<AudioClip>("hit_4_2");
		ut_hurt =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_hurt.clip = Resources.Load<AudioClip>("hurt");
		ut_start =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_start.clip = Resources.Load<AudioClip>("start");
		ut_start_1 =
			GameObject.Find("System").AddComponent<AudioSource>();
		ut_start_1.clip = Resources.Load<AudioClip>("start_1");
		//keys
		isStop = true;
		// Fields are read by fixed index: 1 w, 2 up, 3 space, 5 s, 6 down, 8 a, 9 left, 11 d and
		// 12 right. Fields 0, 4, 7 and 10 are labels. A line with fewer than 13 fields makes the
		// indexing throw.
		string keyslist = MySystem.RFile("/key/", "key.txt", 1024);
		if (keyslist != "-1")
		{
			string[] keys = keyslist.Split(',');
			PlayerControler.keys.w = keys[1];
			PlayerControler.keys.a = keys[8];
			PlayerControler.keys.s = keys[5];
			PlayerControler.keys.d = keys[11];
			PlayerControler.keys.up = keys[2];
			PlayerControler.keys.down = keys[6];
			PlayerControler.keys.left = keys[9];
			PlayerControler.keys.right = keys[12];
			PlayerControler.keys.space = keys[3];
		}
		else
		{
			// Writes the default layout with instructions. The defaults in keys already match it,
			// so nothing is reassigned in this run.
			MySystem.WFile("/key/", "key.txt", "上,w,up,space,下,s,down,左,a,left,右,d,right,\n\n修改键位方法:\n例子:\n上,w,up,space,下,s,down,左,a,left,右,d,right,\n改为:\n上,e,up,space,下,d,down,左,s,left,右,f,right,\n\n注意:\n逗号不能删除和增加, 请使用英文标点\n上下左右中文为标识, 无实际作用\n\n玩坏了请删除本文件, 运行游戏后自动恢复");
		}
	}
	void Update()
	{
		GetKeys();
		SetAnim();
		Control();
		if (gameObject.transform.position.y > -50)
		{
			MySystem.dinoPosition = gameObject.transform.position;
		}
	}
	private void FixedUpdate()
	{
		// One point per six running steps: count climbs 0 to 5, and at 5 (>4) a point is added and
		// count returns to 0.
		if(!isStop&&count > 4)
        {
			MySystem.score++;
			count = 0;
		}
		else
        {
			count++;
        }
	}
	void GetKeys()
    {
		if (Input.GetKey(keys.up)||Input.GetKey(keys.w)||Input.GetKey(keys.space))
        {
			Jump();
        }
		if (Input.GetKey(keys.down) || Input.GetKey(keys.s))
		{
			Down();
		}
		if (Input.GetKey(keys.left) || Input.GetKey(keys.a))
		{
			Left();
		}
		if (Input.GetKey(keys.right) || Input.GetKey(keys.d))
		{
			Right();
		}
	}
	void SetAnim()
	{
		if (reset)
		{
			anim.SetBool("reset", true);
			reset = false;
		}
		else
		{
			anim.SetBool("reset", false);
		}
		anim.SetBool("isDown", isDown);
		anim.SetBool("isStop", isStop);
		if (isOnGround < 0.1)
		{
			anim.SetBool("isOnGround", false);
		}
		else
		{
			anim.SetBool("isOnGround", true);
		}
		// The crouch collider is used only while down is held with the budget at least 0.1, that
		// is, grounded before any jump time is spent.
		if (isDown&&isOnGround >= 0.1)
		{
			stand.enabled = false;
			down.enabled = true;
		}
		else
		{
			stand.enabled = true;
			down.enabled = false;
		}

	}
	public static void _Reset()
    {
		isStop = true;
		isStart = false;
		rigi.simulated = false;
		isJump = false;
		MenuError.leave = false;
	}
	void Control()
	{
		if (!isJump)
		{
			if (isOnGround < 0.1)
			{
				isOnGround = 0;
			}
		}
		if (isJump && !isStart)
		{
			if (MenuDino.up)
			{
				isStop = false;
				reset = true;
				// First jump: the divisor is 1 + 0.1, so for example jumpSpeed 22 gives an upward
				// speed of 20.
				rigi.velocity = Vector2.up * jumpSpeed / (1 + isOnGround);
				MySystem.LoadScene();
				rigi.simulated = true;
				MenuError.leave = true;
				isOnGround -= 1 * Time.deltaTime;
				isStart = true;
				jumpSound.Play();
			}
		}
		// A held jump keeps setting the upward speed while budget remains. As the budget falls,
		// the divisor 1 + isOnGround shrinks, so the speed nears jumpSpeed until the budget is
		// spent.
		if (isJump && isOnGround > 0 && !isStop)
		{
			rigi.velocity = Vector2.up * jumpSpeed / (1 + isOnGround); 
			isOnGround -= 1 * Time.deltaTime;
			if (js&&!MySystem.isBoss)
			{
				jumpSound.Play();
				js = false;
			}
		}
		if (isDown && !isStop)
		{
			rigi.velocity += Vector2.down * jumpSpeed * 0.05f;
		}
		if (isLeft && !isRight && !isStop)
		{
			rigi.velocity = new Vector2(-25, rigi.velocity.y);
		}
		if (isRight && !isLeft && !isStop)
		{
			rigi.velocity = new Vector2(25, rigi.velocity.y);
		}
		isJump = false;
		isDown = false;
		isLeft = false;
		isRight = false;
	}
	public static void Jump()
	{
		isJump = true;
		Dino_2.Jump();
		Determination.Jump();
	}
	public static void Down()
	{
		// Down is ignored while physics is off, that is, before the round starts or after a stop.
		if (rigi.simulated)
		{
			isDown = true;
			Dino_2.Down();
			Determination.Down();
		}
	}
	public static void Left()
	{
		isLeft = true;
		Dino_2.Left();
		Determination.Left();
	}
	public static void Right()
	{
		isRight = true;
		Dino_2.Right();
		Determination.Right();
	}
	public static void ResetDino()
	{
		isOnGround = 0.1f;
		rigi.simulated = false;
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.tag == "ground")
		{
			isOnGround = 0.1f;
			js = true;
		}
		if (collision.collider.tag == "killer")
		{
			// Holding O and P together ignores killer hits; the same keys show MySystem's debug
			// object.
			if (!Input.GetKey("o") || !Input.GetKey("p"))
			{
				isStop = true;
				stopSound.Play();
				rigi.simulated = false;
			}
		}
	}
	private void OnCollisionStay2D(Collision2D collision)
	{
	}
	private void OnCollisionExit2D(Collision2D collision)
	{
	}
}
