/*
 * The game's scene, built in code: what the Unity scene file and its clips would hold. Every object
 * the scripts reach is made here with its tag, components and public fields, the uGUI buttons are
 * wired to their methods, and the menu and mascot Animators get their states and animation events.
 * Art and sound are blank placeholders: named sprites, textures and clips with lengths only.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object of the single scene in code; Build is the entry point, and the private
/// helpers each add one group of objects and store what the scripts need in the Refs and Tags
/// instances.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Six prefixes, indexed 0 to 5 and taken by position: model i of each footballer and keeper
    /// gets the clips of Heroes[i], so the order here decides which clip set each of the six models
    /// plays.
    /// </summary>
    public static readonly string[] Heroes = { "ironpants@", "chickenpants@", "bananapants@", "cutiepants@", "discopants@", "exterminator@" };

    /// <summary>
    /// Creates the object with all the given components at once and returns it; with a null parent
    /// the object sits at the scene root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 position, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent.transform;
        // Set after parenting, so the position is relative to the parent; for root objects it
        // equals the world position.
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Every uGUI object gets a RectTransform as its first component, e.g. Ui("X", p,
    /// typeof(Image)) builds [RectTransform, Image], and always starts at the parent's origin.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        // One extra slot, so the caller's types are shifted up by one and none of them is lost.
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Make(name, parent, Vector3.zero, all);
    }

    /// <summary>
    /// Blank placeholder sprites: only the name is set, and that is all Host.Show prints for them.
    /// </summary>
    static Sprite Sprite(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Every texture is a blank 128 by 128 placeholder told apart only by its name.
    /// </summary>
    static Texture2D Texture(string name) { return new Texture2D(128, 128) { name = name }; }

    /// <summary>
    /// Each call adds another AudioSource, so an object can carry several, kept in the order of the
    /// calls; the clip is a blank placeholder holding only its name and length.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip, float length, bool loop = false)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        source.loop = loop;
        return source;
    }

    static Button Button(string name, GameObject parent, Action onClick)
    {
        Button button = Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        // Host.Press calls this delegate directly; a null here stays null until a caller assigns
        // it.
        button.onClick = onClick;
        return button;
    }

    // A button whose script T sits on the button itself and is wired by method.
    static T Button<T>(string name, GameObject parent, Func<T, Action> method) where T : Component
    {
        // The script does not exist yet when the button is made, so the handler starts as null and
        // is bound two lines later.
        Button button = Button(name, parent, null);
        T script = button.gameObject.AddComponent<T>();
        // The delegate is taken from this script instance, so a press runs the method on the
        // component that sits on the button itself.
        button.onClick = method(script);
        return script;
    }

    /// <summary>
    /// Order matters: Refs comes first so the builders can fill it, the hero sprites exist before
    /// BuildMenu reads them, and the Tags copy runs last, once every Refs field is set.
    /// </summary>
    public static void Build(int index)
    {
        Refs refs = Make("Refs", null, Vector3.zero, typeof(Refs)).GetComponent<Refs>();
        Tags tags = Make("Tags", null, Vector3.zero, typeof(Tags)).GetComponent<Tags>();
        // The Tags, CB, MAC, MainCamera, Laikas, ScoreHandle, Score1 and Score2 objects get tags,
        // so scripts can reach them by tag as well as through Refs.
        tags.gameObject.tag = "Tags";
        GameObject sounds = Make("Sounds", null, Vector3.zero, typeof(Sounds));
        Sound(sounds, "click", 0.2f);
        GameObject cb = Make("CB", null, Vector3.zero, typeof(NoDestroyCB));
        cb.tag = "CB";
        // The music is a 120-second looping clip on the object carrying NoDestroyCB.
        Sound(cb, "music", 120f, true);
        Make("AdsManager", null, Vector3.zero, typeof(AdsManager), typeof(NoDestroy));
        Make("MAC", null, Vector3.zero, typeof(MenuAnimationsController)).tag = "MAC";

        // The camera starts 12.5 up and 7.7 back from the centre spot and tilts 65 degrees down;
        // CameraLerp stays off until a script enables it.
        GameObject camera = Make("MainCamera", null, new Vector3(0f, 12.5f, -7.7f), typeof(Camera), typeof(CameraLerp));
        camera.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(65f, 0f, 0f);
        camera.GetComponent<CameraLerp>().enabled = false;

        // The sprites hero1 to hero6 fill indices 0 to 5; BuildMenu reads indices 0 and 1, so this
        // list must be filled before it runs.
        refs.selectHeroes = new List<Sprite>();
        for (int i = 1; i <= 6; i++) refs.selectHeroes.Add(Sprite("hero" + i));
        BuildMenu(refs);
        BuildPitch(refs, camera.GetComponent<Camera>());
        BuildCrossPromo();

        // The older 3D buttons reach the same objects through the Tags instance fields.
        foreach (FieldInfo field in typeof(Tags).GetFields())
        {
            // Fields are matched by name; a Tags field with no Refs twin, or one of another type,
            // is left as it was.
            FieldInfo same = typeof(Refs).GetField(field.Name);
            // Only GameObject fields are copied, and the value read is the reference the builders
            // have already stored in Refs.
            if (same != null && field.FieldType == typeof(GameObject)) field.SetValue(tags, same.GetValue(refs));
        }
        // Set by hand because the two classes use different names for this field.
        tags.mainMenuOBJ = refs.MainMenu;
    }

    /// <summary>
    /// Builds the menu canvas and its five screens, wires each button to a method, and gives the
    /// canvas Animator its states and events.
    /// </summary>
    static void BuildMenu(Refs refs)
    {
        GameObject canvas = Ui("MainMenu", null, typeof(Animator), typeof(blinkPrevention), typeof(playNext), typeof(ShowInterstitial));
        refs.MainMenu = canvas;
        refs.MenuBackground = Ui("MenuBackground", canvas, typeof(Image));

        GameObject main = refs.Main = Ui("Main", canvas);
        Button<btn_quickplay>("QuickPlay", main, b => b.quickplay);
        Button<btn_twoplayers>("TwoPlayers", main, b => b.twoplayers);
        Button<btn_worldcup>("WorldCup", main, b => b.worldcup);
        Button<btn_more>("More", main, b => b.more);
        btn_mute mute = Button<btn_mute>("Mute", main, b => b.toggleMute);
        mute.muteOn = Sprite("muteOn");
        mute.muteOff = Sprite("muteOff");

        GameObject more = refs.MoreMenu = Ui("MoreMenu", canvas);
        Button<Btn_Facebook>("Facebook", more, b => b.fb);
        Button<Btn_twitter>("Twitter", more, b => b.tw);
        Button<Btn_Youtube>("Youtube", more, b => b.you);
        Button<Btn_MoreGames>("MoreGames", more, b => b.more);
        Button<btn_rate>("Rate", more, b => b.rate);
        Button<Btn_Leaderboard>("Leaderboard", more, b => b.leaderboard);
        Button<Btn_Achievements>("Achievements", more, b => b.achievements);
        Button<btn_back_more>("BackMore", more, b => b.back);

        GameObject select1 = refs.SelectMenu1 = Ui("SelectMenu1", canvas);
        btn_toggleHeroOne one = Ui("Hero", select1, typeof(Image), typeof(btn_toggleHeroOne)).GetComponent<btn_toggleHeroOne>();
        one.hero = one.GetComponent<Image>();
        // The one-player pick starts on the first hero sprite; the two-player picks below start on
        // the first and the second.
        one.hero.sprite = refs.selectHeroes[0];
        // Prev and Next call the same toggle method, told apart only by the argument 0 or 1.
        Button("HeroPrev", select1, () => one.toggle(0));
        Button("HeroNext", select1, () => one.toggle(1));
        Button<btn_playselected>("Play1", select1, b => b.playGame);
        Button<btn_back_select1>("BackSelect1", select1, b => b.back);

        GameObject select2 = refs.SelectMenu2 = Ui("SelectMenu2", canvas);
        Image secondTitle = Ui("SecondTitle", select2, typeof(Image)).GetComponent<Image>();
        btn_toggleHeroMultiple1 pick1 = Ui("Hero1", select2, typeof(Image), typeof(btn_toggleHeroMultiple1)).GetComponent<btn_toggleHeroMultiple1>();
        pick1.hero = pick1.GetComponent<Image>();
        pick1.hero.sprite = refs.selectHeroes[0];
        btn_toggleHeroMultiple2 pick2 = Ui("Hero2", select2, typeof(Image), typeof(btn_toggleHeroMultiple2)).GetComponent<btn_toggleHeroMultiple2>();
        pick2.hero = pick2.GetComponent<Image>();
        pick2.hero.sprite = refs.selectHeroes[1];
        Button("Hero1Prev", select2, () => pick1.toggle(0));
        Button("Hero1Next", select2, () => pick1.toggle(1));
        Button("Hero2Prev", select2, () => pick2.toggle(0));
        Button("Hero2Next", select2, () => pick2.toggle(1));
        Button<btn_playselected>("Play2", select2, b => b.playGame);
        Button<btn_back_select2>("BackSelect2", select2, b => b.back);

        GameObject pause = refs.PauseMenu = Ui("PauseMenu", canvas);
        Button<btn_resume>("Resume", pause, b => b.resume);
        Button<btn_quit>("Quit", pause, b => b.quit);

        // Only Main stays active, so after the scene loads only its buttons can be pressed;
        // Host.Press reports any button on the other screens as not active.
        foreach (GameObject menu in new[] { more, select1, select2, pause }) menu.SetActive(false);

        blinkPrevention blink = canvas.GetComponent<blinkPrevention>();
        blink.player2 = Sprite("player2Title");
        blink.opponent = Sprite("opponentTitle");
        blink.secondTitle = secondTitle;

        // The menu clips: each Appear starts by putting its menu on screen, each Disappear ends in
        // playN, and the main menu's appearance ends with an interstitial.
        Animator animator = canvas.GetComponent<Animator>();
        // Each row holds a state name prefix and the argument for resetPosition; only the first
        // row differs, passing "Main" rather than "MenuMain".
        string[,] menus = { { "MenuMain", "Main" }, { "MenuMore", "MenuMore" }, { "MenuSelect1", "MenuSelect1" }, { "MenuSelect2", "MenuSelect2" }, { "MenuPause", "MenuPause" } };
        for (int i = 0; i < menus.GetLength(0); i++)
        {
            // For row 1 this makes "MenuMoreAppear", 0.5 seconds long, whose event at time 0 calls
            // resetPosition("MenuMore").
            animator.AddState(menus[i, 0] + "Appear", 0.5f);
            animator.AddEvent(menus[i, 0] + "Appear", 0f, "resetPosition", menus[i, 1]);
            animator.AddState(menus[i, 0] + "Disappear", 0.5f);
            // The event sits at 0.5, the state's full length, so playN runs only when the exit
            // clip has played through.
            animator.AddEvent(menus[i, 0] + "Disappear", 0.5f, "playN");
        }
        animator.AddEvent("MenuMainAppear", 0.5f, "showInterstitial");
    }

    /// <summary>
    /// Builds one model as an inactive child holding one Animation clip per name, each named with
    /// the hero prefix in front of the clip name.
    /// </summary>
    static Animation Model(string name, GameObject parent, string prefix, string[] clips)
    {
        GameObject model = Make(name, parent, Vector3.zero, typeof(Animation));
        model.SetActive(false);
        Animation animation = model.GetComponent<Animation>();
        // Clip lengths: names ending in "bega" get 0.6 s and the third argument true, "musa" gets
        // 0.4 s, all others 1.2 s; e.g. prefix Heroes[0] with "v_bega" gives "ironpants@v_bega",
        // 0.6 s, true.
        foreach (string clip in clips) animation.AddClip(prefix + clip, clip.EndsWith("bega") ? 0.6f : clip == "musa" ? 0.4f : 1.2f, clip.EndsWith("bega"));
        return animation;
    }

    /// <summary>
    /// Builds a footballer with a trigger collider, four sounds and six inactive models; the models
    /// come back through the out array in hero order, named e.g. "h1" to "h6".
    /// </summary>
    static GameObject Footballer(string name, Vector3 position, float facing, string modelName, out GameObject[] models)
    {
        GameObject go = Make(name, null, position, typeof(Rigidbody), typeof(Collider));
        go.transform.localEulerAngles = new Vector3(0f, facing, 0f);
        // A mass of 10000 against the ball's 0.05 leaves the footballer all but unmoved by the
        // ball.
        go.GetComponent<Rigidbody>().mass = 10000f;
        go.GetComponent<Collider>().isTrigger = true;
        Sound(go, "kick", 0.3f);
        Sound(go, "run", 0.5f);
        Sound(go, "swing", 0.3f);
        Sound(go, "tackle", 0.4f);
        // Always six models, one for each entry of Heroes.
        models = new GameObject[6];
        for (int i = 0; i < 6; i++)
            models[i] = Model(modelName + (i + 1), go, Heroes[i], new[] { "bega", "stovi1", "stovi2", "stovi3", "musa", "krenta1", "krenta2" }).gameObject;
        return go;
    }

    /// <summary>
    /// A keeper has no components of its own; its six models get the four "v_" clips, and it
    /// returns the models while the keeper comes back through the out parameter.
    /// </summary>
    static GameObject[] Keeper(string name, string modelName, float x, out GameObject keeper)
    {
        keeper = Make(name, null, new Vector3(x, 0.5f, 0f));
        GameObject[] models = new GameObject[6];
        for (int i = 0; i < 6; i++)
            models[i] = Model(modelName + (i + 1), keeper, Heroes[i], new[] { "v_bega", "v_stovi1", "v_stovi2", "v_stovi3" }).gameObject;
        // Switched off only after its children are added, so the whole keeper and its models start
        // hidden.
        keeper.SetActive(false);
        return models;
    }

    /// <summary>
    /// A marker is a bare Renderer object; only when a camera is passed does it get a
    /// CameraFacingBillboard turned to that camera.
    /// </summary>
    static GameObject Marker(string name, GameObject parent, Vector3 position, Camera camera)
    {
        GameObject go = Make(name, parent, position, typeof(Renderer));
        if (camera != null) go.AddComponent<CameraFacingBillboard>().m_Camera = camera;
        return go;
    }

    /// <summary>
    /// Builds the pitch objects and stores each one in its Refs field; every gameplay script starts
    /// disabled, since Ball.Restart is what switches play on.
    /// </summary>
    static void BuildPitch(Refs refs, Camera camera)
    {
        GameObject[] h, oh;
        // These spots and facings, -1.5 facing 90 degrees and 3 facing 270 degrees, are the same
        // ones Ball.KickOff restores before each restart.
        GameObject player = refs.playerOBJ = Footballer("playerOBJ", new Vector3(-1.5f, 0.5f, 0f), 90f, "h", out h);
        player.AddComponent<PlayerMovement>().enabled = false;
        GameObject opponent = refs.opponentOBJ = Footballer("opponentOBJ", new Vector3(3f, 0.5f, 0f), 270f, "oh", out oh);
        opponent.AddComponent<OpponentMovement>().enabled = false;
        opponent.AddComponent<PlayerTwo>().enabled = false;
        refs.h1 = h[0]; refs.h2 = h[1]; refs.h3 = h[2]; refs.h4 = h[3]; refs.h5 = h[4]; refs.h6 = h[5];
        refs.oh1 = oh[0]; refs.oh2 = oh[1]; refs.oh3 = oh[2]; refs.oh4 = oh[3]; refs.oh5 = oh[4]; refs.oh6 = oh[5];
        // The rodykle markers sit 0.5 ahead along the footballer's local z and face the camera;
        // the ziedas markers do not.
        refs.rodykle1OBJ = Marker("rodykle1OBJ", player, new Vector3(0f, 0.05f, 0.5f), camera);
        refs.rodykle2OBJ = Marker("rodykle2OBJ", opponent, new Vector3(0f, 0.05f, 0.5f), camera);
        // At -0.45 local under a parent at height 0.5, the ziedas marker lies 0.05 above the
        // ground.
        refs.ziedas1OBJ = Marker("ziedas1OBJ", player, new Vector3(0f, -0.45f, 0f), null);
        refs.ziedas2OBJ = Marker("ziedas2OBJ", opponent, new Vector3(0f, -0.45f, 0f), null);
        // The spyris trigger hangs 1 unit in front of the opponent and moves and turns with it.
        GameObject spyris = refs.spyrisOBJ = Make("spyrisOBJ", opponent, new Vector3(0f, 0f, 1f), typeof(Collider));
        spyris.GetComponent<Collider>().isTrigger = true;

        GameObject keeper1, keeper2;
        // The keepers stand at x -8 and 8, inside the goal lines at 8.5 that Ball checks.
        GameObject[] kh = Keeper("keeper1OBJ", "kh", -8f, out keeper1);
        GameObject[] okh = Keeper("keeper2OBJ", "okh", 8f, out keeper2);
        refs.keeper1OBJ = keeper1;
        refs.keeper2OBJ = keeper2;
        refs.kh1 = kh[0]; refs.kh2 = kh[1]; refs.kh3 = kh[2]; refs.kh4 = kh[3]; refs.kh5 = kh[4]; refs.kh6 = kh[5];
        refs.okh1 = okh[0]; refs.okh2 = okh[1]; refs.okh3 = okh[2]; refs.okh4 = okh[3]; refs.okh5 = okh[4]; refs.okh6 = okh[5];
        // Switched off only after the models and markers are attached, so each whole footballer
        // starts hidden.
        player.SetActive(false);
        opponent.SetActive(false);

        // The keepers' tuning: how fast they follow the ball and how often they dive off on their own.
        KeepersMove keepers = Make("gameControllerOBJ", null, Vector3.zero, typeof(KeepersMove)).GetComponent<KeepersMove>();
        refs.gameControllerOBJ = keepers.gameObject;
        keepers.enabled = false;
        keepers.Keeper1 = keeper1;
        keepers.Keeper2 = keeper2;
        keepers.keeperSpeed1 = 0.2f;
        keepers.dummyKeeper1Posibility = keepers.dummyKeeper2Posibility = 20f;
        keepers.stageLength = 0.5f;
        keepers.calcTime1 = keepers.calcTime2 = 1f;
        keepers.dummySpeed1 = keepers.dummySpeed2 = 0.1f;
        keepers.maxDest1 = keepers.maxDest2 = 4;

        // The ball starts at height 0.25, the height Ball.Update holds it at every frame, and its
        // trail is off as Ball.KickOff leaves it.
        GameObject ball = refs.ballOBJ = Make("ballOBJ", null, new Vector3(0f, 0.25f, 0f), typeof(Ball), typeof(Rigidbody), typeof(Collider), typeof(TrailRenderer));
        ball.GetComponent<Rigidbody>().mass = 0.05f;
        ball.GetComponent<Rigidbody>().drag = 0.8f;
        ball.GetComponent<Collider>().isTrigger = true;
        ball.GetComponent<Collider>().radius = 0.15f;
        ball.GetComponent<TrailRenderer>().enabled = false;
        // Order matters: Ball.KickOff takes the collider of child 1, so BallModel must stay child
        // 0 and BallCollider child 1.
        Make("BallModel", ball, Vector3.zero, typeof(Renderer));
        Make("BallCollider", ball, Vector3.zero, typeof(Collider)).GetComponent<Collider>().radius = 0.15f;

        // The p markers sit 2.2 up and 0.2 ahead in z of each footballer's spot, the same offset
        // Ball.KickOff applies.
        refs.p1OBJ = Marker("p1OBJ", null, new Vector3(-1.5f, 2.2f, 0.2f), null);
        refs.p2OBJ = Marker("p2OBJ", null, new Vector3(3f, 2.2f, 0.2f), null);
        refs.p1OBJ.SetActive(false);
        refs.p2OBJ.SetActive(false);

        Player1Joystick stick1 = Make("joystick1OBJ", null, Vector3.zero, typeof(Player1Joystick)).GetComponent<Player1Joystick>();
        stick1.activeColor = new Color(1f, 1f, 1f, 1f);
        stick1.inactiveColor = new Color(1f, 1f, 1f, 0.5f);
        stick1.joystick2D = Texture("joystick");
        stick1.joystick2D1 = Texture("joystickDuel");
        stick1.background2D = Texture("joystickBack");
        stick1.kickButton = Texture("kick");
        stick1.kickButtonDown = Texture("kickDown");
        stick1.kickButton1 = Texture("kickDuel");
        stick1.kickButtonDown1 = Texture("kickDuelDown");
        // The second stick copies the first one's colours, but only its own component starts
        // disabled.
        Player2Joystick stick2 = Make("joystick2OBJ", null, Vector3.zero, typeof(Player2Joystick)).GetComponent<Player2Joystick>();
        stick2.enabled = false;
        stick2.activeColor1 = stick1.activeColor;
        stick2.inactiveColor1 = stick1.inactiveColor;
        stick2.joystick2D1 = Texture("joystick2");
        stick2.background2D1 = Texture("joystick2Back");
        stick2.kickButton = Texture("kick2");
        stick2.kickButtonDown = Texture("kick2Down");
        refs.joystick1OBJ = stick1.gameObject;
        refs.joystick2OBJ = stick2.gameObject;
        refs.b1OBJ = Make("b1OBJ", null, Vector3.zero);
        refs.js1OBJ = Make("js1OBJ", null, Vector3.zero);
        refs.b2OBJ = Make("b2OBJ", null, Vector3.zero);
        refs.js2OBJ = Make("js2OBJ", null, Vector3.zero);
        // b1OBJ and js1OBJ stay active; the second player's objects and both joystick objects
        // start hidden.
        foreach (GameObject go in new[] { refs.joystick1OBJ, refs.joystick2OBJ, refs.b2OBJ, refs.js2OBJ }) go.SetActive(false);

        GameObject kickBar = refs.KickBar = Ui("KickBar", null);
        GameObject bar = Ui("Bar", kickBar);
        Ui("Back", bar, typeof(Image));
        blinkKickBar fill = Ui("Fill", bar, typeof(Image), typeof(blinkKickBar)).GetComponent<blinkKickBar>();
        // An x scale of 0 makes the fill start with no width.
        fill.transform.localScale = new Vector3(0f, 1f, 1f);
        fill.kickBlink = 0.1f;
        fill.barImage = Sprite("kickBar");
        kickBar.SetActive(false);

        // Starts hidden; Ball activates it two seconds after a goal, and its end calls
        // Ball.Restart.
        GameObject countdown = refs.perejimasOBJ = Make("perejimasOBJ", null, Vector3.zero, typeof(perejimas), typeof(TextMesh));
        Sound(countdown, "whistle", 1f);
        countdown.SetActive(false);

        // Ball.Restart enables both of these components, so the pause button shows only once play
        // has begun.
        GameObject pauseButton = refs.pauseBtnOBJ = Make("PauseButton", null, new Vector3(0.5f, 0.96f, 0f), typeof(PauseScript), typeof(GUITexture));
        pauseButton.GetComponent<PauseScript>().enabled = false;
        pauseButton.GetComponent<GUITexture>().enabled = false;
        pauseButton.GetComponent<GUITexture>().texture = Texture("pause");
        Sound(pauseButton, "pause", 0.3f);

        // The clock shows 60 before the first kick-off; HandleTime is off until Ball.Restart turns
        // it on, and stays off during overtime.
        GameObject clock = refs.laikasOBJ = Make("Laikas", null, Vector3.zero, typeof(HandleTime), typeof(TextMesh));
        clock.tag = "Laikas";
        clock.GetComponent<HandleTime>().enabled = false;
        clock.GetComponent<TextMesh>().text = "60";
        refs.laikrodisOBJ = Make("laikrodisOBJ", null, Vector3.zero, typeof(Renderer));
        // Ball.Goal finds this object by its ScoreHandle tag and raises score1 or score2 on its
        // HandleScore.
        GameObject scores = Make("ScoreHandle", null, Vector3.zero, typeof(HandleScore), typeof(scoreReport));
        scores.tag = "ScoreHandle";
        scores.GetComponent<HandleScore>().enabled = false;
        Make("Score1", null, Vector3.zero, typeof(TextMesh)).tag = "Score1";
        Make("Score2", null, Vector3.zero, typeof(TextMesh)).tag = "Score2";

        WorldStatus scheme = Make("schemeOBJ", null, Vector3.zero, typeof(WorldStatus)).GetComponent<WorldStatus>();
        WorldSchema world = Make("worldOBJ", null, Vector3.zero, typeof(WorldSchema)).GetComponent<WorldSchema>();
        Sound(world.gameObject, "cheer", 2f);
        refs.schemeOBJ = scheme.gameObject;
        refs.worldOBJ = world.gameObject;
        // Both types must declare public fields hero1 to hero6 and dhero1 to dhero6; GetField
        // returns null for a missing name and SetValue on that null would throw.
        foreach (object icons in new object[] { scheme, world })
            for (int i = 1; i <= 6; i++)
            {
                icons.GetType().GetField("hero" + i).SetValue(icons, Texture("rival" + i));
                icons.GetType().GetField("dhero" + i).SetValue(icons, Texture("rival" + i + "Beaten"));
            }
        // Five icons under the scheme and six under the world.
        for (int i = 1; i <= 5; i++) Make("schemeIcon" + i, scheme.gameObject, Vector3.zero, typeof(GUITexture));
        for (int i = 1; i <= 6; i++) Make("worldIcon" + i, world.gameObject, Vector3.zero, typeof(GUITexture));
        scheme.gameObject.SetActive(false);
        world.gameObject.SetActive(false);

        // The crowd stands 8 units in front of the pitch centre with four clips and a 30-second
        // looping sound; the second crowd opposite has three clips.
        GameObject crowd1 = Make("Crowd1", null, new Vector3(0f, 1f, 8f), typeof(Animation), typeof(PlayAnimation));
        for (int i = 1; i <= 4; i++) crowd1.GetComponent<Animation>().AddClip("z1_anim" + i, 2f, false);
        Sound(crowd1, "minia", 30f, true);
        GameObject crowd2 = Make("Crowd2", null, new Vector3(0f, 1f, -8f), typeof(Animation), typeof(PlayAnimation1));
        for (int i = 1; i <= 3; i++) crowd2.GetComponent<Animation>().AddClip("z2_anim" + i, 2f, false);
        // The first photographer stands at x -9.5 and the second at 9.5, each with a 0.3-second
        // flash clip.
        for (int i = 1; i <= 2; i++)
            Make("Photographer" + i, null, new Vector3(i == 1 ? -9.5f : 9.5f, 0.5f, 3f), typeof(Animation), typeof(Fotografija), typeof(FotografasLook))
                .GetComponent<Animation>().AddClip("flash", 0.3f, false);
        Make("scaleX", null, Vector3.zero, typeof(scaleX));
    }

    /// <summary>
    /// Builds the cross-promotion overlay: two banner panels, a fading background and an animated
    /// mascot, all under an overlay that starts hidden.
    /// </summary>
    static void BuildCrossPromo()
    {
        CrossPromo promo = Make("CrossPromo", null, Vector3.zero, typeof(CrossPromo), typeof(NoDestroyCross)).GetComponent<CrossPromo>();
        // Decided once, from the screen size at build time.
        promo.landscape = Screen.width > Screen.height;
        GameObject overlay = promo.crossPromo = Ui("CrossPromoOverlay", promo.gameObject, typeof(enableButtons));
        Ui("Fonas", overlay, typeof(Image), typeof(FonasFade)).GetComponent<FonasFade>().fadeSpeed = 5f;
        // Child 0 is the Fonas object made on the line above; its colour starts black with zero
        // alpha, fully transparent.
        overlay.transform.GetChild(0).GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        GameObject banners = Ui("Promo", overlay);
        foreach (string panelName in new[] { "promoP", "promoL" })
        {
            GameObject panel = Ui(panelName, banners);
            GameObject banner = Button<OpenCrossPromoLink>("Banner", panel, b => b.openApp).gameObject;
            banner.AddComponent<RawImage>();
            banner.AddComponent<ImageFadeOut>().enabled = false;
            for (int i = 1; i <= 6; i++) Ui("Decor" + i, panel, typeof(Image));
            // The close button is the panel's child 7; CloseButtonSlide makes it clickable once in place.
            GameObject close = Button<CloseCrossPromo>("Close", panel, b => b.close).gameObject;
            // The close button starts off to the left and not interactable, so a press on it is
            // refused until CloseButtonSlide enables it.
            close.GetComponent<Button>().interactable = false;
            CloseButtonSlide slide = close.AddComponent<CloseButtonSlide>();
            slide.endX = 0f;
            slide.slideSpeed = 400f;
            // Starts 200 units to the left of endX, which is 0.
            close.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200f, 0f);
            if (panelName == "promoP") { promo.promoP = panel; promo.img = banner.GetComponent<RawImage>(); }
            else { promo.promoL = panel; promo.imgLandscape = banner.GetComponent<RawImage>(); }
        }
        // Hidden; promoP_appear holds this object as promoImage, and the mascot's flyin event
        // calls appearPromo at the end of its one-second clip.
        banners.SetActive(false);

        GameObject holder = Ui("BotHolder", overlay);
        // The mascot carries its mouth sprites mouth0 to mouth4, the promoP_appear link to the
        // banners and a two-state Animator.
        GameObject mascot = promo.promoBot = Ui("Mascot", holder, typeof(Image), typeof(PromoBotTalk), typeof(promoP_appear), typeof(Animator));
        mascot.GetComponent<promoP_appear>().promoImage = banners;
        PromoBotTalk talk = mascot.GetComponent<PromoBotTalk>();
        talk.talkSprites = new List<Sprite>();
        for (int i = 0; i < 5; i++) talk.talkSprites.Add(Sprite("mouth" + i));
        Animator fly = mascot.GetComponent<Animator>();
        fly.AddState("flyin", 1f);
        fly.AddEvent("flyin", 1f, "appearPromo");
        fly.AddState("flyout", 1f);
        fly.AddEvent("flyout", 1f, "disappear");
        // The flyout trigger leads to the flyout state, whose event at its end calls disappear.
        fly.AddTrigger("flyout", "flyout");
        // The overlay is the parent of everything built here, so hiding it hides the whole
        // promotion at start.
        overlay.SetActive(false);
    }
}
