/*
 * Loads the next scene in build order when the player enters this trigger.
 */
using UnityEngine;

public class LvlUp : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag=="Player"){
            SceneController.StaticLvlUp();
        }

    }
}
