using UnityEngine;

/// <summary>
/// Holds key bindings for the player's actions; nothing in this class reads or assigns them yet.
/// </summary>
public class Controls : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private KeyCode block;
    private KeyCode attack;
    private KeyCode roll;
    private KeyCode jump;
    private KeyCode stanceChange;
    private KeyCode leftMove;
    private KeyCode rightMove;
}
