/*
 * A ground sensor on a child of the player. Trigger contact with Ground-tagged objects sets the
 * parent Player's grounded flag and notifies its animator. Landing also re-arms the second jump
 * once double jumping is unlocked.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    private Player p;

    void Awake()
    {
        p= gameObject.GetComponentInParent<Player>();
    }
	
	void OnTriggerEnter2D (Collider2D other)
    {   
        if(other.gameObject.tag.Equals("Ground"))
        {
            p.grounded=true;
            p.tellAnim();
            // Only entering restores secondJump, not staying, so each landing grants one extra
            // jump.
            if(p.can2Jump)
            {
                p.secondJump=true;
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Ground"))
        {
            p.grounded = true;
            p.tellAnim();
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Ground"))
        {
            // Leaving any one Ground collider clears grounded; staying inside another sets it
            // again on the next physics step.
            p.grounded=false;
            p.tellAnim();
        }
    }
}
