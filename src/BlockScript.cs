/*
 * A shield trigger: when a Weapon-tagged collider enters, it plays the bash sound and staggers
 * that weapon's owning enemy.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour
{

    public AudioClip shield_bash;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Weapon"))
        {
            SoundManager.PlaySound(shield_bash);
            Weapon wep = other.GetComponent<Weapon>();
            wep.ImStaggered();
        }
    }
}
