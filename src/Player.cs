/*
 * Drives the player character: Update reads button presses, ticks cooldowns and meters, and calls
 * the KillMe component once health runs out or the player falls below -20, while FixedUpdate
 * applies jumping, rolling and horizontal movement. Combat switches between melee attacks with
 * blocking and ranged throws of projectile copies. Incoming hits are ignored while the Block or
 * Roll animation plays. Jump presses are stored as a timestamp in Update and consumed in
 * FixedUpdate.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody2D))]
public class Player : Killable {
	//Movement Var
	private float dir;
	//Anim Vars
	private AnimatorStateInfo state;
	//Combat Vars
	private Stance stance;
	private GameObject sheild;
	[Tooltip("Projectile You want to throw")]
	public GameObject proj;
	private float currentCD;
	[Tooltip("Red Aim Gizmo on Player")]
	public Transform aim;

	public float rollMeter;
	
	//Audio
	public AudioClip jump;
	public AudioClip player_hurt;
	public AudioClip spear_sound;
	public AudioClip sword_sound;

	public float blockJuice = 10f;
	public float blockCost = 5f;

	public bool grounded;
	public bool secondJump;
	[Tooltip("How Long it takes to throw next projectile")]
	public float throwCD = 3f;
	public int rangedAtk = 3;
	public int ammo = 6;
	public float rollForce = 75f;
	public float rollCD = 5f;
	public bool can2Jump = true;
	//time of the last jump request
	private float jump_request = -100f;


	//Awake and Update and input
	private void Awake() {
		hp = 10;
		rb = gameObject.GetComponent<Rigidbody2D> ();
		anim = gameObject.GetComponent<Animator> ();
		grounded = anim.GetBool ("OnGround");
		Xscale = gameObject.transform.localScale.x;
		sheild = GameObject.Find ("Sheild");
	}
		
	private void Start () {
		dir = 0;
		Xscale = 1f;
	}
	private void Update () {
		if (Input.GetButtonDown ("Jump"))
			jump_request = Time.time;
		// Keeps falling below zero without limit; Roll is allowed whenever it is at or below zero.
		rollMeter -= Time.deltaTime;
		KillMe killer;
		if (hp <= 0 || gameObject.transform.position.y <= -20f) {
			killer = gameObject.GetComponent<KillMe> ();
			killer.Kill ();
		}
		//Combat
		if (Input.GetButtonDown ("Attack1") && grounded) {
			atkLogic ();
		}
		if (Input.GetButtonDown ("StanceChange")) {
			stanceChange ();
		}
		if (Input.GetButtonDown ("Block") && grounded && stance == Stance.Melee) {
			Block ();
		}
		// Refills by one unit per second until it reaches about 10.
		if (blockJuice < 10f) {
			blockJuice += Time.deltaTime;
		}
		if (currentCD > 0) {
			currentCD -= Time.deltaTime;
		}
	}
	private void FixedUpdate()
	{	
		Move ();
	}
	/////COMBAT
	private void atkLogic () {
		if (stance == Stance.Melee) {
			SoundManager.PlaySound (sword_sound);
			anim.SetTrigger ("Attack");
		} else {
			throwLogic ();
		}
	}
	private void throwLogic() {
		if (ammo >= 1 && currentCD <= 0) {
			SoundManager.PlaySound (spear_sound);
			GameObject projectile = Instantiate (proj, aim.position, aim.rotation) as GameObject;
			// Passing the player's tag lets the projectile ignore the player's own colliders.
			projectile.GetComponent<Projectiles> ().Init (tag, rangedAtk);
			projectile.layer = 11;
			currentCD = throwCD;
			ammo -= 1;
		}
	}
	private void stanceChange() {
		if (stance == Stance.Melee) {
			stance = Stance.Ranged;
			sheild.SetActive(false);
		} else {
			stance = Stance.Melee;
			sheild.SetActive(true);
		}
	}
	public override void ImHit(int atk) {	
		state = anim.GetCurrentAnimatorStateInfo (0);
		if (!state.IsName ("Block") && !state.IsName("Roll")) {
			SoundManager.PlaySound (player_hurt);
			anim.SetTrigger ("Hurt");
			hp -= atk;
		}
	}
	///////MOVEMENT
	public void tellAnim() {
		anim.SetBool ("OnGround", grounded);
	}
	private void Roll() {
		if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Roll") && rollMeter <= 0) {
			anim.SetTrigger ("Roll");
			rollMeter = rollCD;
		}
	}
	private void Block() {
		//Used to be that you had to be standing still, now you can block and roll if you like.
		state = anim.GetCurrentAnimatorStateInfo (0);
		// Needs strictly more juice than the cost: with the defaults, a full 10 allows one block
		// and leaves 5, and the next block waits until juice climbs past 5.
		if (blockCost < blockJuice && !state.IsTag ("Combat")) {
			blockJuice -= blockCost;
			anim.SetTrigger ("Block");
		}
	}
	private void Move()
	{	
		if (WantToJump ()) {
			SoundManager.PlaySound (jump);
			rb.velocity = new Vector2 (rb.velocity.x, 8);
		}
		if (Input.GetButton("Roll") && grounded) {
			Roll ();
		}
		state = anim.GetCurrentAnimatorStateInfo (0);
		// During a roll the stored dir is kept, so the player keeps sliding in the direction of
		// the last input.
		if (!state.IsName ("Roll")) {
			dir = Input.GetAxis ("Horizontal");
			// Animator update and reverse
			if ((dir > 0) != (gameObject.transform.localScale.x > 0) && dir != 0) {
				AboutFace ();
			}
		}
		gameObject.transform.localPosition += Vector3.right * dir * spd * Time.fixedDeltaTime;
		if (grounded)
			anim.SetFloat ("Vel", Mathf.Abs (dir));
	}
	private bool WantToJump ()
	{
		if (grounded || secondJump) {
			// Honors a press only within 0.1 seconds, bridging Update and FixedUpdate timing;
			// resetting the timestamp consumes it so one press gives one jump.
			if (Time.time - jump_request < 0.1f) {
				jump_request = -100f;
				// A jump made in the air uses up the second jump.
				if (!grounded)
				{
					secondJump = false;
				}					
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}

	}
	
}
