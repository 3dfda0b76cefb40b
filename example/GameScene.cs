// The start, host's part: the game's scene as the engine's editor would hold it — the main camera
// with its scripts and inspector values, every prefab the scripts load, and the sprite sheets.
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// These dimensions size the screen for both this scene and BillingScene.
    /// </summary>
    public const int Width = 480, Height = 800;

    public static readonly string[] MenuCharacters = { "tako_0", "pinatMenu", "seriMenu", "justinMenu", "rockMenu", "damneggmenu", "drangermenu", "ovomenu" };
    public static readonly string[] Characters = { "TakoBaru", "pinat", "seri", "justin", "rock", "damnegg", "dranger", "ovo" };
    /// <summary>
    /// Build indexes this array for i from 0 to gambarGameboy.Length - 1, so gambarGameboy, which
    /// has five entries, must not be longer than this list.
    /// </summary>
    public static readonly string[] Rangers = { "rangertako", "rangerpinat", "rangertarra", "rangerjasteen", "rangertowa" };
    /// <summary>
    /// The wheel face gets one child per name here, each holding a SpriteGambar and a WarnaGelap
    /// renderer.
    /// </summary>
    public static readonly string[] Segments = { "JuringOrangeA", "JuringBiruA", "JuringIjoA", "JuringPinkB", "JuringOrangeB", "JuringBiruB", "JuringIjoB", "JuringPinkA" };

    // Lays out the scene; the game starts with the next frame. Returns the main camera.
    public static GameObject Build()
    {
        // Prefabs and sprite sheets are registered before the camera exists, so they are already
        // in place when the camera's components wake.
        Host.SetScreen(Width, Height);
        RegisterPrefabs();
        RegisterSheets();

        // Inactive while its inspector values are set, as a loaded scene is before Awake.
        GameObject camera = new GameObject("Main Camera");
        camera.SetActive(false);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        SoundManager sound = camera.AddComponent<SoundManager>();
        // BGM: menu and game (loops), then the intro tune; SFX 0 to 21.
        sound.BGM = new AudioClip[] { Clip("menu", 30f), Clip("game", 30f), Clip("intro", 1f) };
        // SoundManager.Awake creates one source per entry of SFX, so the clips have to be set
        // before SetActive(true). setPitchMuter uses index 16, so the array needs at least 17
        // entries.
        sound.SFX = new AudioClip[22];
        for (int i = 0; i < sound.SFX.Length; i++)
        {
            sound.SFX[i] = Clip("sfx " + i, 0.5f);
        }
        AddingBox game = camera.AddComponent<AddingBox>();
        game.smooth = 5f;
        game.gambarGameboy = new Sprite[5];
        for (int i = 0; i < game.gambarGameboy.Length; i++)
        {
            game.gambarGameboy[i] = Resources.Load<Sprite>("gameboy/" + Rangers[i]);
        }
        // Activating the camera runs the Awake methods of its components, with all inspector
        // values already set.
        camera.SetActive(true);
        return camera;
    }

    private static AudioClip Clip(string name, float seconds)
    {
        // Makes a mono 44,100 Hz clip of the given length with no samples set. For example, "menu"
        // at 30 seconds gives 1,323,000 samples, and each 0.5-second effect gives 22,050.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    private static void RegisterPrefabs()
    {
        for (int i = 0; i < MenuCharacters.Length; i++)
        {
            GameObject menu = Host.Prefab(MenuCharacters[i]);
            menu.tag = "TakoMenu";
            // Menu characters start at x -4, to the left of the players' x 0, at the same height
            // of 0.7.
            menu.transform.position = new Vector3(-4f, 0.7f, 0f);
            Body(menu);
            // The menu characters walk in: their controller starts in the walk state.
            menu.AddComponent<Animator>().SetInteger("stateChar", 1);
            // tipe is the character's index in MenuCharacters, running from 0 to 7.
            menu.AddComponent<AnimasiTakoMainMenu>().tipe = i;
        }
        for (int i = 0; i < Characters.Length; i++)
        {
            Tako tako = Player(Characters[i]);
            // Only index 5, "damnegg", sets tipeDamnEgg.
            tako.tipeDamnEgg = i == 5;
            // D.Ranger: "double life and double coin from start".
            tako.secondChance = i == 6;
            // Copies the flag into the Animator, which Player has already added, so the
            // controller's bool matches the Tako field.
            tako.GetComponent<Animator>().SetBool("secondChance", tako.secondChance);
        }
        foreach (string ranger in Rangers)
        {
            // Rangers become Tako prefabs too, but both of their flags stay false.
            Player(ranger);
        }

        GameObject box = Host.Prefab("kotak biru");
        // The box, BoxKosong and gameboy prefabs all start at (-8, -10).
        box.transform.position = new Vector3(-8f, -10f, 0f);
        Body(box);
        box.AddComponent<EngineBox>();
        Child(box, "PenampungImage").AddComponent<SpriteRenderer>();
        GameObject bottom = Child(box, "Bawah");
        bottom.AddComponent<Collider2D>();
        // Both the play box and the menu box give their Bawah collider a reference to the prefab's
        // root. The Atas child below gets no such reference.
        bottom.AddComponent<CollisionBawah>().orangTua = box;
        GameObject top = Child(box, "Atas");
        top.AddComponent<Collider2D>();
        top.AddComponent<CollisionAtas>();

        GameObject menuBox = Host.Prefab("kotak menu");
        Body(menuBox);
        GameObject menuBottom = Child(menuBox, "Bawah");
        menuBottom.AddComponent<Collider2D>();
        menuBottom.AddComponent<CollisionBawah>().orangTua = menuBox;

        GameObject empty = Host.Prefab("BoxKosong");
        empty.transform.position = new Vector3(-8f, -10f, 0f);
        // BoxKosong carries its collider and body on the root itself and has no SpriteRenderer.
        empty.AddComponent<Collider2D>();
        empty.AddComponent<Rigidbody2D>();
        empty.AddComponent<EngineBoxKosong>();

        GameObject gameboy = Host.Prefab("gameboy");
        gameboy.transform.position = new Vector3(-8f, -10f, 0f);
        gameboy.AddComponent<SpriteRenderer>();
        gameboy.AddComponent<Rigidbody2D>();
        GameObject pickup = Child(gameboy, "pickup");
        pickup.AddComponent<Collider2D>();
        // The pickup collider is a child object, so gameboyscript is told which object it belongs
        // to.
        pickup.AddComponent<gameboyscript>().parent = gameboy;

        foreach (string text in new[] { "JumpText", "JumpText 1", "DzighText" })
        {
            Sprite(text).AddComponent<EngineJump>();
        }
        // The two arrows sit mirrored, at x -7 and x 7, both at height 2.
        Sprite("panahKanan").transform.position = new Vector3(-7f, 2f, 0f);
        Sprite("panahKiri").transform.position = new Vector3(7f, 2f, 0f);
        // Each day object and its night counterpart share one position: the two grounds at (0,
        // -5), and the sun and bulan at (2, 5.5).
        Sprite("tanah").transform.position = new Vector3(0f, -5f, 0f);
        Sprite("tanah malam").transform.position = new Vector3(0f, -5f, 0f);
        Sprite("ObjectMatahari").transform.position = new Vector3(2f, 5.5f, 0f);
        Sprite("bulan").transform.position = new Vector3(2f, 5.5f, 0f);
        foreach (string art in new[] { "BayanganBox", "AwanBelakang", "bebek", "bebek bobo", "Pohon", "Semak", "splashScreen", "transisiItem", "ShadeObject", "feris wheel/judulWheelOfFortune" })
        {
            Sprite(art);
        }
        Sprite("AwanGoyang").AddComponent<EngineAwan>();
        // The two bound colliders keep whatever position the prefab gives them, since none is set
        // here.
        Host.Prefab("BatasKiri").AddComponent<Collider2D>();
        Host.Prefab("BatasKanan").AddComponent<Collider2D>();

        // Each of these gets two child particle systems. Only ParticleCahaya is flagged as light.
        Particles(Host.Prefab("dzigh particle"), 2, false);
        Particles(Host.Prefab("jump jump particle"), 2, false);
        Particles(Host.Prefab("feris wheel/ParticleCahaya"), 2, true);
        // The two note prefabs carry a single particle system on the root instead of on children.
        Particle(Host.Prefab("not kanan"), false);
        Particle(Host.Prefab("not kiri"), false);

        GameObject wheel = Host.Prefab("feris wheel/WheelOfFortune");
        GameObject face = Child(wheel, "ferris wheel kosong");
        // The wheel uses 3D physics components, a Rigidbody on the face and a Collider with a
        // HingeJoint on the peg, unlike the 2D bodies used elsewhere.
        face.AddComponent<Rigidbody>();
        foreach (string segment in Segments)
        {
            GameObject part = Child(face, segment);
            Child(part, "SpriteGambar").AddComponent<SpriteRenderer>();
            Child(part, "WarnaGelap").AddComponent<SpriteRenderer>();
        }
        GameObject peg = Child(wheel, "segitiga");
        peg.AddComponent<Collider>();
        peg.AddComponent<HingeJoint>();
        peg.AddComponent<segitiga>().parent = face;
        // Roulette holds the peg and the peg's segitiga holds the face, so each can reach the
        // other.
        face.AddComponent<Roulette>().segitiga = peg;
    }

    private static void RegisterSheets()
    {
        // The 26 letters over three sheets; at least 8 ground pieces (two trees and up to six
        // bushes); five sky objects; three clouds and three back layers.
        Host.RegisterSheet("huruf 1", 9);
        Host.RegisterSheet("huruf 2", 9);
        Host.RegisterSheet("huruf 3", 8);
        foreach (string sheet in new[] { "angkaSprite", "shape", "buah", "pakaian", "dapur", "bunga", "elektronik", "sport", "hewan", "space", "transport", "own robot", "own ranger" })
        {
            // Ten frames each. The "dump/" sheets that follow use their own spellings and also
            // have ten frames.
            Host.RegisterSheet(sheet, 10);
        }
        foreach (string sheet in new[] { "huruf", "angka", "shape", "buah", "wearable", "kitchen", "flower", "electronik", "sport", "hewan", "space", "tranport", "anibot box", "ranger box" })
        {
            Host.RegisterSheet("dump/" + sheet, 10);
        }
        Host.RegisterSheet("dump/bingkai", 4);
        Host.RegisterSheet("kotakSprite", 4);
        // Each day sheet and its night version have equal frame counts: 8, 5, 3 and 3.
        Host.RegisterSheet("BG Tanah", 8);
        Host.RegisterSheet("versi malam", 8);
        Host.RegisterSheet("BG Laen", 5);
        Host.RegisterSheet("objek malam hari", 5);
        Host.RegisterSheet("BG Langit Siang", 3);
        Host.RegisterSheet("BG Langit Malam", 3);
        Host.RegisterSheet("ObsLangitSiang", 3);
        Host.RegisterSheet("ObsLangitMalam", 3);
    }

    private static Tako Player(string path)
    {
        GameObject player = Host.Prefab(path);
        player.tag = "Tako";
        // Every player prefab starts at (0, 0.7).
        player.transform.position = new Vector3(0f, 0.7f, 0f);
        Body(player);
        player.AddComponent<Animator>();
        return player.AddComponent<Tako>();
    }

    private static void Body(GameObject o)
    {
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider2D>();
        o.AddComponent<Rigidbody2D>();
    }

    private static GameObject Sprite(string path)
    {
        GameObject o = Host.Prefab(path);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        // Creates a new, empty object each time, not a prefab, and parents it under the given
        // object.
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static void Particles(GameObject root, int count, bool light)
    {
        for (int i = 0; i < count; i++)
        {
            Particle(Child(root, "particle " + i), light);
        }
    }

    private static void Particle(GameObject o, bool light)
    {
        o.AddComponent<Renderer>();
        o.AddComponent<ParticleSystem>();
        // The flag passed in decides whether ParticleHandler treats this system as light.
        o.AddComponent<ParticleHandler>().particleCahaya = light;
    }
}
