// The scenes, built in code since scene files are not written: each object with the children,
// names, tags, layers, components and inspector values that the scripts look up. Art is blank.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Ground objects go on layer 8, and every walker's ground mask is 1 &lt;&lt; 8 = 256, so the
    /// ground checks match only them.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// These are the build indices the scripts load. An index with no builder is logged by the host
    /// as not built here and loads empty.
    /// </summary>
    public static void AddAll() {
        Host.AddScene(0, Boot);
        Host.AddScene(1, Menu);
        Host.AddScene(2, Level1);
        Host.AddScene(51, World2Level);
    }

    /// <summary>
    /// The components are made together with the object. The parent is set before localPosition, so
    /// x and y are relative to the parent, or are world coordinates when parent is null.
    /// </summary>
    public static GameObject Make(string name, Transform parent, float x, float y, params Type[] components) {
        GameObject go = new GameObject(name, components);
        if (parent != null) {
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // A UI object, with a RectTransform.
    public static GameObject Ui(string name, Transform parent, params Type[] components) {
        // The RectTransform is put first, ahead of the given components. UI objects always start
        // at local 0,0.
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Make(name, parent, 0, 0, all);
    }

    /// <summary>
    /// The host's tap command invokes this listener only while the Button is interactable.
    /// </summary>
    public static GameObject Button(string name, Transform parent, UnityAction onClick) {
        GameObject go = Ui(name, parent, typeof(Image), typeof(Button));
        go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    // An on-screen control: pressing and releasing it call the handlers, through an EventTrigger.
    public static GameObject Control(string name, Transform parent, UnityAction down, UnityAction up) {
        GameObject go = Ui(name, parent, typeof(Image), typeof(EventTrigger));
        // There is one entry per event. The host's press runs the PointerDown entry, so "press
        // left" calls down and "release left" calls up.
        foreach ((EventTriggerType type, UnityAction call) in new[] { (EventTriggerType.PointerDown, down), (EventTriggerType.PointerUp, up) }) {
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
            entry.callback.AddListener(call);
            go.GetComponent<EventTrigger>().triggers.Add(entry);
        }
        return go;
    }

    /// <summary>
    /// Deactivating during the build keeps the scene load from waking the object's scripts, since
    /// only active objects are woken. It returns the object so the call can sit inside a field
    /// assignment.
    /// </summary>
    public static GameObject Inactive(GameObject go) {
        go.SetActive(false);
        return go;
    }

    public static GameObject Ground(float x, float y, float width) {
        // The box is one unit high and width wide, centred on x, y. Ground(0, -1, 40) spans x from
        // -20 to 20 with its top at y -0.5.
        GameObject go = Make("ground", null, x, y, typeof(BoxCollider2D));
        go.GetComponent<BoxCollider2D>().size = new Vector2(width, 1);
        go.layer = GroundLayer;
        go.tag = "Ground";
        return go;
    }

    public static Camera MainCamera(float size) {
        Camera cam = Make("Main Camera", null, 0, 0, typeof(Camera)).GetComponent<Camera>();
        // z -10 keeps the camera in front of the scene, which is built at z 0. orthographicSize is
        // half the view height in world units.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.orthographicSize = size;
        return cam;
    }

    public static GameObject MusicBox() {
        // The box is built during the scene build and turned into an asset before the scene wakes,
        // so no MusicScr awakes from it. Only instantiated copies run MusicScr.Awake and set the
        // instance.
        GameObject box = Make("MusicBox", null, 0, 0, typeof(MusicScr));
        MusicScr ms = box.GetComponent<MusicScr>();
        ms.menuMusic = Make("menuMusic", box.transform, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
        ms.gameMusic = Make("gameMusic", box.transform, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
        ms.menuMusic.loop = true;
        ms.gameMusic.loop = true;
        return Host.Asset(box);
    }

    // The walking figure: legs and eye as children 0 to 2, and the burst (8 pieces) it shows on death.
    static void Figure(Transform parent) {
        // anim's children are leg1, leg2 and eye as 0 to 2, then boom as 3. The boom starts
        // inactive.
        GameObject anim = Make("anim", parent, 0, 0, typeof(SpriteRenderer), typeof(AnimationOfHero));
        Make("leg1", anim.transform, -0.2f, -0.28f, typeof(SpriteRenderer));
        Make("leg2", anim.transform, 0.2f, -0.39f, typeof(SpriteRenderer));
        Make("eye", anim.transform, 0.2f, 0.2f, typeof(SpriteRenderer));
        GameObject boom = Inactive(Make("boom", anim.transform, 0, 0, typeof(BoomScr)));
        for (int i = 0; i < 8; i++) {
            // Piece i turns by i * 45 degrees, so the eight pieces point at 0, 45, up to 315,
            // around a full circle.
            Make("piece" + i, boom.transform, 0, 0).transform.localEulerAngles = new Vector3(0, 0, i * 45);
        }
        anim.GetComponent<AnimationOfHero>().boom = boom;
    }

    // A hero or copy: child 0 "GroundCheck" under the feet, 1 the shine, then (for heroes) 2 a
    // light, and last the figure.
    public static GameObject Unit(string name, float x, float y, bool light, params Type[] scripts) {
        // Rigidbody2D, BoxCollider2D, MeFinishedScr and AudioSource come first on every unit, then
        // the scripts. A hero with HeroScr and UnitScr has six components besides its Transform.
        Type[] all = new Type[scripts.Length + 4];
        all[0] = typeof(Rigidbody2D);
        all[1] = typeof(BoxCollider2D);
        all[2] = typeof(MeFinishedScr);
        all[3] = typeof(AudioSource);
        scripts.CopyTo(all, 4);
        GameObject go = Make(name, null, x, y, all);
        go.tag = "Player";
        // The ground check is a thin trigger, 0.8 by 0.1, half a unit below the unit's centre.
        BoxCollider2D check = Make("GroundCheck", go.transform, 0, -0.5f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
        check.isTrigger = true;
        check.size = new Vector2(0.8f, 0.1f);
        Inactive(Make("shine", go.transform, 0, 0));
        // Heroes get the light as child 2, which moves the figure to child 3. Copies have the
        // figure as child 2.
        if (light) {
            Make("light", go.transform, 0, 0);
        }
        Figure(go.transform);
        return go;
    }

    static void Walker(HeroMain h) {
        // Both overloads set the same speed 5, jump power 10.7, fall limit -15 and ground mask.
        // MenuHeroScr in Menu gets the same numbers inline, so change all three together.
        h.speed = 5;
        h.jumpPower = 10.7f;
        h.minYspeed = -15;
        h.m_WhatIsGround = 1 << GroundLayer;
    }

    static void Walker(W2HeroMainScr h) {
        h.speed = 5;
        h.jumpPower = 10.7f;
        h.minYspeed = -15;
        h.m_WhatIsGround = 1 << GroundLayer;
    }

    // A portal: children 0 sprite, 1 entry, 2 fill mesh, then (finishes) 3 cover, 4 keyhole, 5 skull.
    public static GameObject Portal(string name, float x, float y, bool finish, params Type[] components) {
        // The given components must include BoxCollider2D when finish is true, because the finish
        // branch fetches it. Level1 and World2Level pass it.
        GameObject go = Make(name, null, x, y, components);
        Make("sprite", go.transform, 0, 0, typeof(SpriteRenderer));
        Make("entry", go.transform, 0, 0, typeof(SpriteRenderer));
        // Child 2 holds the fill mesh whose material cutoff StartPlaceScr.setLoad lowers as the
        // portal fills. Child 1, the entry, is what the builders give as heroPics.
        Make("fill", go.transform, 0, 0, typeof(MeshRenderer));
        if (finish) {
            Make("cover", go.transform, 0, 0, typeof(SpriteRenderer));
            // Keyhole and skull start hidden, each with its own AudioSource.
            Inactive(Make("keyhole", go.transform, 0, 0, typeof(SpriteRenderer), typeof(AudioSource)));
            Inactive(Make("skull", go.transform, 0, 0, typeof(SpriteRenderer), typeof(AudioSource)));
            go.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        return go;
    }

    // The win clip brings the win panel on screen and sends its events.
    static void WinClip(Animator anim, GameObject panel) {
        // Both state names get the same panel and the same three events, at 0.5, 1 and 1.5 seconds
        // after the state plays. The events are sent to the animator's object.
        foreach (string state in new[] { "winScreenShow", "winScreenShow 1" }) {
            Host.ClipShows(anim, state, panel);
            Host.ClipEvent(anim, state, "eventOnTime", 0.5f);
            Host.ClipEvent(anim, state, "ventOnTime2", 1f);
            Host.ClipEvent(anim, state, "ventOnTime3", 1.5f);
        }
    }

    public static void Boot() {
        // The boot scene is only this object. BootScr instantiates the music box asset when no
        // MusicScr instance exists, then loads scene 1.
        Make("Boot", null, 0, 0, typeof(BootScr)).GetComponent<BootScr>().musicBox = MusicBox();
    }

    public static void Menu() {
        // The menu script sits on its own object with an AudioSource and a child die sound.
        GameObject menuObj = Make("Menu", null, 0, 0, typeof(AudioSource), typeof(menuScr));
        menuScr menu = menuObj.GetComponent<menuScr>();
        menu.ausDie = Make("dieSound", menuObj.transform, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
        MainCamera(5);
        // The canvas has no components beyond its RectTransform. The pages hang under it.
        Transform canvas = Ui("Canvas", null).transform;

        menu.menuGO = Ui("menuPage", canvas);
        Transform page = menu.menuGO.transform;
        // Start and Levels are kept in locals so their text labels can be made as their children.
        GameObject start = Button("Start", page, menu.clkStart);
        GameObject levels = Button("Levels", page, menu.clkLevels);
        Button("Options", page, menu.clkOptions);
        Button("Shop", page, menu.clkShop);
        menu.bUnlim = Button("Unlim", page, menu.clkByeUnlim);
        // The World2 button and the bonus clicker start hidden.
        menu.world2 = Inactive(Button("World2", page, menu.clkLevel2));
        menu.bonusClicker = Inactive(Ui("BonusClicker", page));
        // Each entry is a Text with tranUItext under a button. trui[0] keeps the default id and
        // trui[1] gets id 1.
        menu.trui = new[] {
            Ui("startText", start.transform, typeof(Text), typeof(tranUItext)).GetComponent<tranUItext>(),
            Ui("levelsText", levels.transform, typeof(Text), typeof(tranUItext)).GetComponent<tranUItext>()
        };
        menu.trui[1].id = 1;

        // The switch has four plain image parts as children 0 to 3, and its click goes to its own
        // TrueSwitchButtonScr.
        GameObject sw = Ui("Switch", page, typeof(Image), typeof(Button), typeof(TrueSwitchButtonScr));
        for (int i = 0; i < 4; i++) {
            Ui("part" + i, sw.transform, typeof(Image));
        }
        sw.GetComponent<Button>().onClick.AddListener(sw.GetComponent<TrueSwitchButtonScr>().clkSwitch);
        GameObject frame = Ui("SwitchFrame", page, typeof(SwitchButtonScr));
        // SwitchButtonScr gets one border image and a label text by field.
        frame.GetComponent<SwitchButtonScr>().bord = new[] { Ui("border", frame.transform, typeof(Image)).GetComponent<Image>() };
        frame.GetComponent<SwitchButtonScr>().text = Ui("label", frame.transform, typeof(Text)).GetComponent<Text>();

        // The counter's Button calls HeroesCounterScr.click, and the counter's own AudioSource is
        // also its jump sound.
        GameObject counter = Ui("HeroesCounter", page, typeof(Image), typeof(Button), typeof(Animator), typeof(AudioSource), typeof(HeroesCounterScr));
        HeroesCounterScr hcs = counter.GetComponent<HeroesCounterScr>();
        hcs.unlimGO = Ui("dancer", counter.transform, typeof(Animator));
        hcs.ausJump = counter.GetComponent<AudioSource>();
        counter.GetComponent<Button>().onClick.AddListener(hcs.click);
        GameObject stars = Ui("StarsBG", page, typeof(Image), typeof(Button), typeof(Animator), typeof(AudioSource), typeof(StarsBGScr));
        // StarsBG's click goes to its own script.
        stars.GetComponent<Button>().onClick.AddListener(stars.GetComponent<StarsBGScr>().onClick);

        // normalStuff starts shown and hardStuff hidden, each as the single entry of its array.
        menu.normStaf = new[] { Ui("normalStuff", canvas) };
        menu.hardStuff = new[] { Inactive(Ui("hardStuff", canvas)) };

        // The options page starts hidden, with its two sound buttons and six buttons joined to
        // menu handlers. Back here, on the shop and on both level pages, always calls clkBack.
        menu.optionsGO = Inactive(Ui("optionsPage", canvas));
        page = menu.optionsGO.transform;
        SoundButton("SoundButton", page, true);
        SoundButton("MusicButton", page, false);
        Button("Lang", page, menu.clkChangeLang);
        Button("Erase", page, menu.clkErase);
        Button("Open", page, menu.clkOpen);
        Button("RateMe", page, menu.clkRateMe);
        Button("MusicLevel", page, menu.clkMusicLevel);
        Button("Back", page, menu.clkBack);

        menu.shopGO = Inactive(Ui("shopPage", canvas));
        Button("Back", menu.shopGO.transform, menu.clkBack);

        GameObject levels1 = Inactive(Ui("levelsPage", canvas, typeof(levelSceen)));
        Transform strip = Ui("strip", levels1.transform).transform;
        // Six level buttons named 1 to 6 get an empty world id, and then the blocker becomes the
        // strip's last child.
        for (int n = 1; n <= 6; n++) {
            LevelButton(n.ToString(), strip, "");
        }
        Blocker(strip);
        levelSceen ls = levels1.GetComponent<levelSceen>();
        // lastPage is 1, the left arrow starts hidden and the right one shown.
        ls.lastPage = 1;
        ls.bLeft = Inactive(Button("ArrowLeft", levels1.transform, ls.clkLeft));
        ls.bRight = Button("ArrowRight", levels1.transform, ls.clkRight);
        Button("Back", levels1.transform, menu.clkBack);
        GameObject levels2 = Inactive(Ui("levels2Page", canvas));
        // The world-2 page has one level button, named 50, with world id w2.
        LevelButton("50", levels2.transform, "w2");
        Button("Back", levels2.transform, menu.clkBack);
        // Index 0 is the world-1 levels page and index 1 the world-2 page.
        menu.levelsGOs = new[] { levels1, levels2 };

        menu.starsCounter = Ui("starsCounter", canvas);
        Ui("starCount", menu.starsCounter.transform, typeof(Text), typeof(StarCounterTextScr));
        // There are two counter texts, and only the second is flagged hard.
        Ui("hardStarCount", menu.starsCounter.transform, typeof(Text), typeof(StarCounterTextScr)).GetComponent<StarCounterTextScr>().isHard = true;

        for (int i = 0; i < 3; i++) {
            // The clouds sit at x -10, -2 and 6, all at y 3.
            Make("cloud" + i, null, -10 + i * 8, 3, typeof(AnimClouds));
        }

        // The menu hero is built as a unit without light, so its figure is child 2. It is then
        // made an asset and handed to MenuBGscr as copyOfHero, with startCopyTime 3.
        GameObject ghost = Unit("menuHero", 0, 0, false, typeof(MenuHeroScr));
        MenuHeroScr mhs = ghost.GetComponent<MenuHeroScr>();
        mhs.speed = 5;
        mhs.jumpPower = 10.7f;
        mhs.minYspeed = -15;
        mhs.m_WhatIsGround = 1 << GroundLayer;
        GameObject bg = Make("MenuBG", null, 0, 0, typeof(MenuBGscr));
        bg.GetComponent<MenuBGscr>().copyOfHero = Host.Asset(ghost);
        bg.GetComponent<MenuBGscr>().startCopyTime = 3;
        GameObject place = Portal("menuStart", -4, 0, false, typeof(MenuStartPlaceScr));
        // The menu start portal at x -4 fades its entry sprite, child 1.
        place.GetComponent<MenuStartPlaceScr>().heroPics = new[] { place.transform.GetChild(1).GetComponent<SpriteRenderer>() };
        GameObject fin = Portal("menuFinish", 0, 0, false, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MenuFinishScr));
        // menuFinish is not a finish portal, so it adds its own BoxCollider2D and sets the trigger
        // itself.
        fin.GetComponent<BoxCollider2D>().isTrigger = true;
        Ground(0, -1, 40);
    }

    static void SoundButton(string name, Transform parent, bool isSound) {
        // isSound chooses between sound and music. The on and off sprites are blank, told apart
        // only by name.
        GameObject go = Ui(name, parent, typeof(Image), typeof(Button), typeof(AudioSource), typeof(SoundButtonScr));
        Ui("bg", go.transform, typeof(Image));
        Ui("icon", go.transform, typeof(Image));
        SoundButtonScr sbs = go.GetComponent<SoundButtonScr>();
        sbs.isSound = isSound;
        sbs.On = new Sprite { name = "on" };
        sbs.Off = new Sprite { name = "off" };
        sbs.sClick = go.GetComponent<AudioSource>();
        go.GetComponent<Button>().onClick.AddListener(sbs.click);
    }

    // Named by its level number; children 1 number, 3 shine, 4 star.
    public static LevelButtonScr LevelButton(string name, Transform parent, string worldId) {
        GameObject go = Ui(name, parent, typeof(Image), typeof(Button), typeof(LevelButtonScr));
        Ui("bg", go.transform, typeof(Image));
        Ui("number", go.transform, typeof(Text));
        Ui("frame", go.transform, typeof(Image));
        Ui("shine", go.transform, typeof(Image));
        Ui("star", go.transform, typeof(Image));
        go.GetComponent<LevelButtonScr>().worldId = worldId;
        return go.GetComponent<LevelButtonScr>();
    }

    public static LevelBlocker Blocker(Transform parent) {
        // The blocker's click calls tapBlocker. Its tip starts hidden, and isHard is set to false
        // explicitly.
        GameObject go = Ui("Blocker", parent, typeof(Image), typeof(Button), typeof(Animator), typeof(AudioSource), typeof(LevelBlocker));
        Ui("bg", go.transform, typeof(Image));
        Ui("board", go.transform, typeof(Image));
        Ui("star", go.transform, typeof(Image));
        Ui("need", go.transform, typeof(Text));
        LevelBlocker lb = go.GetComponent<LevelBlocker>();
        lb.isHard = false;
        lb.tip = Inactive(Ui("tip", go.transform));
        go.GetComponent<Button>().onClick.AddListener(lb.tapBlocker);
        return lb;
    }

    public static void Level1() {
        // GameScr gets its AudioSource and a child die sound.
        GameObject gameObj = Make("GameScr", null, 0, 0, typeof(AudioSource), typeof(GameScr));
        Make("dieSound", gameObj.transform, 0, 0, typeof(AudioSource));
        GameScr game = gameObj.GetComponent<GameScr>();
        // startCopyTime 3 is the fill time StartPlaceScr divides by: after 3 seconds of fixed
        // steps the portal is full and a copy spawns. timeForStar is 20.
        game.startCopyTime = 3;
        game.timeForStar = 20;
        game.musicBox = MusicBox();
        GameObject copy = Unit("heroCopy", 0, 0, false, typeof(HeroCopyScr), typeof(UnitScr), typeof(KillScr));
        // KillScr is disabled on the prefab. The host's copy carries the enabled flag over, so
        // every spawned copy starts with it off.
        copy.GetComponent<KillScr>().enabled = false;
        Walker(copy.GetComponent<HeroCopyScr>());
        // The copy becomes an asset, so it gets no messages and stays out of lookups.
        // StartPlaceScr instantiates it from GameScr.copyOfHero.
        game.copyOfHero = Host.Asset(copy);

        Camera cam = MainCamera(5);
        // CameraScr gets needWidth 13, and the follow keeps x between -5 and 5 and y at 0.
        cam.gameObject.AddComponent<CameraScr>().needWidth = 13;
        CameraFollowScr follow = cam.gameObject.AddComponent<CameraFollowScr>();
        follow.minMaxX = new Vector2(-5, 5);
        follow.minMaxY = new Vector2(0, 0);

        // The start is at x -6, the finish at 6 and the hero between them at 0, all on the same
        // ground.
        GameObject place = Portal("start", -6, 0, false, typeof(StartPlaceScr));
        place.GetComponent<StartPlaceScr>().heroPics = new[] { place.transform.GetChild(1).GetComponent<SpriteRenderer>() };
        // This is a finish portal, so Portal makes its BoxCollider2D a trigger.
        Portal("finish", 6, 0, true, typeof(AudioSource), typeof(BoxCollider2D), typeof(FinishGOScr));
        Ground(0, -1, 40);
        // The hero has a light, so its figure is child 3.
        GameObject hero = Unit("hero", 0, 0, true, typeof(HeroScr), typeof(UnitScr));
        Walker(hero.GetComponent<HeroScr>());

        GameObject uiObj = Ui("UI", null, typeof(Animator), typeof(AudioSource), typeof(gameUIscr));
        gameUIscr ui = uiObj.GetComponent<gameUIscr>();
        Transform t = uiObj.transform;
        // These are held controls: press and release call the d and u handlers of gameUIscr.
        Control("left", t, ui.dLeft, ui.uLeft);
        Control("right", t, ui.dRight, ui.uRight);
        Control("jump", t, ui.dUp, ui.uUp);
        Button("pause", t, ui.clkPause);
        Button("restart", t, ui.clkRestart);
        Button("star", t, ui.dStarButton);
        // Speed-up, pause block, finish screen and the star and rating panels start hidden and are
        // passed to gameUIscr by field.
        ui.speedUpButton = Inactive(Button("speedUp", t, ui.speedUp));
        ui.pause = Inactive(Ui("pause_block", t));
        Button("resume", ui.pause.transform, ui.clkResume);
        Button("menu", ui.pause.transform, ui.clkMenu);
        ui.finish = Inactive(Ui("finishScreen", t, typeof(AudioSource)));
        // The UI animator's win states show the finish screen and fire its events, and AnimNextId
        // sends switchHero after 1 second.
        WinClip(uiObj.GetComponent<Animator>(), ui.finish);
        Host.ClipEvent(uiObj.GetComponent<Animator>(), "AnimNextId", "switchHero", 1f);
        Button("next", ui.finish.transform, ui.clkNext);
        Button("menuWin", ui.finish.transform, ui.clkMenu);
        ui.starY = Inactive(Ui("starY", t));
        ui.backOfStar = Inactive(Ui("backOfStar", t));
        ui.goNextId = Inactive(Ui("goNextId", t));
        ui.rateMeAsk = Inactive(Ui("RateMeAsk", t));
        // The star bar's children are bg 0, fill 1, frame 2 and star 3, read by forStarScr.
        GameObject bar = Ui("starBar", t, typeof(AudioSource), typeof(forStarScr));
        Ui("bg", bar.transform, typeof(Image));
        Ui("fill", bar.transform, typeof(Image));
        Ui("frame", bar.transform, typeof(Image));
        Ui("star", bar.transform, typeof(Image));
        ui.fss = bar.GetComponent<forStarScr>();
    }

    public static void World2Level() {
        // World 2 builds its own game object and UI, and a camera with no follow or width script.
        GameObject gameObj = Make("W2Game", null, 0, 0, typeof(AudioSource), typeof(W2GameScr));
        Make("dieSound", gameObj.transform, 0, 0, typeof(AudioSource));
        MainCamera(5);
        GameObject uiObj = Ui("UI", null, typeof(Animator), typeof(AudioSource), typeof(W2GameUIScr));
        W2GameUIScr ui = uiObj.GetComponent<W2GameUIScr>();
        Transform t = uiObj.transform;
        Control("left", t, ui.dLeft, ui.uLeft);
        Control("right", t, ui.dRight, ui.uRight);
        Control("jump", t, ui.dUp, ui.uUp);
        // RateMeAsk, the pause block and the finish panel are built hidden but are not handed to
        // W2GameUIScr by field.
        Inactive(Ui("RateMeAsk", t));
        GameObject pause = Inactive(Ui("pause_block", t));
        Button("resume", pause.transform, ui.clkResume);
        Button("menu", pause.transform, ui.clkMenu);
        GameObject finish = Inactive(Ui("finish", t, typeof(AudioSource)));
        WinClip(uiObj.GetComponent<Animator>(), finish);
        Button("next", finish.transform, ui.clkNext);
        Button("menuWin", finish.transform, ui.clkMenu);
        Button("pause", t, ui.clkPause);
        Button("restart", t, ui.clkRestart);
        Button("star", t, ui.dStarButton);
        Button("goBack", t, ui.clkGoBack);

        // The world-2 copy prefab goes to the start place as heroCopy, not to the game script. It
        // is made an asset, so it never runs itself.
        GameObject copy = Unit("heroCopy", 0, 0, false, typeof(W2CopyScr), typeof(UnitScr));
        Walker(copy.GetComponent<W2CopyScr>());
        GameObject place = Portal("start", -6, 0, false, typeof(AudioSource), typeof(W2StartPlaceScr));
        W2StartPlaceScr sp = place.GetComponent<W2StartPlaceScr>();
        sp.heroCopy = Host.Asset(copy);
        sp.heroPics = new[] { place.transform.GetChild(1).GetComponent<SpriteRenderer>() };
        GameObject hero = Unit("hero", 0, 0, true, typeof(W2HeroScr), typeof(UnitScr));
        Walker(hero.GetComponent<W2HeroScr>());
        // The finish place sits at x 6 as a finish portal with a trigger collider.
        Portal("finishPlace", 6, 0, true, typeof(AudioSource), typeof(BoxCollider2D), typeof(W2FinishPlaceScr));
        Ground(0, -1, 40);
    }
}
