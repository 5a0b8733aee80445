using UnityEngine;

/// <summary>
/// Ammo is refilled to six, matching the six HUD icons, not added to.
/// </summary>
public class Ammo : DestructiblePickUp
{
    /// <summary>
    /// Sets rangedAtk, not the ammo field the HUD shows.
    /// </summary>
    override sealed protected void Use(Player player)
    {
        player.rangedAtk = 6;
    }
}
