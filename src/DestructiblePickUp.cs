/*
 * Base for pickups that vanish thirty seconds after Start unless collected.
 */
using UnityEngine;

public abstract class DestructiblePickUp : PickUp {
	
	void Start () 
	{
		lifetime = 30f;
	}

}
