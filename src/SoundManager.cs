/*
 * Plays a one-shot clip at the position of the object named Player, whoever triggered the sound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static void PlaySound(AudioClip file){
       Transform player = GameObject.Find ("Player").transform;
       AudioSource.PlayClipAtPoint (file, player.position); 
    }
}
