/*
 * Shared base for enemies. It holds movement and combat state and supplies the back-and-forth
 * patrol that subclasses call when nothing is engaged. patrol moves in xDir for walkTime seconds,
 * then turns with AboutFace and reverses xDir, and it leaves each actual step to the subclass's
 * moveForward. The player Transform is static, so every enemy shares whichever Transform a
 * subclass last assigned.
 */
using UnityEngine;

public abstract class EnemyTemp : Killable
{

    
    public enum patrolStyle { Walking, Flying };

    protected static Transform player;

    public patrolStyle style;

    protected Weapon wep;

    protected bool atking;

    protected bool staggered;

    protected float xDir;

    public float walkTime;
    protected float currentWalk;
    protected GameObject walkSpace;

    protected abstract void PrimaryAtk();

    public abstract void Parried();

    protected abstract void moveForward();

    public void patrol()
    {
        // xDir defaults to 0, so the first call seeds it from the current facing scale.
        if (xDir == 0f)
        {
          xDir = transform.localScale.x ;
        }
        switch (style)
        {
            case patrolStyle.Walking:
                currentWalk += Time.deltaTime;
                // With walkTime 3, the enemy turns after about three seconds of frames and does
                // not move on the turning frame.
                if (currentWalk >= walkTime)
                {
                    AboutFace();
                    xDir *= -1;
                    currentWalk = 0;
                }
                else
                {
                    moveForward();
                }
                break;
            // The Flying branch currently runs the same timer-and-turn logic as Walking.
            case patrolStyle.Flying:
                currentWalk += Time.deltaTime;
                if (currentWalk >= walkTime)
                {
                    AboutFace();
                    xDir *= -1;
                    currentWalk = 0;
                }
                else
                {
                    moveForward();
                }
                break;
        }
    }
}
