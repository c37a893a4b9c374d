/*
 * Checks enemies in Level1 through the Play helper: each test reloads the level, moves objects by
 * their transforms, drops bullet copies onto enemies with Play.Hit and steps whole 1/60 s frames
 * with Play.For, then reads what is in play, GameManager's counters and the HUD texts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Coloured and must-kill enemies, chasers and turrets, in the example's level.
public class EnemyTests
{
    static GameObject Red => ShootingControls.instance.BulletPrimary;
    static GameObject Blue => ShootingControls.instance.BulletSecondary;

    /// <summary>
    /// Play.Find gives null for a name that is not in play, so the named object must still be in
    /// play here.
    /// </summary>
    static float DistanceToPlayer(string name) => Vector3.Distance(Play.Find(name).transform.position, Play.Player.transform.position);

    // The player walks straight toward the turret, which faces it, up to that distance.
    static void Approach(string turret, float distance)
    {
        // The player goes on the line from the world origin through the turret, that distance
        // short of it: a turret at (0, 0, 50) and 15 give (0, 0, 35).
        Vector3 at = Play.Find(turret).transform.position;
        Play.Player.transform.position = at - at.normalized * distance;
    }

    /// <summary>
    /// A matching colour kills with debris and a point, and the other colour only spawns a copy and
    /// a flash; after two kills the score is 2 and enemiesLeft is still 2.
    /// </summary>
    [Fact]
    public void OwnColourKillsTheOtherCopiesAndContactDestroys()
    {
        Play.Level();
        Play.Hit("red", Red);
        Assert.Null(Play.Find("red"));
        Assert.NotNull(Play.Find("debris(Clone)"));
        Assert.Equal("SCORE: 1", Play.Hud.txtscore.text);

        Play.Hit("blue", Red);
        Assert.NotNull(Play.Find("blue"));
        Assert.NotNull(Play.Find("blue copy(Clone)"));
        Assert.NotNull(Play.Find("hit flash X(Clone)"));
        Play.Hit("blue", Blue);
        Assert.Null(Play.Find("blue"));
        Play.Hit("red seeker", Blue);
        Assert.NotNull(Play.Find("red seeker copy(Clone)"));
        Assert.Equal(2, GameManager.instance.score);
        Assert.Equal(2, GameManager.instance.enemiesLeft);

        // 600 frames outlive the seeker's copy; six frames after the chaser is set onto the
        // player, it is gone.
        Play.For(10f);
        Assert.Null(Play.Find("red seeker copy(Clone)"));
        Play.Find("blue chaser").transform.position = Play.Player.transform.position;
        Play.For(0.1f);
        Assert.Null(Play.Find("blue chaser"));
    }

    /// <summary>
    /// Enemies outlast the player's death by between 1 and 2.1 seconds, and clearing them scores
    /// nothing and leaves enemiesLeft at 2.
    /// </summary>
    [Fact]
    public void EnemiesClearAfterThePlayersDeathOnceTheirGraceIsOver()
    {
        Play.Level();
        PlayerControls1.instance.PowerDown();
        Play.For(1f);
        Assert.NotNull(Play.Find("red"));
        Play.For(1.1f);
        Assert.Null(Play.Find("red"));
        Assert.Null(Play.Find("must-kill blue"));
        Assert.Equal(0, GameManager.instance.score);
        Assert.Equal(2, GameManager.instance.enemiesLeft);
    }

    /// <summary>
    /// Each must-kill kill adds 10 and lowers REMAINING by one; the last one clears the other
    /// enemies within the three frames of that Play.Hit.
    /// </summary>
    [Fact]
    public void MustKillEnemiesScoreTenAndTheLastClearsTheLevel()
    {
        Play.Level();
        Play.Hit("must-kill red", Red);
        Assert.Equal("SCORE: 10", Play.Hud.txtscore.text);
        Assert.Equal("REMAINING: 1", Play.Hud.txtRemain.text);
        Play.Hit("must-kill blue", Red);
        Assert.NotNull(Play.Find("must-kill blue copy(Clone)"));
        Play.Hit("must-kill blue", Blue);
        Assert.Equal("REMAINING: 0", Play.Hud.txtRemain.text);
        Assert.Equal(20, GameManager.instance.score);

        Assert.Null(Play.Find("red"));
        Assert.Null(Play.Find("blue chaser"));
        Assert.Null(Play.Find("red seeker"));
    }

    /// <summary>
    /// At its starting distance red stays put, while the blue chaser and the big bad each close 4.5
    /// to 5.2 units in a second.
    /// </summary>
    [Fact]
    public void ChasersCloseInInsideTheirRangeAndSomeAlways()
    {
        Play.Level();
        Vector3 red = Play.Find("red").transform.position;
        float chaser = DistanceToPlayer("blue chaser"), bigBad = DistanceToPlayer("big bad");
        Play.For(1f);
        Assert.Equal(red, Play.Find("red").transform.position);
        Assert.InRange(chaser - DistanceToPlayer("blue chaser"), 4.5f, 5.2f);
        Assert.InRange(bigBad - DistanceToPlayer("big bad"), 4.5f, 5.2f);

        Play.Player.transform.position = new Vector3(25, 0, 20);
        Play.For(0.5f);
        Assert.InRange(Play.Find("red").transform.position.x, 32f, 33f);
    }

    [Fact]
    public void BaddieAIPatrolsChasesAndWalksBack()
    {
        Play.Level();
        Transform baddie = Play.Find("must-kill red").transform;
        float x = baddie.position.x;
        Play.For(0.2f);
        Assert.Equal(40f, baddie.position.z);
        Assert.NotEqual(x, baddie.position.x);

        // With the player straight ahead at 20 units, the baddie comes 4.5 to 5.2 units nearer
        // along z in one second.
        Play.Player.transform.position = new Vector3(baddie.position.x, 0, 20);
        Play.For(1f);
        Assert.InRange(baddie.position.z, 34.8f, 35.5f);

        // Once the player is far off, the baddie heads back to its start at (0, 0, 40), closing
        // 2.1 to 2.6 units in half a second.
        Play.Player.transform.position = new Vector3(0, 0, 100);
        var start = new Vector3(0, 0, 40);
        float away = Vector3.Distance(baddie.position, start);
        Play.For(0.5f);
        Assert.InRange(away - Vector3.Distance(baddie.position, start), 2.1f, 2.6f);
        // back within 1 of the start, the patrol takes over again from there, at rest
        for (int i = 0; i < 120; i++)
        {
            // 120 frames make two seconds, and no single frame may move the baddie more than 1.2
            // units.
            Vector3 before = baddie.position;
            Play.For(1f / 60);
            Assert.InRange(Vector3.Distance(before, baddie.position), 0f, 1.2f);
        }
        Assert.Equal(40f, baddie.position.z, 3);
        Assert.Equal(Vector3.zero, baddie.GetComponent<Rigidbody>().velocity);
    }

    /// <summary>
    /// Set 3 units off the avoid object on both x and z, the safe zone moves to larger x and z
    /// within six frames.
    /// </summary>
    [Fact]
    public void SafeZoneFleesTheAvoidObjectElseGoesToThePlayer()
    {
        Play.Level();
        Play.For(0.1f);
        Transform safe = Play.Find("safe zone").transform;
        safe.position = Play.Find("avoid").transform.position + new Vector3(3, 0, 3);
        Vector3 start = safe.position;
        Play.For(0.1f);
        Assert.True(safe.position.x > start.x && safe.position.z > start.z);

        safe.position = new Vector3(20, 0, -20);
        Play.For(1f);
        Assert.InRange(DistanceToPlayer("safe zone"), 22.5f, 23.6f);
    }

    /// <summary>
    /// Five PowerUps give power 5. From 15 units one bullet comes within six frames, moving toward
    /// the player at over 19.9 units a second, and its hit lowers power to 4. A second later a
    /// second hit has lowered it to 3, with another bullet in flight.
    /// </summary>
    [Fact]
    public void ATurretFiresAtThePlayerInsideItsRangeWithItsCooldown()
    {
        Play.Level();
        Play.For(0.5f);
        Assert.Equal(0, Play.Count("enemy bullet(Clone)"));

        for (int i = 0; i < 5; i++) PlayerControls1.instance.PowerUp();
        Approach("must-kill blue", 15);
        Play.For(0.1f);
        GameObject bullet = Assert.Single(Host.InPlay, o => o.name == "enemy bullet(Clone)");
        Vector3 toPlayer = Play.Player.transform.position - bullet.transform.position;
        Assert.True(Vector3.Dot(bullet.GetComponent<Rigidbody>().velocity, toPlayer.normalized) > 19.9f);
        Play.For(0.6f);
        Assert.Equal(0, Play.Count("enemy bullet(Clone)"));
        Assert.Equal(4, GameManager.instance.powerLevel);
        Play.For(1f);
        Assert.Equal(3, GameManager.instance.powerLevel);
        Assert.Equal(1, Play.Count("enemy bullet(Clone)"));
    }

    [Fact]
    public void TheOtherTurretsFireInsideTheirOwnRange()
    {
        Play.Level();
        Approach("blue", 20);
        Play.For(0.1f);
        Assert.Equal(1, Play.Count("enemy bullet(Clone)"));
        // the moving turret keeps closing in while its gun cools down
        float near = DistanceToPlayer("blue");
        Play.For(0.5f);
        Assert.InRange(near - DistanceToPlayer("blue"), 2.3f, 2.6f);

        // Play.Level reloads the level, so red seeker starts fresh; it fires from 45 units within
        // six frames.
        Play.Level();
        Approach("red seeker", 45);
        Play.For(0.1f);
        Assert.Equal(1, Play.Count("enemy bullet(Clone)"));
    }
}
