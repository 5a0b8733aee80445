/*
 * Minotaur death destroys the linked wall object along with the minotaur itself.
 */
using UnityEngine;

public class KillMeMinotaur : KillMe
{

    public GameObject wall;

    public override void Kill() 
    {
        Destroy(wall);
        Destroy(gameObject);
    }
}
