/*
 * Decides each frame whether parking is won, lost to a crash or lost to time, using the static
 * corner flags, _collision and Timer.timeup, and shows the matching screen. _lefttop is checked
 * first, so a win outranks a crash or a time-up. A win also updates the stored level through
 * PlayerData. Any result screen stops the car, camera, timer and controls.
 */
using System;
using UnityEngine;

[Serializable]
public class Car_parked : MonoBehaviour
{
    [NonSerialized]
    public static bool _lefttop;

    [NonSerialized]
    public static bool _leftbottom;

    [NonSerialized]
    public static bool _righttop;

    [NonSerialized]
    public static bool _rightbottom;

    public bool _collision;

    public GameObject winscreen;

    public GameObject losescreen;

    public GameObject timeupscreen;

    public GameObject congscreen;

    public GameObject control;

    public int last_level;

    public GameObject timer;

    /// <summary>
    /// Cleared while any result screen shows, and set again on frames when none does.
    /// </summary>
    [NonSerialized]
    public static bool cameracontrol = true;

    public GUITexture _Acc;

    public Car_parked()
    {
        // Build index compared with Application.loadedLevel; winning in that scene shows
        // congscreen instead of winscreen.
        last_level = 22;
    }

    /// <summary>
    /// Static flags outlive a scene load, so Awake clears them before any trigger in the new scene
    /// can fire.
    /// </summary>
    public virtual void Awake()
    {
        Input.multiTouchEnabled = true;
        _lefttop = false;
        _leftbottom = false;
        _righttop = false;
        _rightbottom = false;
    }

    public virtual void Start()
    {
        _collision = false;
        timer.active = true;
        losescreen.active = false;
        winscreen.active = false;
        timeupscreen.active = false;
        congscreen.active = false;
    }

    public virtual void Update()
    {
        if (_lefttop)
        {
            // A win needs _lefttop with no crash and no time-up; the kinematic rigidbody stops
            // physics from moving the parked car.
            if (!_collision && !Timer.timeup)
            {
                control.active = false;
                losescreen.active = false;
                timeupscreen.active = false;
                GetComponent<Rigidbody>().isKinematic = true;
                if (last_level == Application.loadedLevel)
                {
                    congscreen.active = true;
                    winscreen.active = false;
                }
                else 
                {
                    winscreen.active = true;
                    congscreen.active = false;
                }
                LevelManager.current_level = PlayerData.getLevelMode(Application.loadedLevel);
                // The stored level advances only when the level just won equals it, so replaying
                // an earlier level leaves progress unchanged.
                if (PlayerData.getLevel() == Application.loadedLevel)
                {
                    Debug.Log("Hi value ");
                    PlayerData.SetLevel(PlayerData.getCurrentLevel(PlayerData.getCurrentNextLevel(LevelManager.current_level)));
                }
            }
        }
        else if (_collision)
        {
            if (!Timer.timeup && !_lefttop)
            {
                control.active = false;
                losescreen.active = true;
                winscreen.active = false;
                timeupscreen.active = false;
            }
        }
        else if (Timer.timeup)
        {
            if (!_collision && !_lefttop)
            {
                control.active = false;
                losescreen.active = false;
                winscreen.active = false;
                timeupscreen.active = true;
            }
        }
        else 
        {
            losescreen.active = false;
            winscreen.active = false;
            timeupscreen.active = false;
        }
        // congscreen counts too, so a screen shown by the branches above stops input, camera and
        // timer in the same frame.
        if (losescreen.active || winscreen.active || timeupscreen.active || congscreen.active)
        {
            TouchControl.moveCar = 0;
            cameracontrol = false;
            timer.active = false;
            control.active = false;
        }
        else 
        {
            cameracontrol = true;
            timer.active = true;
        }
    }

    /// <summary>
    /// Only Start clears _collision, so after one hit the crash stands for the rest of the attempt.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "collision")
        {
            _collision = true;
        }
    }
}
