/*
 * Drives the game only through Program.Start and Program.Do, then checks scene objects,
 * PlayerPrefs, Engine state and printed output. The constructor gives each test an empty temporary
 * prefs file and captures the console, and Dispose undoes both. Run clears the captured text
 * first, so each call returns only what its own commands printed. Launch rewrites the prefs file
 * before restarting, which simulates a later launch with chosen saved values. The lookup helpers
 * search Engine.objects by name, so a missing object fails the test with an exception rather than
 * a false.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the rules those rest on. Each drives the example's scenes
/// with its own commands, from a fresh PlayerPrefs file.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates the file empty, so the constructor's Start sees no saved prefs and
    /// behaves as a first launch.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Kept so Dispose can restore the real console; without it later output would keep landing in
    /// this test's buffer.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Where the player ends up after the menu intro, compared with zero distance, so the position
    /// must match exactly.
    /// </summary>
    static readonly Vector3 restingSpot = new Vector3(322, -5, -191);

    public GameTests()
    {
        // Redirected before Start so anything printed during startup is captured as well.
        Console.SetOut(output);
        Program.Start(prefs);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>A later launch, with these PlayerPrefs kept.</summary>
    void Launch(params string[] keptPrefs)
    {
        // WriteAllLines replaces the whole file, so anything saved earlier in the test is dropped
        // and only these Key=Value lines remain.
        File.WriteAllLines(prefs, keptPrefs);
        Program.Start(prefs);
    }

    /// <summary>
    /// Flags for a launch after first play; tests append a Level Completed value or swap Sound=1
    /// for Sound=0 to set up a state.
    /// </summary>
    static readonly string[] played = { "Game Start First=1", "Sound Start First=1", "Sound=1", "Steering=1", "First Time Menu=1", "First Time=1" };

    string Run(params string[] commands)
    {
        // Clearing the builder keeps Console pointed at the same writer, so nothing needs to be
        // redirected again.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.Do(command);
        return output.ToString();
    }

    /// <summary>
    /// The short wait lets the Loading scene move on to GamePlay, as LevelSelection checks.
    /// </summary>
    void PlayLevel(int level) => Run("click Play", "click Scene1", "click Level" + level, "wait 0.1");

    static GameObject Get(string name) => Engine.objects.First(o => o.name == name);
    /// <summary>
    /// activeInHierarchy, so an active object under a hidden parent still counts as hidden.
    /// </summary>
    static bool Shown(string name) => Get(name).activeInHierarchy;
    static bool Playing(string name) => Get(name).GetComponent<AudioSource>().isPlaying;
    static string Text(string name) => Get(name).GetComponent<Text>().text;
    static bool On(string name) => Get(name).GetComponent<Toggle>().isOn;
    static float Speed(string name) => Get(name).GetComponent<Animator>().speed;

    [Fact]
    public void FirstLaunchOfTheMenu()
    {
        var said = Run("wait 0.1");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Steering"), PlayerPrefs.GetInt("Sound")));
        // Read from the file itself, so this passes only if the default was written to disk.
        Assert.Contains("Sensitivity=0.5", File.ReadAllText(prefs));
        Assert.Equal((true, true, false), (On("Sound"), On("Steering"), On("Tilt")));
        Assert.True(Playing("BGS") && Playing("WaterProDaytime"));
        Assert.Contains("Chartboost: show interstitial at HomeScreen\nGoogle Mobile Ads: request banner", said);
        Assert.True(Get("Player").GetComponent<transformPlaye>().enabled && Get("Player").GetComponent<trans>().enabled);
    }

    [Fact]
    public void MenuIntro()
    {
        // Three seconds in the oil is still hidden; after four more the player sits at restingSpot
        // facing about 45 degrees and its sound has stopped.
        Run("wait 3");
        Assert.False(Shown("Oil"));
        Run("wait 4");
        var player = Get("Player");
        Assert.Equal(0, Vector3.Distance(player.transform.position, restingSpot));
        Assert.InRange(player.transform.eulerAngles.y, 44, 46);
        Assert.True(Shown("Oil") && Playing("BGS") && !Playing("Player"));
    }

    [Fact]
    public void LaterLaunchOfTheMenu()
    {
        Run("wait 0.1");
        // The second Start reads the prefs the first one saved, so the intro is skipped: the
        // player is already at rest and both movement components are off.
        Program.Start(prefs);
        Run("wait 0.1");
        var player = Get("Player");
        Assert.Equal(0, Vector3.Distance(player.transform.position, restingSpot));
        Assert.True(Shown("Oil") && Playing("BGS") && !Playing("Player"));
        Assert.False(player.GetComponent<transformPlaye>().enabled || player.GetComponent<trans>().enabled);
    }

    [Fact]
    public void Settings()
    {
        Run("click Setting");
        Assert.True(Shown("SettingPanel") && !Shown("MainMenu"));
        // Opening a panel stops the player animation with speed 0; closing it sets speed 1 again.
        Assert.Equal(0, Speed("Player"));
        Run("toggle Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(Playing("WaterProDaytime") || Playing("Player") || Playing("BGS"));
        Run("toggle Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Playing("WaterProDaytime") && Playing("Player") && Playing("BGS"));
        // Steering and Tilt exclude each other: switching one flips the other, in the toggles and
        // in PlayerPrefs alike.
        Run("toggle Steering");
        Assert.Equal((false, true, 0, 1), (On("Steering"), On("Tilt"), PlayerPrefs.GetInt("Steering"), PlayerPrefs.GetInt("Tilt")));
        Run("toggle Tilt");
        Assert.Equal((true, false, 1, 0), (On("Steering"), On("Tilt"), PlayerPrefs.GetInt("Steering"), PlayerPrefs.GetInt("Tilt")));
        Run("click Ok");
        Assert.True(!Shown("SettingPanel") && Shown("MainMenu"));
        Assert.Equal(1, Speed("Player"));
        Assert.StartsWith("A", Text("Objective"));
    }

    [Fact]
    public void Hint()
    {
        var hint = Text("HintText");
        Run("click Hint");
        Assert.True(Shown("HintPanel") && !Shown("MainMenu"));
        // The hint is typed out gradually: right after the click the shown text is a strict prefix
        // of the full hint, and six seconds later it is complete.
        Assert.True(Text("HintText").Length < hint.Length && hint.StartsWith(Text("HintText")));
        Assert.Equal(0, Speed("Player"));
        Assert.False(Playing("Player"));
        Run("wait 6");
        Assert.Equal(hint, Text("HintText"));
        Run("click HintClose");
        Assert.True(!Shown("HintPanel") && Shown("MainMenu"));
        Assert.Equal(1, Speed("Player"));
        Assert.True(Playing("Player"));
    }

    [Fact]
    public void MenuButtons()
    {
        var said = Run("click Rate", "click More");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=com.examplegames.oil.spill.cleaning.ship", said);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=ExampleGames&hl=en", said);
        Run("click Play");
        Assert.Equal("LevelSelection", Engine.scene);
        // Restarting returns to the main menu, where Escape sets Engine.quit.
        Program.Start(prefs);
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelSelection()
    {
        Run("click Play", "wait 0.1");
        // A first visit saves Level Number 1 and Level Completed 2, and with 2 only Level1 is
        // interactable; the stored value is one above the highest playable level.
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("Level Number"), PlayerPrefs.GetInt("Level Completed")));
        Assert.Equal(new[] { true, false }, new[] { "Level1", "Level2" }.Select(n => Get(n).GetComponent<Button>().interactable));
        Run("click Scene1");
        Assert.True(Shown("LevelPanel") && !Shown("ScenePanel"));
        // Clicking a locked level prints a message and leaves the scene unchanged.
        Assert.Contains("Level2 is locked", Run("click Level2"));
        Assert.Equal("LevelSelection", Engine.scene);
        Run("click Back");
        Assert.True(Shown("ScenePanel") && !Shown("LevelPanel"));
        Run("click Next");
        Assert.True(Shown("LevelPanel"));
        Run("key Escape");
        Assert.Equal("MainMenu", Engine.scene);
        Run("click Play", "click Menu");
        Assert.Equal("MainMenu", Engine.scene);

        // With Level Completed at 3, Level2 opens: the click sets Level Number 2 and shows
        // Loading, and GamePlay follows after a short wait.
        Launch(played.Append("Level Completed=3").ToArray());
        Run("click Play", "click Scene1", "click Level2");
        Assert.Equal(("Loading", 2), (Engine.scene, PlayerPrefs.GetInt("Level Number")));
        Run("wait 0.1");
        Assert.Equal("GamePlay", Engine.scene);
    }

    [Fact]
    public void LevelStart()
    {
        PlayLevel(1);
        Assert.Equal(("180", 10f), (Text("Timer"), Get("OilGauge").GetComponent<Slider>().maxValue));
        Assert.True(Shown("Level1") && !Shown("Level0"));
        Assert.True(Shown("HintText") && !Shown("Player"));
        Assert.StartsWith("A", Text("Objective"));
        Run("wait 1");
        // The countdown waits for the in-level Play click, so the timer still reads 180 a second
        // later.
        Assert.Equal("180", Text("Timer"));
        Run("click Play", "wait 1");
        Assert.StartsWith("02:5", Text("Timer"));
        var ai = Get("Player").GetComponent<PlayerAI>();
        // Same compares references, so the AI must hold the LevelOne array itself, not a copy.
        Assert.Same(ai.LevelOne, ai.Points);

        // Playing again with the same prefs skips the hint, and the timer starts without the Play
        // click.
        Program.Start(prefs);
        PlayLevel(1);
        Assert.True(!Shown("HintText") && Shown("Player") && Playing("GamePlayBG"));
        Assert.StartsWith("02:59", Text("Timer"));
    }

    [Fact]
    public void CountdownAndTimeUp()
    {
        PlayLevel(1);
        Run("click Play", "wait 2");
        // Two seconds off 180 gives 02:57 or 02:58 depending on frame rounding, followed by a
        // third two-digit field.
        Assert.Matches(@"^02:5[78]:\d\d$", Text("Timer"));
        // About 179.5 seconds after Play there is no fail yet; one more second passes 180 and time
        // runs out.
        Run("wait 177.5");
        Assert.False(Shown("FailDialog"));
        var said = Run("wait 1");
        Assert.Equal(("00:00:00", "Time Up"), (Text("Timer"), Text("Reason")));
        Assert.True(Shown("FailDialog") && !Shown("WinDialog") && Playing("Game Over"));
        Assert.Contains("Unity Ads: show", said);
        // Time still runs when the fail dialog appears and stops a second later, so the freeze is
        // delayed.
        Assert.Equal(1, Time.timeScale);
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        // Failing level 1 leaves Level Completed at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level Completed"));
    }

    [Fact]
    public void OilAndWin()
    {
        PlayLevel(1);
        Run("click Play", "touch Oil1");
        // Each touched oil hides itself and adds 1 to the gauge; ten touches reach the maximum of
        // 10 and show the win dialog.
        Assert.Equal(1, Get("OilGauge").GetComponent<Slider>().value);
        Assert.False(Shown("Oil1"));
        var said = Run(Enumerable.Range(2, 9).Select(k => "touch Oil" + k).Append("wait 0.5").ToArray());
        Assert.True(Shown("WinDialog") && !Shown("FailDialog"));
        // Winning level 1 raises Level Completed from 2 to 3, which unlocks Level2.
        Assert.Equal((1f, 3), (Time.timeScale, PlayerPrefs.GetInt("Level Completed")));
        said += Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Playing("Level Completed"));
        Assert.Contains("Unity Ads: show", said);
        Run("click Next", "wait 0.1");
        // Next loads level 2, whose gauge maximum is 13.
        Assert.Equal(("GamePlay", 2, 13f), (Engine.scene, PlayerPrefs.GetInt("Level Number"), Get("OilGauge").GetComponent<Slider>().maxValue));
    }

    [Fact]
    public void PauseAndDialogs()
    {
        PlayLevel(1);
        Run("click Play", "click Pause");
        // isgamePause is read through the type, so the flag is static and shared across scenes.
        Assert.True(Shown("PauseDialog") && !Shown("Hud") && gameManager.isgamePause);
        Assert.True(Playing("Game Pause") && !Playing("GamePlayBG"));
        Run("wait 1");
        Assert.Equal(1, Time.timeScale);
        // The pause dialog prints its ad message and freezes time only after about two seconds.
        Assert.Contains("Heyzap: show interstitial", Run("wait 1"));
        Assert.Equal(0, Time.timeScale);
        Run("click Resume");
        Assert.True(!Shown("PauseDialog") && Shown("Hud") && !gameManager.isgamePause);
        Assert.Equal(1, Time.timeScale);
        // Resuming half a second into the pause cancels the pending freeze: two seconds later time
        // still runs.
        Run("click Pause", "wait 0.5", "click Resume", "wait 2");
        Assert.True(Time.timeScale == 1 && Shown("Hud"));
        // Escape toggles pause, so the second press shows the dialog again and stops time.
        Run("key Escape", "click Resume", "key Escape");
        Assert.True(Shown("PauseDialog") && gameManager.isgamePause && Time.timeScale == 0);
        Run("click Retry", "wait 0.1");
        Assert.Equal("GamePlay", Engine.scene);
        Assert.False(Shown("PauseDialog"));
        Run("click Pause", "wait 2", "click Menu");
        // Leaving to the menu sets timeScale back to 1, so the menu does not start frozen.
        Assert.Equal(("MainMenu", 1f), (Engine.scene, Time.timeScale));
    }

    [Fact]
    public void FollowCamera()
    {
        PlayLevel(1);
        Run("click Play", "touch Oil5", "wait 3");
        var expected = Get("Player").transform.position + new Vector3(-10, 5, 0);
        // The camera must be within 0.1 of the player plus the offset (-10, 5, 0) after three
        // seconds.
        Assert.InRange(Vector3.Distance(Get("FollowCam").transform.position, expected), 0, 0.1f);
    }

    [Fact]
    public void CiviliansAndHelicopter()
    {
        PlayLevel(1);
        // Ten seconds in both civilians are hidden and the helicopter trigger plays its "camp"
        // clip.
        Run("wait 10");
        Assert.False(Shown("Civilian1") || Shown("Civilian2"));
        Assert.Equal("camp", Get("HeliTrigger").GetComponent<AudioSource>().clip.name);
        Assert.True(Playing("HeliTrigger") && Shown("FollowCam") && !Shown("HeliCam"));
        // At 24.5 seconds the view has switched to HeliCam; by 32.5 the clip has changed and the
        // chopper animator is on.
        Run("wait 14.5");
        Assert.True(Shown("HeliCam") && !Shown("FollowCam"));
        Assert.False(Get("Chopper").GetComponent<Animator>().enabled);
        Run("wait 8");
        Assert.Equal("helicopter flying", Get("HeliTrigger").GetComponent<AudioSource>().clip.name);
        Assert.True(Get("Chopper").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void SnowHill()
    {
        PlayLevel(1);
        // The snow hill animation starts between 6.6 and 7.6 seconds into the level.
        Run("wait 6.5");
        Assert.False(Get("SnowHill").GetComponent<Animator>().enabled);
        Run("wait 1");
        Assert.True(Get("SnowHill").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void FrameRate()
    {
        Run("wait 0.1");
        Assert.Equal((0, 30), (QualitySettings.vSyncCount, Application.targetFrameRate));
        // deltaTime equals exactly one frame at the 30 fps target.
        Assert.Equal(1f / 30, Time.deltaTime);
    }

    [Fact]
    public void WaypointGizmos()
    {
        PlayLevel(1);
        var said = Run("gizmos");
        Assert.Contains("Gizmos: sphere at (100.00, 0.00, 10.00), radius 0.05, RGBA(1, 0, 0, 1)", said);
        // Exactly two sphere lines are printed for level 1.
        Assert.Equal(2, said.Split('\n').Count(l => l.StartsWith("Gizmos: sphere")));
    }

    [Fact]
    public void AdButtons()
    {
        Run("wait 0.1");
        var said = Run("click requestBanner", "click requestInterstitial", "click showInterstitial");
        // The whole output is compared, so these three clicks must print nothing else.
        Assert.Equal("Google Mobile Ads: request banner\nGoogle Mobile Ads: request interstitial\nGoogle Mobile Ads: show interstitial\n", said);
    }

    [Fact]
    public void WinningALowerLevelUnlocksNothing()
    {
        Launch(played.Append("Level Completed=3").ToArray());
        PlayLevel(1);
        // Ten touches win level 1 again, but Level Completed is already 3 and must not change.
        Run(Enumerable.Range(1, 10).Select(k => "touch Oil" + k).Append("wait 0.5").ToArray());
        Assert.True(Shown("WinDialog"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level Completed"));
    }

    [Fact]
    public void ALevelOutsideZeroToNineKeepsTheScenesTimeAndGauge()
    {
        // Level Completed 11 makes Level10 playable.
        Launch(played.Append("Level Completed=11").ToArray());
        PlayLevel(10);
        Assert.True(Shown("Level10"));
        // Level 10 starts near two minutes with a gauge maximum of 10, and the AI uses the Level10
        // array.
        Assert.StartsWith("01:59", Text("Timer"));
        Assert.Equal(10, Get("OilGauge").GetComponent<Slider>().maxValue);
        var ai = Get("Player").GetComponent<PlayerAI>();
        Assert.Same(ai.Level10, ai.Points);
    }

    [Fact]
    public void SoundOffSilencesWhatTheScriptsBranchOn()
    {
        // Sound=0 replaces Sound=1 so every other saved flag stays the same.
        Launch(played.Select(p => p == "Sound=1" ? "Sound=0" : p).Append("Level Completed=2").ToArray());
        Run("wait 0.1");
        Assert.False(On("Sound") || Playing("BGS") || Playing("WaterProDaytime"));
        Run("click Hint", "click HintClose");
        Assert.False(Playing("Player"));
        PlayLevel(1);
        Run("wait 25");
        // With sound off, 25 seconds in the trigger has no AudioSource and the view never leaves
        // FollowCam.
        Assert.Null(Get("HeliTrigger").GetComponent<AudioSource>());
        Assert.True(Shown("FollowCam") && !Shown("HeliCam"));
    }
}
