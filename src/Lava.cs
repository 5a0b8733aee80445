/*
 * Kills anything with a KillMe component that enters this trigger, and plays the lava sound only
 * when it is the player.
 */
using UnityEngine;

public class Lava : MonoBehaviour
{

    public AudioClip lava_sound;
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<KillMe>() != null)
        {
            collider.gameObject.GetComponent<KillMe>().Kill();
            if(collider.tag == "Player")
            {
                SoundManager.PlaySound(lava_sound);
            }
        }


    }
}
