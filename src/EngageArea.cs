/*
 * A trigger on an enemy's child that exposes the player's Transform while the player overlaps it
 * and clears it when the player leaves.
 */
using UnityEngine;

public class EngageArea : MonoBehaviour
{
    [HideInInspector]
    public Transform target;

    /// <summary>
    /// Stay re-asserts the target on every physics step of overlap.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            target = other.transform;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            target = null;
        }
    }


}
