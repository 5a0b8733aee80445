/*
 * Permanent pickup that unlocks the player's double jump when collected.
 */
using UnityEngine;

public class DoubleJumpShoes : IndestructiblePickUp
{

    override sealed protected void Use(Player player)
    {
        player.can2Jump = true;
    }
}
