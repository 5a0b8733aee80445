/*
 * Stores this object's position as the respawn point when the player enters its trigger.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D Collider)
    {
        if(Collider.tag == "Player"){
            CheckPointHandler.SetCheckpoint(gameObject.transform.position);
        }
    }
}
