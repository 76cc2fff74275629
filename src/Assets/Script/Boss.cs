/*
 * Runs a boss fight from a timed integer script. Start reads every integer from boss.behavior into
 * behavior and every non-empty line of boss.text into texts. Each Update runs, in order, every
 * command whose time is at or before MySystem.bossTimmer. Each command advances count by its own
 * length, so the next command begins right after its arguments. Commands set the target that
 * FixedUpdate smooths the boss toward, start a text line that FixedUpdate spells out one letter
 * per step, spawn attack objects or switch between stages. Update also blinks the gb cursor while
 * a line is being spelled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour
{

    /// <summary>
    /// Flat command stream. Each command is seconds, hundredths, an opcode, then a number of
    /// arguments fixed by the opcode; count indexes the first value of the next command to run.
    /// </summary>
    int[] behavior = new int[16384];
    Vector2 position = new Vector2(-3.75f, 21.5f);
    float speed = 0.1f;
    /// <summary>
    /// Lines of boss.text, picked by index through textLine when a text command runs.
    /// </summary>
    string[] texts = new string[1024];
    /// <summary>
    /// Spawned letter objects, indexed by their position in the current line, so the type 2
    /// fade-out can reach every letter.
    /// </summary>
    GameObject[] text = new GameObject[64];
    /// <summary>
    /// Text mode for the current line: slot 0 is 1 for falling letters or 2 for letters sent to a
    /// target, and slots 1 and 2 hold that target's x and y.
    /// </summary>
    float[] textType=new float[16];


    /// <summary>
    /// Set once Update reaches a command that is not due yet, which ends this frame's loop.
    /// </summary>
    bool next;
    int count;
    public Animator anim;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        // Splitting on newlines, dots, semicolons, commas, parentheses and colons leaves only the
        // numbers, so a line such as 12.50: 0(300,400); yields 12, 50, 0, 300, 400.
        string[] b = MySystem.RFile("/boss/", "boss.behavior", 16384).Split(new string[] { "\n", ".", ";", ",", "(", ")", ":" }, System.StringSplitOptions.RemoveEmptyEntries);
        int i = 0; 
        foreach (var c in b)
        {
            // Tokens that are not integers are dropped without advancing i, so words in the file
            // are ignored and the numbers stay packed in order.
            try
            {
                this.behavior[i] = int.Parse(c);
                i++;
            }
            catch {
               
            }
        }
        // Empty lines are removed, so a text index counts only non-empty lines.
        texts = MySystem.RFile("/boss/", "boss.text", 16384).Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        // Parks this object far off to the side until stage switch 1 or 2 moves it to the local
        // origin.
        textObjects[3].transform.localPosition = new Vector3(999, 0);
    }
    // Update is called once per frame
    void Update()
    {
        
        next = false;
        // Runs as many commands per frame as are due, so several commands sharing a timestamp all
        // fire in the same frame.
        while (!next)
        {
            // The time is seconds plus hundredths read as an integer, so 12,50 means 12.5 s and
            // 12,5 means 12.05 s. Once isFinishi is set, nothing more runs.
            if ((behavior[count] + behavior[count + 1] / 100f <= MySystem.bossTimmer)&&!isFinishi)
            {



                // A command whose seconds field is 0 marks the end of the script.
                if (behavior[count] != 0)
                {
                    float k;
                    switch (behavior[count + 2])
                    {
                        case 0:
                            // Sets the point that FixedUpdate smooths the boss toward; the
                            // arguments are in hundredths, so 300 and 400 give (3, 4).
                            position = new Vector2(behavior[count + 3]/100,behavior[count + 4]/100);
                            count += 5;
                            break;
                        case 1:
                            // Argument 0 or 1 turns the animator's isChange off or on; other
                            // values leave it unchanged, but the command is still consumed.
                            if (behavior[count + 3] == 0)
                            {
                                anim.SetBool("isChange", false);
                            }
                            if (behavior[count + 3] == 1)
                            {
                                anim.SetBool("isChange", true);
                            }
                            count += 4;
                            break;

                        case 2:
                            // Starts spelling line textLine with falling letters; resetting
                            // textLetter and textTimmer makes FixedUpdate begin at the first
                            // character on its next step.
                            textLine = behavior[count + 3];
                            textType[0] = 1;
                            textLetter = 0;
                            textTimmer = 0;
                            isIn = true;
                            count += 4;
                            break;
                        case 3:
                            GameObject k3=Instantiate(killer4);
                            // The spawned object's sx takes a whole part and a hundredths part, as
                            // the timestamps do.
                            k3.GetComponent<Killer4>().sx = behavior[count + 3] + behavior[count + 4] / 100f;
                            count += 5;
                            break;

                        case 4:
                            // Works like opcode 2, but letters fly toward the point given in
                            // hundredths by the next two arguments, and textKid is the textObjects
                            // entry chosen by the last argument.
                            textLine = behavior[count + 3];
                            textType[0] = 2;
                            textType[1] = behavior[count + 4] / 100f;
                            textType[2] = behavior[count + 5] / 100f;
                            textKid=textObjects[behavior[count + 6]];
                            textLetter = 0;
                            textTimmer = 0;
                            isIn = true;
                            count += 7;
                            break;
                        case 5:
                            // Stage switch: 0 returns to the first stage around y 23, 1 moves
                            // everything to the area around y 200 with Dino_2, and 2 moves it to
                            // the area around y 400 with Determination.
                            switch (behavior[count + 3])
                            {
                                case 0:
                                    // The camera is shifted by the same vertical distance the dino
                                    // is moved, so the view keeps its offset to the dino.
                                    k = 23 - MySystem.dinoPosition.y;
                                    GameObject.Find("Dino").transform.position = new Vector3(MySystem.dinoPosition.x, 23);
                                    GameObject.Find("Main Camera").transform.position += new Vector3(0, k, -10);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().position = new Vector2(0, 8);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().size = 20;
                                    GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().color = new Color32(83, 83, 83, 255);
                                    GameObject.Find("Dino_2").GetComponent<Rigidbody2D>().simulated = false;
                                    // The boss is moved 177 down and position is reset to where it
                                    // now stands, so SmoothDamp does not pull it back to the old
                                    // area.
                                    transform.position = new Vector3(-3.75f,-177+transform.position.y);
                                    position = transform.position;
                                    textObjects[3].transform.localPosition = new Vector3(999, 0);
                                    break;
                                case 1:
                                    GameObject.Find("Dino").transform.position = new Vector3(0, -100);
                                    GameObject.Find("Main Camera").transform.position = new Vector3(0, 200, -10);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().position = new Vector2(0, 200);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().size = 20;
                                    GameObject.Find("Dino_2").transform.localPosition = Vector3.zero;
                                    // Dino_2 takes the dino's last recorded position shifted up by
                                    // 192, carrying the player's place over to the new area.
                                    GameObject.Find("Dino_2").transform.position = new Vector3(MySystem.dinoPosition.x, 192 + MySystem.dinoPosition.y);
                                    GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().color = new Color32(247, 247, 247, 255);
                                    GameObject.Find("Dino_2").GetComponent<Rigidbody2D>().simulated = true;
                                    transform.position = new Vector3( - 3.75f, 192 + transform.position.y);
                                    position = transform.position;
                                    textObjects[3].transform.localPosition = new Vector3(0, 0);
                                    break;
                                case 2:
                                    GameObject.Find("Dino").transform.position = new Vector3(0, -100);
                                    GameObject.Find("Main Camera").transform.position = new Vector3(0, 400, -10);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().position = new Vector2(0, 400);
                                    GameObject.Find("Main Camera").GetComponent<MainCamera>().size = 20;
                                    GameObject.Find("Determination").transform.localPosition = Vector3.zero;
                                    // Adding 2.5 undoes the offset Determination subtracts when it
                                    // stores MySystem.dinoPosition.
                                    GameObject.Find("Determination").transform.position = new Vector3(2.5f + MySystem.dinoPosition.x, 394.5f + MySystem.dinoPosition.y);
                                    GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().color = new Color32(247, 247, 247, 255);
                                    GameObject.Find("Determination").GetComponent<Rigidbody2D>().simulated = true;
                                    transform.position = new Vector3(- 3.75f, 392 + transform.position.y);
                                    position = transform.position;
                                    textObjects[3].transform.localPosition = new Vector3(0, 0);
                                    // Starts Determination's intro blink sequence, after which it
                                    // glides to its starting point.
                                    GameObject.Find("Determination").GetComponent<Determination>().StartUt();
                                    break;
                            }
                            count += 4;
                            break;
                        case 6:
                            // Spawned at the boss's current position, with angle and speed taken
                            // as whole numbers.
                            GameObject k6 = Instantiate(textObjects[2],transform.position, Quaternion.Euler(Vector3.zero));
                            k6.GetComponent<killer_5>().angle = behavior[count+3];
                            k6.GetComponent<killer_5>().speed = behavior[count + 4];
                            count += 5;
                            break;
                        case 7:
                            GameObject k7 = Instantiate(textObjects[4]);
                            // Aims at where the player will be in half a second at its current
                            // velocity, measured from BossCenter; the angle is Mathf.Atan of the
                            // slope, converted to degrees.
                            k7.GetComponent<Killer_6>().angle = Mathf.Atan(( MySystem.dinoPosition.y + PlayerControler.rigi.velocity.y * 0.5f - GameObject.Find("BossCenter").transform.position.y) / ( MySystem.dinoPosition.x + PlayerControler.rigi.velocity.x * 0.5f - GameObject.Find("BossCenter").transform.position.x)) * Mathf.Rad2Deg;
                            count += 3;
                            break;
                        case 8:
                            // Subcommands 1 and 2 call Bit on the left or right Killer_7 with
                            // argument 4 in hundredths; 3 and 4 call Wave; 5 calls Delete on both.
                            switch (behavior[count + 3])
                            {
                                case 1:
                                    GameObject.Find("left").GetComponent<Killer_7>().Bit(behavior[count+4]/100f);
                                    break;
                                case 2:
                                    GameObject.Find("right").GetComponent<Killer_7>().Bit(behavior[count+4]/100f);
                                    break;
                                case 3:
                                    GameObject.Find("left").GetComponent<Killer_7>().Wave();
                                    break;
                                case 4:
                                    GameObject.Find("right").GetComponent<Killer_7>().Wave();
                                    break;
                                case 5:
                                    GameObject.Find("left").GetComponent<Killer_7>().Delete();
                                    GameObject.Find("right").GetComponent<Killer_7>().Delete();
                                    break;
                            }
                            // Always consumes five values, so subcommands 3 to 5 still need a
                            // placeholder fourth argument.
                            count += 5;
                            break;
                        case 9:
                            // 1 opens and 0 closes Determination's box; 2 and 3 pass true or false
                            // to ShouKuang.
                            if (behavior[count + 3] == 1)
                            {
                                GameObject.Find("Determination").GetComponent<Determination>().Open();
                            }
                            else if (behavior[count + 3] == 0)
                            {
                                GameObject.Find("Determination").GetComponent<Determination>().Close();
                            }
                            else if (behavior[count + 3] == 2)
                            {
                                GameObject.Find("Determination").GetComponent<Determination>().ShouKuang(true);
                            }
                            else if (behavior[count + 3] == 3)
                            {
                                GameObject.Find("Determination").GetComponent<Determination>().ShouKuang(false);
                            }
                            count += 4;
                            break;
                        case 10:
                            Sans.Behave(behavior[count +3]);
                            count += 4;
                            break;
                        case 11:
                            // Argument 3 is passed as given, and the position is in hundredths.
                            GameObject.Find("sans(Clone)").GetComponent<Sans>().GasterBlaster(behavior[count+3], new Vector2(behavior[count+4]/ 100f, behavior[count+5] / 100f));
                            count += 6;
                            break;
                        case 12:
                            GameObject.Find("sans(Clone)").GetComponent<Sans>().Grave(behavior[count+3]);
                            count += 4;
                            break;
                        case 13:
                            // Spawns any textObjects entry by index at a point given in
                            // hundredths.
                            Instantiate(textObjects[behavior[count + 3]], new Vector3(behavior[count+4]/100, behavior[count+5]/100), Quaternion.Euler(Vector3.zero));
                            count += 6;
                            break;
                        case 14:
                            GameObject k8 = Instantiate(textObjects[7]);
                            // Position arguments come in hundredths; angle and v come as whole
                            // numbers.
                            k8.GetComponent<killer_9>().position= new Vector2(behavior[count + 4] / 100, behavior[count + 5] / 100);
                            k8.GetComponent<killer_9>().angle = behavior[count+3];
                            k8.GetComponent<killer_9>().v = behavior[count + 6];
                            count += 7;
                            break;
                        case 15:
                            // Final state: shows textObjects[8], recolors the Text, widens the
                            // camera, moves Dino to layer 9 and sorting layer s, writes the
                            // HiScore.cup file and sets Score.compeleted.
                            textObjects[8].SetActive(true);
                            GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().color = new Color32(247, 247, 247, 255);
                            GameObject.Find("Main Camera").GetComponent<MainCamera>().position = new Vector2(-27.5f,16.39f);
                            GameObject.Find("Main Camera").GetComponent<MainCamera>().size = 43.2f;
                            GameObject.Find("Dino").layer = 9;
                            GameObject.Find("Dino").GetComponent<SpriteRenderer>().sortingLayerName="s";
                            MySystem.WFile("/score", "/HiScore.cup", "114514");
                            Score.compeleted = true;
                            count += 3;
                            break;
                        // Opcode -1 does nothing and consumes only its three header values.
                        case -1:
                            count += 3;
                            break;
                    }
                }
                else
                {
                    // Stops all later commands; the loop ends on the next pass because the time
                    // check now fails.
                    isFinishi = true;
                }
            }
            else
            {
                next = true;
            }
            
        }

        if (isIn)
        {
            gb.SetActive(true);
            // The cursor follows the spelled text, moving 0.025 units further per letter.
            gb.transform.localPosition = new Vector3(0.06f+0.025f*textLetter, 0.075f, 0);
            intime += Time.deltaTime;
            // Blinks with a one-second period: visible for the first half, hidden for the second.
            if (intime < 0.5f)
            {
                gb.transform.localScale = new Vector3(0.2f, 0.2f, 1);
            }
            else if (intime < 1f)
            {
                gb.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                // Subtracting 1 rather than zeroing keeps the overshoot, so 1.02 continues at
                // 0.02.
                intime--;
            }
            
        }
        else
        {
            gb.SetActive(false);
        }
    }
    /// <summary>
    /// True while a line is being spelled or waiting for its type 2 fade; drives the cursor in
    /// Update.
    /// </summary>
    bool isIn;
    /// <summary>
    /// Cursor blink clock in seconds, wrapped by one each period.
    /// </summary>
    float intime;
    public GameObject gb;
    private Vector2 velocity;

    void FixedUpdate()
    {
        // While the game is stopped, the boss rises one unit per fixed step instead of following
        // its target.
        if (PlayerControler.isStop)
        {
            transform.position += Vector3.up;
        }
        else{
            // Uses SmoothDamp on each axis with speed as the smoothing time; velocity keeps each
            // axis's rate between calls.
            this.transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, position.x, ref velocity.x, speed),
        Mathf.SmoothDamp(transform.position.y, position.y, ref velocity.y, speed));
        }


        // Spells the line while letters remain; the else branch handles the end of the line.
        if (textLetter < texts[textLine].Length && isIn)
        {
            textTimmer++;
            // textTimmer is incremented right before this check, so one letter is processed per
            // fixed step.
            if (textTimmer >= 1)
            {

                // Spaces spawn nothing but still take a step and an index.
                if (texts[textLine].Substring(textLetter, 1) != " ")
                {
                    switch (textType[0])
                    {
                        case 1:
                            // Falling letters spawn one unit below the cursor and have a time of
                            // 0.9.
                            text[textLetter] = Instantiate(txt, gb.transform.position + Vector3.down, Quaternion.Euler(Vector3.zero));
                            text[textLetter].GetComponent<MyText>().t = texts[textLine].Substring(textLetter, 1);
                            text[textLetter].GetComponent<MyText>().isDown = true;
                            text[textLetter].GetComponent<MyText>().time = 0.9f;
                            break;
                        case 2:
                            text[textLetter] = Instantiate(txt2, gb.transform.position + Vector3.down, Quaternion.Euler(Vector3.zero));
                            text[textLetter].GetComponent<MyText_2>().t = texts[textLine].Substring(textLetter, 1);
                            // Type 2 letters get the target, textKid, the line length and their
                            // own index for MyText_2 to use.
                            text[textLetter].GetComponent<MyText_2>().mubiao = new Vector2(textType[1], textType[2]);
                            text[textLetter].GetComponent<MyText_2>().kid = textKid;
                            text[textLetter].GetComponent<MyText_2>().total = texts[textLine].Length;
                            text[textLetter].GetComponent<MyText_2>().self = textLetter;
                            break;
                    }
                    
                    
                }
                textLetter++;
                textTimmer = 0;
            }
        }else if(isIn)
        {
            // After the last letter, type 1 ends at once; type 2 waits.
            switch (textType[0])
            {
                case 1:
                    isIn = false;
                    break;
                case 2:
                    // textTimmer was reset to 0 with the last letter and counts up after this
                    // check on each step, so the fade starts on the 32nd step after it.
                    if (textTimmer > 30)
                    {
                        // Empty slots and objects without MyText_2 throw and are skipped by the
                        // empty catch; entries left from earlier lines are visited too.
                        foreach (var v in text)
                        {
                            try
                            {
                                v.GetComponent<MyText_2>().isDown = true;
                            }
                            catch { };
                        }
                        isIn = false;
                    }
                    break;
            }
            textTimmer++;
        }
    }
    /// <summary>
    /// Index into texts of the line being spelled.
    /// </summary>
    int textLine;
    /// <summary>
    /// Index of the next character to spell, also used to place the cursor.
    /// </summary>
    int textLetter;
    /// <summary>
    /// Step counter: gates letter spawns and, after the line ends, times the type 2 fade.
    /// </summary>
    int textTimmer;

    /// <summary>
    /// Object handed to each type 2 letter as kid; set by opcode 4.
    /// </summary>
    GameObject textKid;

    public GameObject txt;
    public GameObject txt2;

    public GameObject[] textObjects;
    public  GameObject killer4;

    /// <summary>
    /// Set by a command whose seconds field is 0; stops the command loop for good.
    /// </summary>
    bool isFinishi;
}
