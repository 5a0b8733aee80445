// The start: does the host's part, as the Unity engine would load the scenes from scene files.
// It builds the scenes out of the scripts, feeds typed input, runs frames and prints what a
// player would see. There is no art: objects are boxes, sounds are named placeholder clips.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const int Items = 8;
    public static Player player;
    public static EnemyAI melee;
    public static RangedAtkLogic ranged;
    public static MinoAi minotaur;
    public static GameObject wall;
    static SceneController menu;
    static RectTransform healthBar, juiceBar;
    static Image healthColour;
    static GameObject[] ammoIcons;
    static Killable[] enemies;

    public static void Main()
    {
        Boot();
        Console.WriteLine(Status());
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
            Console.WriteLine(Play(line));
    }

    /// <summary>Registers the scenes in build order and opens Start.</summary>
    public static void Boot()
    {
        Application.quitting = false;
        LayerMask.layers["Items"] = Items;
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("Start", () => Menu(false)));
        SceneManager.scenes.Add(("Level", Level));
        SceneManager.scenes.Add(("Credits", () => Menu(true)));
        SceneManager.scenes.Add(("Instructions", () => Menu(true)));
        SceneManager.LoadScene("Start");
        Engine.Frame();
    }

    /// <summary>
    /// One line of input: "click METHOD" calls a SceneController method as its button does; else
    /// "N" frames holding the named buttons and axes (Name=value), with mouse=X,Y and key=KEY.
    /// </summary>
    public static string Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 1 && words[0] == "click")
        {
            typeof(SceneController).GetMethod(words[1]).Invoke(menu, null);
            Engine.Frame();
            return Status();
        }
        Input.buttons.Clear();
        Input.axes.Clear();
        int frames = 1;
        foreach (var word in words)
        {
            var pair = word.Split('=');
            if (int.TryParse(word, out var n)) frames = n;
            else if (pair.Length == 1) Input.buttons.Add(word);
            else if (pair[0] == "key") Input.keysDown.Add(Enum.Parse<KeyCode>(pair[1]));
            else if (pair[0] == "mouse") Input.mousePosition = new Vector3(Number(pair[1].Split(',')[0]), Number(pair[1].Split(',')[1]));
            else Input.axes[pair[0]] = Number(pair[1]);
        }
        for (int i = 0; i < frames && !Application.quitting; i++)
        {
            Input.buttonsDown.Clear();
            if (i == 0) Input.buttonsDown.UnionWith(Input.buttons);
            Engine.Frame();
            Input.keysDown.Clear();
        }
        return Status();
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static string Status()
    {
        var scene = SceneManager.GetActiveScene().name;
        if (scene != "Level") return scene;
        var juice = player.blockJuice.ToString("0.##", CultureInfo.InvariantCulture);
        var grounded = player.grounded ? "grounded" : "airborne";
        var shield = GameObject.Find("Sheild") ? "shield" : "no shield";
        var line = $"Level | player {player.transform.position} hp {player.hp} ammo {player.ammo} juice {juice} {grounded} {shield}"
            + $" | HUD health {healthBar.offsetMax.x} {healthColour.color} juice {juiceBar.offsetMax.x:0.#} ammo {ammoIcons.Count(i => i.activeSelf)} |";
        foreach (var e in enemies.Where(e => e))
            line += $" {e.name} hp {e.hp} {e.transform.position}";
        return line;
    }

    static void Menu(bool redirect)
    {
        var g = new GameObject("Menu");
        menu = g.AddComponent<SceneController>();
        if (redirect) g.AddComponent<MenuRedirect>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger, bool enabled = true)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        box.enabled = enabled;
        return box;
    }

    static Rigidbody2D Body(GameObject g, float gravityScale)
    {
        var rb = g.AddComponent<Rigidbody2D>();
        rb.gravityScale = gravityScale;
        return rb;
    }

    /// <summary>Kept out of play, as a prefab asset is.</summary>
    static GameObject Prefab(GameObject g)
    {
        Engine.roots.Remove(g);
        return g;
    }

    static GameObject PickUp<T>(string name, float x, float y) where T : PickUp, new()
    {
        var g = Make(name, x, y);
        g.layer = Items;
        Box(g, 1f, 1f, true);
        g.AddComponent<T>();
        return g;
    }

    static GameObject Projectile(string name, float force)
    {
        var g = Prefab(Make(name, 0f, 0f));
        Body(g, 0f);
        Box(g, 0.5f, 0.2f, true);
        g.AddComponent<Projectiles>().force = force;
        return g;
    }

    /// <summary>A weapon child, reaching from near to far in front of its owner.</summary>
    static BoxCollider2D Weapon(GameObject owner, float near, float far, bool enabled, float y = 0f, float height = 1f)
    {
        var w = Make("Weapon", (near + far) / 2f, y, owner, "Weapon");
        var box = Box(w, far - near, height, true, enabled);
        w.AddComponent<Weapon>();
        return box;
    }

    static void Engage(GameObject owner, float width)
    {
        // Kept on the Items layer, as spears pass through it.
        var area = Make("EngageArea", 0f, 0f, owner);
        area.layer = Items;
        Box(area, width, 4f, true);
        area.AddComponent<EngageArea>();
    }

    /// <summary>
    /// Left to right: the level's edge at x -10, DoubleJumpShoes, the CheckPoint, the player at 0,
    /// Health and Ammo, the melee enemy, Lava, the ranged enemy, the Minotaur, its wall and LvlUp.
    /// </summary>
    static void Level()
    {
        var ground = Make("Ground", 70f, -5f, tag: "Ground");
        Box(ground, 160f, 10f, false);

        var p = Make("Player", 0f, 1f, tag: "Player");
        Body(p, 1f);
        Box(p, 1f, 2f, false);
        var animator = p.AddComponent<Animator>();
        player = p.AddComponent<Player>();
        player.can2Jump = false;
        p.AddComponent<KillMePlayer>();
        Box(Make("GroundCheck", 0f, -1f, p), 0.8f, 0.2f, true).gameObject.AddComponent<GroundCheck>();
        Box(Make("Sheild", 0.7f, 0f, p, "Sheild"), 0.4f, 2f, true).gameObject.AddComponent<BlockScript>();
        animator.AddState("Roll", "", 0.5f);
        animator.AddState("Block", "", 0.5f);
        animator.AddState("Attack", "Combat", 0.4f, Weapon(p, 0.4f, 2.4f, false));
        animator.AddState("Hurt", "", 0.3f);
        var camera = Make("Main Camera", 0f, 0f, p, "MainCamera");
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        var aim = Make("Aim", 0f, 1f);
        aim.AddComponent<Aim>();
        player.aim = aim.transform;
        player.proj = Projectile("Spear", 1000f);

        var hud = Make("HUD", 0f, 0f);
        hud.AddComponent<HUD>();
        hud.AddComponent<GameController>();
        healthBar = (RectTransform)new GameObject("Healthbar", typeof(RectTransform)).transform;
        healthBar.parent = hud.transform;
        healthColour = healthBar.gameObject.AddComponent<Image>();
        juiceBar = (RectTransform)new GameObject("Juicebar", typeof(RectTransform)).transform;
        juiceBar.parent = hud.transform;
        ammoIcons = Enumerable.Range(1, 6).Select(i => Make("Ammo_" + i, 0f, 0f, hud)).ToArray();

        Box(Make("CheckPoint", -3f, 1f), 1f, 2f, true).gameObject.AddComponent<CheckPoint>();
        PickUp<DoubleJumpShoes>("DoubleJumpShoes", -6f, 1f);
        PickUp<Health>("Health", 8f, 1f);
        PickUp<Ammo>("Ammo", 10f, 1f);
        Resources.prefabs["Health"] = Prefab(PickUp<Health>("Health", 0f, 0f));
        Resources.prefabs["Ammo"] = Prefab(PickUp<Ammo>("Ammo", 0f, 0f));

        var e = Make("Enemy", 35f, 1f, tag: "Enemy");
        e.transform.localScale = new Vector3(-1f, 1f, 1f);
        // A body without gravity, so that Lava's trigger reaches it.
        Body(e, 0f);
        Box(e, 1f, 2f, true);
        animator = e.AddComponent<Animator>();
        melee = e.AddComponent<EnemyAI>();
        melee.atkRange = 2f;
        melee.walkTime = 2f;
        e.AddComponent<Enemy>();
        e.AddComponent<KillMeEnemy>();
        e.AddComponent<DropLoot>();
        Engage(e, 16f);
        animator.AddState("Attack", "Immobile", 0.6f, Weapon(e, 0.6f, 1.3f, false));
        animator.AddState("Hurt", "", 0.3f);
        animator.AddState("Parried", "Immobile", 1f);

        Box(Make("Lava", 50f, 0.25f), 3f, 0.5f, true).gameObject.AddComponent<Lava>();

        var r = Make("Ranged", 65f, 2f, tag: "Enemy");
        Box(r, 1f, 2f, true);
        ranged = r.AddComponent<RangedAtkLogic>();
        ranged.projectile = Projectile("Bolt", 0f);
        r.AddComponent<KillMeEnemy>();
        r.AddComponent<DropLoot>();
        Make("Sight", 0f, 0f, Make("Aimer", 0f, 0f, r)).AddComponent<RangedBro>();
        // The lower part of its body: it touches a shield, and never the bolts it fires.
        Weapon(r, -0.5f, 0.5f, true, -0.6f, 0.8f);

        var m = Make("Minotaur", 95f, 1.5f, tag: "Enemy");
        Box(m, 2f, 3f, true);
        animator = m.AddComponent<Animator>();
        minotaur = m.AddComponent<MinoAi>();
        minotaur.atkRange = 3.2f;
        wall = Make("Wall", 105f, 5f);
        Box(wall, 2f, 10f, false);
        m.AddComponent<KillMeMinotaur>().wall = wall;
        Engage(m, 20f);
        Weapon(m, 1f, 2.4f, false);
        animator.AddState("Attack", "Immobile", 1.2f);
        animator.AddState("Parried", "Vulnerable", 2f);
        animator.AddState("Hurt", "", 0.3f);
        animator.AddState("Blocked", "", 0.3f);

        Box(Make("LvlUp", 110f, 1f), 1f, 2f, true).gameObject.AddComponent<LvlUp>();
        Make("Menu", 0f, 0f).AddComponent<MenuRedirect>();
        enemies = new Killable[] { melee, ranged, minotaur };

        // Every sound the scripts play is a placeholder clip named after its field.
        foreach (var c in Engine.roots.Concat(Resources.prefabs.Values.Cast<GameObject>()).Append(player.proj)
                     .SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>()))
            foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                f.SetValue(c, new AudioClip { name = f.Name });
    }
}
