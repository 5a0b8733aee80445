/*
 * Updates the HUD each frame from the Player's stats. It sizes the health and block-juice bars on
 * a 0 to 10 scale, tints health from green through yellow to red, and shows one ammo icon per
 * round held. Awake caches the HUD objects by hierarchy path along with the Player component, so
 * those objects must exist when this component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    RectTransform health_bar_transform;
    Image health_bar_image;

    RectTransform juice_bar_transform;

    GameObject[] ammo_bar;

    GameObject player;
    Player stats;

    // Use this for initialization
    void Awake()
    {

        player = GameObject.Find("Player");
        stats = player.GetComponent<Player>();
        health_bar_transform = GameObject.Find("HUD/Healthbar").GetComponent<RectTransform>();
        
        health_bar_image = GameObject.Find("HUD/Healthbar").GetComponent<Image>();

        juice_bar_transform = GameObject.Find("HUD/Juicebar").GetComponent<RectTransform>();

        
        // Six slots match the value the Ammo pickup refills to.
        ammo_bar = new GameObject[6];


        for (int i = 0; i < 6; i++)
        {
            ammo_bar[i] = GameObject.Find("HUD/Ammo_" + (i + 1));
        }

    }
    // Update is called once per frame
    void Update()
    {
/// health bar
        health_bar_transform.offsetMin = new Vector2(3f, -25f);
        // The bar's right edge spans 194 pixels for a full value of 10; hp 5 gives 3 + 194 * 5 /
        // 10 = 100.
        health_bar_transform.offsetMax = new Vector2(3 + (194 * stats.hp / 10), -3f);

        juice_bar_transform.offsetMin = new Vector2(3f, -49f);
        // Block juice uses the same 194-pixel span in the row below health, so blockJuice 10 fills
        // it.
        juice_bar_transform.offsetMax = new Vector2(3f + (194f * stats.blockJuice / 10), -27f);

        // hp 10 gives a Lerp t of 0 (green) and hp 5 gives t 1 (yellow); below 5, hp 0 gives t 1
        // in the yellow-to-red lerp (red).
        if (stats.hp >= 5)
            {
                health_bar_image.color = Color.Lerp(Color.green, Color.yellow, 1f - ((stats.hp - 5) * .2f));
            }
            else
            {
                health_bar_image.color = Color.Lerp(Color.yellow, Color.red, (5 - stats.hp) * .2f);
            }
                

            for (int i = 0; i < 6; i++)
            {
                // Icon i shows while ammo exceeds i, so ammo 3 lights icons 0, 1 and 2.
                if (stats.ammo > i)
                {
                    ammo_bar[i].SetActive(true);
                }
                else
                {
                    ammo_bar[i].SetActive(false);
                }
            }
                

            }
}
