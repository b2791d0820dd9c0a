// Scene 0, built in code where Unity would read the scene file: the objects, their components and
// the fields that the scene wires. Every sprite, clip and controller is a blank placeholder named
// for what it stands for.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// One condition for each of the six skins, by index. The sprite, controller, progression and
    /// locked arrays below are also six long, so index i means the same skin in all of them.
    /// </summary>
    static readonly string[] conditions =
    {
        "Your first surfer", "Reach a highscore of 500", "Play 50 runs",
        "Make 800 close turns", "Reach a highscore of 2500", "Make 1600 close turns"
    };

    /// <summary>
    /// Objects join the engine's list in the order they are made here. Each frame wakes, starts and
    /// updates components in that order, so moving a line changes which script runs first and which
    /// object Named or Find returns for a shared name.
    /// </summary>
    public static void Build()
    {
        GameObject camera = Make("Main Camera", null, 0f, 0f, "MainCamera");
        // Make puts every object at z 0, so the camera's z of -10 is set afterwards. The engine's
        // overlap tests read only x and y, so this z changes neither the view nor any trigger.
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        Camera view = camera.AddComponent<Camera>();
        // With size 12 and aspect 9/16, the view is 2*12*9/16 = 13.5 wide and 24 tall around the
        // camera. A sprite leaves it once its centre is more than 6.75 plus half its width to the
        // side.
        view.orthographicSize = 12f;
        view.aspect = 9f / 16f;
        camera.AddComponent<CameraController>();
        Make("EventSystem").AddComponent<EventSystem>();

        RuntimeAnimatorController[] controllers = Enumerable.Range(0, 6).Select(i => new RuntimeAnimatorController { name = "surfer " + i + " animator" }).ToArray();
        Sprite[] miniatures = Sprites("surfer miniature"), portraits = Sprites("surfer portrait");
        Sprite[] lockedMiniatures = Sprites("locked miniature"), lockedPortraits = Sprites("locked portrait");

        GameObject player = Make("Player", null, 0f, 0f, "Player");
        // The player starts as skin 0: its miniature here and its animator controller below.
        player.AddComponent<SpriteRenderer>().sprite = miniatures[0];
        Box(player, 1f, 1.5f);
        player.AddComponent<Animator>().runtimeAnimatorController = controllers[0];
        player.AddComponent<AudioSource>();
        PlayerController rider = player.AddComponent<PlayerController>();
        rider.movementSpeed = 5f;
        rider.turn = new AudioClip { name = "turn sound" };
        rider.dead = new AudioClip { name = "dead sound" };
        Make("Board", player.transform).AddComponent<SpriteRenderer>().sprite = new Sprite("surf board", 0.8f, 1.8f);
        // TestTrigger is a child of the player, so it moves with it, and its 3 by 2 box reaches
        // past the player's 1 by 1.5 box. A 1.5-wide rock 2 units to the side overlaps it (2*2 = 4
        // < 3 + 1.5) but not the player (4 is not below 1 + 1.5).
        Box(Make("TestTrigger", player.transform), 3f, 2f).gameObject.AddComponent<TestTriggerScript>();

        // The borders stand at x -6.5 and 6.5, so their inner edges at -6 and 6 close the lane for
        // any y within 50000 of 0.
        Box(Make("BorderLeft", null, -6.5f, 0f, "Border"), 1f, 100000f);
        Box(Make("BorderRight", null, 6.5f, 0f, "Border"), 1f, 100000f);

        // Prefabs stay out of play under an inactive holder.
        Transform prefabs = Make("Prefabs", null, 0f, 0f, "Untagged", false).transform;
        // PopUpText itself stays active and only its holder is not, so a copy that PopUpManager
        // parents under its own object is live at once.
        GameObject popUpText = Make("PopUpText", prefabs);
        popUpText.AddComponent<Text>();

        // The generator sits 5 below the origin, and its 13-wide box spans x -6.5 to 6.5, the same
        // span as the border centres.
        ObstacleGenerator generator = Box(Make("Generator", null, 0f, -5f), 13f, 1f).gameObject.AddComponent<ObstacleGenerator>();
        // Each obstacle is a prefab under the inactive holder, so the originals never update or
        // trigger. Only a copy placed outside the holder is live.
        generator.obstacles = new[] { Obstacle("Rock", 1.5f, 1.5f, prefabs), Obstacle("Log", 3f, 1f, prefabs), Obstacle("Buoy", 1f, 1f, prefabs) };
        generator.offset = -10f;
        generator.genOffset = -25f;
        generator.minAmountOfObstacles = 1;
        generator.maxAmountOfObstacles = 3;
        generator.difficulty1 = 3;
        generator.difficulty2 = 7;
        generator.difficulty3 = 11;

        Make("ConfigManager").AddComponent<ConfigManager>();
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        // PausePanel starts inactive, hidden with all its children until something activates it.
        menu.pausePanel = Make("PausePanel", null, 0f, 0f, "Untagged", false);
        menu.pauseButton = Make("PauseButton");
        menu.dayNightButton = Make("DayNightButton");
        menu.optionsButton = Make("OptionsButton");
        menu.skinsButton = Make("SkinsButton");

        GameObject background = Make("Background");
        background.AddComponent<Image>();
        DayNightController dayNight = background.AddComponent<DayNightController>();
        dayNight.day = Make("Day", background.transform);
        dayNight.dawn = Make("Dawn", background.transform);
        dayNight.night = Make("Night", background.transform);
        dayNight.daySpr = new Sprite("day background", 1f, 1f);
        dayNight.dawnSpr = new Sprite("dawn background", 1f, 1f);
        dayNight.nightSpr = new Sprite("night background", 1f, 1f);

        // Makes MusicButton and SoundButton, each with a sprite pair such as "music on" and "music
        // off". The setting names are the same strings as the saved values and mixer parameters
        // that MixerController uses.
        foreach (string setting in new[] { "Music", "Sound" })
        {
            GameObject button = Make(setting + "Button");
            button.AddComponent<Image>();
            ImageSwap swap = button.AddComponent<ImageSwap>();
            swap.nameGameObject = setting;
            swap.image1 = new Sprite(setting.ToLower() + " on", 1f, 1f);
            swap.image2 = new Sprite(setting.ToLower() + " off", 1f, 1f);
        }
        Make("MixerController").AddComponent<MixerController>().mixer = new AudioMixer { name = "game mixer" };

        SceneManagement sceneManagement = Make("SceneManagement").AddComponent<SceneManagement>();
        DeathController death = Make("DeathManager").AddComponent<DeathController>();
        // The second-chance panel starts inactive; DeathController shows it on "OnDie".
        death.secondChancePanel = Make("SecondChancePanel", null, 0f, 0f, "Untagged", false);
        death.sceneManagement = sceneManagement;
        Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();

        // SkinsManager gets an object of its own: on the menu's object, a "SetSkin" sent there would
        // reach it too and equip a locked skin.
        GameObject skinMenu = Make("SkinMenu"), skinsManager = Make("SkinsManager");
        // The sprite, controller and condition arrays are shared by both objects, but each pass
        // makes its own progression and locked arrays. A change to one object's locked flags is
        // therefore not seen by the other.
        foreach (GameObject o in new[] { skinMenu, skinsManager })
        {
            SkinResources skins = o.AddComponent<SkinResources>();
            skins.portraits = portraits;
            skins.lockedPortraits = lockedPortraits;
            skins.miniatures = miniatures;
            skins.lockedMiniatures = lockedMiniatures;
            skins.animationControllers = controllers;
            skins.conditionText = conditions;
            // Every skin starts with an empty progression text and, since new bool[6] is all
            // false, unlocked.
            skins.progression = Enumerable.Repeat(string.Empty, 6).ToArray();
            skins.locked = new bool[6];
        }
        SkinMenuManager skinMenuManager = skinMenu.AddComponent<SkinMenuManager>();
        // GetComponent gives the first SkinResources on the object, which is the one the loop just
        // added.
        skinMenuManager.skinResource = skinMenu.GetComponent<SkinResources>();
        skinMenuManager.surferMiniatureSlot = Make("SurferMiniature", skinMenu.transform);
        skinMenuManager.surferMiniatureSlot.AddComponent<Image>();
        skinMenuManager.portraitImageSlot = Make("Portrait", skinMenu.transform);
        skinMenuManager.portraitImageSlot.AddComponent<Image>();
        skinMenuManager.conditionText = Make("ConditionText", skinMenu.transform).AddComponent<Text>();
        skinMenuManager.conditionProgressionText = Make("ProgressionText", skinMenu.transform).AddComponent<Text>();
        skinMenuManager.frameSelected = Make("FrameSelected", skinMenu.transform);
        skinsManager.AddComponent<SkinsManager>().player = player;

        SkinsMenuController tabs = Make("SkinsMenu").AddComponent<SkinsMenuController>();
        tabs.panelCh = Make("CharacterPanel", tabs.transform);
        // Only the character panel starts active; the obstacle and background panels are made
        // inactive.
        tabs.panelObstcl = Make("ObstaclePanel", tabs.transform, 0f, 0f, "Untagged", false);
        tabs.panelBackground = Make("BackgroundPanel", tabs.transform, 0f, 0f, "Untagged", false);

        Make("PopUpManager").AddComponent<PopUpManager>().popUpTextPrefab = popUpText;
    }

    /// <summary>
    /// The parent is set before the position, so x and y are relative to the parent. The GameObject
    /// constructor already registers the object with the engine, inactive ones included.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0f);
        o.SetActive(active);
        return o;
    }

    static BoxCollider Box(GameObject o, float width, float height)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        // Depth is 0 because the engine's overlap tests compare only x and y.
        box.size = new Vector3(width, height, 0f);
        return box;
    }

    /// <summary>
    /// Six 1 by 1 sprites, each named with the given prefix and an index from 0 to 5.
    /// </summary>
    static Sprite[] Sprites(string what) => Enumerable.Range(0, 6).Select(i => new Sprite(what + " " + i, 1f, 1f)).ToArray();

    /// <summary>An obstacle prefab: a sprite of its own size, its box, a Destroyer and a shadow child.</summary>
    static GameObject Obstacle(string name, float width, float height, Transform prefabs)
    {
        GameObject o = Make(name, prefabs, 0f, 0f, "Obstacle");
        // The sprite has the box's size, so the object leaves the camera's view and meets other
        // boxes at the same edges.
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower() + " obstacle", width, height);
        Box(o, width, height);
        o.AddComponent<Destroyer>();
        // The shadow is a child at the obstacle's own position, with a same-size, half-opacity
        // black sprite. Its renderer gets its own visibility check, so its OnBecameInvisible goes
        // to the Shadow object, not to the obstacle.
        SpriteRenderer shadow = Make("Shadow", o.transform).AddComponent<SpriteRenderer>();
        shadow.sprite = new Sprite(name.ToLower() + " shadow", width, height);
        shadow.color = new Color(0f, 0f, 0f, 0.5f);
        return o;
    }
}
