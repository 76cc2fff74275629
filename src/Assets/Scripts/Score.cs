/*
 * Draws "HI xxxxx " followed by the zero-padded current score in one Text. At first the combined
 * string is revealed from its end at ten characters per second, and after that it is shown whole.
 * While bing counts down from 2, the score switches every 0.25 s between blanks and its value
 * rounded down to hundreds. The reset flag set by MySystem._Reset rebuilds the prefix from
 * MySystem.hscore, and 114514 shows as "Compeleted".
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
	string hiScore;
	string nowScore;
	public Text score;//分数text
	public static bool reset ;
	int shownLength = 0;
	float timmer=0;
	public static float bing = 0;
	public static bool compeleted = false;
	// Start is called before the first frame update
	void Start()
	{
		hiScore = MySystem.RFile("/score", "/HiScore.cup", 1024);
		if (hiScore == "-1")
		{
			hiScore = "HI 00000 ";
		}
		else
		{
			if(int.Parse(hiScore)==114514)
			{
				hiScore = "HI Compeleted ";
			}
			else
			{
				hiScore = int.Parse(hiScore).ToString();
				// Pads to five digits, so 42 becomes "00042"; longer values stay as they are.
				for (int b = 5 - hiScore.Length; b > 0; b--)
				{
					hiScore = "0" + hiScore;
				}
				hiScore = "HI " + hiScore + " ";
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		nowScore = MySystem.score.ToString();
        if (bing > 0)
        {
			bing -= Time.deltaTime;
			if (bing > 1.75)
            {
				int _timmer = nowScore.Length;
				nowScore = "";
				for (; _timmer > 0; _timmer--)
				{
					nowScore += " ";
				}
			}
			else if (bing > 1.5)
			{
				// Example: 1234 shows as 1200 during this slice.
				nowScore = (int.Parse(nowScore) - int.Parse(nowScore) % 100).ToString();
			}
			else if (bing > 1.25)
			{
				int _timmer = nowScore.Length;
				nowScore = "";
				for (; _timmer > 0; _timmer--)
				{
					nowScore += " ";
				}
			}
			else if (bing > 1)
			{
				nowScore = (int.Parse(nowScore) - int.Parse(nowScore) % 100).ToString();
			}
			else if (bing > 0.75)
			{
				int _timmer = nowScore.Length;
				nowScore = "";
				for (; _timmer > 0; _timmer--)
				{
					nowScore += " ";
				}
			}
			else if (bing > 0.5)
			{
				nowScore = (int.Parse(nowScore) - int.Parse(nowScore) % 100).ToString();
			}
			else if (bing > 0.25)
			{
				int _timmer = nowScore.Length;
				nowScore = "";
				for (; _timmer > 0; _timmer--)
				{
					nowScore += " ";
				}
			}
			else if (bing > 0)
			{
				nowScore = (int.Parse(nowScore) - int.Parse(nowScore) % 100).ToString();
			}
		}
		for (int b = 5 - nowScore.Length; b > 0; b--)
		{
			nowScore = "0" + nowScore;
		}
		if (shownLength < (hiScore + nowScore).Length)
		{
			if(compeleted)
            {
				nowScore = "Compeleted";
			}
			timmer += Time.deltaTime;
			// Example: after 0.35 s shownLength is 3, so only the last three characters appear.
			shownLength = Mathf.FloorToInt(timmer*10);
			if ((hiScore + nowScore).Length - shownLength >= 0)
			{
				score.text = (hiScore + nowScore).Substring((hiScore + nowScore).Length - shownLength);
			}
		}
		else
		{
			if (compeleted)
			{
				nowScore = "Compeleted";
			}
			score.text = hiScore + nowScore;
		}
		if (reset)
		{
			reset = false;
			hiScore = MySystem.hscore.ToString();
			// An hscore of -1 is treated as no saved score.
			if (hiScore == "-1")
			{
				hiScore = "HI 00000 ";
			}
			else
			{
				if (MySystem.hscore == 114514)
				{
					hiScore = "HI Compeleted ";
				}
				else
				{
					hiScore = int.Parse(hiScore).ToString();
					for (int b = 5 - hiScore.Length; b > 0; b--)
					{
						hiScore = "0" + hiScore;
					}
					hiScore = "HI " + hiScore + " ";
				}
			}
		}
	}
}
