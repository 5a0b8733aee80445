/*
 * Shared health and movement settings for damageable characters, plus AboutFace, which mirrors the
 * object horizontally by negating a cached x scale and reversing its sprites' draw order.
 */
using UnityEngine;

public abstract class Killable : MonoBehaviour {
	public int hp;
	protected Rigidbody2D rb;
	public ForceMode2D fmode;
	protected Animator anim;
	protected SpriteRenderer[] sprites;
	protected float Xscale;
	public float jumpForce = 150f;
	public float spd = 5f;
	public abstract void ImHit (int atk);
	protected void AboutFace() {
		if (sprites == null) {
			sprites = gameObject.GetComponentsInChildren<SpriteRenderer> ();
		}
		if (Xscale == 0) {
			Xscale = gameObject.transform.localScale.x;
		}
		Xscale *= -1;
		gameObject.transform.localScale = new Vector3 (Xscale, 1f, 1f);
		foreach (SpriteRenderer sprite in sprites) {
			// Mirrors each sorting order around 3, so 1 becomes 5 and 5 becomes 1, keeping front
			// and back layers in the right order after the flip.
			sprite.sortingOrder = -(sprite.sortingOrder - 3) + 3;
		}
	}
}
