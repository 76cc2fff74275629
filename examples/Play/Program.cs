// Plays the game as Unity's player would: loads "menu", then one step a line of standard input:
// "N key key ..." runs N frames with those keys held, "click NAME N" holds the mouse on NAME for N frames,
// "send NAME METHOD" is the UI's call. After each step it prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Start("menu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    Input.Hold();
    if (words[0] == "send")
    {
        GameObject.Find(words[1])?.SendMessage(words[2]);
    }
    else if (words[0] == "click")
    {
        Input.mouseObject = GameObject.Find(words[1]);
        Run(words.Length > 2 ? int.Parse(words[2]) : 1);
        Input.mouseObject = null;
    }
    else
    {
        Input.Hold(words.Skip(1).ToArray());
        Run(int.Parse(words[0]));
    }
    var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
    Console.WriteLine($"t={Engine.frameCount * Time.deltaTime:0.00}");
    foreach (var text in shown.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled))
    {
        Console.WriteLine($"  text: {text.text}");
    }
    Console.WriteLine("  sounds: " + string.Join(" ", Engine.played));
    Engine.played.Clear();
    foreach (var o in shown)
    {
        Console.WriteLine($"  {o.name} {o.transform.position.x:0.##} {o.transform.position.y:0.##}");
    }
}
if (Engine.quit)
{
    Console.WriteLine("quit");
}

void Run(int frames)
{
    for (int i = 0; i < frames && !Engine.quit; i++)
    {
        Engine.Frame();
    }
}
