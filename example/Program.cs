// The engine's part: starts at the title scene, then reads standard input a line at a time. A line of key names (A, D,
// E, Q, Space, Mouse0; none on an empty line) runs one frame with them held. The other lines say what physics would:
// "touch X Y" and "leave X Y" (two objects start or stop touching), "put X x y", "aspect r" (the screen's aspect
// ratio); "show" prints every object in the scene. The one argument, if given, is the text file of Level1's dialogue.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

Scenes.dialogue = args.FirstOrDefault();
Scenes.Load("Title");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.All(w => Enum.GetNames<KeyCode>().Contains(w)))
    {
        string loaded = Engine.Step(words.Select(Enum.Parse<KeyCode>).ToArray());
        if (loaded != null)
            Scenes.Load(loaded);
        Console.WriteLine($"frame {Engine.frame}: {Engine.scene}");
        continue;
    }
    try
    {
        switch (words[0])
        {
            case "touch":
            case "leave":
                Engine.Touch(Named(words[1]), Named(words[2]), words[0] == "touch");
                break;
            case "put":
                var moved = Named(words[1]).transform;
                moved.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), moved.position.z);
                break;
            case "aspect":
                Camera.main.aspect = float.Parse(words[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine($"unknown command: {line}");
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"{line}: {e.Message}");
    }
}

static GameObject Named(string name) => Engine.objects.Find(g => g.name == name) ?? throw new ArgumentException($"no object named {name}");

static void Show()
{
    foreach (var g in Engine.objects)
    {
        Console.WriteLine($"{g.name} [{g.tag}]{(g.activeSelf ? "" : " inactive")}");
        foreach (var c in g.GetComponents<Component>())
            Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", c.GetType().GetFields().Select(f => $"{f.Name}={Text(f.GetValue(c))}")));
    }
}

static string Text(object value) => value is IEnumerable items && value is not string ? $"[{string.Join(", ", items.Cast<object>())}]" : $"{value}";
