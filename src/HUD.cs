using UnityEngine;

/// <summary>
/// Empty; the HUD is drawn by GameController.
/// </summary>
public class HUD : MonoBehaviour
{

   

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        
    }


}
