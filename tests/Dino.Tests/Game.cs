/*
 * Test fixture that starts the game as the Play example does, each in its own temporary save
 * folder that Dispose deletes. The constructor first writes every non-constant static field of the
 * game's assembly back to the value it held when the fixture was first used. It then redirects
 * persistentDataPath, optionally writes a boss script and high score, seeds Random with 1 and
 * loads menu. Run and Click drive whole frames with keys or the mouse held only during that call.
 * The engine and these fields are static, so test parallelization is off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as examples/Play starts it, in a fresh save folder and with the scripts' statics as at a new start.
public class Game : IDisposable
{
    readonly string save = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Captured once, before any Game is built, so each new Game starts from the freshly loaded
    /// values.
    /// </summary>
    static readonly (FieldInfo, object)[] statics = typeof(Boss).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

    public Game(string behavior = null, string hiScore = null)
    {
        foreach (var (field, value) in statics)
        {
            field.SetValue(null, value);
        }
        Application.persistentDataPath = save;
        if (behavior != null)
        {
            Write("boss/boss.behavior", behavior);
        }
        if (hiScore != null)
        {
            Write("score/HiScore.cup", hiScore);
        }
        // A fixed seed makes spawns repeat the same way in every test.
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.Start("menu");
    }

    public void Write(string file, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(save, file)));
        File.WriteAllText(Path.Combine(save, file), text);
    }

    public string Read(string file) => File.ReadAllText(Path.Combine(save, file));

    public void Run(int frames, params string[] keys)
    {
        Input.Hold(keys);
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Frame();
        }
        Input.Hold();
    }

    public void Click(string name, int frames = 1)
    {
        Input.mouseObject = GameObject.Find(name);
        Run(frames);
        Input.mouseObject = null;
    }

    // from the menu into the run
    public void Jump()
    {
        Run(20);
        Run(1, "space");
        Run(1);
    }

    // into the boss fight, unkillable
    public void Boss()
    {
        Jump();
        GameObject.Find("System").SendMessage("Kuaijin");
        Run(130, "o", "p");
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static string Text => Get<Text>("Text").text;

    public void Dispose()
    {
        Directory.Delete(save, true);
    }
}
