// The engine's part: the scenes as the Unity editor would hold them, built in code. Blank named sprites stand for the art.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
    /// <summary>The text file that Level1's dialogue box reads; without one, Level1 has no dialogue box.</summary>
    public static string dialogue;

    /// <summary>Empties the scene and builds the one named; a scene not known here is reported and left empty.</summary>
    public static void Load(string name)
    {
        // Engine.Clear empties the object list, the pending destroys and the held keys, and sets
        // the scene name before anything is built. Every GameObject constructed below therefore
        // joins the fresh list.
        Engine.Clear(name);
        if (name == "Title")
            new GameObject("Title").AddComponent<SpaceSceneChange>();
        else if (name == "Level1")
            Level1();
        else if (name == "Level2")
            Level2();
        else
            Console.WriteLine($"scene {name} is not known: left empty");
    }

    /// <summary>
    /// Tag and coordinates default to Untagged and the origin. Creation order is also the order in
    /// which Engine.Step runs scripts, so, for example, the camera's scripts run before the
    /// characters' on every frame.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Adds a 3D Collider. A trigger one makes Engine.Touch send the OnTrigger messages instead of
    /// OnCollision for any contact with this object.
    /// </summary>
    static void Solid(GameObject g, bool trigger = false) => g.AddComponent<Collider>().isTrigger = trigger;

    static SpriteRenderer Shown(GameObject g, string sprite = null)
    {
        var r = g.AddComponent<SpriteRenderer>();
        // A null name leaves the renderer with no sprite, for scripts that set it themselves.
        r.sprite = sprite == null ? null : new Sprite(sprite);
        return r;
    }

    static void Level1()
    {
        var target = Make("CameraTarget");
        // The MainCamera tag is what lets Camera.main find this camera.
        var camera = Make("Main Camera", "MainCamera", 0, 1, -10);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        var scientist = Make("Scientist", "Scientist");
        var robot = Make("Robot", "Robot", 2);
        foreach (var c in new[] { scientist, robot })
        {
            c.AddComponent<Rigidbody>();
            c.AddComponent<Animator>();
            Solid(c);
        }
        scientist.AddComponent<S_Movement>();
        robot.AddComponent<R_Movement>();
        follow.target = target.transform;
        follow.ScientistCam = scientist;
        follow.RobotCam = robot;
        follow.Offset = new Vector3(0, 1, -10);
        Solid(Make("Ground", "Ground", 0, -1));

        // Engine.Keep takes the hint out of the scene. As a prefab it gets no Start or Update and
        // GameObject.Find cannot see it; the signs' copies appear as "Hint(Clone)".
        var hint = Engine.Keep(Make("Hint"));
        hint.AddComponent<TextMesh>();
        hint.AddComponent<TextController>();
        foreach (var (tag, x) in new[] { ("1", 4f), ("5", 8f) })
        {
            var sign = Make("Sign" + tag, tag, x);
            sign.AddComponent<SignBehaviour>().Text = hint.transform;
            Solid(sign, true);
        }

        var lever = Make("Lever", x: 10);
        Solid(lever, true);
        Shown(lever);
        var pull = lever.AddComponent<LeverBehaviour>();
        pull.Scientist = scientist;
        pull.sprite1 = new Sprite("lever up");
        pull.sprite2 = new Sprite("lever down");
        pull.Door = Make("LeverDoor", x: 12);
        // The open-door picture starts hidden; the lever and button scripts are what enable it in
        // the tests.
        Shown(Make("DoorOpen", "DoorOpen", 12), "door open").enabled = false;

        var button = Make("Button", x: 14);
        Solid(button);
        Shown(button);
        // The button's collider is not a trigger, so touches reach its script as collisions.
        var press = button.AddComponent<ButttonBehaviour>();
        press.Door = Make("ButtonDoor", x: 16);
        press.sprite1 = new Sprite("button up");
        press.sprite2 = new Sprite("button down");

        var exit = Make("Exit", x: 20);
        Solid(exit, true);
        exit.AddComponent<ChangeScene>().level = "Level2";

        var crate = Make("Crate", x: 6);
        Solid(crate);
        Shown(crate);
        var flip = crate.AddComponent<ChangeSpriteCollision>();
        flip.sprite1 = new Sprite("crate");
        flip.sprite2 = new Sprite("crate hit");

        var lamp = Make("Lamp", x: 7, y: 3);
        Shown(lamp);
        var light = lamp.AddComponent<ChangeSpriteE>();
        light.sprite1 = new Sprite("lamp off");
        light.sprite2 = new Sprite("lamp on");

        var gate = Make("Gate", x: 18);
        Shown(gate);
        gate.AddComponent<SpriteChangeDoor>().sprite = new[] { new Sprite("gate shut"), new Sprite("gate half"), new Sprite("gate open") };

        if (dialogue != null)
        {
            var box = Make("Dialogue");
            var talk = box.AddComponent<TextImporter>();
            talk.textBox = box;
            talk.theText = box.AddComponent<UnityEngine.UI.Text>();
            // The file is read once, when the scene is built; a missing file makes
            // File.ReadAllText throw out of Load.
            talk.textFile = new TextAsset(File.ReadAllText(dialogue));
        }
    }

    static void Level2()
    {
        var player = Make("Player", "Player");
        // The player carries both a 2D and a 3D collider. Touch uses the 2D messages only when the
        // other object also has a 2D collider, and the 3D ones otherwise.
        player.AddComponent<BoxCollider2D>();
        Solid(player);
        Make("CameraSpot", "CamTarget", 30, 5, -10);
        var camera = Make("Main Camera", "MainCamera", 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<BoxCollider2D>();
        camera.AddComponent<CameraFollowFix>();

        var boundary = Make("Boundary", x: 20);
        // BoxCollider2D.bounds is position ± half the size. A 60 × 30 box at x 20 therefore spans
        // x -10 to 50 and y -15 to 15.
        boundary.AddComponent<BoxCollider2D>().size = new Vector2(60, 30);
        var zone = Make("Zone", x: 20);
        zone.AddComponent<BoxCollider2D>().size = new Vector2(60, 30);
        zone.AddComponent<BoundaryManager>().boundary = boundary;

        // The side camera is not tagged MainCamera, so Camera.main stays on the main one.
        var side = Make("SideCamera", z: -20);
        side.AddComponent<Camera>();
        side.AddComponent<CameraMovement>();
        var snap = Make("CameraTrigger", x: 25);
        // This trigger has only a 3D collider, so contacts with it always use the 3D trigger
        // messages.
        Solid(snap, true);
        snap.AddComponent<CameraMove>();

        var teleporter = Make("Teleporter", x: 10);
        teleporter.AddComponent<BoxCollider2D>();
        teleporter.AddComponent<Door>().target = Make("TeleportTarget", x: 40, y: 5);

        var plate = Make("Plate", x: 5);
        // As a 2D trigger, the plate gets OnTriggerEnter2D when it touches another object with a
        // 2D collider, such as the box.
        plate.AddComponent<BoxCollider2D>().isTrigger = true;
        plate.AddComponent<PressurePlateScript>();
        Make("Box", "MoveableBox", 4).AddComponent<BoxCollider2D>();

        var spawner = Make("Spawner", x: 30);
        spawner.AddComponent<BoxCollider2D>();
        spawner.AddComponent<SpawnTrigger>();
        Make("Bones1", "Bones", 32, 1);
        Make("Bones2", "Bones", 34, 1);
    }
}
