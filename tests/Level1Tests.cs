using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;

// The stand-in's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Level1Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. The static
    /// SignBehaviour.textStatus and Scenes.dialogue are reset by hand because they would otherwise
    /// carry over from the previous test. The single Step runs every script's Start.
    /// </summary>
    public Level1Tests()
    {
        SignBehaviour.textStatus = false;
        Scenes.dialogue = null;
        Scenes.Load("Level1");
        Engine.Step();
    }

    /// <summary>
    /// Writes the text to a fresh temporary file and rebuilds Level1 with a dialogue box. It does
    /// not Step, so the new scene's Starts run on the test's own first Step.
    /// </summary>
    static GameObject Dialogue(string text)
    {
        Scenes.dialogue = Path.GetTempFileName();
        File.WriteAllText(Scenes.dialogue, text);
        Scenes.Load("Level1");
        return Find("Dialogue");
    }

    [Fact]
    public void SpaceOnTheTitleLoadsLevel1()
    {
        // Engine.Step runs the due Starts and then Update in the same frame, so Space held on the
        // very first frame of Title is already seen, and Step returns the name that was loaded.
        Scenes.Load("Title");
        Assert.Equal("Level1", Engine.Step(KeyCode.Space));
    }

    [Fact]
    public void QHandsControlToTheRobotAndBack()
    {
        GameObject scientist = Find("Scientist"), robot = Find("Robot"), camera = Find("Main Camera");
        Engine.Step(KeyCode.Q);
        Assert.False(scientist.GetComponent<S_Movement>().enabled);
        Assert.True(robot.GetComponent<R_Movement>().enabled);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, robot.GetComponent<Rigidbody>().constraints);
        Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ,
            scientist.GetComponent<Rigidbody>().constraints);
        // The camera must sit at the robot's position plus Offset. With the robot at (2, 0, 0) and
        // Offset (0, 1, -10), that is (2, 1, -10).
        Assert.Equal(robot.transform.position + camera.GetComponent<CameraFollow>().Offset, camera.transform.position);
        // The empty Step releases Q. Without it, Q would be held on both frames and GetKeyDown
        // would not fire on the second press.
        Engine.Step();
        Engine.Step(KeyCode.Q);
        Assert.True(scientist.GetComponent<S_Movement>().enabled);
        Assert.False(robot.GetComponent<R_Movement>().enabled);
    }

    [Fact]
    public void ScientistWalksAndJumps()
    {
        var scientist = Find("Scientist");
        var mover = scientist.GetComponent<S_Movement>();
        for (int i = 0; i < 10; i++)
            Engine.Step(KeyCode.D);
        // The scientist starts at x 0 (Make's default), so ten frames of D give 10 × speed × 0.02,
        // and one frame of A takes one step back, leaving 9.
        Assert.Equal(10 * mover.speed * Time.deltaTime, scientist.transform.position.x, 4);
        Engine.Step(KeyCode.A);
        Assert.Equal(9 * mover.speed * Time.deltaTime, scientist.transform.position.x, 4);
        Engine.Step();
        Engine.Step(KeyCode.Space);
        Assert.Equal(new Vector3(0, mover.jumpForce, 0), scientist.GetComponent<Rigidbody>().velocity);
        Assert.Equal(1, mover.anim.GetInteger("State"));
    }

    [Fact]
    public void RobotWalksTurnsAndJumpsAgainAfterLanding()
    {
        var robot = Find("Robot");
        var mover = robot.GetComponent<R_Movement>();
        var body = robot.GetComponent<Rigidbody>();
        float x = robot.transform.position.x, step = mover.speed * Time.deltaTime;
        Engine.Step(KeyCode.Q);
        Engine.Step(KeyCode.D);
        Engine.Step(KeyCode.A);
        Assert.Equal(-180, robot.transform.eulerAngles.y);
        Engine.Step(KeyCode.A);
        Assert.Equal(x + step, robot.transform.position.x, 4);
        Engine.Step(KeyCode.Space);
        Assert.Equal(new Vector3(0, mover.jumpSpeed, 0), body.velocity);
        body.velocity = new Vector3();
        Engine.Step(KeyCode.Space);
        Assert.Equal(new Vector3(), body.velocity);
        // Neither collider is a trigger and the Ground has no 2D collider, so Touch sends
        // OnCollisionEnter to both objects, which lands the robot.
        Engine.Touch(robot, Find("Ground"));
        Engine.Step(KeyCode.Space);
        Assert.Equal(new Vector3(0, mover.jumpSpeed, 0), body.velocity);
    }

    [Fact]
    public void RobotBecomesAJumpPadThatBouncesTheScientist()
    {
        GameObject scientist = Find("Scientist"), robot = Find("Robot");
        Engine.Step(KeyCode.Q);
        Engine.Step(KeyCode.E);
        Assert.Equal(2, robot.GetComponent<Animator>().GetInteger("RobotState"));
        float x = robot.transform.position.x;
        Engine.Step(KeyCode.D);
        Assert.Equal(x, robot.transform.position.x);
        // The scientist is placed one unit above the robot before the contact, so it lands on top
        // rather than hitting from the side or below.
        scientist.transform.position = robot.transform.position + new Vector3(0, 1, 0);
        Engine.Touch(scientist, robot);
        Assert.Equal(new Vector3(0, scientist.GetComponent<S_Movement>().jumpPad, 0), scientist.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void LandingOnTheRobotOutOfPadModeOrFromBelowGroundsWithoutBounce()
    {
        GameObject scientist = Find("Scientist"), robot = Find("Robot");
        var mover = scientist.GetComponent<S_Movement>();
        Engine.Step(KeyCode.Space);
        scientist.transform.position = robot.transform.position + new Vector3(0, 1, 0);
        Engine.Touch(scientist, robot);
        Assert.True(mover.isGrounded);
        // Pad mode is switched on directly, with the scientist placed below the robot. The
        // velocity must still be the jumpForce from the earlier jump, so no jumpPad bounce
        // happened.
        robot.GetComponent<R_Movement>().modeSwitch = true;
        mover.isGrounded = false;
        scientist.transform.position = robot.transform.position - new Vector3(0, 1, 0);
        Engine.Touch(scientist, robot);
        Assert.True(mover.isGrounded);
        Assert.Equal(new Vector3(0, mover.jumpForce, 0), scientist.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void RobotLandingOnTheButtonOpensItsDoor()
    {
        GameObject robot = Find("Robot"), button = Find("Button");
        robot.transform.position = button.transform.position + new Vector3(0, 1, 0);
        // Touch calls the scripts at once, but the door's Destroy only takes effect at the end of
        // the following Step, so Find must wait until after it.
        Engine.Touch(robot, button);
        Engine.Step();
        Assert.Null(Find("ButtonDoor"));
        Assert.True(Find("DoorOpen").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("button down", button.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ButtonTouchedFromTheSideOrByTheScientistOpensNothing()
    {
        GameObject robot = Find("Robot"), scientist = Find("Scientist"), button = Find("Button");
        robot.transform.position = button.transform.position + new Vector3(-1, 0, 0);
        scientist.transform.position = button.transform.position + new Vector3(0, 1, 0);
        // One contact is from the side by the robot, the other from above by the scientist;
        // neither may open the door.
        Engine.Touch(robot, button);
        Engine.Touch(scientist, button);
        Engine.Step();
        Assert.NotNull(Find("ButtonDoor"));
        Assert.False(Find("DoorOpen").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void ScientistPullsTheLever()
    {
        var lever = Find("Lever");
        Engine.Touch(Find("Scientist"), lever);
        Engine.Step(KeyCode.E);
        Engine.Step();
        Assert.Null(Find("LeverDoor"));
        Assert.True(Find("DoorOpen").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("lever down", lever.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void SignShowsItsHintWhileEntered()
    {
        GameObject scientist = Find("Scientist"), sign = Find("Sign1");
        Engine.Touch(scientist, sign);
        Engine.Step();
        // Instantiate names the copy after the kept Hint prefab plus "(Clone)". Sign1 sits at (4,
        // 0, 0), so the hint must be at (2.8, 2, 0).
        var hint = Find("Hint(Clone)");
        Assert.Equal("Use space to jump", hint.GetComponent<TextMesh>().text);
        Assert.Equal(sign.transform.position + new Vector3(-1.2f, 2, 0), hint.transform.position);
        Engine.Touch(scientist, sign, false);
        Engine.Step();
        Assert.Null(Find("Hint(Clone)"));
    }

    [Fact]
    public void OneHintAtATimeAndItStaysAfterTheLever()
    {
        var scientist = Find("Scientist");
        Engine.Touch(scientist, Find("Sign1"));
        // Both signs are entered before one frame runs, and only one clone may result.
        Engine.Touch(scientist, Find("Sign5"));
        Engine.Step();
        Assert.Single(Engine.objects, g => g.name == "Hint(Clone)");
        Engine.Touch(scientist, Find("Sign1"), false);
        Engine.Touch(scientist, Find("Lever"));
        Engine.Step(KeyCode.E);
        Engine.Touch(scientist, Find("Sign5"));
        Engine.Step();
        Engine.Step();
        Assert.Equal("Levers can be activated by humans", Find("Hint(Clone)").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void BothCharactersInTheExitLoadLevel2()
    {
        Engine.Touch(Find("Scientist"), Find("Exit"));
        // With only the scientist in the exit no scene loads, so Step returns null. Once the robot
        // is in too, Step returns Level2.
        Assert.Null(Engine.Step());
        Engine.Touch(Find("Robot"), Find("Exit"));
        Assert.Equal("Level2", Engine.Step());
    }

    [Fact]
    public void EachCollisionFlipsTheCrate()
    {
        var crate = Find("Crate");
        // The crate's collider is not a trigger, so each Touch is a collision message and flips
        // the sprite at once, with no Step needed.
        Engine.Touch(Find("Scientist"), crate);
        Assert.Equal("crate hit", crate.GetComponent<SpriteRenderer>().sprite.name);
        Engine.Touch(Find("Robot"), crate);
        Assert.Equal("crate", crate.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ETogglesTheLamp()
    {
        var lamp = Find("Lamp").GetComponent<SpriteRenderer>();
        Engine.Step(KeyCode.E);
        Assert.Equal("lamp on", lamp.sprite.name);
        Engine.Step();
        // The empty Step releases E so the next E counts as a new press.
        Engine.Step(KeyCode.E);
        Assert.Equal("lamp off", lamp.sprite.name);
    }

    [Fact]
    public void GateShowsItsSpritesAndGoesAtThree()
    {
        var gate = Find("Gate").GetComponent<SpriteChangeDoor>();
        // currentSprite is set by hand and a Step lets the gate's Update show that entry of its
        // three sprites. Index 3 is past the last entry, 2, and the gate must then be gone.
        gate.currentSprite = 1;
        Engine.Step();
        Assert.Equal("gate half", gate.GetComponent<SpriteRenderer>().sprite.name);
        gate.currentSprite = 2;
        Engine.Step();
        Assert.Equal("gate open", gate.GetComponent<SpriteRenderer>().sprite.name);
        gate.currentSprite = 3;
        Engine.Step();
        Assert.Null(Find("Gate"));
    }

    [Fact]
    public void DialogueShowsALineAClickAndHidesAfterTheLast()
    {
        var box = Dialogue("one\ntwo");
        Engine.Step();
        Assert.Equal("one", box.GetComponent<UnityEngine.UI.Text>().text);
        Engine.Step(KeyCode.Mouse0);
        Engine.Step();
        Assert.Equal("two", box.GetComponent<UnityEngine.UI.Text>().text);
        Engine.Step(KeyCode.Mouse0);
        Assert.False(box.activeSelf);
    }

    [Fact]
    public void DialogueWithEndAtLineHidesAfterThatLine()
    {
        var box = Dialogue("one\ntwo\nthree");
        // endAtLine is set before the first Step, while no Start has yet run in the reloaded
        // scene.
        box.GetComponent<TextImporter>().endAtLine = 1;
        Engine.Step(KeyCode.Mouse0);
        Engine.Step();
        Engine.Step(KeyCode.Mouse0);
        Assert.False(box.activeSelf);
    }
}
