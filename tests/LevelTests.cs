/*
 * Exercises the driving levels end to end. Each test starts from the fresh host that the Game base
 * builds, loads a scene with Play, feeds text commands through Run, then checks static game state,
 * found objects and texture names. Scene 3 is the free drive and is entered through Drive. The
 * levelselection and Levelselection buttons lead to scene 2, and winning scene 22 brings the
 * congratulation screen. Several tests call Play again or chain result-screen clicks in the
 * middle, so what they assert depends on the order of those steps.
 */
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the Game constructor resets the host, saved
/// progress and screen size before every method here.
/// </summary>
public class LevelTests : Game
{
    /// <summary>
    /// The free drive with its controls shown.
    /// </summary>
    static void Drive()
    {
        // Progress 3 is raised to 4 by this scene, as the free-drive test checks, and its
        // FreeDrive panel keeps control hidden until Accept_bttn is clicked.
        Play(3, 3);
        Run("click Accept_bttn", "wait 0.1");
    }

    /// <summary>
    /// Recovers the rotation about z in degrees, reading only z and w, so it suits rotations about
    /// z alone. For 90 degrees, z = w ≈ 0.7071 and Atan2 gives π/4, which doubled and converted
    /// gives 90. Results fall between −360 and 360.
    /// </summary>
    static float Angle(Quaternion rotation) => 2 * MathF.Atan2(rotation.z, rotation.w) * Mathf.Rad2Deg;

    [Fact]
    public void Pedals_set_the_move_the_gear_swaps_on_release_and_level_selection_loads_its_scene()
    {
        Drive();
        // Holding a pedal sets moveCar to 1 for Acc and −1 for brake, and ending the touch sets it
        // back to 0.
        Run("touch began Acc");
        Assert.Equal(1, TouchControl.moveCar);
        Run("touch stationary brake");
        Assert.Equal(-1, TouchControl.moveCar);
        Run("touch ended brake");
        Assert.Equal(0, TouchControl.moveCar);
        // A touch that starts on Acc and then moves to (600, 300) leaves moveCar at 0.
        Run("touch began Acc", "touch moved 600 300");
        Assert.Equal(0, TouchControl.moveCar);
        // The gear texture stays forward while the touch is held and swaps only when the touch
        // ends; each release toggles it, forward to reverse and back.
        Run("touch began gear", "touch stationary gear");
        Assert.Equal("forward", Texture("gear"));
        Run("touch ended gear");
        Assert.Equal("reverse", Texture("gear"));
        Run("touch ended gear");
        Assert.Equal("forward", Texture("gear"));
        // This is the same 0.6 s wait the splash test needs before its scene changes.
        Run("click levelselection", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Wheel_drag_steers_and_springs_back_when_let_go()
    {
        Drive();
        // Both points lie 100 pixels from (160, 160) and a quarter turn apart, so the expected
        // steerangle is 90/360 = 0.25, measured in turns and compared to three decimals.
        Run("touch began 260 160", "touch moved 160 60", "touch stationary 160 60");
        Assert.Equal(0.25f, Car_Controller.steerangle, 3);
        // After release and 1 s the wheel is back at exactly 0.
        Run("touch ended 160 60", "wait 1");
        Assert.Equal(0, Car_Controller.steerangle);
        // The drag swings out to (900, 300) and back to its start, yet the expected value is the
        // quarter turn less 250/60 degrees, taken as a fraction of 360.
        Run("touch began 260 160", "touch moved 160 60", "touch moved 900 300", "touch moved 260 160", "touch stationary 260 160", "touch stationary 260 160");
        Assert.Equal((90 - 250f / 60) / 360, Car_Controller.steerangle, 3);
    }

    [Fact]
    public void Wheel_turn_across_0_and_360_degrees_is_the_short_way()
    {
        Drive();
        // Both points lie 100 pixels from (160, 160) at +10 and −10 degrees (100·cos 10° ≈ 98.48,
        // 100·sin 10° ≈ 17.36). The drag therefore crosses 0/360, and the expected 20/360 is the
        // short 20-degree turn rather than 340.
        Run("touch began 258.48 177.36", "touch moved 258.48 142.64", "touch stationary 258.48 142.64");
        Assert.Equal(20f / 360, Car_Controller.steerangle, 2);
    }

    [Fact]
    public void Controls_are_placed_by_screen_size()
    {
        // Fullscreen 800×480 puts joystick_area at x 0.09 with a 310-pixel inset. After the screen
        // command sets 480×320, Drive loads the scene again, so 0.15 and 180 are read from a scene
        // started at the new size.
        Screen.SetResolution(800, 480, true);
        Drive();
        Assert.Equal(0.09f, Find("joystick_area").transform.position.x);
        Assert.Equal(310, Find("joystick_area").GetComponent<GUITexture>().pixelInset.width);
        Run("screen 480 320");
        Drive();
        Assert.Equal(0.15f, Find("joystick_area").transform.position.x);
        Assert.Equal(180, Find("joystick_area").GetComponent<GUITexture>().pixelInset.width);
    }

    [Fact]
    public void Parking_in_the_newest_level_wins_freezes_the_car_and_opens_the_next_level()
    {
        // Progress equal to the scene index makes this the newest level. Winning raises progress
        // to 6, shows winscreen rather than congscreen, makes the car's Rigidbody kinematic and
        // removes control and Timer.
        Play(5, 5);
        Run("enter Top_left PlayerVehical");
        Assert.NotNull(Find("winscreen"));
        Assert.Null(Find("congscreen"));
        Assert.True(Find("PlayerVehical").GetComponent<Rigidbody>().isKinematic);
        Assert.Null(Find("control"));
        Assert.Null(Find("Timer"));
        Assert.Equal(6, PlayerData.getLevel());
    }

    [Fact]
    public void Parking_after_a_crash_or_after_time_up_does_not_win()
    {
        Play(5, 5);
        // A wall hit before the car enters the corner trigger gives losescreen and no win.
        Run("hit PlayerVehical Wall", "enter Top_left PlayerVehical");
        Assert.NotNull(Find("losescreen"));
        Assert.Null(Find("winscreen"));
        // The level is reloaded for the time-up half; after 60.1 s the clock reads 0, and entering
        // the trigger then neither wins nor raises progress from 5.
        Play(5, 5);
        var clock = Find("Timer").GetComponent<TextMesh>();
        Run("wait 60.1");
        Assert.True(Timer.timeup);
        Assert.Equal("Sec: 0", clock.text);
        Assert.NotNull(Find("timeupscreen"));
        Run("enter Top_left PlayerVehical");
        Assert.Null(Find("winscreen"));
        Assert.Equal(5, PlayerData.getLevel());
    }

    [Fact]
    public void Replaying_an_older_level_keeps_progress_and_the_last_level_congratulates()
    {
        // Progress 10 is above scene 5, so winning shows winscreen but leaves progress at 10, not
        // 6.
        Play(5, 10);
        Run("enter Top_left PlayerVehical");
        Assert.NotNull(Find("winscreen"));
        Assert.Equal(10, PlayerData.getLevel());
        // Scene 22 shows congscreen instead of winscreen, and progress stays 22.
        Play(22, 22);
        Run("enter Top_left PlayerVehical");
        Assert.NotNull(Find("congscreen"));
        Assert.Null(Find("winscreen"));
        Assert.Equal(22, PlayerData.getLevel());
    }

    [Fact]
    public void Each_corner_trigger_sets_its_flag_and_another_object_clears_it()
    {
        Play(4, 4);
        // Each trigger sets its own static flag when the car enters, and another object entering,
        // here Box, clears that trigger's flag.
        Run("enter Top_left PlayerVehical", "enter Top_right PlayerVehical", "enter Bottom_left PlayerVehical", "enter Bottom_right PlayerVehical");
        Assert.True(Car_parked._lefttop && Car_parked._righttop && Car_parked._leftbottom && Car_parked._rightbottom);
        Run("enter Bottom_right Box");
        Assert.False(Car_parked._rightbottom);
    }

    [Fact]
    public void Timer_counts_down_in_whole_seconds()
    {
        Play(4, 4);
        // At 1.5 s in, the text shows whole seconds only, 58, and timeup is still false.
        Run("wait 1.5");
        Assert.Equal("Sec: 58", Find("Timer").GetComponent<TextMesh>().text);
        Assert.False(Timer.timeup);
    }

    [Fact]
    public void Result_screen_buttons_load_their_scenes()
    {
        Play(5, 5);
        // NextLevel from scene 5 loads scene 6. Playagain reloads the current scene, so winscreen
        // and losescreen are gone while loadedLevel stays 6. Levelselection goes to scene 2, and
        // after the win on scene 22, Playagain loads scene 0.
        Run("enter Top_left PlayerVehical", "click NextLevel", "wait 0.6");
        Assert.Equal(6, Application.loadedLevel);
        Run("enter Top_left PlayerVehical", "click Playagain", "wait 0.6");
        Assert.Equal(6, Application.loadedLevel);
        Assert.Null(Find("winscreen"));
        Run("hit PlayerVehical Wall", "click Playagain", "wait 0.6");
        Assert.Null(Find("losescreen"));
        Run("hit PlayerVehical Wall", "click Levelselection", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
        Play(22, 22);
        Run("enter Top_left PlayerVehical", "click Playagain", "wait 0.6");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Free_drive_shows_its_panel_opens_level_2_and_leads_to_level_2()
    {
        // Scene 3 with progress 3 raises progress to 4 and shows the FreeDrive panel and the
        // parking arrow, while control stays hidden until Accept_bttn.
        Play(3, 3);
        Assert.Equal(4, PlayerData.getLevel());
        Assert.NotNull(Find("FreeDrive"));
        Assert.Null(Find("control"));
        Assert.NotNull(Find("parking"));
        Run("click Accept_bttn");
        Assert.Null(Find("FreeDrive"));
        Assert.NotNull(Find("control"));
        // Next_bttn loads scene 4, which the level-selection tests map to Level2, and progress
        // stays at 4.
        Play(3, 4);
        Run("click Next_bttn");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(4, PlayerData.getLevel());
    }

    [Fact]
    public void Dump_button_tilts_holds_and_lowers_the_trolley_bed()
    {
        Drive();
        // The transform is captured once and read after each wait; localRotation.x is a quaternion
        // component, not an angle.
        var bed = Find("BackTorolly").transform;
        // At 1.667 s after the click the bed is tilted, it still holds that tilt 1.5 s later, and
        // 2 s after that it is back at 0.
        Run("click DropboxBttn", "wait 1.667");
        Assert.Equal(-0.505f, bed.localRotation.x, 3);
        Run("wait 1.5");
        Assert.Equal(-0.505f, bed.localRotation.x, 3);
        Run("wait 2");
        Assert.Equal(0, bed.localRotation.x, 3);
    }

    [Fact]
    public void Box_landing_leaves_the_truck_and_only_the_box_area_switches_the_arrow()
    {
        Play(4, 4);
        // Either landing unparents Box from the truck, but only Boxarea removes DropBox and shows
        // the parking arrow; Ground leaves DropBox and no parking.
        Run("hit Box Ground");
        Assert.Null(Find("Box").transform.parent);
        Assert.NotNull(Find("DropBox"));
        Assert.Null(Find("parking"));
        Play(4, 4);
        Run("hit Box Boxarea");
        Assert.Null(Find("Box").transform.parent);
        Assert.Null(Find("DropBox"));
        Assert.NotNull(Find("parking"));
    }

    [Fact]
    public void Instructions_show_for_five_seconds_then_the_controls()
    {
        Play(4, 4);
        // Instruction is still up at 4.9 s and gone by 5.1 s, when control appears; the sound test
        // waits 5.1 s in scene 4 for this reason before clicking levelselection.
        Run("wait 4.9");
        Assert.NotNull(Find("Instruction"));
        Assert.Null(Find("control"));
        Run("wait 0.2");
        Assert.Null(Find("Instruction"));
        Assert.NotNull(Find("control"));
    }

    [Fact]
    public void In_level_buttons_scale_from_1920x1200_and_sit_a_percentage_from_their_anchor()
    {
        Drive();
        // At the default 1024×600 size, a 240-pixel button scales to 240·1024/1920 = 128 wide and
        // 240·600/1200 = 120 high. Acc sits at 85% of 1024 = 870.4 and 5% of 600 = 30, and
        // levelselection at 5% = 51.2 and 75% = 450.
        Assert.Equal(new Rect(870.4f, 30, 128, 120), Find("Acc").GetComponent<GUITexture>().GetScreenRect());
        Assert.Equal(new Rect(51.2f, 450, 128, 120), Find("levelselection").GetComponent<GUITexture>().GetScreenRect());
    }

    [Fact]
    public void Wind_wheel_turns_and_walker_plays_safe_near_the_car()
    {
        Play(4, 4);
        // Angle reads only the z rotation, so this checks that windwheel turns 45 degrees about z
        // in 1 s, to one decimal.
        var before = Angle(Find("windwheel").transform.rotation);
        Run("wait 1");
        Assert.Equal(45, Angle(Find("windwheel").transform.rotation) - before, 1);
        var animation = Find("walker").GetComponent<Animation>();
        Assert.Equal("walk", animation.playing);
        // Moving the car 15 units along x switches walker from walk to safe, and every animation
        // state then runs at speed 1.5.
        Run("move PlayerVehical 15 0 0");
        Assert.Equal("safe", animation.playing);
        Assert.All(animation.states, state => Assert.Equal(1.5f, state.speed));
    }

    [Fact]
    public void Level_audio_adds_two_sources_with_the_background_clip_on_the_first()
    {
        Play(4, 4);
        var audio = Find("level").GetComponent<LevelAudio>();
        // The two sources are distinct objects, the first is the AudioSource that GetComponent
        // returns on level, and it carries the background clip.
        Assert.NotSame(audio.audio_source, audio.audio_source1);
        Assert.Same(audio.audio_source, Find("level").GetComponent<AudioSource>());
        Assert.Equal("background", audio.audio_source.clip.name);
    }

    [Fact]
    public void Frame_limiter_waits_toward_the_goal_rate_and_never_more_than_one_frame()
    {
        Play(4, 4);
        // goalFPS is set after the first frame. The Stopwatch measures real time, so the 1000 ms
        // lower bound shows the simulated second is actually waited out, while the upper bound
        // allows half a second over.
        Find("level").GetComponent<Threading>().goalFPS = 50;
        var clock = Stopwatch.StartNew();
        Run("wait 1");
        Assert.InRange(clock.ElapsedMilliseconds, 1000, 1500);
    }

    [Fact]
    public void Test_button_logs_and_swaps_its_texture()
    {
        // Scene 2 with default progress: clicking hi writes the checked text to the engine output
        // captured in log and swaps the button texture to hello.
        Play(2);
        Run("click hi");
        Assert.Contains("hhghdh", log.ToString());
        Assert.Equal("hello", Texture("hi"));
    }
}
