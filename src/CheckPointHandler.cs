/*
 * Keeps one static respawn position that all checkpoints share, starting at the origin; Respawn
 * moves the object named Player there.
 */
using UnityEngine;

public class CheckPointHandler : MonoBehaviour
{
    static Vector3 position = new Vector3(0f,0f,0f);

    public static void Respawn()
    {
        GameObject player = GameObject.Find("Player");
        player.transform.position = position;
    }

    public static void SetCheckpoint(Vector3 pos)
    {
        position = pos;
    }
}
