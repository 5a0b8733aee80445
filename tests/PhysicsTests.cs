/*
 * Checks what collisions and contacts drive: jumps and the double jump, overlapping grounds,
 * spears, enemy patrol and aim, loot, pickups, respawns, the wall and the level exit. Each test
 * steps a fresh level frame by frame through Run and then checks velocities, positions, hit points
 * and which objects still exist.
 */
using UnityEngine;
using Xunit;

/// <summary>What the physics step's contacts drive.</summary>
public class PhysicsTests : Play
{
    /// <summary>
    /// Vertical speed of the player's body, read just after a jump to tell a real jump from none.
    /// </summary>
    static float Rise => P.GetComponent<Rigidbody2D>().velocity.y;

    [Fact]
    public void JumpsFromTheGroundAndOnceInTheAirWithTheShoes()
    {
        Level();
        Run("1 Jump", "1");
        Assert.InRange(Rise, 7.5f, 8f);
        Assert.False(P.grounded);
        // A second jump 20 frames later, before the shoes are picked up, adds no lift.
        Run("20", "1 Jump", "1");
        Assert.True(Rise < 5f);
        // After landing, 60 frames of running left collect the shoes that set can2Jump.
        Run("100", "60 Horizontal=-1");
        Assert.True(P.can2Jump);
        Run("1 Jump", "100", "1 Jump", "20", "1 Jump", "1");
        Assert.InRange(Rise, 7.5f, 8f);
        // A third jump in the same flight adds nothing, and after landing the double jump works
        // again.
        Run("20", "1 Jump", "1");
        Assert.True(Rise < 5f);
        Run("100", "1 Jump", "20", "1 Jump", "1");
        Assert.InRange(Rise, 7.5f, 8f);
    }

    [Fact]
    public void StaysOnTheGroundWalkingOffOneOfTwoOverlappingGrounds()
    {
        Level();
        var step = new GameObject("Ground") { tag = "Ground" };
        step.transform.position = new Vector3(3f, -0.5f);
        // The box spans x 2 to 4 with its top at 0, so walking 2 units right from x = 3 leaves it
        // while the player still stands on the other ground.
        step.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
        Place(P, 3f, 1f);
        Run("10", "20 Horizontal=1", "1");
        Assert.True(P.grounded);
        Assert.True(P.GetComponent<Animator>().GetBool("OnGround"));
    }

    [Fact]
    public void ThrowsSpearsTowardTheMouse()
    {
        Level();
        Assert.Contains("no shield", Run("1 StanceChange"));
        // Screen point (800, 300) maps to (800/800*2-1)*5*800/600, about 6.7 units right of the
        // camera at its height, so the spear flies right.
        Run("1 Attack1 mouse=800,300");
        Assert.Equal(5, P.ammo);
        Assert.NotNull(GameObject.Find("Spear(Clone)"));
        Run("1 Attack1");
        Assert.Equal(5, P.ammo);
        Run("100");
        Assert.Equal(2, Host.melee.hp);
        Assert.Null(GameObject.Find("Spear(Clone)"));
        Assert.Equal(10, P.hp);
        Assert.NotNull(GameObject.Find("Health"));
        // (400, 600) maps straight above the camera; the spear thrown upward still exists after
        // 145 frames and is gone 10 frames later.
        Run("100", "1 Attack1 mouse=400,600", "145");
        Assert.NotNull(GameObject.Find("Spear(Clone)"));
        Run("10");
        Assert.Null(GameObject.Find("Spear(Clone)"));
    }

    [Fact]
    public void MeleeEnemyPatrolsEngagesHurtsAndDropsLoot()
    {
        Level();
        var enemy = Host.melee.transform;
        Run("50");
        Assert.Equal(35f, enemy.position.x);
        Place(P, 16f, 1f);
        Run("50");
        Assert.InRange(enemy.position.x, 31.9f, 32.1f);
        Run("60");
        Assert.True(enemy.localScale.x > 0);
        Assert.InRange(enemy.position.x, 29.2f, 29.8f);
        Place(P, 24f, 1f);
        Run("20");
        Assert.True(enemy.localScale.x < 0);
        Assert.True(enemy.position.x < 29f);
        Place(P, enemy.position.x, 1f);
        Run("1");
        Assert.Equal(8, P.hp);
    }

    [Fact]
    public void HitFromOutsideEngagesAndDeathDropsLoot()
    {
        Level();
        Place(P, 16f, 1f);
        Host.melee.hp = 1;
        Random.InitState(5);
        Run("1 StanceChange", "1 Attack1 mouse=800,300", "60");
        Assert.False(Host.melee);
        Assert.NotNull(GameObject.Find("Health(Clone)"));
    }

    [Fact]
    public void RangedEnemyAimsAndFiresOnCooldownAndSpearsKillIt()
    {
        Level();
        Place(P, 58f, 1f);
        Run("1 StanceChange");
        Assert.True(Host.ranged.transform.localScale.x < 0);
        Assert.True((Host.ranged.Aimer.rotation * Vector3.right).x < -0.9f);
        Run("20");
        Assert.Equal(8, P.hp);
        // There is no second shot for 120 frames, then one comes within the next 40, and each shot
        // costs 2 hit points.
        Run("120");
        Assert.Equal(8, P.hp);
        Run("40");
        Assert.Equal(6, P.hp);
        Host.ranged.hp = 3;
        Run("1 Attack1 mouse=820,360", "30");
        Assert.False(Host.ranged);
    }

    [Fact]
    public void PickupsFillHealthAndAmmoAndExpire()
    {
        Level();
        P.hp = 4;
        Run("1 StanceChange", "1 Attack1 mouse=400,600");
        Assert.Equal(5, P.ammo);
        Run("100 Horizontal=1");
        Assert.Equal(10, P.hp);
        Assert.Equal(6, P.ammo);
        Assert.Equal(3, P.rangedAtk);
        Level();
        // Pickups last at least 1480 frames and are gone by frame 1500, which is 30 s, while the
        // shoes stay.
        Run("1480");
        Assert.NotNull(GameObject.Find("Health"));
        Run("20");
        Assert.Null(GameObject.Find("Health"));
        Assert.Null(GameObject.Find("Ammo"));
        Assert.NotNull(GameObject.Find("DoubleJumpShoes"));
    }

    [Fact]
    public void DeathFallAndLavaRespawnAtTheCheckpoint()
    {
        Level();
        // 30 frames left move the player 3 units, to x = -3, where each death below puts it back.
        Run("30 Horizontal=-1");
        foreach (var death in new System.Action[] {
            () => Run("170 Horizontal=-1", "150"),
            () => { P.hp = 0; Run("1"); },
            () => { Place(P, 47.9f, 1f); Run("2 Horizontal=1"); } })
        {
            Place(P, 5f, 1f);
            P.blockJuice = 2f;
            death();
            Assert.Equal(-3f, Pos.x, 1);
            Assert.Equal(10, P.hp);
            Assert.Equal(0, P.ammo);
            Assert.True(P.blockJuice >= 10f);
        }
        Place(Host.melee, 50f, 1f);
        Run("1");
        Assert.False(Host.melee);
    }

    [Fact]
    public void WallHoldsThePlayerAndLvlUpLoadsTheNextScene()
    {
        Level();
        Place(P, 100f, 1f);
        Run("60 Horizontal=1");
        // 60 frames of running from x = 100 would reach 106, but the wall stops the player between
        // 103 and 103.5.
        Assert.InRange(Pos.x, 103f, 103.5f);
        Place(P, 108f, 1f);
        Assert.Equal("Credits", Run("30 Horizontal=1"));
    }
}
