/*
 * Checks level flow in Level1: winning, dying, losing every life and the timer running out. Each
 * test drives the scene change with frames from Play.For and Host.Step, then reads SceneManager's
 * active scene and the HUD.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level flow and the countdown, in the example's level.
public class LevelTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// 1960 equals the 98 left on the timer times the 20 points of the two must-kill kills; the
    /// timer stays frozen, and the scene changes between 3.5 and 4 seconds later.
    /// </summary>
    [Fact]
    public void ClearingTheLevelScoresTheTimeLeftAndTransportsToTheNext()
    {
        Play.Level();
        Play.Hit("must-kill red", ShootingControls.instance.BulletPrimary);
        Play.Hit("must-kill blue", ShootingControls.instance.BulletSecondary);
        Play.For(1.1f);
        Assert.Equal("WIN", Play.Hud.txtWin.text);
        Assert.Equal("TRANSPORTING SHORTLY", Play.Hud.txtNextLevel.text);
        Assert.Equal(" 98", Play.Hud.txtTimer.text);
        Assert.Equal("LEVEL SCORE: 1960", Play.Hud.txtLevelScore.text);

        Play.For(3.5f);
        Assert.Equal("Level1", Scene);
        Assert.Equal(" 98", Play.Hud.txtTimer.text);
        Play.For(0.5f);
        Assert.Equal("Level2", Scene);
        Play.For(0.1f);
        Assert.Equal("LEVEL 2", Play.Hud.txtLevelScore.text);
        Assert.Equal("LIVES: 3", Play.Hud.txtLivesLeft.text);
    }

    [Fact]
    public void ADeathRestartsTheLevelWithALifeLessUntilLivesRunOut()
    {
        Play.Level();
        PlayerControls1.instance.PowerDown();
        Play.For(0.1f);
        Assert.Equal("FAIL", Play.Hud.txtFail.text);
        Assert.Equal("RESTARTING SHORTLY", Play.Hud.txtRestartLevel.text);
        // the restart comes due in one long frame, as when the game hitches
        Play.For(4.8f);
        Host.Step(0.3f);
        Play.For(0.1f);
        Assert.Equal("Level1", Scene);
        Assert.NotNull(Play.Player);
        Assert.Equal("LIVES: 2", Play.Hud.txtLivesLeft.text);

        // With no lives left, a death leads to LoseScene within 5.1 seconds, with nothing left in
        // play.
        GameManager.instance.livesLeft = 0;
        PlayerControls1.instance.PowerDown();
        Play.For(5.1f);
        Assert.Equal("LoseScene", Scene);
        Assert.Empty(Host.InPlay);
    }

    /// <summary>
    /// The timer reads 98 after 63 frames and 0 after 98 seconds more, which fails the level as a
    /// death does; the restart sets it back to 99.
    /// </summary>
    [Fact]
    public void TheCountdownFailsTheLevelAtZero()
    {
        Play.Level();
        // the player keeps running, away from every chaser
        Input.SetAxis("Horizontal", 1);
        Play.For(1.05f);
        Assert.Equal(" 98", Play.Hud.txtTimer.text);
        Play.For(98f);
        Assert.Equal(" 0", Play.Hud.txtTimer.text);
        Assert.Equal("FAIL", Play.Hud.txtFail.text);
        Assert.False(PlayerControls1.instance.isAlive);
        Play.For(4.85f);
        Host.Step(0.3f);
        Play.For(0.1f);
        Assert.Equal("LIVES: 2", Play.Hud.txtLivesLeft.text);
        Assert.Equal(" 99", Play.Hud.txtTimer.text);
    }
}
