/*
 * A melee hitbox on an enemy's weapon. While its BoxCollider2D is enabled, it deals atk damage to
 * any Killable tagged Player or Enemy whose tag differs from the weapon's parent. Activate and
 * Deactivate toggle the collider for timed swings, and ImStaggered passes a shield block on to the
 * owning enemy's Parried. When the owner is a MinoAi, a landed hit also sets its hitLanded flag.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{

    public int atk=3;

    

    private EnemyTemp parent;
    BoxCollider2D collider;

    bool care;
    MinoAi minotaur;

    void Start()
    {
        collider = gameObject.GetComponent<BoxCollider2D>();
        if(GetComponentInParent<MinoAi>()!=null){
        	care=true;
        	minotaur= GetComponentInParent<MinoAi>();
        }
        parent = gameObject.GetComponentInParent<EnemyTemp>();
    }

     
    private void OnTriggerEnter2D(Collider2D other)
    { 
    	if(collider.enabled){
    		if(other.tag.Equals("Player")||other.tag.Equals("Enemy"))
	        {
	        	if(!other.tag.Equals("Sheild")){
					// Skips targets that share the parent's tag, so an Enemy-tagged owner never
					// hits other Enemy-tagged colliders.
					if(other.tag!= gameObject.transform.parent.tag){
						Killable k;
						// Unity's bool conversion treats a missing Killable component as false, so
						// those colliders are ignored.
						if((k= other.GetComponent<Killable>()))
            			{
                			k.ImHit(atk);
                			if(care){
                				minotaur.hitLanded=true;
                			}
                		}
					}
            	}
        	}
    	}	        
    }

    public void Activate(){
        collider.enabled=true;
    }

    public void Deactivate(){
        collider.enabled=false;
    }

    public void ImStaggered()
    {
        // Looks the owner up again in case Start has not run yet or found none then.
        if(parent==null){
            parent = gameObject.GetComponentInParent<EnemyTemp>();
        }
        parent.Parried();
    }
}
