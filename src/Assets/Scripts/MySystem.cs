/*
 * Keeps the game's shared state in static fields and runs the round from one object that survives
 * scene loads. Start preloads scene "0" without activating it and copies default boss files to
 * persistentDataPath when they are missing. Update advances the distance counter, raises speed
 * every 50 points and turns on the boss phase past 500. PlayerControler's first jump activates the
 * preloaded scene through LoadScene, and _Reset stores the high score, clears the round and loads
 * "menu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Text;

public class MySystem : MonoBehaviour
{
	public static int score = 0;//分数
	public static int sscore = 0;
	public static int hscore;
	public static AsyncOperation scene;
	public static float speed = 30;//速度
	public static float x = 30;
	public static bool isBoss = false;
	public static bool isComputer = true;
	public static GameObject soundPlayer;
	public static bool kill = false;
	public AudioSource boss;
	public static Vector2 dinoPosition;
	public GameObject debug;
	public static float bossTimmer = 0;
	public static bool stop = false;
	// Start is called before the first frame update
	void Start()
    {
        DontDestroyOnLoad(gameObject);
        scene = SceneManager.LoadSceneAsync("0");
		scene.allowSceneActivation = false;
		soundPlayer = gameObject;
		kill = false;
		// Defaults come from Resources only when the file is absent, so an edited copy on disk is
		// kept.
		if (File.Exists(Application.persistentDataPath + "/boss/boss.behavior") == false)
		{
			WFile("/boss/", "boss.behavior", Resources.Load<TextAsset>("bossbehavior").text);
		}
		if (File.Exists(Application.persistentDataPath + "/boss/boss.text") == false)
		{
			WFile("/boss/", "boss.text", Resources.Load<TextAsset>("bosstext").text);
		}
		debug.SetActive(false);
	}

    // Update is called once per frame
    void Update()
    {
		if (Input.GetKey("o")&&Input.GetKey("p"))
		{
			debug.SetActive(true);
		}
		else
		{
			debug.SetActive(false);
		}
		//分数
		if(!PlayerControler.isStop){
			x += speed * Time.deltaTime;
		}
		// Example: at score 100, 100/50 = 2 > sscore 1, so sscore becomes 2. Speed climbs by 5 per
		// step from 30 and stops at 60.
		if (score/50> sscore)
        {
			// Odd counts before the increment fall on scores 100, 200, 300 and so on, and each of
			// these starts Score's two-second blink.
			if(sscore%2==1&&!Score.compeleted)
			{
				PlayerControler.scoreSound.Play();
				Score.bing = 2;
			}
            sscore++;
            if (speed < 60 )
            {
                speed += 5f;
            }
		}
		//退出
		if (Input.GetKeyDown("escape"))
		{
			PlayerControler.isStop = true;
			PlayerControler.stopSound.Play();
			PlayerControler.rigi.simulated = false;
			if (!PlayerControler.isStart)
			{
				Application.Quit();
			}
		}
		if (score > 500)
		{
			isBoss = true;
		}
		if (isBoss)
		{
			// Each time the music is restarted, MainCamera's position field is set to (0, 8).
			if (!boss.isPlaying && !(PlayerControler.isStop||stop))
			{
				boss.Play();
				GameObject.Find("Main Camera").GetComponent<MainCamera>().position = new Vector2( 0, 8 );
			}
			if (PlayerControler.isStop||stop)
			{
				boss.Stop();
			}
			else
			{
				bossTimmer += Time.deltaTime;
			}
		}
    }

	/// <summary>
	/// The high score is compared before score is zeroed. The named objects are then destroyed
	/// before "menu" loads, and any exception there is ignored.
	/// </summary>
	public static void _Reset()
	{
		stop = false;
		kill = true;
		speed = 30;
		x = 30;
		// If the stored text differs from "114514", the larger of it and the current score is
		// written back; otherwise the stored value is only reloaded.
		if (RFile("/score", "/HiScore.cup", 1024) != "114514")
		{
			hscore = int.Parse(RFile("/score", "/HiScore.cup", 1024));
			if (score > hscore)
			{
				hscore = score;
				WFile("/score", "/HiScore.cup", hscore.ToString());
			}
		}
		else
		{
			hscore = int.Parse(RFile("/score", "/HiScore.cup", 1024));
		}
		Score.reset = true;
		isBoss = false;
		bossTimmer = 0;
		sscore = 0;
		score = 0;
		PlayerControler._Reset();
		try
		{
			Destroy(GameObject.Find("Canvas"));
			Destroy(GameObject.Find("Dino"));
			Destroy(GameObject.Find("reset"));
			Destroy(GameObject.Find("System"));
			Destroy(GameObject.Find("phone"));
			Destroy(GameObject.Find("Boss"));
			Destroy(GameObject.Find("menuError"));
			Destroy(GameObject.Find("Main Camera"));
		}
		catch
		{

		}
		SceneManager.LoadScene("menu");
	}
	public void Kuaijin()
	{
		score = 480;
		PlayerControler.Jump();
	}

	public static void StartLoadScene(string name)
	{
		scene = SceneManager.LoadSceneAsync(name);
		scene.allowSceneActivation = false;
	}
	public static void LoadScene()
	{
		scene.allowSceneActivation = true;
	}
	/// <summary>
	/// Moves b the fraction speed toward a on each axis and snaps within 0.01. Example: b.x 0, a.x
	/// 10 and speed 0.1 give 1, while a gap of 0.005 returns a.x.
	/// </summary>
	public static Vector3 Smoothly(Vector3 b, Vector3 a, float speed)
	{
		float x, y, z;
		if (Mathf.Abs(b.x - a.x) <= 0.01)
		{
			x = a.x;
		}
		else
		{
			x = b.x + (a.x - b.x) * speed;
		}
		if (Mathf.Abs(b.y - a.y) <= 0.01)
		{
			y = a.y;
		}
		else
		{
			y = b.y + (a.y - b.y) * speed;
		}
		if (Mathf.Abs(b.z - a.z) <= 0.01)
		{
			z = a.z;
		}
		else
		{
			z = b.z + (a.z - b.z) * speed;
		}
		return new Vector3(x, y, z);
	}
	public static float Smoothly(float b, float a, float speed)
	{
		float x;
		if (Mathf.Abs(b - a) <= 0.01)
		{
			x = a;
		}
		else
		{
			x = b + (a - b) * speed;
		}
		return x;
	}
	/// <summary>
	/// Paths are plain concatenation, so callers supply the slashes ("/score" + "/HiScore.cup").
	/// The folder and an empty file are created if needed, then the UTF-8 bytes are written from
	/// offset 0.
	/// </summary>
	public static void WFile(string folder, string file, string inof)
	{
		if (!Directory.Exists(Application.persistentDataPath + folder))
		{
			Directory.CreateDirectory(Application.persistentDataPath + folder);
		}
		if (File.Exists(Application.persistentDataPath + folder + file) == true)
		{
			byte[] _inof = UTF8Encoding.UTF8.GetBytes(inof);
			FileStream stream = File.OpenWrite(Application.persistentDataPath + folder + file);
			stream.Write(_inof, 0, _inof.Length);
			stream.Close();
			stream.Dispose();
		}
		else
		{
			FileStream stream = File.Create(Application.persistentDataPath + folder + file);
			stream.Close();
			stream.Dispose();
			byte[] _inof = UTF8Encoding.UTF8.GetBytes(inof);
			stream = File.OpenWrite(Application.persistentDataPath + folder + file);
			stream.Write(_inof, 0, _inof.Length);
			stream.Close();
			stream.Dispose();
		}
	}
	/// <summary>
	/// Returns "-1" when the folder or file is missing. Otherwise it reads up to length bytes into
	/// a zeroed buffer of length + 1 and decodes all of it.
	/// </summary>
	public static string RFile(string folder, string file, int length)
	{
		if (!Directory.Exists(Application.persistentDataPath + folder))
		{
			return "-1";
		}
		if (File.Exists(Application.persistentDataPath + folder + file) == true)
		{
			FileStream stream = File.OpenRead(Application.persistentDataPath + folder + file);
			byte[] _inof = new byte[length + 1];
			stream.Read(_inof, 0, length);
			stream.Close();
			stream.Dispose();
			return UTF8Encoding.UTF8.GetString(_inof);
		}
		return "-1";
	}
}
