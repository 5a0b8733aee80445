/*
 * Player death never destroys the player. It plays the sound, moves the player to the last
 * checkpoint and resets stats to their starting values.
 */
using UnityEngine;

public class KillMePlayer : KillMe
{

 	public override void Kill()
 	{
 		SoundManager.PlaySound(death_sound);
 		CheckPointHandler.Respawn();
 		Player player = GameObject.Find("Player").GetComponent<Player>();
            player.hp = 10;
            player.ammo = 0;
            player.blockJuice = 10f;
            player.rollMeter = 0f;
 	}
}
