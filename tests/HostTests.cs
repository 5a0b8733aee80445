/*
 * Checks running speed and facing, the health, juice and ammo readouts on the HUD line, and moving
 * between scenes with buttons, Escape and restart.
 */
using UnityEngine;
using Xunit;

/// <summary>Running, the HUD and the scenes.</summary>
public class HostTests : Play
{
    [Fact]
    public void RunsAtSpeedAndFacesTheWayItRuns()
    {
        Level();
        Run("10 Horizontal=1");
        // 10 frames of 0.02 s at full right input cover 1 unit, a speed of 5 units per second.
        Assert.Equal(1f, Pos.x, 3);
        Assert.True(P.transform.localScale.x > 0);
        Run("20 Horizontal=-1");
        Assert.Equal(-1f, Pos.x, 3);
        Assert.True(P.transform.localScale.x < 0);
    }

    [Fact]
    public void HudFollowsHealthJuiceAndAmmo()
    {
        Level();
        Assert.Contains("HUD health 197 (0, 1, 0) juice 197 ammo 6", Run("1"));
        P.hp = 5;
        P.blockJuice = 5f;
        P.ammo = 3;
        Assert.Contains("HUD health 100 (1, 0.92, 0.02) juice 100.4 ammo 3", Run("1"));
        P.hp = 2;
        Assert.Contains("HUD health 41 (1, 0.37, 0.01)", Run("1"));
    }

    [Fact]
    public void ButtonsAndEscapeMoveBetweenScenes()
    {
        Host.Boot();
        Assert.Equal("Start", Host.Status());
        Assert.Equal("Credits", Run("click Credits"));
        Assert.Equal("Start", Run("1 key=Escape"));
        Assert.Equal("Instructions", Run("click Instructions"));
        // LvlUp does nothing from Instructions, but from Start it opens a Level.
        Assert.Equal("Instructions", Run("click LvlUp"));
        Assert.Equal("Start", Run("click StartGame"));
        Assert.StartsWith("Level", Run("click LvlUp"));
        Run("10 Horizontal=1");
        SceneController.Restart();
        // The restart waits for the next frame, then puts the player back at x = 0.
        Assert.True(SceneController.IsRestarting());
        Run("1");
        Assert.False(SceneController.IsRestarting());
        Assert.Equal(0f, Pos.x, 3);
        Assert.Equal("Start", Run("1 key=Escape"));
        Run("click Quit");
        Assert.True(Application.quitting);
    }
}
