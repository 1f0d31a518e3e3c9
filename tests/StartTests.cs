/*
 * Builds the shared Game base that every test class derives from, and tests the start flow through
 * the splash screen, loading scene 23 and level-selection scene 2. The base constructor points
 * engine output at a per-test StringWriter, clears streamed scene values and saved prefs, sets a
 * 1024×600 windowed screen and starts the host. Tests then drive the game with Run commands and
 * inspect it through Find, Texture, static fields and log. The level-selection tests show that
 * Level n is scene n + 2 and is open when n is at most progress − 2.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host afresh: scene 0 loaded, nothing saved, the first screen size, the engine's lines kept.
/// </summary>
public abstract class Game
{
    /// <summary>
    /// Each test gets a fresh writer, so a check that a word such as play is absent sees only that
    /// test's lines.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        // Output is redirected and state cleared before Host.Start, so the start runs with no
        // saved prefs at this size and any lines it writes land in log.
        Engine.output = log;
        // Tests set per-scene entries here, such as 0.5 and then 1 for scene 2, to hold a scene
        // back from loading; clearing stops one test's value from reaching the next.
        Engine.streamed.Clear();
        PlayerPrefs.DeleteAll();
        // The button-layout test's expected rects are computed from this 1024×600 size.
        Screen.SetResolution(1024, 600, false);
        Host.Start();
    }

    protected static void Run(params string[] commands)
    {
        // Commands run in the given order, one Host.Run call each.
        foreach (var command in commands)
            Host.Run(command);
    }

    /// <summary>
    /// GameObject.Find returns null when no active object has that name, which is how tests check
    /// that a screen or panel is hidden.
    /// </summary>
    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Texture(string name) => Find(name).GetComponent<GUITexture>().texture.name;

    /// <summary>
    /// Loads a scene with the given saved progress and runs its first frame.
    /// </summary>
    protected static void Play(int scene, int progress = 0)
    {
        // Progress is written before the load, so the scene starts with it; progress 0 with scene
        // 2 becomes 3, as the new-player test checks.
        PlayerData.SetLevel(progress);
        Engine.Load(scene);
        Engine.Frame();
    }
}

public class StartTests : Game
{
    [Fact]
    public void Splash_click_sounds_then_loads_the_loading_scene_and_keeps_the_persistent_object()
    {
        // Captured before the splash click, so the two Assert.Same checks show the same DND object
        // survives both scene loads.
        var persistent = Find("DND");
        // At 0.4 s after the click, the click sound is logged and scene 0 is still up. By 0.6 s
        // the loading scene 23 runs with target level_int 2, and 3 s later scene 2 is loaded.
        Run("click Splash_screen", "wait 0.4");
        Assert.Contains("play click", log.ToString());
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(23, Application.loadedLevel);
        Assert.Equal(2, Preloader.level_int);
        Assert.Same(persistent, Find("DND"));
        Run("wait 3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Same(persistent, Find("DND"));
    }

    [Fact]
    public void Loading_scene_shows_every_texture_and_loads_after_the_third_loop()
    {
        Run("click Splash_screen");
        while (Application.loadedLevel != 23)
            Engine.Frame();
        var shown = new List<string>();
        // One texture name is recorded per frame, and the 1000 cap stops the loop if the scene
        // never leaves.
        while (Application.loadedLevel == 23 && shown.Count < 1000)
        {
            shown.Add(Texture("loading_gui_texture"));
            Engine.Frame();
        }
        // Distinct keeps first-seen order, so this checks that loading1 to loading8 appear in
        // order. The 3 * 8 * 5 = 120 frames mean three loops of eight textures, five frames each,
        // before scene 2 loads.
        Assert.Equal(Enumerable.Range(1, 8).Select(i => "loading" + i), shown.Distinct());
        Assert.Equal(3 * 8 * 5, shown.Count);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Loading_scene_loads_a_scene_streamed_after_the_third_loop_on_a_later_loop()
    {
        // With scene 2 at 0.5, the loading scene is still up after 0.6 + 2.5 s, past its third
        // loop; once the value is 1, scene 2 loads within 0.7 s.
        Engine.streamed[2] = 0.5f;
        Run("click Splash_screen", "wait 0.6", "wait 2.5");
        Assert.Equal(23, Application.loadedLevel);
        Engine.streamed[2] = 1;
        Run("wait 0.7");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void New_player_opens_only_level1_and_its_click_loads_it_through_the_loading_scene()
    {
        // With progress 0, the selection scene raises it to 3 and leaves only Level1 open;
        // clicking the locked Level2 plays no sound and stays on scene 2.
        Play(2);
        Assert.Equal(3, PlayerData.getLevel());
        Assert.Equal("locked", Texture("Level2"));
        Run("click Level2", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.DoesNotContain("play", log.ToString());
        // Level1 glows and plays the click, then goes through loading scene 23 with level_int 3.
        Run("click Level1");
        Assert.Equal("level1_glow", Texture("Level1"));
        Assert.Contains("play click", log.ToString());
        Run("wait 0.6");
        Assert.Equal(23, Application.loadedLevel);
        Assert.Equal(3, Preloader.level_int);
    }

    [Fact]
    public void Saved_progress_opens_the_levels_up_to_two_below_it()
    {
        Play(2, 6);
        // Progress 6 opens Level2 to Level4 but not Level5, since each level n needs n ≤ 6 − 2;
        // Level4 then targets scene 6.
        Assert.Equal(new[] { "level2", "level3", "level4", "locked" }, new[] { "Level2", "Level3", "Level4", "Level5" }.Select(Texture));
        Run("click Level4");
        Assert.Equal("level4_glow", Texture("Level4"));
        Run("wait 0.6");
        Assert.Equal(6, Preloader.level_int);
    }

    [Fact]
    public void Sound_button_silences_clicks_here_and_in_a_level_and_back_goes_to_its_screen()
    {
        Play(2);
        // The sound flag is static, so turning it off here also keeps the level's button click
        // silent after Play(4, 4) below.
        Run("click Sound_Bttn");
        Assert.False(LevelSelection.sound);
        Assert.Equal("sound_off", Texture("Sound_Bttn"));
        // Back goes through the loading scene with level_int 0.
        Run("click Back_Bttn", "wait 0.6");
        Assert.Equal(23, Application.loadedLevel);
        Assert.Equal(0, Preloader.level_int);
        Play(4, 4);
        Run("wait 5.1", "click levelselection", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.DoesNotContain("play", log.ToString());
        Run("wait 0.1");
        Assert.Equal("sound_on", Texture("Sound_Bttn"));
    }

    [Fact]
    public void Arrows_page_one_at_a_time_within_the_four_pages()
    {
        Play(2);
        // The page index is saved in the level_screen pref, and the level_screen object moves to x
        // = −page, checked after 3 s.
        Run("click Right_gui", "wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("level_screen", -1));
        Assert.Equal(-1, Find("level_screen").transform.position.x, 2);
        // From page 1, three clicks stop at page 3, the last of the four pages, where Right_gui
        // turns dull; the four left clicks then stop at page 0, dulling Left_gui and brightening
        // Right_gui.
        Run("click Right_gui", "click Right_gui", "click Right_gui", "wait 3");
        Assert.Equal(3, PlayerPrefs.GetInt("level_screen", -1));
        Assert.Equal("right_dull", Texture("Right_gui"));
        Assert.Equal(-3, Find("level_screen").transform.position.x, 2);
        Run("click Left_gui", "click Left_gui", "click Left_gui", "click Left_gui", "wait 3");
        Assert.Equal(0, PlayerPrefs.GetInt("level_screen", -1));
        Assert.Equal("left_dull", Texture("Left_gui"));
        Assert.Equal("right_bright", Texture("Right_gui"));
        Assert.Equal(0, Find("level_screen").transform.position.x, 2);
    }
}
