/*
 * Contact damage: a Player-tagged collider that enters this trigger takes atk damage through its
 * Player component.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int atk = 2;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
            Player p = other.GetComponent<Player>();
            p.ImHit(atk);
        }
    }
    
}
