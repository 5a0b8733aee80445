/*
 * Base for pickups that never expire, because an infinite lifetime never counts down to zero.
 */
using UnityEngine;

public abstract class IndestructiblePickUp : PickUp
{
    void Start()
    {
        lifetime = Mathf.Infinity;
    }

}
