/*
 * Moves a thrown object: on Start it is pushed toward the mouse's world position and scheduled for
 * destruction after lifetime seconds. Init supplies the thrower's tag and the damage to deal.
 */
using UnityEngine;

public class Projectiles : MonoBehaviour {
	private Rigidbody2D rb;

	public float lifetime = 3f;
	public float force = 100f;
	private string parentTag;
	private int damage;
	// Use this for initialization
	void Start () {
		rb = gameObject.GetComponent<Rigidbody2D> ();
		Vector2 direction = Camera.main.ScreenToWorldPoint (Input.mousePosition) - gameObject.transform.position;
		Invoke ("killMe", lifetime);
		rb.AddForce (direction.normalized * force);
	}
	public void Init(string parentTag, int damage) {
		this.parentTag = parentTag;
		this.damage = damage;
	}

	private void OnTriggerEnter2D(Collider2D other) {
		// Passes through the thrower and the Items layer; any other contact destroys it, damaging
		// a Killable target first.
		if (other.gameObject.tag.Equals(parentTag) || other.gameObject.layer == LayerMask.NameToLayer("Items"))
			return;
		if (other.gameObject.GetComponent<Killable>()!= null) {
			other.gameObject.GetComponent<Killable> ().ImHit(damage);
			killMe ();
		} else {
			killMe ();
		}
	}

	void Update () {
	}
	private void killMe() {
		Destroy (gameObject);
	}
}
