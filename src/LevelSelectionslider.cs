/*
 * Slides the level-select panel between four screens when the left or right arrow is clicked. A
 * click sets a one-shot flag, which Update turns into a one-step change of level_mode saved
 * through PlayerData.SetLevelScreenID. It also sets a lasting move flag, which eases
 * level_screen's x toward that screen's position on every later frame. The arrow for the direction
 * just moved dims when the panel reaches the end screen.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectionslider : MonoBehaviour
{
    /// <summary>
    /// One-shot request set by MouseClick and cleared in the same frame once level_mode has
    /// stepped.
    /// </summary>
    public bool is_right;

    public bool is_left;

    public screen_mode level_mode;

    public GUITexture Right_gui;

    public GUITexture Left_gui;

    public Texture Right_bright;

    public Texture Left_bright;

    public Texture Right_dull;

    public Texture Left_dull;

    /// <summary>
    /// Stays set until the opposite arrow is clicked, so the panel keeps easing toward the target
    /// each frame.
    /// </summary>
    public bool move_right;

    public bool move_left;

    /// <summary>
    /// X positions of the four screens: 0 as the float default, then -1, -2 and -3 from the
    /// constructor.
    /// </summary>
    private float screen1_position;

    private float screen2_position;

    private float screen3_position;

    private float screen4_position;

    public Transform level_screen;

    public float speed;

    public LevelSelectionslider()
    {
        screen2_position = -1;
        screen3_position = -2;
        screen4_position = -3;
    }

    public virtual void Start()
    {
        // Every load of this scene starts on screen1 and stores it, whatever screen was saved
        // before.
        level_mode = screen_mode.screen1;
        PlayerData.SetLevelScreenID(level_mode);
    }

    public virtual void Update()
    {
        MouseClick();
        if (is_right)
        {
            level_mode = RightMovement(level_mode);
            PlayerData.SetLevelScreenID(level_mode);
            // is_right is true here, so the toggle clears it and each click moves one screen only.
            is_right = !is_right;
        }
        if (is_left)
        {
            level_mode = LeftMovement(level_mode);
            PlayerData.SetLevelScreenID(level_mode);
            is_left = !is_left;
        }
        if (move_right)
        {
            // Lerp covers a fixed share of the remaining distance each frame. With speed 5 and
            // 0.02 s, t is 0.1, so x goes 0 → -0.1 → -0.19 toward -1.
            MoveToNext(level_screen.position, GetCurrentPosition(level_mode));
        }
        // Dims only when the last move was rightward and ended on screen4; otherwise the right
        // arrow is bright.
        if (move_right && level_mode == screen_mode.screen4)
        {
            Right_gui.texture = Right_dull;
        }
        else
        {
            Right_gui.texture = Right_bright;
        }
        if (move_left && level_mode == screen_mode.screen1)
        {
            Left_gui.texture = Left_dull;
        }
        else
        {
            Left_gui.texture = Left_bright;
        }
        if (move_left)
        {
            MoveToNext(level_screen.position, GetCurrentPosition(level_mode));
        }
    }

    public virtual void MouseClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Both arrows are tested, so if one press hits both, the later left test wins.
            if (Right_gui.HitTest(Input.mousePosition))
            {
                is_right = true;
                is_left = false;
                move_right = true;
                move_left = false;
            }
            if (Left_gui.HitTest(Input.mousePosition))
            {
                is_left = true;
                is_right = false;
                move_left = true;
                move_right = false;
            }
        }
    }

    public virtual screen_mode RightMovement(screen_mode currentScreen)
    {
        screen_mode nextScreen;
        if (currentScreen == screen_mode.screen1)
        {
            nextScreen = screen_mode.screen2;
        }
        else if (currentScreen == screen_mode.screen2)
        {
            nextScreen = screen_mode.screen3;
        }
        else if (currentScreen == screen_mode.screen3)
        {
            nextScreen = screen_mode.screen4;
        }
        else if (currentScreen == screen_mode.screen4)
        {
            // screen4 maps to itself, so clicking right at the end keeps the mode.
            nextScreen = screen_mode.screen4;
        }
        else
        {
            Debug.Log("Error");
            // Any value outside the four screens falls back to the enum's zero value.
            nextScreen = default(screen_mode);
        }
        return nextScreen;
    }

    public virtual screen_mode LeftMovement(screen_mode currentScreen)
    {
        screen_mode nextScreen;
        if (currentScreen == screen_mode.screen4)
        {
            nextScreen = screen_mode.screen3;
        }
        else if (currentScreen == screen_mode.screen3)
        {
            nextScreen = screen_mode.screen2;
        }
        else if (currentScreen == screen_mode.screen2)
        {
            nextScreen = screen_mode.screen1;
        }
        else if (currentScreen == screen_mode.screen1)
        {
            nextScreen = screen_mode.screen1;
        }
        else
        {
            Debug.Log("Error");
            nextScreen = default(screen_mode);
        }
        return nextScreen;
    }

    public virtual float GetCurrentPosition(screen_mode currentScreen)
    {
        if (currentScreen == screen_mode.screen1)
        {
            return screen1_position;
        }
        else
        {
            if (currentScreen == screen_mode.screen2)
            {
                return screen2_position;
            }
            else
            {
                if (currentScreen == screen_mode.screen3)
                {
                    return screen3_position;
                }
                else
                {
                    if (currentScreen == screen_mode.screen4)
                    {
                        return screen4_position;
                    }
                    else
                    {
                        // Unknown modes map to 0, the same x as screen1.
                        return 0;
                    }
                }
            }
        }
    }

    public virtual void MoveToNext(Vector3 from, float to)
    {
        // Lerp clamps t to 0..1, so once speed × smoothDeltaTime reaches 1 the panel jumps
        // straight to the target.
        float newX = Mathf.Lerp(from.x, to, speed * Time.smoothDeltaTime);
        Vector3 position = level_screen.position;
        position.x = newX;
        level_screen.position = position;
    }
}
