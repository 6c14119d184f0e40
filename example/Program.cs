// The example: does the Unity engine's part for the game's scripts. It builds each scene that the scripts
// load, puts the scripts on objects with the values a scene's inspector would give them, and runs frames
// on commands typed one a line: click, toggle, key, wait, touch, look, gizmos, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until input ends or quit sets Engine.quit. Start must run before the first
    /// command, because it registers the scene builders and loads MainMenu.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>A launch: PlayerPrefs kept in that file, and the first scene, MainMenu.</summary>
    public static void Start(string prefsFile)
    {
        // Each scene name maps to a builder that Engine.Load runs. Loading a name not registered
        // here throws KeyNotFoundException from the dictionary indexer.
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["LevelSelection"] = LevelSelection;
        Engine.scenes["Loading"] = () => new GameObject("Loading").AddComponent<loadingManager>();
        Engine.scenes["GamePlay"] = GamePlay;
        Engine.Launch(prefsFile, "MainMenu");
    }

    /// <summary>Runs one command and at least one frame; clicks and toggles act within the frame, as the engine's input does.</summary>
    public static void Do(string line)
    {
        // Splits at the first space only, so the argument keeps its inner spaces: "wait 0.5" gives
        // wait and 0.5, and a line with no space gives an empty argument.
        var words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        // Looked up for every command, and only among objects active in the hierarchy. A button on
        // an inactive panel therefore gives null, and its command falls through to the default
        // message.
        var target = GameObject.Find(name);
        Action input = null;
        switch (words[0])
        {
            case "click" when target?.GetComponent<Button>() is Button button:
                // The click is held in the lambda so that it runs inside Frame, after pending
                // Starts and before Update. A locked button prints a line and nothing else
                // happens.
                input = () => { if (button.interactable) button.onClick(); else Console.WriteLine(name + " is locked"); };
                break;
            case "toggle" when target?.GetComponent<Toggle>() is Toggle toggle:
                input = () => toggle.isOn = !toggle.isOn;
                break;
            case "key" when Enum.TryParse(name, out KeyCode key):
                // Input.GetKey sees the key for exactly one frame, because it is cleared right
                // after the Frame call below.
                Engine.key = key;
                break;
            case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                // Steps by unscaled time, so a wait still advances while timeScale is 0, and the
                // Frame call below makes the last frame. At targetFrameRate 30, "wait 1" runs 29
                // frames here (t = 1/30 to 29/30) and one more below, 30 in all. The 0.0001 margin
                // keeps float rounding of t from adding a 31st.
                for (float t = Time.unscaledDeltaTime; t < seconds - 0.0001f; t += Time.unscaledDeltaTime) Engine.Frame();
                break;
            // Moves the first active Player-tagged object onto the target. The next frame's
            // overlap test then sends OnTriggerEnter if both objects carry colliders, and only
            // once while they stay together.
            case "touch" when target != null && GameObject.FindWithTag("Player") is GameObject player:
                player.transform.position = target.transform.position;
                break;
            case "look":
                Look();
                break;
            case "gizmos":
                Engine.DrawGizmos();
                break;
            case "quit":
                // No frame follows: Quit sends OnApplicationQuit to the scripts and sets
                // Engine.quit, which ends Main's loop.
                Application.Quit();
                return;
            default:
                // Also reached when a case's guard fails, such as click on an object without a
                // Button. No frame runs then.
                Console.WriteLine("no such command, or not on screen: " + line);
                return;
        }
        Engine.Frame(input);
        Engine.key = null;
    }

    /// <summary>
    /// Lists active objects in creation order, with the state of their UI and sound components. Of
    /// several AudioSources only the first playing one is named, and line breaks in a Text become
    /// spaces so each object stays on one line.
    /// </summary>
    static void Look()
    {
        Console.WriteLine("scene " + Engine.scene + ", time scale " + Time.timeScale);
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var s = "  " + o.name;
            if (o.GetComponent<Text>() is Text text) s += " \"" + text.text.Replace("\n", " ") + "\"";
            if (o.GetComponent<Slider>() is Slider gauge) s += " gauge " + gauge.value + "/" + gauge.maxValue;
            if (o.GetComponent<Toggle>() is Toggle toggle) s += toggle.isOn ? " on" : " off";
            if (o.GetComponent<Button>() is Button button && !button.interactable) s += " locked";
            if (o.components.OfType<AudioSource>().FirstOrDefault(a => a.isPlaying) is AudioSource sound) s += " playing " + sound.clip?.name;
            if (o.GetComponent<Animator>() is Animator anim) s += " animator " + (anim.enabled ? "on" : "off") + " speed " + anim.speed;
            Console.WriteLine(s);
        }
    }

    /// <summary>
    /// activeSelf is set in the initializer rather than through SetActive, so no Awake pass runs
    /// here. While a scene is building, AwakeAll returns early anyway, and Load awakens everything
    /// afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag, activeSelf = active };
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    static GameObject At(string name, float x, float y, float z, GameObject parent = null)
    {
        var o = Obj(name, parent);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Sound(GameObject o, string clip, bool playing = false)
    {
        var source = o.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        // Only marks the source as playing. Look reports it as playing only while its object is
        // active and the source is enabled.
        if (playing) source.Play();
        return source;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A Text with a TextTyper: scripted types the objective, else the Text's own content.</summary>
    static TextTyper Typer(string name, GameObject parent, string text, bool scripted)
    {
        var typer = Label(name, parent, text).gameObject.AddComponent<TextTyper>();
        Sound(typer.gameObject, "typing");
        typer.letterPause = 0.05f;
        typer.scriptedText = scripted;
        typer.AssignedText = !scripted;
        typer.typingSound = Clip("typing");
        return typer;
    }

    static Button Btn(string name, GameObject parent, Action click)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        button.onClick = click;
        return button;
    }

    static Toggle Tgl(string name, GameObject parent, bool on, Action changed)
    {
        var toggle = Obj(name, parent).AddComponent<Toggle>();
        // Set before the listener is attached, so the starting value does not call the handler
        // while the scene is built. In the other order, setting Sound to true would call
        // ToggleSound at build time.
        toggle.isOn = on;
        toggle.onValueChanged = value => changed();
        return toggle;
    }

    static void MainMenu()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<targetFrameRate>().targetFrames = 30;
        // Starts 20 units short of the resting spot in both x and z, the spot that transformPlaye
        // and trans steer toward. That is about 28.3 units, which at speed 5 takes about 5.7
        // seconds of scaled time.
        var player = At("Player", 302, -5, -211);
        player.tag = "Player";
        player.AddComponent<Animator>();
        // The Player's only AudioSource, which transformPlaye finds with GetComponent and stops
        // when the boat arrives.
        Sound(player, "boat engine", true);
        var oil = Obj("Oil", active: false);
        var handler = new GameObject("MainMenuHandler").AddComponent<MainMenuHandler>();
        handler.player = player;
        handler.oil = oil;
        handler.t1 = player.AddComponent<transformPlaye>();
        handler.t1.oil = oil;
        handler.t2 = player.AddComponent<trans>();
        // transformPlaye finds this object by the name BGS and plays it on arrival when the Sound
        // pref is 1. It must be active for the Find to succeed.
        Sound(new GameObject("BGS"), "menu music").gameObject.AddComponent<GameMusicONOFF>();
        Sound(new GameObject("WaterProDaytime"), "sea").gameObject.AddComponent<SoundControl>();
        var admob = new GameObject("Admob");
        var ads = admob.AddComponent<adsController>();
        new GameObject("AdController").AddComponent<adController>().adscontroller = admob.AddComponent<GoogleMobileAdsDemoScript>();

        var menu = new GameObject("MenuController").AddComponent<menuController>();
        Sound(menu.gameObject, "click");
        menu.btnClickSound = menu.gameObject.GetComponent<AudioSource>().clip;
        menu.MainMenuBg = Clip("menu music");
        menu.mainCamera = camera;
        menu.mainMenuAnim = player.GetComponent<Animator>();
        var main = menu.MainMenu = Obj("MainMenu");
        menu.Logo = new[] { Obj("Logo", main).AddComponent<Image>() };
        menu.TT = Typer("Objective", main, "", true);
        Btn("Play", main, menu.Play);
        Btn("Setting", main, menu.Setting);
        Btn("Rate", main, menu.Rate);
        Btn("More", main, menu.More);
        Btn("Hint", main, menu.HintObj);
        Btn("requestBanner", main, ads.requestBanner);
        Btn("requestInterstitial", main, ads.requestInterstitial);
        Btn("showInterstitial", main, ads.showInterstitial);
        // Built inactive, so GameObject.Find skips the panel's toggles and its Ok button until the
        // panel is activated.
        var settings = menu.SettingPanel = Obj("SettingPanel", active: false);
        menu.btnSound = Tgl("Sound", settings, true, menu.ToggleSound);
        menu.btnSteering = Tgl("Steering", settings, true, menu.ToggleSteering);
        menu.btnTilt = Tgl("Tilt", settings, false, menu.ToggleTilt);
        Btn("Ok", settings, menu.Ok);
        menu.hint = Obj("HintPanel", active: false);
        menu.HT = Typer("HintText", menu.hint, "Steer the boat onto the oil patches and fill the gauge before the time runs out.", false);
        Btn("HintClose", menu.hint, menu.HintObjClz);
    }

    static void LevelSelection()
    {
        var manager = new GameObject("LevelManager").AddComponent<levelManager>();
        manager.btnClickSound = Clip("click");
        GameObject scenes = Obj("ScenePanel"), levels = Obj("LevelPanel");
        manager.Selection_Panel = new[] { scenes, levels };
        Btn("Scene1", scenes, () => manager.SceneSetting(1));
        Btn("Next", scenes, manager.Next);
        Btn("Menu", scenes, manager.BackToMainMenu);
        Btn("Back", levels, manager.BackToSceneSelection);
        // Ten buttons, Level1 to Level10, each passing its own n. All start locked, so "click
        // Level3" prints that it is locked until something sets interactable.
        manager.levelButton = Enumerable.Range(1, 10).Select(n =>
        {
            var button = Btn("Level" + n, levels, () => manager.levelSetting(n));
            button.interactable = false;
            return button;
        }).ToArray();
    }

    static void GamePlay()
    {
        var gm = new GameObject("GameManager").AddComponent<gameManager>();
        gm.gameTime = 120;
        gm.btnClickSound = Clip("click");
        var ui = Sound(new GameObject("UIController"), "click").gameObject.AddComponent<gameplayUIController>();
        ui.btnClickSound = Clip("click");
        var dialogs = gm.dialogManager = ui.dialogManager = ui.gameObject.AddComponent<menuManager>();
        foreach (var name in new[] { "GamePlayBG", "Game Over", "Level Completed", "Game Pause" }) Sound(new GameObject(name), name);

        var hud = gm.hud = dialogs.Hud = Obj("Hud");
        var gauge = Obj("OilGauge", hud).AddComponent<Slider>();
        gauge.maxValue = 10;
        gm.gamePlayTime = Label("Timer", hud, "");
        gm.speed = Label("Speed", hud, "0");
        gm.topBar = Obj("TopBar", hud);
        gm.Steering = Obj("Steering", hud);
        gm.BoatControl = Obj("BoatControl", hud);
        gm.boatControls = gm.BoatControl;
        Btn("Pause", hud, ui.Pause);
        gm.HintText = Obj("HintText");
        gm.TT = Typer("Objective", gm.HintText, "", true);
        Btn("Play", gm.HintText, gm.Play);
        var actions = new Dictionary<string, Action> { ["Resume"] = ui.Resume, ["Retry"] = ui.Retry, ["Menu"] = ui.Menu, ["Next"] = ui.Next };
        // Builds an inactive dialog whose buttons are wired by label from actions. A label missing
        // from the dictionary throws KeyNotFoundException.
        GameObject Dialog(string name, params string[] buttons)
        {
            var dialog = Obj(name, active: false);
            foreach (var button in buttons) Btn(button, dialog, actions[button]);
            return dialog;
        }
        // Order matters: 0 is pause, 1 is win and 2 is fail, and the Reason label goes under the
        // fail dialog at index 2.
        dialogs.MenuList = new[] { Dialog("PauseDialog", "Resume", "Retry", "Menu"), Dialog("WinDialog", "Next", "Retry", "Menu"), Dialog("FailDialog", "Retry", "Menu") };
        gm.reason = Label("Reason", dialogs.MenuList[2], "");

        var player = gm.player = Obj("Player", tag: "Player");
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        Sound(player, "boat engine", true);
        // A radius of 1 against a patch's radius of 1 means the trigger fires once the centres are
        // closer than 2 units.
        player.AddComponent<Collider>().radius = 1;
        var cleaner = gm.oilclean = player.AddComponent<oilCleaner>();
        cleaner.OilCarrey = gauge;
        player.AddComponent<boatUnloaded>().boatcontroller = player.AddComponent<BoatController>();
        player.AddComponent<ShipDestruction>().destructionSlider = Obj("Damage", hud).AddComponent<Slider>();
        var ai = player.AddComponent<PlayerAI>();
        GameObject[] Route(int level) => new[] { At("Route" + level, 0, 0, 20 * level) };
        (ai.LevelOne, ai.Level2, ai.Level3, ai.Level4, ai.Level5) = (Route(1), Route(2), Route(3), Route(4), Route(5));
        (ai.Level6, ai.Level7, ai.Level8, ai.Level9, ai.Level10) = (Route(6), Route(7), Route(8), Route(9), Route(10));

        // Levels 0-10, each with as many oil patches as its target; 10 has none of its own and keeps the gauge's.
        int[] targets = { 10, 10, 13, 13, 17, 18, 20, 20, 25, 30, 10 };
        // Select's index n names the levels Level0 to Level10, and patch k sits at (10k, 0, 50),
        // so Level2's 13 patches run from x 10 to 130. Every level repeats the names Oil1, Oil2
        // and so on at the same places, so "touch Oil3" reaches the patch of the first active
        // level. Levels start inactive, and their patches join the trigger checks only once a
        // level is activated.
        gm.Levels = targets.Select((count, n) =>
        {
            var level = Obj("Level" + n, active: false);
            for (int k = 1; k <= count; k++)
            {
                var patch = At("Oil" + k, 10 * k, 0, 50, level);
                patch.AddComponent<Collider>().radius = 1;
                var counter = patch.AddComponent<OilCounter>();
                counter.OilCarrey = gauge;
                counter.oilcleaner = cleaner;
                counter.oilCountCube = patch;
            }
            return level;
        }).ToArray();

        gm.MainCam = new GameObject("MainCam");
        gm.FollowCam = At("FollowCam", 0, 20, -30);
        gm.FollowCam.AddComponent<CamFollow>().target = player.transform;
        // A radius of 2 plus the Player's 1: "touch HeliTrigger" puts the Player at distance 0,
        // well inside 3.
        var heli = At("HeliTrigger", 100, 0, 20).AddComponent<heliTrigger>();
        heli.gameObject.AddComponent<Collider>().radius = 2;
        (heli.campSound, heli.heliSound, heli.heliFlyingSound) = (Clip("camp"), Clip("helicopter"), Clip("helicopter flying"));
        heli.animCam1 = gm.FollowCam;
        heli.animCam2 = Obj("HeliCam", active: false);
        Obj("Chopper", tag: "Chopper").AddComponent<Animator>().enabled = false;
        var path = new[] { At("CivPoint1", 100, 0, 10), At("CivPoint2", 100, 0, 20) };
        foreach (var point in path) point.AddComponent<drawGizmos>();
        for (int i = 1; i <= 2; i++)
        {
            // Civilian1 stands at (100, 0, 0) and Civilian2 at (104, 0, -5), and both walk the
            // same two points. Only Civilian1 carries the FollowCivilian tag.
            var civilian = At("Civilian" + i, 100 + 4 * (i - 1), 0, -5 * (i - 1));
            civilian.tag = i == 1 ? "FollowCivilian" : "Untagged";
            civilian.AddComponent<Collider>();
            var walk = civilian.AddComponent<unboardedCiviliansBehave>();
            walk.wayPoints = path;
            walk.Stop = 1;
        }
        var snowHill = new GameObject("SnowHill");
        snowHill.AddComponent<Animator>().enabled = false;
        snowHill.AddComponent<Snowhilldestroy>();
    }
}
