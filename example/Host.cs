// The host: it plays the part of the Unity engine's player for the game's scripts. It registers the scenes,
// built in code (there is no .unity file), loads scene 0 and reads typed commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        // Reads commands until standard input ends, when ReadLine gives null; a blank line is
        // skipped inside Run.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // A missing argument (IndexOutOfRangeException), an unparsable number
            // (FormatException), an unknown object or touch phase (ArgumentException) prints the
            // message and the loop goes on; any other exception leaves Main.
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Registers the scenes by the indexes that the scripts name, and loads scene 0.
    /// </summary>
    public static void Start()
    {
        // Scene indexes must match the ones the scripts pass to Application.LoadLevel: 0 is the
        // splash, 2 the level selection, and 3 to 22 the twenty levels.
        Engine.scenes[0] = Splash;
        Engine.scenes[2] = LevelSelectionScreen;
        Engine.scenes[Preloader.perloader_int] = Loading;
        // All twenty levels share one builder, which tells them apart by Application.loadedLevel;
        // Engine.Load sets that before it calls the builder.
        for (int scene = 3; scene <= 22; scene++)
            Engine.scenes[scene] = Level;
        // The splash is built at once, but its scripts get Awake and Start only on the first
        // Engine.Frame, which the first frame-running command triggers.
        Engine.Load(0);
    }

    /// <summary>
    /// Runs one typed command: click, touch, wait, enter, hit, move, screen or show.
    /// </summary>
    public static void Run(string command)
    {
        // Empty entries are dropped, so repeated spaces between words do no harm.
        var word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        switch (word[0])
        {
            case "click":
                // Clicks the centre of the named object's GUITexture; the press lasts exactly one
                // frame, because Engine.Frame clears Input.mouseDown at its end.
                Input.mousePosition = Centre(word[1]);
                Input.mouseDown = true;
                Engine.Frame();
                break;
            case "touch":
                // A number after the phase means screen coordinates (touch began 100 200 1, finger
                // in word 4); otherwise it names an object (touch ended Acc, finger in word 3).
                // Without a finger the id is 0. x is used only when at is true.
                bool at = float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var x);
                int finger = at ? 4 : 3;
                Input.touches = new[] { new Touch {
                    // The phase is matched without regard to case, so began gives
                    // TouchPhase.Began.
                    phase = Enum.Parse<TouchPhase>(word[1], true),
                    position = at ? new Vector2(x, Number(word[3])) : Centre(word[2]),
                    fingerId = word.Length > finger ? int.Parse(word[finger]) : 0 } };
                Engine.Frame();
                break;
            case "wait":
                // Each frame advances Time.time by 1/60 s, so seconds times 60 gives the frame
                // count: wait 1.5 runs 90 frames, and zero or a negative number runs none.
                for (var frames = Math.Round(Number(word[1]) * 60); frames > 0; frames--)
                    Engine.Frame();
                break;
            case "enter":
            case "hit":
                var a = Find(word[1]);
                var b = Find(word[2]);
                // The message goes both ways, so each object's scripts learn of the other: enter
                // passes the other object's Collider, or null if it has none, and hit passes a
                // Collision naming the other object.
                foreach (var (to, from) in new[] { (a, b), (b, a) })
                {
                    if (word[0] == "enter")
                        to.SendMessage("OnTriggerEnter", from.GetComponent(typeof(Collider)));
                    else
                        to.SendMessage("OnCollisionEnter", new Collision { gameObject = from });
                }
                Engine.Frame();
                break;
            case "move":
                // Sets the world position; the frame that follows lets the scripts react to it.
                Find(word[1]).transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                Engine.Frame();
                break;
            case "screen":
                // Only changes the size that GetScreenRect multiplies by; no frame runs, so later
                // click positions follow the new size.
                Screen.SetResolution(int.Parse(word[1]), int.Parse(word[2]), true);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click NAME, touch PHASE NAME|X Y [FINGER], wait SECONDS, enter TRIGGER OBJECT, hit A B, move NAME X Y Z, screen W H, show");
                break;
        }
    }

    /// <summary>
    /// The invariant culture keeps '.' as the decimal point on any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find returns the first active object in creation order, so a name such as
    /// Playagain, used on several result screens, resolves to whichever of them is active first.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static Vector3 Centre(string name)
    {
        // Uses the object's world position, so a parent's offset, such as level_screen sliding,
        // moves the clicked point.
        var rect = Find(name).GetComponent<GUITexture>().GetScreenRect();
        // Example: a 200 by 200 button at viewport (0.5, 0.5) on 1024 by 600 has rect (412, 200,
        // 200, 200), so the click lands at (512, 300).
        return new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel}, progress {PlayerData.getLevel()}");
        // Dumps every public static field of every type in the game's assembly; IsLiteral excludes
        // constants such as PlayerData.first_level, which are not state.
        foreach (var type in typeof(PlayerData).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
                Console.WriteLine($"{type.Name}.{field.Name} = {field.GetValue(null)}");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var line = o.name + " " + o.transform.position;
            var rotation = o.transform.rotation;
            // An unrotated object has x, y and z of zero (identity has w = 1), so the rotation is
            // printed only once something has turned.
            if (rotation.x != 0 || rotation.y != 0 || rotation.z != 0)
                line += " rotation " + rotation;
            if (o.GetComponent<GUITexture>() is GUITexture gui)
                line += $" texture {gui.texture?.name} rect {gui.GetScreenRect()}";
            if (o.GetComponent<TextMesh>() is TextMesh mesh)
                line += " text " + mesh.text;
            if (o.GetComponent<AudioSource>()?.clip is AudioClip clip)
                line += " clip " + clip.name;
            if (o.GetComponent<Rigidbody>() is Rigidbody body)
                line += " isKinematic " + body.isKinematic;
            if (o.GetComponent<Animation>() is Animation animation)
                line += " playing " + animation.playing;
            Console.WriteLine(line);
        }
    }

    static void Splash()
    {
        // Only builds DND when no active one is left from an earlier load of the splash.
        if (GameObject.Find("DND") == null)
            Script<DND>(Part("DND", null));
        Part("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        // The splash is sized to the screen as it is when the scene is built; a later screen
        // command does not resize it.
        var splash = Button("Splash_screen", null, 0.5f, 0.5f, "splash", Screen.width, Screen.height);
        // Next_Screen 2 is the level selection scene; the part splash fills the field named
        // Splash_screen.
        Script<SPlashScreen>(splash, splash, ("Next_Screen", 2), ("audio_clip", Clip("click")));
    }

    static void Loading()
    {
        var gui = Button("loading_gui_texture", null, 0.5f, 0.5f, "loading1", 200, 200);
        // The animation frames are the textures loading1 to loading8, in order.
        Script<Preloader>(gui, gui, ("playRate", 5f), ("texture", Enumerable.Range(1, 8).Select(i => Tex("loading" + i)).ToArray()));
    }

    /// <summary>
    /// Level selection: twenty level buttons, five a page, on level_screen; page p sits at x = p.
    /// </summary>
    static void LevelSelectionScreen()
    {
        var screen = Part("level_screen", null);
        var fill = new List<object> {
            Button("Back_Bttn", null, 0.1f, 0.9f, "back"), ("_BackBttn", Tex("back_pressed")),
            Button("Sound_Bttn", null, 0.9f, 0.9f, "sound_on"), ("Sound_on", Tex("sound_on")), ("Sound_off", Tex("sound_off")),
            ("Back_Screen", 0), ("audio_clip", Clip("click")), ("_level1", Tex("level1_glow")) };
        for (int n = 1; n <= 20; n++)
        {
            // Page (n - 1) / 5 is an integer and sets the whole-number part of x; the slot (n - 1)
            // % 5 adds 0.2 each. Level 7 sits at 1 + 0.1 + 0.2 = 1.3. Only level 1 starts
            // unlocked.
            fill.Add(Button("Level" + n, screen, (n - 1) / 5 + 0.1f + 0.2f * ((n - 1) % 5), 0.5f, n == 1 ? "level1" : "locked"));
            // Level n loads scene n + 2, so Level_1 is scene 3 and Level_20 scene 22, as
            // PlayerData.first_level expects.
            fill.Add(("Level_" + n, n + 2));
            if (n > 1)
                fill.AddRange(new object[] { ("_level" + n, Tex("level" + n)), ("_level" + n + "_glow", Tex("level" + n + "_glow")) });
        }
        Script<LevelSelection>(Part("menu", null, typeof(AudioSource)), fill.ToArray());
        Script<LevelSelectionslider>(Part("slider", null), screen, ("speed", 5f),
            Button("Right_gui", null, 0.95f, 0.2f, "right_bright"), ("Right_bright", Tex("right_bright")), ("Right_dull", Tex("right_dull")),
            Button("Left_gui", null, 0.05f, 0.2f, "left_bright"), ("Left_bright", Tex("left_bright")), ("Left_dull", Tex("left_dull")));
        var hi = Button("hi", null, 0.5f, 0.9f, "hi");
        Script<Test>(hi, hi, ("hello", Tex("hello")));
    }

    /// <summary>
    /// A level: the car and its parking spot, the truck with the box, the timer, the result screens, the
    /// controls, and the scenery. Scene 3 is the free drive; the others show their instructions first.
    /// </summary>
    static void Level()
    {
        var car = Part("PlayerVehical", null, typeof(Rigidbody), typeof(Collider));
        car.tag = "Player";
        Part("back", car, typeof(Collider), typeof(Vehival_back_colloision));
        foreach (var corner in new[] { typeof(Top_left), typeof(Top_right), typeof(Bottom_left), typeof(Bottom_right) })
            Part(corner.Name, null, typeof(Collider), corner);
        Part("Wall", null, typeof(Collider)).tag = "collision";
        Part("Ground", null, typeof(Collider)).tag = "Ground";
        Part("Boxarea", null, typeof(Collider)).tag = "Boxarea";

        var control = Part("control", null);
        var joystick = Button("joystick_area", control, 0, 0, "joystick_area", 310, 310);
        // Replaces the centred inset from Button so the joystick's rect starts at its anchor
        // corner.
        joystick.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 310, 310);
        Script<SteeringControl>(joystick, ("wheel", new Texture2D { name = "wheel" }));
        Script<Car_Controller>(joystick, ("joystickControl", joystick));
        GameObject Control(string name, string texture, MUIxAnchor anchorx, float xpercentage, MUIyAnchor anchory, float ypercentage)
        {
            // The button starts at the screen corner given by the anchors, and the UI script
            // receives the anchors and percentages.
            var button = Button(name, control, anchorx == MUIxAnchor.Right ? 1 : 0, anchory == MUIyAnchor.Bottom ? 1 : 0, texture, 240, 240);
            Script<UI>(button, ("anchorx", anchorx), ("xpercentage", xpercentage), ("anchory", anchory), ("ypercentage", ypercentage));
            return button;
        }
        var acc = Control("Acc", "acc", MUIxAnchor.Right, 0.15f, MUIyAnchor.Top, 0.05f);
        var levelselection = Control("levelselection", "levelselection", MUIxAnchor.Left, 0.05f, MUIyAnchor.Bottom, 0.25f);
        levelselection.AddComponent(typeof(AudioSource));
        // joystick_area_tran gets the joystick object, so Script hands on its component of the
        // field's type rather than the object itself.
        Script<TouchControl>(levelselection, acc, levelselection, joystick, ("joystick_area_tran", joystick),
            Control("brake", "brake", MUIxAnchor.Right, 0.3f, MUIyAnchor.Top, 0.05f),
            Control("gear", "forward", MUIxAnchor.Right, 0.15f, MUIyAnchor.Top, 0.3f),
            Control("camera_change", "camera", MUIxAnchor.Right, 0.15f, MUIyAnchor.Bottom, 0.25f),
            ("forward", Tex("forward")), ("reverse", Tex("reverse")), ("audio_clip", Clip("click")));

        var trolley = Part("BackTorolly", null);
        // The box is a child of the trolley, so it takes on the trolley's moves.
        Script<Dropbox>(Part("Box", trolley, typeof(Collider)), trolley, Button("DropboxBttn", control, 0.5f, 0.15f, "dropbox"));
        var level = Part("level", null);
        Script<DricetionalArrow_switch>(level, Part("DropBox", null), Part("parking", null));
        Script<LevelAudio>(level, ("bg_clip", Clip("background")), ("start_clip", Clip("start")), ("car_crash_clip", Clip("crash")));
        Script<Threading>(level);
        var timer = Part("Timer", null, typeof(TextMesh));
        Script<Timer>(timer, ("seconds", 60f));

        GameObject Result(string name) => Part(name, null, typeof(AudioSource));
        var click = ("audio_clip", Clip("click"));
        var win = Result("winscreen");
        Script<WinScreen>(win, click, Button("Playagain", win, 0.4f, 0.4f, "playagain"), Button("NextLevel", win, 0.6f, 0.4f, "nextlevel"));
        var lose = Result("losescreen");
        var timeup = Result("timeupscreen");
        // Lose and time-up screens get the same script and buttons; _levelselection 2 is the level
        // selection scene.
        foreach (var screen in new[] { lose, timeup })
            Script<LoseScreen>(screen, click, ("_levelselection", 2),
                Button("Playagain", screen, 0.4f, 0.4f, "playagain"), Button("Levelselection", screen, 0.6f, 0.4f, "levelselection"));
        var cong = Result("congscreen");
        Script<GameWin>(cong, click, Button("Playagain", cong, 0.5f, 0.4f, "playagain"));
        Script<Car_parked>(car, win, lose, timeup, cong, control, ("timer", timer), ("_Acc", acc));

        var instruction = Part("Instruction", null);
        // The instruction panel starts inactive, so GameObject.Find and the frame loop skip it and
        // its children.
        instruction.active = false;
        // Scene 3, level 1, gets the free-drive panel; every other level gets AutoHide with the
        // instructions.
        if (Application.loadedLevel == 3)
        {
            var panel = Part("FreeDrive", null);
            Script<FreeDvire>(level, panel, ("Control", control),
                Button("Accept_bttn", panel, 0.4f, 0.6f, "accept"), Button("Next_bttn", panel, 0.6f, 0.6f, "next"));
        }
        else
            Script<AutoHide>(level, instruction, control);

        Script<WindWheelrotation>(Part("windwheel", null), ("speed", 45f));
        var walker = Part("walker", null, typeof(Animation));
        walker.transform.position = new Vector3(20, 0, 0);
        // Only walk and safe can be played; Animation.Play of any other name returns false and
        // changes nothing.
        walker.GetComponent<Animation>().states.AddRange(new[] { "walk", "safe" }.Select(state => new AnimationState { name = state }));
        Script<Walk_animation>(walker, ("obj1", walker), ("obj2", car));
        Script<Animation_speed>(walker, ("animationSpeed", 1.5f));
    }

    static GameObject Part(string name, GameObject parent, params Type[] components)
    {
        // The new object sits at world origin; setting a parent keeps that world position, so its
        // local position becomes minus the parent's position until a caller sets it.
        var part = new GameObject(name);
        part.transform.parent = parent?.transform;
        foreach (var type in components)
            part.AddComponent(type);
        return part;
    }

    /// <summary>
    /// A GUITexture centred on the viewport point (x, y).
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x, float y, string texture, float width = 100, float height = 100)
    {
        var button = Part(name, parent, typeof(GUITexture));
        // Set after parenting, so x and y are relative to the parent.
        button.transform.localPosition = new Vector3(x, y, 0);
        var gui = button.GetComponent<GUITexture>();
        gui.texture = Tex(texture);
        // A negative half-size inset centres the rect on the point: 100 by 100 gives (-50, -50,
        // 100, 100).
        gui.pixelInset = new Rect(-width / 2, -height / 2, width, height);
        return button;
    }

    static Texture Tex(string name) => new Texture { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Adds the script and fills its fields: a part fills the field of its own name, and a (field, value)
    /// pair the field it names; a part given to a field of a component type hands on that component.
    /// </summary>
    static T Script<T>(GameObject owner, params object[] fill) where T : MonoBehaviour
    {
        var script = (T)owner.AddComponent(typeof(T));
        foreach (var item in fill)
        {
            // A (field, value) tuple is read through ITuple; anything else must be a GameObject,
            // which fills the field named like it. ("speed", 5f) sets speed, and the part Acc sets
            // the field Acc.
            var (name, value) = item is ITuple pair ? ((string)pair[0], pair[1]) : (((GameObject)item).name, item);
            // The name must match a public field of T exactly.
            var field = typeof(T).GetField(name);
            if (value is GameObject part && field.FieldType != typeof(GameObject))
                value = part.GetComponent(field.FieldType);
            field.SetValue(script, value);
        }
        return script;
    }
}
