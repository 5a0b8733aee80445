/*
 * A melee enemy that patrols until its child engage area reports the player, then chases and
 * attacks. Update does nothing unless the player is within about 22.4 units. While chasing, it
 * sets xDir toward the target, flips with AboutFace when it faces the wrong way, steps forward and
 * triggers Attack within atkRange. A hit forces the engage area's target to the player, so a
 * damaged enemy chases even outside its trigger.
 */
using UnityEngine;

public class EnemyAI : EnemyTemp
{


    private EngageArea space;

    bool hit;

    private Transform target;
    public float atkRange=10f;

    AnimatorStateInfo state;


    public Collider2D canGo;

    public AudioClip hurt_sound;

    private void Awake()
    {
        space = gameObject.GetComponentInChildren<EngageArea>();
        anim = GetComponent<Animator>();
        style = EnemyTemp.patrolStyle.Walking;
    }

    // Use this for initialization
    void Start()
    {
        hp = 5;
        spd = 3;

        player = GameObject.Find("Player").transform;

    }

    // Update is called once per frame
    void Update()
    {
        // The squared distance avoids a square root; 500 squared units is roughly 22.4 units.
        if(Vector3.SqrMagnitude(player.position-transform.position)<500f){
            if (space.target == null)
            {
                patrol();
            }
            else
            {
                state = anim.GetCurrentAnimatorStateInfo(0);
                // Animator states tagged Immobile stop both movement and new attacks for their
                // duration.
                if (!state.IsTag("Immobile"))
                {
                    MoveLogic();
                    PrimaryAtk();
                }

                // Death is checked only in this branch; ImHit always sets a target, so a damaged
                // enemy reaches it.
                if (hp <= 0)
                {
                    KillMe dk = gameObject.GetComponent<KillMe>();
                    dk.Kill();
                }
            }
        }

    }

    protected override void PrimaryAtk()
    {
        if (target != null && Vector3.Distance(target.position, gameObject.transform.position) <= atkRange)
        {
            atking = true;
            anim.SetTrigger("Attack");
        }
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

            // A positive localScale.x counts as facing right; flip only when xDir points the other
            // way.
            if ((xDir > 0) != (gameObject.transform.localScale.x > 0) && xDir != 0 )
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

    protected override void moveForward()
    {
        // Frame-rate independent step, for example spd 3 with xDir -1 moves 3 units left per
        // second.
        gameObject.transform.position += Vector3.right * xDir * spd * Time.deltaTime;
    }

    public override void ImHit(int atk)
    {
        hp -= atk;
        SoundManager.PlaySound(hurt_sound);
        anim.SetTrigger("Hurt");
        // Setting the target to the Player makes a hit enemy chase and run its death check on the
        // next frames.
        space.target = GameObject.Find("Player").transform;
    }

    public override void Parried()
    {
        anim.SetTrigger("Parried");
    }
}
