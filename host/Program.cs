// The start: loads the Menu scene and reads one command a line until the input ends:
// click NAME, tap, run SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Application.LoadLevel("Menu");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var argument = words.Length > 1 ? words[1].Trim() : "";
    if (words[0] == "click")
    {
        if (!Engine.Click(argument))
            Console.WriteLine("nothing named \"" + argument + "\" is shown");
    }
    else if (words[0] == "tap")
        Engine.Tap();
    else if (words[0] == "run" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        Engine.Run(seconds);
    else if (words[0] == "show")
        Show();
    else if (words[0] != "")
        Console.WriteLine("commands: click NAME, tap, run SECONDS, show");
}

// What the screen shows: the level, and each shown text and sprite in the camera's view.
static void Show()
{
    Console.WriteLine("level: " + Engine.level);
    var camera = GameObject.Find("Main Camera").GetComponent<Camera>();
    foreach (var g in Engine.scene)
    {
        var position = g.transform.position;
        var x = camera.WorldToScreenPoint(position).x;
        if (!g.activeInHierarchy || x < 0 || x > 2 * camera.orthographicSize * camera.aspect)
            continue;
        var text = g.GetComponent<TextMesh>();
        var sprite = g.GetComponent<SpriteRenderer>();
        if (text != null && text.text != "")
            Console.WriteLine($"  {g.name}: \"{text.text}\" at {position}");
        if (sprite != null && sprite.enabled && sprite.sprite != null)
            Console.WriteLine($"  {g.name}: {sprite.sprite.name} at {position}");
    }
}
