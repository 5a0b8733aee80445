/*
 * Pickup that refills the player's ammo to exactly six when collected.
 */
using UnityEngine;

public class Ammo : DestructiblePickUp
{
    override sealed protected void Use(Player player)
    {
        player.ammo = 6;
    }
}
