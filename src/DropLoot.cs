/*
 * Spawns a random drop at this object's position. Drop picks health, ammo or nothing with equal
 * odds, using prefabs that Start loads from Resources.
 */
using UnityEngine;

public class DropLoot : MonoBehaviour
{

	private static GameObject health;
	private static GameObject ammo;
	// Use this for initialization
	void Start ()
	{

		health = Resources.Load("Health") as GameObject;
    	ammo = Resources.Load("Ammo") as GameObject;
	}

	public void Drop()
	{
	    // The integer overload of Random.Range excludes its upper bound, so the roll is 0, 1 or 2,
	    // and 0 drops nothing.
	    switch(Random.Range(0,3)){
	        case 1:
	          Instantiate(health, transform.position, Quaternion.identity);
	          break;
	        case 2:
	          Instantiate(ammo, transform.position, Quaternion.identity);
	          break;
	    }
	}
}
