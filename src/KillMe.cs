/*
 * Base for components that handle an object's death, carrying a sound clip for it.
 */
using UnityEngine;

public abstract class KillMe : MonoBehaviour {
	public AudioClip death_sound;
	public abstract void Kill ();
}
