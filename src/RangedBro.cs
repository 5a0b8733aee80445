/*
 * Rotates this object's parent about Z so its right axis points at the object named by targName.
 * Update normalizes the offset, converts it with Atan2 to degrees and applies that as the parent's
 * rotation; a target straight above gives 90 degrees and one straight left gives 180.
 */
using UnityEngine;

public class RangedBro : MonoBehaviour
{

    Vector2 spaceDif;
    float rotationDegrees;

    Transform player;

    [Tooltip("Who do i shoot at?")]
    public string targName="Player";

    void Start()
    {
        player = GameObject.Find(targName).transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The offset is measured from the parent, which is the object being rotated, not from this
        // child.
        spaceDif = player.transform.position - transform.parent.transform.position;
        spaceDif.Normalize();

        rotationDegrees = Mathf.Atan2(spaceDif.y, spaceDif.x) * Mathf.Rad2Deg;
        transform.parent.transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotationDegrees);

    }
}
