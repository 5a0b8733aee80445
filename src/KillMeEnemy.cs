/*
 * Enemy death: rolls a loot drop, plays the death sound, then destroys the enemy object.
 */
using UnityEngine;

public class KillMeEnemy : KillMe
{

    public override void Kill()
    {
        DropLoot dl = gameObject.GetComponent<DropLoot>();
        dl.Drop();
        SoundManager.PlaySound(death_sound);
        Destroy(gameObject);
    }
}
