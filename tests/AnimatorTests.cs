/*
 * Checks how the animator states of the player and the enemies control movement, damage and
 * hitboxes. Each test builds a fresh level with Level and drives it with Run, whose lines give a
 * frame count followed by the buttons and axes held. It then reads back animator states, positions
 * and hit points.
 */
using UnityEngine;
using Xunit;

/// <summary>What the animator's states drive.</summary>
public class AnimatorTests : Play
{
    [Fact]
    public void RollKeepsItsDirectionAndWaitsForItsCooldown()
    {
        Level();
        Run("5 Horizontal=1", "1 Roll Horizontal=1");
        Assert.True(InState(P, "Roll"));
        var x = Pos.x;
        // Steering left for 24 frames still carries the roll 2.4 to the right, which is 0.1 per
        // 0.02 s frame.
        Run("24 Horizontal=-1");
        Assert.Equal(x + 2.4f, Pos.x, 3);
        // Ten more frames pull it back to x + 1.6, so the roll has ended and the input steers
        // again.
        Run("10 Horizontal=-1");
        Assert.Equal(x + 1.6f, Pos.x, 3);
        Run("1 Roll");
        Assert.False(InState(P, "Roll"));
        // 250 frames let the cooldown pass, yet a roll five frames after a jump is refused in the
        // air.
        Run("250", "1 Jump", "5", "1 Roll");
        Assert.False(InState(P, "Roll"));
        Run("100", "1 Roll");
        Assert.True(InState(P, "Roll"));
    }

    [Fact]
    public void SwordHurtsOnlyWhileTheAttackPlaysOnTheGround()
    {
        Level();
        Place(P, 33f, 1f);
        Run("5");
        Assert.Equal(5, Host.melee.hp);
        Run("1 Attack1", "1");
        // One swing takes the enemy from 5 hit points to 2, and the next 30 frames take no more.
        Assert.Equal(2, Host.melee.hp);
        Run("30");
        Assert.Equal(2, Host.melee.hp);
        Run("1 Jump", "5", "1 Attack1", "5");
        Assert.False(InState(P, "Attack"));
        Assert.Equal(2, Host.melee.hp);
    }

    [Fact]
    public void BlockSpendsJuiceAndIgnoresHits()
    {
        Level();
        P.blockJuice = 3f;
        Run("1 Block");
        Assert.False(InState(P, "Block"));
        P.blockJuice = 10f;
        Run("1 Block");
        Assert.True(InState(P, "Block"));
        // 10 minus a block's cost of 5, plus one 0.02 s frame of refill at 1 per second.
        Assert.Equal(5.02f, P.blockJuice, 3);
        Place(Host.melee, Pos.x + 0.5f, 1f);
        Run("1");
        Assert.Equal(10, P.hp);
        Run("50");
        // The 51 frames since then add 1.02 more.
        Assert.Equal(6.04f, P.blockJuice, 3);
    }

    [Fact]
    public void ShieldParriesMeleeAndStunsRanged()
    {
        Level();
        Place(P, 33f, 1f);
        Run("3");
        Assert.True(InState(Host.melee, "Parried"));
        Assert.Equal(10, P.hp);
        Place(P, 63.7f, 1f);
        Run("1");
        Place(P, 58f, 1f);
        Run("1 StanceChange", "140");
        Assert.Equal(10, P.hp);
        Run("30");
        Assert.Equal(8, P.hp);
    }

    [Fact]
    public void MinotaurSwingsBlocksIsParriedAndOpensTheWall()
    {
        Level();
        var weapon = Host.minotaur.GetComponentInChildren<Weapon>().GetComponent<BoxCollider2D>();
        Place(P, 90f, 1f);
        Run("1 StanceChange");
        for (int i = 0; i < 100 && !InState(Host.minotaur, "Attack"); i++) Run("1");
        Run("20");
        // The hitbox stays off for the swing's first 20 frames, is on by frame 30 and is off again
        // by frame 55.
        Assert.False(weapon.enabled);
        Run("10");
        Assert.True(weapon.enabled);
        Run("25");
        Assert.False(weapon.enabled);
        Run("90");
        Assert.False(InState(Host.minotaur, "Attack"));
        Run("10 StanceChange");
        Assert.True(InState(Host.minotaur, "Attack"));
        Run("1 Attack1", "1");
        Assert.True(InState(Host.minotaur, "Blocked"));
        Assert.Equal(20, Host.minotaur.hp);
        Run("30");
        Assert.True(InState(Host.minotaur, "Parried"));
        Assert.False(weapon.enabled);
        Run("1 Attack1", "1");
        Assert.Equal(17, Host.minotaur.hp);
        Host.minotaur.hp = 3;
        for (int i = 0; i < 200 && !InState(Host.minotaur, "Parried"); i++) Run("1");
        Run("1 Attack1", "2");
        // A destroyed object tests false, so these show that the minotaur and the wall are gone.
        Assert.False(Host.minotaur);
        Assert.False(Host.wall);
        Assert.Equal("Credits", Run("200 Horizontal=1"));
    }

    [Fact]
    public void MinotaurEndsItsSwingOnceItLands()
    {
        Level();
        Place(P, 90f, 1f);
        Run("1 StanceChange", "50");
        Place(P, Host.minotaur.transform.position.x - 2f, 1f);
        for (int i = 0; i < 200 && !InState(Host.minotaur, "Attack"); i++) Run("1");
        Run("40");
        Assert.Equal(7, P.hp);
        Assert.False(InState(Host.minotaur, "Attack"));
    }
}
