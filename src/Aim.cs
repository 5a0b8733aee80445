using UnityEngine;

/// <summary>
/// Follows the player and rotates toward the mouse.
/// </summary>
public class Aim : MonoBehaviour
{
	
	Vector2 spaceDif;
	float rotationDegrees;

	Transform player;
	// Use this for initialization
	void Start ()
	{
		player=GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
	        // Get the mouse position in the game world.
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // The direction from the player to the mouse position, which we wish to look at.
        Vector3 point = (mousePosition-player.position);

        // Follow the player's position.
        transform.position = player.position;

        // Construct the look rotation around our new point in space.
        // For 2D games use Vector3.forward (which is the Z axis) as our upVector. This makes sure our rotation and resulting 
        // angle takes place in the XY plane and not in the XZ plane (which is the default for 3D games).
        transform.rotation = Quaternion.LookRotation(point, Vector3.Cross(Vector3.forward, point));
	}
}
