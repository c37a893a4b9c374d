using System.Linq;
using UnityEngine;
using Xunit;

// The player's movement, guns, bombs, power and pause, played in the example's level.
public class PlayerTests
{
    /// <summary>
    /// Velocity is 40 units a second per unit of axis: (1, -0.5) gives (40, 0, -20), and half a
    /// second at 40 is 20 units on x.
    /// </summary>
    [Fact]
    public void AxesSetThePlayersVelocity()
    {
        Play.Level();
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", -0.5f);
        Play.For(0.5f);
        Assert.Equal(new Vector3(40, 0, -20), Play.Player.GetComponent<Rigidbody>().velocity);
        Assert.InRange(Play.Player.transform.position.x, 18f, 20.5f);
    }

    [Fact]
    public void GunsFireTheirColourInTheLevelsPatternForTwoSeconds()
    {
        Play.Level();
        // One red bullet in six held frames shows the gun does not fire again within 0.1 seconds.
        Play.Hold(KeyCode.Keypad3, 0.1f);
        GameObject red = Assert.Single(Host.InPlay, o => o.name == "red bullet(Clone)");
        Assert.Equal("PLAYERBULLETred", red.tag);
        Assert.True(red.GetComponent<Rigidbody>().velocity.z > 50);

        // Two PowerUps, then 0.3 seconds for the gun to cool before the blue shot.
        PlayerControls1.instance.PowerUp();
        PlayerControls1.instance.PowerUp();
        Play.For(0.3f);
        Play.Hold(KeyCode.Keypad4, 0.1f);
        var blue = Host.InPlay.Where(o => o.name == "blue bullet(Clone)").ToList();
        Assert.Equal(3, blue.Count);
        Assert.All(blue, o => Assert.Equal("PLAYERBULLETblue", o.tag));
        var velocities = blue.Select(o => o.GetComponent<Rigidbody>().velocity).ToList();
        Assert.All(velocities, v => Assert.True(v.z > 50));
        // fanned evenly about the emitter's forward
        Assert.Equal(0f, velocities.Sum(v => v.x), 2);
        Assert.Equal(3, velocities.Select(v => System.Math.Round(v.x)).Distinct().Count());

        Play.For(2f);
        Assert.Equal(0, Play.Count("red bullet(Clone)") + Play.Count("blue bullet(Clone)"));
    }

    /// <summary>
    /// One held second fires three red shots. Then, 0.4 seconds on, one more red shot keeps Space
    /// from dropping a bomb for 0.3 seconds, so guns and bombs wait on the same timer.
    /// </summary>
    [Fact]
    public void OneCooldownCoversGunsAndBombs()
    {
        Play.Level();
        // aside from the patrol ahead, so that no bullet meets it
        Play.Player.transform.position = new Vector3(20, 0, 0);
        Play.Hold(KeyCode.Keypad3, 1f);
        Assert.Equal(3, Play.Count("red bullet(Clone)"));
        Play.For(0.4f);
        Play.Hold(KeyCode.Keypad3, 1f / 60);
        Play.Hold(KeyCode.Space, 0.3f);
        Assert.Equal(0, Play.Count("bomb(Clone)"));
    }

    /// <summary>
    /// The first bomb takes the count from three to two. With bombsLeft set to 0, the second press
    /// drops none and the HUD reads NO BOMBS; walking onto the pickup then gives one.
    /// </summary>
    [Fact]
    public void SpaceDropsBombsWhileAnyAreLeftAndPickupsAddOne()
    {
        Play.Level();
        Play.Hold(KeyCode.Space, 0.1f);
        Assert.Equal(1, Play.Count("bomb(Clone)"));
        Assert.Equal("BOMBS: 2", Play.Hud.txtBombsLeft.text);

        GameManager.instance.bombsLeft = 0;
        Play.For(0.4f);
        Play.Hold(KeyCode.Space, 0.1f);
        Assert.Equal(1, Play.Count("bomb(Clone)"));
        Assert.Equal("NO BOMBS", Play.Hud.txtBombsLeft.text);

        Play.Player.transform.position = Play.Find("bomb pickup").transform.position;
        Play.For(0.1f);
        Assert.Null(Play.Find("bomb pickup"));
        Assert.Equal("BOMBS: 1", Play.Hud.txtBombsLeft.text);
    }

    [Fact]
    public void ABombIgnoresTheFloorAndKillsTheEnemyItTouches()
    {
        Play.Level();
        Play.Hold(KeyCode.Space, 0.1f);
        GameObject bomb = Play.Find("bomb(Clone)");
        // A sphere of radius 5 tagged FLOOR is placed right on the bomb, and the bomb must survive
        // it.
        Level.Sphere(Level.Place("floor", bomb.transform.position), 5f, false).tag = "FLOOR";
        Play.For(0.1f);
        Assert.NotNull(Play.Find("bomb(Clone)"));

        // Red, set one unit behind the bomb along z, makes contact within six frames.
        Play.Find("red").transform.position = bomb.transform.position + new Vector3(0, 0, -1);
        Play.For(0.1f);
        Assert.Null(Play.Find("red"));
        Assert.Null(Play.Find("bomb(Clone)"));
        // one left by the bomb's own contact with the body, one through DestroyBomb
        Assert.Equal(2, Play.Count("destroyed bomb(Clone)"));
        Assert.Equal(1, GameManager.instance.score);
    }

    /// <summary>
    /// The pickup gives power 1, and five PowerUps stop at 5. Touching red costs one level and
    /// kills red; four PowerDowns then take 4 to normal, where the chaser's touch leaves a wreck.
    /// </summary>
    [Fact]
    public void PickupsRaisePowerToFiveAndHitsLowerItUntilThePlayerDies()
    {
        Play.Level();
        Play.Player.transform.position = Play.Find("power-up").transform.position;
        Play.For(0.1f);
        Assert.Null(Play.Find("power-up"));
        Assert.True(PlayerControls1.instance.isPoweredLevel1);
        Assert.Equal("POWER LEVEL: 1", Play.Hud.txtPowerLevel.text);
        for (int i = 0; i < 5; i++) PlayerControls1.instance.PowerUp();
        Assert.Equal(5, GameManager.instance.powerLevel);
        Assert.True(PlayerControls1.instance.isPoweredLevel5);

        Play.Find("red").transform.position = Play.Player.transform.position;
        Play.For(0.1f);
        Assert.Null(Play.Find("red"));
        Assert.Equal("POWER LEVEL: 4", Play.Hud.txtPowerLevel.text);

        for (int i = 0; i < 4; i++) PlayerControls1.instance.PowerDown();
        Assert.True(PlayerControls1.instance.isNormal);
        Play.Find("blue chaser").transform.position = Play.Player.transform.position;
        Play.For(0.1f);
        Assert.Null(Play.Player);
        Assert.NotNull(Play.Find("wreck(Clone)"));
        Assert.False(PlayerControls1.instance.isAlive);
    }

    /// <summary>
    /// Power 1 does not save the player from the big bad set at (0, 0, 1.5), and REMAINING falls
    /// from 2 to 1.
    /// </summary>
    [Fact]
    public void ABigBadKillsAtAnyPowerAndCountsAsGone()
    {
        Play.Level();
        PlayerControls1.instance.PowerUp();
        Play.Find("big bad").transform.position = new Vector3(0, 0, 1.5f);
        Play.For(0.1f);
        Assert.Null(Play.Player);
        Assert.False(PlayerControls1.instance.isAlive);
        Assert.Equal("REMAINING: 1", Play.Hud.txtRemain.text);
    }

    /// <summary>
    /// Holding P for six frames pauses: over two seconds of frames, Time.time, the chaser and the
    /// timer stay still. After resuming, 1.5 seconds bring the timer from 99 to 98.
    /// </summary>
    [Fact]
    public void PStopsTimeAndPAgainResumes()
    {
        Play.Level();
        Play.Hold(KeyCode.P, 0.1f);
        Assert.Equal("PAUSE", Play.Hud.txtPaused.text);
        float time = Time.time;
        Vector3 chaser = Play.Find("blue chaser").transform.position;
        Play.For(2f);
        Assert.Equal(time, Time.time);
        Assert.Equal(chaser, Play.Find("blue chaser").transform.position);
        Assert.Equal(" 99", Play.Hud.txtTimer.text);

        Play.Hold(KeyCode.P, 0.1f);
        Assert.Null(Play.Hud.txtPaused.text);
        Play.For(1.5f);
        Assert.Equal(" 98", Play.Hud.txtTimer.text);
    }
}
