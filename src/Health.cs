/*
 * Timed pickup that restores the player's hp to the full value of 10.
 */
using UnityEngine;

public class Health : DestructiblePickUp
{


    override sealed protected void Use(Player player)
    {
        player.hp = 10;
    }
}
