/*
 * A ranged enemy that shoots projectiles at the object named Player and never moves itself,
 * because moveForward is empty. Between atkRange and 100 units it runs the base patrol timer and
 * keeps facing the player. Within atkRange it faces the player and fires from the Aimer child each
 * time atkCd elapses. A parry stuns it for stunTime seconds, which blocks attacks, and ImHit
 * triggers KillMe once hp reaches zero.
 */
using UnityEngine;

public class RangedAtkLogic : EnemyTemp
{

    public GameObject targ;
    public GameObject projectile;
    public Transform Aimer;

    public float atkRange=10f;
    public int atk=2;
    public float atkCd=3f;
    private float currentAtkCd;
    public float stunTime = 3f;
    private bool stunned;

    public AudioClip hurt_sound;

    // Use this for initialization
    void Start()
    {
        hp = 10;
        walkTime = 3f;
        spd = 2f;
        atkRange = 10f;
        targ = GameObject.Find("Player");
        style = EnemyTemp.patrolStyle.Flying;
        Aimer = transform.FindChild("Aimer");
    }

    // Update is called once per frame
    void Update()
    {
        float dist = Vector2.Distance(targ.transform.position, gameObject.transform.position);

        // Patrol applies only out of range but within 100 units; when stunned, in range or farther
        // away, the else branch just turns to face the player.
        if (100f > dist  && dist > atkRange  && !stunned)
        {
            patrol();
            // Mathf.Sign returns 1 for zero or positive values, so xDir settles at plus or minus
            // 1; flip direction and sprite together when they differ.
            if(xDir != Mathf.Sign((targ.transform.position - transform.position).x)){
                xDir *= -1;
                AboutFace();
            }
        }
        else
        {
            
            if(xDir != Mathf.Sign((targ.transform.position - transform.position).x)){
                xDir *= -1;
                AboutFace();
            }

            if (!stunned)
            {
                PrimaryAtk();
            }
        }


        // The cooldown ticks every frame, even while stunned or out of range.
        if (currentAtkCd > 0)
        {
            currentAtkCd -= Time.deltaTime;
        }

    }

    void uncheck(){
        stunned = false;
    }

    protected override void PrimaryAtk()
    {
        if (Vector2.Distance(targ.transform.position, gameObject.transform.position) < atkRange && currentAtkCd <= 0)
        {
            GameObject ball = Instantiate(projectile, Aimer.position, Aimer.rotation) as GameObject;
            // Init receives the owner tag Enemy and the damage atk.
            ball.GetComponent<Projectiles>().Init("Enemy",atk);
            currentAtkCd = atkCd;
            // The ball leaves along the Aimer's local right axis at 30 units per second, and its
            // huge mass means other rigidbodies hardly change its path.
            ball.GetComponent<Rigidbody2D>().velocity = Aimer.rotation * Vector3.right * 30f;
            ball.GetComponent<Rigidbody2D>().mass = 10000000f;
        }
    }


    public override void Parried()
    {
        stunned = true;
        // uncheck clears stunned after stunTime; parrying again during a stun schedules another
        // clear.
        Invoke("uncheck", stunTime);
    }

    public override void ImHit(int atk)
    {
        SoundManager.PlaySound(hurt_sound);
        hp -= atk;
        // This enemy checks for death here when hit, not in Update.
        if(hp<=0){
            KillMe dk = gameObject.GetComponent<KillMe>();
            dk.Kill();
        }
    }

    protected override void moveForward()
    {

    }
}
