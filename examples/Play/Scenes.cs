// The two scenes, "menu" and "0", as Unity's player would load them: the real classes with their inspector values.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene method builds its objects with plain constructors and AddComponent calls. Every new
/// GameObject is appended to Engine.objects, and Engine sends Start, FixedUpdate and Update in that
/// list order. So the order of creation here is also the order in which scripts run each frame.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These keys are the names that Engine.Start and SceneManager loads look up. Engine.Load
        // first removes the root objects not marked kept, with their children, and then calls the
        // method, so each scene is built on top of whatever survived.
        Engine.scenes["menu"] = Menu;
        Engine.scenes["0"] = Level;
    }

    static void Menu()
    {
        var system = Make("System", 0, 0);
        var sys = system.AddComponent<MySystem>();
        sys.boss = system.AddComponent<AudioSource>();
        sys.boss.clip = Resources.Load<AudioClip>("boss");
        sys.boss.loop = true;
        sys.debug = Make("debug", 0, 0, system);

        var camera = Make("Main Camera", -20, 2);
        var mainCamera = camera.AddComponent<MainCamera>();
        mainCamera.c = camera.AddComponent<Camera>();
        mainCamera.c.orthographicSize = mainCamera.size = 10;
        mainCamera.position = new Vector2(-20, 2);

        var dino = Make("Dino", -30, -3);
        // Dino's body has gravityScale 10. Its 2 by 2 box centred at y -3 spans -4 to -2, so it
        // starts resting on the top edge of ground, whose 2-high box at y -5 spans -6 to -4.
        Body(dino, 10);
        dino.AddComponent<SpriteRenderer>();
        var player = dino.AddComponent<PlayerControler>();
        player.anim = dino.AddComponent<Animator>();
        player.stand = Box<Collider2D>(dino, 2, 2);
        // This box is 2.5 wide and 1 high, offset 0.5 down, so it covers y -4 to -3, the lower
        // half of the standing box. It starts disabled, so physics ignores it until it is enabled.
        player.down = Box<Collider2D>(dino, 2.5f, 1, 0, -0.5f);
        player.down.enabled = false;
        player.jumpSpeed = 30;

        var canvas = Make("Canvas", -20, 10);
        canvas.AddComponent<DoNotDestory>();
        canvas.AddComponent<Score>().score = Text(Make("Text", -20, 10, canvas));

        var reset = Make("reset", -20, 3);
        reset.AddComponent<DoNotDestory>();
        var button = reset.AddComponent<Reset>();
        button.button2 = Box<Collider2D>(reset, 3, 3);
        button.button = Make("button", -20, 3, reset);

        var phone = Make("phone", -20, -7);
        phone.AddComponent<DoNotDestory>();
        // The four keys sit 3 apart, at x -17, -14, -11 and -8 for a, w, s and d. Each has a 2 by
        // 2 box and a child named key at the same spot.
        foreach (var (key, x) in new[] { ("w", -14f), ("a", -17f), ("s", -11f), ("d", -8f) })
        {
            var k = Make(key, x, -7, phone);
            Box<Collider2D>(k, 2, 2);
            var phoneButton = k.AddComponent<PhoneButton>();
            phoneButton.key = key;
            phoneButton._button = Make("key", x, -7, k);
        }

        var menuError = Make("menuError", -20, 6);
        Box<Collider2D>(menuError, 4, 2);
        menuError.AddComponent<MenuError>().error_1 = Make("error", -20, 6, menuError);

        var menuDino = Make("menuDino", -30, -3);
        Box<Collider2D>(menuDino, 2, 2);
        menuDino.AddComponent<MenuDino>().dinoAnimator = menuDino.AddComponent<Animator>();

        // The menu ground has no Rigidbody2D on itself or any parent, so physics treats it as a
        // static box spanning x -80 to 20 and pushes simulated bodies out of it.
        Box<Collider2D>(Make("ground", -30, -5, null, "ground"), 100, 2);
    }

    static void Level()
    {
        var prefabs = Make("prefabs", 0, 0);
        // Making prefabs inactive makes every object below it inactive in hierarchy. None of them
        // updates, collides or is found by GameObject.Find until Instantiate copies it, and the
        // engine here makes that copy active.
        prefabs.SetActive(false);

        var rocks = Make("rocks", 0, 0, prefabs);
        rocks.AddComponent<Rocks>().r = Body(rocks, 3);
        rocks.AddComponent<DestoryTimmer>().time = 1;

        var pi = Make("pi", 0, 0, prefabs);
        var trail = pi.AddComponent<Killer3_2>();
        trail.anim = pi.AddComponent<Animator>();
        trail.min = 1;
        trail.max = 3;

        var ground = Make("ground", 0, -5, prefabs, "ground");
        // The 60-wide box is shifted 15 to the left, so around the ground object it spans x -45 to
        // 15 and y -6 to -4.
        Box<Collider2D>(ground, 60, 2, -15, 0);
        var tile = ground.AddComponent<Ground>();
        tile.anim = ground.AddComponent<Animator>();
        tile.min = 1;
        tile.max = 3;

        var summon = Make("groundSummon", 0, 0).AddComponent<groundSummon>();
        summon.ground = ground;
        summon.killer = Cactus("killer", 1, 3, prefabs, rocks);
        summon.killer2 = Cactus("killer2", 4, 6, prefabs, rocks);
        var meteor = Make("killer3", 0, 30, prefabs, "killer");
        Box<Collider2D>(meteor, 1.5f, 1.5f);
        var killer3 = meteor.AddComponent<Killer3_1>();
        killer3.r = Body(meteor, 0);
        killer3.pi = pi;
        killer3.rocks = rocks;
        summon.killer3 = meteor;
        summon.safeTime = 2;
        summon.jianJu = 30;

        var cloud = Make("cloud", 0, 0, prefabs);
        cloud.AddComponent<Cloud>();
        Make("CloudM", 0, 0).AddComponent<CloudM>().C = cloud;
        Make("Sky", 0, 0).AddComponent<Sky>();
        var hidder = Make("hidder", -20, 2).AddComponent<Hidder>();
        hidder.adspeed = 1;
        hidder.right = true;

        var letter = Make("letter", 0, 0, prefabs);
        Text(letter);
        var txt = Make("txt", 0, 0, prefabs);
        Box<Collider2D>(txt, 1, 1);
        var myText = txt.AddComponent<MyText>();
        // Passing false leaves this body unsimulated. While simulated stays false, Step neither
        // moves it nor counts it as the simulated side of a collision pair.
        myText.r = Body(txt, 3, false);
        myText.textObject = letter;
        myText.rocks = rocks;
        var txt2 = Make("txt2", 0, 0, prefabs);
        var myText2 = txt2.AddComponent<MyText_2>();
        myText2.r = Body(txt2, 0);
        myText2.textObject = letter;
        myText2.rocks = rocks;

        var fireball = Make("killer4", 0, 0, prefabs, "killer");
        Box<Collider2D>(fireball, 1.5f, 1.5f);
        var killer4 = fireball.AddComponent<Killer4>();
        killer4.r = Body(fireball, 0);
        killer4.pi = pi;
        killer4.rocks = rocks;

        var kid = Make("kid", 0, 0, prefabs, "killer");
        Box<Collider2D>(kid, 2, 2);
        kid.AddComponent<DestoryTimmer>().time = 3;

        var hands = Make("hands", 0, 0, prefabs);
        // left is placed at x 18 and right at x -18. isLeft comes from the side name and decides
        // which pair of fields gets the two children; side[0] makes the child names l1, l2, r1 and
        // r2.
        foreach (var (side, x) in new[] { ("left", 18f), ("right", -18f) })
        {
            var hand = Make(side, x, 0, hands, "killer");
            // A kinematic body gets no gravity and is never pushed out of static boxes, but Step
            // still moves it by its velocity.
            Body(hand, 0).isKinematic = true;
            var killer7 = hand.AddComponent<Killer_7>();
            killer7.isLeft = side == "left";
            killer7.isBit = 114514;
            killer7.finger = Box<Collider2D>(hand, 2, 2);
            killer7.rocks = rocks;
            var normal = Make(side[0] + "1", x, 0, hand);
            var rolled = Make(side[0] + "2", x, 0, hand);
            normal.SetActive(false);
            rolled.SetActive(false);
            if (killer7.isLeft)
            {
                killer7.l1 = normal;
                killer7.l2 = rolled;
            }
            else
            {
                killer7.r1 = normal;
                killer7.r2 = rolled;
            }
        }

        var shot = Make("killer_5", 0, 0, prefabs, "killer");
        Box<Collider2D>(shot, 1, 1);
        shot.AddComponent<killer_5>();

        var laser = Make("laser", 0, 0, prefabs, "killer");
        var killer6 = laser.AddComponent<Killer_6>();
        killer6.c = Box<Collider2D>(laser, 3, 3);
        killer6.c.enabled = false;

        var blaster = Make("blaster", 0, 400, prefabs, "killer");
        Box<Collider2D>(blaster, 2, 2);
        blaster.AddComponent<Killer_8>().anim = blaster.AddComponent<Animator>();
        var sans = Make("sans", 0, 0, prefabs).AddComponent<Sans>();
        sans.anim = sans.gameObject.AddComponent<Animator>();
        sans.rocks = rocks;
        sans.gasterBlaster = blaster;

        var bone = Make("killer_9", 30, 420, prefabs, "killer");
        Box<Collider2D>(bone, 1, 1);
        bone.AddComponent<killer_9>();

        var completed = Make("completed", 0, 0);
        completed.SetActive(false);

        var boss = Make("Boss", -3.75f, 21.5f);
        var bossScript = boss.AddComponent<Boss>();
        bossScript.anim = boss.AddComponent<Animator>();
        bossScript.gb = Make("gb", -3.75f, 21.5f, boss);
        Make("BossCenter", -3.75f, 21.5f, boss);
        bossScript.txt = txt;
        bossScript.txt2 = txt2;
        bossScript.killer4 = fireball;
        // The backdrop is parented to whatever object named Main Camera is active when the level
        // loads. If none is, Find gives null and Make leaves the backdrop as a root object.
        bossScript.textObjects = new[] { kid, hands, shot, Make("backdrop", 0, 0, GameObject.Find("Main Camera")), laser, sans.gameObject, null, bone, completed };
        Make("canvas2", 0, 0);

        var dino2 = Make("Dino_2", -30, 190);
        Box<Collider2D>(dino2, 2, 2);
        // Dino_2's 2 by 2 box spans y 189 to 191, 3 above the floor's box (200 by 2 at y 185,
        // spanning 184 to 186). Its body is built unsimulated, so no gravity acts on it while that
        // stays so.
        dino2.AddComponent<Dino_2>().rigi = Body(dino2, 3, false);
        Box<Collider2D>(Make("floor", 0, 185, null, "ground"), 200, 2);

        var soul = Make("Determination", 0, 392);
        Box<Collider2D>(soul, 1, 1);
        var determination = soul.AddComponent<Determination>();
        determination.rigi = Body(soul, 0, false);
        determination.speed = 10;
        determination.de = Make("de", 0, 392, soul);
        determination.g = Make("g", 0, 392, soul);
        determination.r = Make("r", 0, 392, soul);
        determination.d = Make("d", 0, 392, soul);
        determination.d2 = Make("d2", 0, 392, soul);
        foreach (var part in new[] { determination.g, determination.r, determination.d, determination.d2 })
        {
            part.SetActive(false);
        }
        var kuang = Make("kuang", 0, 392);
        determination.kuang = kuang;
        var box = kuang.AddComponent<Kuang>();
        box.anim = kuang.AddComponent<Animator>();
        box.c = Make("c", 0, 392, kuang);
        box.o = Make("o", 0, 392, kuang);
        // Four static walls tagged ground enclose the soul. They are 10 long and 1 thick, at y
        // 387.5 and 396.5 and at x -4.5 and 4.5, leaving an open square from -4 to 4 in x and 388
        // to 396 in y.
        foreach (var (x, y, w, h) in new[] { (0f, 387.5f, 10f, 1f), (0f, 396.5f, 10f, 1f), (-4.5f, 392f, 1f, 10f), (4.5f, 392f, 1f, 10f) })
        {
            Box<Collider2D>(Make("wall", x, y, kuang, "ground"), w, h);
        }
    }

    /// <summary>
    /// Cactus makes a killer-tagged prefab at x 30, y -4 and puts six boxes of different sizes on
    /// it, all disabled. They are handed to the Killer in order, _1 to _6.
    /// </summary>
    static GameObject Cactus(string name, int min, int max, GameObject prefabs, GameObject rocks)
    {
        var cactus = Make(name, 30, -4, prefabs, "killer");
        var killer = cactus.AddComponent<Killer>();
        killer.anim = cactus.AddComponent<Animator>();
        killer.min = min;
        killer.max = max;
        killer.rocks = rocks;
        var sizes = new[] { (1f, 2f), (2f, 2f), (3f, 2f), (1.5f, 3f), (3f, 3f), (4.5f, 3f) };
        var shapes = new PolygonCollider2D[6];
        for (int i = 0; i < 6; i++)
        {
            // Each box is raised by half its height, so its bottom edge sits at the object's
            // origin. For size (1.5, 3) the offset is 1.5 and the box spans 0 to 3 above y -4,
            // which is the top edge of the ground prefab's box.
            shapes[i] = Box<PolygonCollider2D>(cactus, sizes[i].Item1, sizes[i].Item2, 0, sizes[i].Item2 / 2);
            shapes[i].enabled = false;
        }
        (killer._1, killer._2, killer._3, killer._4, killer._5, killer._6) = (shapes[0], shapes[1], shapes[2], shapes[3], shapes[4], shapes[5]);
        return cactus;
    }

    /// <summary>
    /// Make parents the object first and only then sets position, so x and y are world coordinates
    /// and the Transform setter turns them into an offset from the parent. For example, key w at
    /// (-14, -7) under phone at (-20, -7) gets local position (6, 0).
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// AddComponent needs the new() constraint. Size and offset are read by the physics as an
    /// axis-aligned box centred at the object's position plus offset.
    /// </summary>
    static T Box<T>(GameObject go, float width, float height, float x = 0, float y = 0) where T : Collider2D, new()
    {
        var box = go.AddComponent<T>();
        box.size = new Vector2(width, height);
        box.offset = new Vector2(x, y);
        return box;
    }

    static Rigidbody2D Body(GameObject go, float gravityScale, bool simulated = true)
    {
        var body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        body.simulated = simulated;
        return body;
    }

    /// <summary>
    /// The RectTransform goes first and replaces the object's Transform, keeping its local position
    /// and parent, so the position set by Make stays.
    /// </summary>
    static Text Text(GameObject go)
    {
        go.AddComponent<RectTransform>();
        return go.AddComponent<Text>();
    }
}
