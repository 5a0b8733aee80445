/*
 * Base for collectibles. Each frame it counts lifetime down and destroys the object at zero. When
 * a Player-tagged collider touches it, it plays its sound, applies the subclass's Use effect and
 * destroys itself.
 */
using UnityEngine;

public abstract class PickUp : MonoBehaviour
{
    protected bool temporary;

    /// <summary>
    /// Subclasses set this in Start; left at 0, the pickup would be destroyed on its first Update.
    /// </summary>
    protected float lifetime;

    public AudioClip sound;
    // Update is called once per frame
    void Update()
    {
        lifetime -= Time.deltaTime;
        if (lifetime <= 0)
        {
            Destroy(gameObject);
        }
    }
     

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Player player = other.gameObject.GetComponent<Player>();
            SoundManager.PlaySound(sound);
            Use(player);
            Destroy(gameObject);
        }
    }

    protected abstract void Use(Player player);

}
