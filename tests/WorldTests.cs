/*
 * Checks Level1's world: bullet contact, moving props, the camera, aiming at the mouse, breakable
 * props, colour keys and the Collisions component. Tests place objects or prefab copies, step
 * frames with Play.For and compare positions, rotations and colours.
 */
using UnityEngine;
using Xunit;

// Bullets, movers, camera, aiming, props, colours and the player's own collisions.
public class WorldTests
{
    /// <summary>
    /// A red bullet on the power-up core is removed and leaves the power-up, while one on the big
    /// bad stays in play.
    /// </summary>
    [Fact]
    public void PlayerBulletsGoOnTouchingATriggerOnly()
    {
        Play.Level();
        Play.Hit("power-up core", ShootingControls.instance.BulletPrimary);
        Assert.Equal(0, Play.Count("red bullet(Clone)"));
        Assert.NotNull(Play.Find("power-up"));
        Play.Hit("big bad", ShootingControls.instance.BulletPrimary);
        Assert.Equal(1, Play.Count("red bullet(Clone)"));
    }

    [Fact]
    public void MoversSwingEaseAndSpin()
    {
        Play.Level();
        UnityEngine.Object.Instantiate(Destructable.instance.destroyedVersion, Vector3.zero, Quaternion.identity);
        UnityEngine.Object.Instantiate(ShootingControls.instance.destroyedBomb, Vector3.zero, Quaternion.identity);
        Transform bombPickup = Play.Find("bomb pickup").transform, powerUp = Play.Find("power-up").transform;
        Vector3 bombFacing = bombPickup.forward, powerFacing = powerUp.forward;
        // 0.2 seconds is twelve frames, so at 250 degrees a second the pickups turn 50 degrees.
        Play.For(0.2f);
        Vector3 avoid = Play.Find("avoid").transform.position;
        // The avoid object keeps x - 42 equal to -42 - z, so it moves on a diagonal through (42,
        // y, -42), offset by PingPong of the time times 4.
        Assert.Equal(avoid.x - 42, -42 - avoid.z, 3);
        Assert.Equal(Mathf.PingPong(Time.time, 1) * 4, avoid.x - 42, 3);
        // The debris closes a quarter of its gap to height 2 each frame: 0.5 after one frame,
        // 0.875 after two, and 2(1 - 0.75^12) after twelve.
        Assert.Equal(2 * (1 - System.MathF.Pow(0.75f, 12)), Play.Find("debris(Clone)").transform.position.y, 3);
        Assert.Equal(Mathf.PingPong(Time.time * 5, 1), Play.Find("destroyed bomb(Clone)").transform.position.y, 3);
        // 250 degrees a second, one each way
        Assert.Equal((Quaternion.Euler(0, 50, 0) * bombFacing).ToString(), bombPickup.forward.ToString());
        Assert.Equal((Quaternion.Euler(0, -50, 0) * powerFacing).ToString(), powerUp.forward.ToString());
    }

    /// <summary>
    /// After one frame the camera stands at 8 to 8.5 on x, short of the player at 10. Twelve frames
    /// later it sits at offset (0, 40, -20); with the player at 100 it stops at x 50.
    /// </summary>
    [Fact]
    public void TheCameraEasesAfterThePlayerInsideFifty()
    {
        Play.Level();
        Play.Player.transform.position = new Vector3(10, 0, 0);
        Play.For(1f / 60);
        Assert.InRange(Camera.main.transform.position.x, 8f, 8.5f);
        Play.For(0.2f);
        Assert.Equal(new Vector3(10, 40, -20).ToString(), Camera.main.transform.position.ToString());
        Play.Player.transform.position = new Vector3(100, 0, 0);
        Play.For(0.2f);
        Assert.Equal(50f, Camera.main.transform.position.x);
    }

    /// <summary>
    /// On the stub camera's 1920 by 1080 screen, x 1800 and x 120 lie near the right and left edges
    /// at mid height, turning the player and gun toward +x and then -x.
    /// </summary>
    [Fact]
    public void ThePlayerAndGunTurnToTheMouseAndTurretsToThePlayer()
    {
        Play.Level();
        Input.mousePosition = new Vector3(1800, 540, 0);
        Play.For(1f);
        Assert.True(Play.Player.transform.forward.x > 0.95f);
        Assert.True(Play.Find("gun").transform.forward.x > 0.5f);
        Input.mousePosition = new Vector3(120, 540, 0);
        Play.For(1f);
        Assert.True(Play.Player.transform.forward.x < -0.95f);
        Assert.True(Play.Find("gun").transform.forward.x < -0.5f);

        Transform turret = Play.Find("must-kill blue").transform;
        Assert.True(Vector3.Dot(turret.forward, (Play.Player.transform.position - turret.position).normalized) > 0.999f);
    }

    [Fact]
    public void ATriggerContactBreaksAProp()
    {
        Play.Level();
        Play.Hit("crate", ShootingControls.instance.BulletSecondary);
        Assert.Null(Play.Find("crate"));
        Assert.NotNull(Play.Find("debris(Clone)"));
    }

    /// <summary>
    /// Q makes both materials red, then each E press turns one more blue, red's first.
    /// </summary>
    [Fact]
    public void ColourKeysRecolourTheSharedMaterials()
    {
        Play.Level();
        ColorChange colours = Play.Hud.GetComponent<ColorChange>();
        Play.Hold(KeyCode.Q, 1f / 60);
        Assert.Equal((Color.red, Color.red), (colours.REDobj.color, colours.BLUEobj.color));
        Play.Hold(KeyCode.E, 1f / 60);
        Assert.Equal((Color.blue, Color.red), (colours.REDobj.color, colours.BLUEobj.color));
        Play.Hold(KeyCode.E, 1f / 60);
        Assert.Equal((Color.blue, Color.blue), (colours.REDobj.color, colours.BLUEobj.color));
    }

    /// <summary>
    /// The added Collisions component removes the pickup whose tagged core it touches. When red
    /// touches the player, it removes the player object while isAlive stays true.
    /// </summary>
    [Fact]
    public void CollisionsRemovePickupsAndTheObjectThatTouchesABaddie()
    {
        Play.Level();
        Play.Player.AddComponent<Collisions>();
        PlayerControls1.instance.PowerUp();
        GameObject pickup = Level.Place("solid pickup", new Vector3(0, 0, 1.5f));
        Level.Sphere(Level.Place("solid pickup core", new Vector3(0, 0, 1.5f), pickup), 1f, false).tag = "POWERUP";
        Play.For(0.05f);
        Assert.Null(Play.Find("solid pickup"));
        Assert.NotNull(Play.Player);

        Play.Find("red").transform.position = Play.Player.transform.position;
        Play.For(0.05f);
        Assert.True(PlayerControls1.instance.isAlive);
        Assert.Null(Play.Player);
    }
}
