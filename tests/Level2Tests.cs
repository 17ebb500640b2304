/*
 * Tests the Level2 scene by moving or touching objects, calling Engine.Step, then checking
 * positions, collider sizes, active flags and counts. xUnit builds a new instance for each test,
 * so the constructor reloads the scene and finds the player and camera before every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;

public class Level2Tests
{
    readonly GameObject player, camera;

    public Level2Tests()
    {
        // Load must come before the Find calls, which search the loaded scene.
        Scenes.Load("Level2");
        player = Find("Player");
        camera = Find("Main Camera");
        Engine.Step();
    }

    [Fact]
    public void CameraFollowsThePlayerInsideTheBoundary()
    {
        player.transform.position = new Vector3(45, 12, 0);
        Engine.Step();
        Assert.Equal(new Vector3(32, 5, -10), camera.transform.position);
    }

    [Fact]
    public void CameraBoxFollowsTheAspectAndStaysWithoutBoundary()
    {
        var box = camera.GetComponent<BoxCollider2D>();
        // Aspect 2 expects a 36 by 20 box and aspect 1.25 expects 18 by 14.33, so the box size
        // must follow the aspect.
        Camera.main.aspect = 2f;
        Engine.Step();
        Assert.Equal(new Vector2(36, 20), box.size);
        Camera.main.aspect = 1.25f;
        Engine.Step();
        Assert.Equal(new Vector2(18, 14.33f), box.size);
        // With the zone and boundary disabled, moving the player must leave the camera where it
        // was.
        Find("Zone").SetActive(false);
        Find("Boundary").SetActive(false);
        var held = camera.transform.position;
        player.transform.position = new Vector3(20, 3, 0);
        Engine.Step();
        Assert.Equal(held, camera.transform.position);
    }

    [Fact]
    public void BoundaryIsActiveOnlyWhileThePlayerIsInsideTheZone()
    {
        var boundary = Find("Boundary");
        var zone = Find("Zone").GetComponent<BoxCollider2D>().bounds;
        // Standing exactly on the zone's left edge counts as outside, and one unit further in
        // activates the boundary.
        player.transform.position = new Vector3(zone.min.x, 0, 0);
        Engine.Step();
        Assert.False(boundary.activeSelf);
        player.transform.position = new Vector3(zone.min.x + 1, 0, 0);
        Engine.Step();
        Assert.True(boundary.activeSelf);
    }

    [Fact]
    public void SideCameraCentresOnThePlayer()
    {
        player.transform.position = new Vector3(3, 4, 0);
        Engine.Step();
        Assert.Equal(new Vector3(3, 4, -20), Find("SideCamera").transform.position);
    }

    [Fact]
    public void CameraTriggerSnapsTheMainCamera()
    {
        Engine.Touch(player, Find("CameraTrigger"));
        Assert.Equal(Find("CameraSpot").transform.position, camera.transform.position);
    }

    [Fact]
    public void TeleporterMovesThePlayerToItsTarget()
    {
        Engine.Touch(player, Find("Teleporter"));
        Assert.Equal(Find("TeleportTarget").transform.position, player.transform.position);
    }

    [Fact]
    public void PlateCountsTheBoxesOnIt()
    {
        GameObject plate = Find("Plate"), box = Find("Box");
        Engine.Touch(box, plate);
        Assert.Equal(1, plate.GetComponent<PressurePlateScript>().counterPressure);
        // Passing false must undo the earlier touch and bring the count back to zero.
        Engine.Touch(box, plate, false);
        Assert.Equal(0, plate.GetComponent<PressurePlateScript>().counterPressure);
    }

    [Fact]
    public void OtherTagsCountForNothingOnThePlateOrTheTeleporter()
    {
        var box = Find("Box");
        Engine.Touch(player, Find("Plate"));
        Engine.Touch(box, Find("Teleporter"));
        Assert.Equal(0, Find("Plate").GetComponent<PressurePlateScript>().counterPressure);
        // Passes only if the player starts at the origin and neither touch moves it.
        Assert.Equal(new Vector3(), player.transform.position);
    }

    [Fact]
    public void SpawnerReplacesTheBonesOnce()
    {
        // Bone positions are saved first because the bones are gone afterwards.
        var bones = FindGameObjectsWithTag("Bones").Select(b => b.transform.position).ToArray();
        Engine.Touch(player, Find("Spawner"));
        Engine.Step();
        // The second touch checks that spawning happens once: clone positions must match the bones
        // one for one and in order.
        Engine.Touch(player, Find("Spawner"));
        Engine.Step();
        Assert.Empty(FindGameObjectsWithTag("Bones"));
        foreach (var name in new[] { "MeleeEnemy(Clone)", "ParticleParent(Clone)" })
            Assert.Equal(bones, Engine.objects.Where(g => g.name == name).Select(g => g.transform.position));
    }
}
