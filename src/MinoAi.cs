/*
 * A boss enemy that patrols in 16-second legs until its engage area sees the player. It then faces
 * the player, closes to within minRange and swings a child Weapon at most once every three
 * seconds. Each swing enables the weapon collider from 0.5 to 1 second after the trigger. Damage
 * lands only while the animator is in a Vulnerable-tagged state, and any other hit plays Blocked.
 * When the weapon lands a hit it sets hitLanded, which PrimaryAtk uses to disable the weapon and
 * return to Idle once the animator is Immobile.
 */
using UnityEngine;

public class MinoAi : EnemyTemp
{

    
    private EngageArea space;

    public float atkRange=10f;
    public float minRange=3f;
    /// <summary>
    /// Starts far in the past so the cooldown never delays the first attack.
    /// </summary>
    float last_attack = -100;

    /// <summary>
    /// The child Weapon sets this on a landed hit, and PrimaryAtk clears it after ending the swing.
    /// </summary>
    public bool hitLanded;

    private Transform target;

    Weapon weapon;

    AnimatorStateInfo state;

    public AudioClip hurt_sound;

    // Use this for initialization
    void Start()
    {
        weapon = gameObject.GetComponentInChildren<Weapon>();
        space = gameObject.GetComponentInChildren<EngageArea>();
        anim = GetComponent<Animator>();
        hitLanded = false;
        style = EnemyTemp.patrolStyle.Walking;
        hp = 20;
        spd = 3;
        walkTime = 16f;

    }

    protected override void moveForward()
    {
    	
    	Debug.Log(transform.name);
        
       	// Holds position within minRange of the target horizontally, for example 2 units away with
       	// minRange 3, so the boss stops short of the player.
       	if (space.target)
        {
            Vector3 pos = space.target.position;
            if (Mathf.Abs(pos.x - transform.position.x) <= minRange)
            {
                return;
            }
        }
        gameObject.transform.position += Vector3.right * xDir * spd * Time.deltaTime;
    }

    void Update()
    {
        if (space.target == null)
        {
            patrol();

        }
        else if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("Vulnerable"))
        {

            // Reached only outside Vulnerable states, so a vulnerable minotaur neither moves nor
            // attacks.
            state = anim.GetCurrentAnimatorStateInfo(0);
            if (!state.IsTag("Immobile") && !state.IsTag("Vulnerable"))
            {
                MoveLogic();
            }
            // PrimaryAtk runs even while Immobile, because that is where a landed hit ends the
            // Immobile swing.
            PrimaryAtk();
        }

        // Death is checked every frame, whatever the engage state.
        if (hp <= 0)
        {
            KillMe dk = gameObject.GetComponent<KillMe>();
            dk.Kill();
        }

        
    }

    protected override void PrimaryAtk()
    {
        // target is assigned only in MoveLogic, so there is no attack until the minotaur has
        // chased at least once.
        if (target != null && Vector3.Distance(target.position, gameObject.transform.position) <= atkRange)
        {
            AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
            // While frozen in an Immobile state, a landed hit ends the swing early by disabling
            // the weapon and sending the animator to Idle.
            if (state.IsTag("Immobile"))
            {
            	Debug.Log("Frozen");
            	if(hitLanded){
            		Debug.Log("HitLanded");
            		Deactivate();
                 atking = false;
                 anim.SetTrigger("Idle"); 
                 hitLanded = false;
            	}
            }
            else if (!anim.GetNextAnimatorStateInfo(0).IsTag("Immobile") && last_attack + 3f<Time.time)
            {
            	Debug.Log("Unfrozen");
            	// Reached only when the animator is not entering an Immobile state and more than 3
            	// seconds have passed; an attack at time 10 blocks the next one until after 13.
            	Invoke("Activate", .5f);
            	Invoke("Deactivate",1f);
                atking = true;
                anim.SetTrigger("Attack");
                last_attack = Time.time;
            }

        }
    }


    /// <summary>
    /// Invoke target for the timed swing; it turns the weapon's collider on.
    /// </summary>
    void Activate()
    {
        weapon.Activate();
    }

    /// <summary>
    /// Invoke target for the timed swing; it turns the weapon's collider off.
    /// </summary>
    void Deactivate()
    {
        weapon.Deactivate();
    }

    private void MoveLogic()
    {
        if (space.target != null)
        {
            target = space.target;
            Vector3 pos = target.position;
            if (pos.x > gameObject.transform.position.x)
            {
                xDir = 1;
            }
            else
            {
                xDir = -1;
            }

            // A positive localScale.x counts as facing right; flip only when xDir disagrees.
            if ((xDir > 0) != (gameObject.transform.localScale.x > 0) && xDir != 0)
            {
                AboutFace();
            }
            moveForward();
            anim.SetFloat("Vel", 1);
        }
        else
        {
            anim.SetFloat("Vel", 0);
        }
    }

    public override void ImHit(int atk)
    {
    	
    	// Only hits during a Vulnerable-tagged state cost hp; all other hits play Blocked and
    	// leave hp unchanged.
    	if(anim.GetCurrentAnimatorStateInfo(0).IsTag("Vulnerable")){
    	     hp -= atk;
       	 SoundManager.PlaySound(hurt_sound);
        	anim.SetTrigger("Hurt");	
    	} else{
			anim.SetTrigger("Blocked");
    	}
        
    }

    public override void Parried()
    {
    	Debug.Log("Happening");
        // Disables the weapon at once when the swing is parried, before the Parried animation
        // plays.
        Deactivate();
        anim.SetTrigger("Parried");
    }
}
