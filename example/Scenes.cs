/*
 * Registers a builder for each of the three scene names and, when Engine loads one, builds its
 * objects, adds their components and fills their fields. Engine runs a builder with Awake held
 * back, so every field set here is in place before any component wakes. Child makes a parented
 * object at a local offset, and Clip and Sound make named placeholder assets. Scripts and tests
 * later reach these objects through GameObject.Find, which skips inactive objects, so names, build
 * order and which objects start inactive decide what they find.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds each scene's objects and sets their inspector fields as its scene file
/// would. Clips and sounds are named placeholders; the game's art is not part of the scripts.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each name must equal what SceneManager.LoadScene is given; builders sit in a dictionary,
        // so registering a name again replaces its builder.
        Engine.Register("start", StartScene);
        Engine.Register("main", MainScene);
        Engine.Register("GameScene_4", CreditsScene);
    }

    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // SetParent keeps the world position by default, which leaves an offset of minus the
        // parent's position; the next line overwrites it, so the child sits at the parent's
        // position plus (x, y).
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static AnimationClip Clip(string name, float length)
    {
        return new AnimationClip { name = name, length = length };
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    static void StartScene()
    {
        GameObject go = new GameObject("GameStart");
        GameStart gameStart = go.AddComponent<GameStart>();
        gameStart.startButton = Child("StartButton", go).AddComponent<Button>();
        gameStart.startAnimation = go.AddComponent<Animation>();
        gameStart.startAnimation.clip = Clip("intro", 3);
    }

    static void MainScene()
    {
        new GameObject("LevelLoader").AddComponent<LevelLoader>().level = 1;

        GameObject audio = new GameObject("AudioManager");
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        // Two AudioSources share one object, so GetComponent<AudioSource> would give only the
        // first; each field holds its own source.
        audioManager.efxSource = audio.AddComponent<AudioSource>();
        audioManager.waterSource = audio.AddComponent<AudioSource>();
        audioManager.waterSource.clip = Sound("water");
        audioManager.openDoor = Sound("openDoor");
        audioManager.walk = Sound("walk");
        audioManager.pickPaper = Sound("pickPaper");
        audioManager.passwordCorrect = Sound("passwordCorrect");

        // The door clip's events land on SpritesParent, the pull-in's on the camera: both chain on.
        AnimationClip door = Clip("door", 2), pullIn = Clip("pullIn", 2), pipe = Clip("pipe", 2);
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ViewFollow>();
        camera.AddComponent<Animation>();
        GameObject sprites = new GameObject("SpritesParent");
        sprites.AddComponent<Animation>();
        foreach (AnimationManager manager in new[] { camera.AddComponent<AnimationManager>(), sprites.AddComponent<AnimationManager>() })
        {
            manager.anim2 = door;
            manager.anim3 = pullIn;
            manager.anim4 = pipe;
        }
        CameraAnimationTrigger lift = new GameObject("LiftTrigger").AddComponent<CameraAnimationTrigger>();
        lift.TT = TriggerType.Single;
        // Twelve of the 22 seconds that Program.Main runs after the click: about 3 to reach this
        // scene, 12 for the lift, then 2 each for the door, pull-in and pipe clips, 21 in all.
        lift.AnimationClip = Clip("lift", 12);
        lift.TriggerObjectNmae = "Player";

        GameObject boardGo = new GameObject("Board");
        Board board = boardGo.AddComponent<Board>();
        // Enviroment.InitGame finds every item named in the level's first state, so the items
        // built below must exist and be active when it runs.
        board.env = boardGo.AddComponent<Enviroment>();
        board.level = 1;
        new GameObject("UICanvas");
        new GameObject("deadWife");
        new GameObject("Player").AddComponent<PlayerMovement>();

        // The card panel is built before the papers of the same names, so that Find gives its
        // cards once it is open.
        GameObject panel = new GameObject("novelGo");
        // While inactive, the panel and its children are hidden from Find, and their components
        // stay unawakened until NovelButton activates them.
        panel.SetActive(false);
        board.novelGo = panel;
        CardManager cardManager = panel.AddComponent<CardManager>();
        cardManager.backButton = Child("back", panel).AddComponent<Button>();
        cardManager.winGo = Child("winGo", panel);
        for (int i = 1; i <= 3; i++)
        {
            GameObject frame = Child("frame" + i, panel, 100 * i, 0);
            cardManager.frameDadList.Add(frame.AddComponent<FrameDad>());
            // A 50 by 50 box centred on the frame: a drop point within 25 units of it in x and y
            // hits this frame. Frames stand 100 apart, so no two boxes overlap.
            frame.AddComponent<Collider2D>().size = new Vector3(50, 50, 0);
            GameObject card = Child("card" + i, panel, 100 * i, -100);
            // frameFather is a non-public field of CardDrag, so it is set by reflection; under
            // another field name GetField would give null and SetValue would throw.
            typeof(CardDrag).GetField("frameFather", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card.AddComponent<CardDrag>(), panel);
            cardManager.cardPartList.Add(card);
        }

        foreach (string item in new[] { "lamp", "drawer", "key", "knife", "door", "card1", "card2", "card3" })
        {
            new GameObject(item).AddComponent<Item>();
        }

        GameObject lockGo = new GameObject("CodeBox");
        lockGo.SetActive(false);
        CodeBox codeBox = lockGo.AddComponent<CodeBox>();
        codeBox.close = Child("close", lockGo).AddComponent<Button>();
        codeBox.codeText = Child("codeText", lockGo).AddComponent<Text>();
        for (int i = 0; i < 4; i++)
        {
            codeBox.starGoList.Add(Child("star" + i, lockGo));
        }
        // The panel is still inactive, so this Find gives the paper named card2, not the panel's
        // card.
        codeBox.myItem = GameObject.Find("card2").GetComponent<Item>();

        // The scene's own buttons open the code lock and the card panel.
        new GameObject("LockButton").AddComponent<Button>().onClick.AddListener(() => lockGo.SetActive(true));
        new GameObject("NovelButton").AddComponent<Button>().onClick.AddListener(() =>
        {
            panel.SetActive(true);
            // The panel is shown before the Board is told; in the tests only cards already
            // registered with the Board stay active after this.
            board.noticeNovelGoInfo();
        });
    }

    static void CreditsScene()
    {
        GameObject credits = new GameObject("Credits");
        credits.AddComponent<TextMesh>().text = "Thank you for playing. Story, code and art: the team.";
        TextAnimation textAnimation = credits.AddComponent<TextAnimation>();
        // With runTime 1 and fixedTime 0.1, the tests see no text for the first 0.9 seconds, then
        // one more character about every 0.1 seconds.
        textAnimation.runTime = 1;
        textAnimation.fixedTime = 0.1f;
        credits.AddComponent<TimeTime>();

        GameObject music = new GameObject("AudioTime");
        music.AddComponent<AudioSource>();
        AudioTime audioTime = music.AddComponent<AudioTime>();
        audioTime.AC = Sound("credits");
        // The credits sound plays once, after this delay of 1 second.
        audioTime.time = 1;

        GameObject ending = new GameObject("AnimationTime");
        ending.AddComponent<Animation>();
        AnimationTime animationTime = ending.AddComponent<AnimationTime>();
        animationTime.clip = Clip("ending", 2);
        // The ending clip starts once, after 2 seconds.
        animationTime.time = 2;
    }
}
