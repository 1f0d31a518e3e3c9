/*
 * Builds the level-select menu. Start unlocks level buttons from the stored progress, and Update
 * hit-tests mouse clicks against the buttons each frame. A button from Level2 to Level20 can be
 * selected only while it shows its unlocked _levelN texture, which Start assigns. A click plays
 * the click sound if sound is on, switches the button to its pressed texture and starts a
 * coroutine. That coroutine waits, stores the target scene in Preloader.level_int and loads the
 * preloader scene, which later loads that target. The back button takes the same path, and the
 * sound button flips the static sound flag.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Hit-tested without any texture check, so the first level can be selected whatever the stored
    /// progress.
    /// </summary>
    public GUITexture Level1;

    /// <summary>
    /// Pressed texture for Level1; the other buttons use their _levelN_glow texture for this.
    /// </summary>
    public Texture _level1;

    /// <summary>
    /// Level2 to Level20 keep the texture they start with until Start assigns the matching _levelN
    /// texture to unlock them.
    /// </summary>
    public GUITexture Level2;

    public GUITexture Level3;

    public GUITexture Level4;

    public GUITexture Level5;

    public GUITexture Level6;

    public GUITexture Level7;

    public GUITexture Level8;

    public GUITexture Level9;

    public GUITexture Level10;

    public GUITexture Level11;

    public GUITexture Level12;

    public GUITexture Level13;

    public GUITexture Level14;

    public GUITexture Level15;

    public GUITexture Level16;

    public GUITexture Level17;

    public GUITexture Level18;

    public GUITexture Level19;

    public GUITexture Level20;

    /// <summary>
    /// Unlocked textures for Level2 to Level20; Update compares a button's texture against these by
    /// reference to decide whether it can be clicked.
    /// </summary>
    public Texture _level2;

    public Texture _level3;

    public Texture _level4;

    public Texture _level5;

    public Texture _level6;

    public Texture _level7;

    public Texture _level8;

    public Texture _level9;

    public Texture _level10;

    public Texture _level11;

    public Texture _level12;

    public Texture _level13;

    public Texture _level14;

    public Texture _level15;

    public Texture _level16;

    public Texture _level17;

    public Texture _level18;

    public Texture _level19;

    public Texture _level20;

    /// <summary>
    /// Pressed textures; once one is set, that button's unlocked-texture check fails, so later
    /// clicks on it start no second load.
    /// </summary>
    public Texture _level2_glow;

    public Texture _level3_glow;

    public Texture _level4_glow;

    public Texture _level5_glow;

    public Texture _level6_glow;

    public Texture _level7_glow;

    public Texture _level8_glow;

    public Texture _level9_glow;

    public Texture _level10_glow;

    public Texture _level11_glow;

    public Texture _level12_glow;

    public Texture _level13_glow;

    public Texture _level14_glow;

    public Texture _level15_glow;

    public Texture _level16_glow;

    public Texture _level17_glow;

    public Texture _level18_glow;

    public Texture _level19_glow;

    public Texture _level20_glow;

    /// <summary>
    /// Back button; it needs no unlock and loads the scene whose index is in Back_Screen.
    /// </summary>
    public GUITexture Back_Bttn;

    public Texture _BackBttn;

    /// <summary>
    /// Its texture is set from sound at the end of every Update, so any texture assigned elsewhere
    /// is replaced on the next frame.
    /// </summary>
    public GUITexture Sound_Bttn;

    public Texture Sound_on;

    public Texture Sound_off;

    /// <summary>
    /// Static click-sound switch; Awake sets it true, so the sound is on again whenever this scene
    /// loads.
    /// </summary>
    [NonSerialized]
    public static bool sound;

    /// <summary>
    /// Scene build index that the back button hands to the preloader.
    /// </summary>
    public int Back_Screen;

    /// <summary>
    /// Scene build indices for the twenty level buttons; each reaches Application.LoadLevel only
    /// through Preloader.level_int.
    /// </summary>
    public int Level_1;

    public int Level_2;

    public int Level_3;

    public int Level_4;

    public int Level_5;

    public int Level_6;

    public int Level_7;

    public int Level_8;

    public int Level_9;

    public int Level_10;

    public int Level_11;

    public int Level_12;

    public int Level_13;

    public int Level_14;

    public int Level_15;

    public int Level_16;

    public int Level_17;

    public int Level_18;

    public int Level_19;

    public int Level_20;

    /// <summary>
    /// Click sound, played through the AudioSource on this GameObject before each load starts.
    /// </summary>
    public AudioClip audio_clip;

    /// <summary>
    /// Runs before Start and Update, so Sound_Bttn shows the on texture from the first frame.
    /// </summary>
    public virtual void Awake()
    {
        sound = true;
        Sound_Bttn.texture = Sound_on;
    }

    public virtual void Start()
    {
        Debug.Log("LEVEL COUNT " + PlayerData.getLevel());
        // A stored level of 0 is treated as no progress: LEVEL.ONE is selected and
        // PlayerData.first_level is stored, and every button but Level1 stays locked.
        if (PlayerData.getLevel() == 0)
        {
            LevelManager.current_level = LEVEL.ONE;
            PlayerData.SetLevel(PlayerData.first_level);
        }
        else 
        {
            // Any other stored value k unlocks button Level(k−2) and every earlier one. For
            // example, stored 6 runs i = 4, 5, 6 and unlocks Level2, Level3 and Level4, while
            // stored 3 or less unlocks none.
            int level_count = PlayerData.getLevel();
            Debug.Log("COUNT " + level_count);
            // Only i from 4 to 22 matches a case, so a stored value above 22 unlocks Level20 and
            // nothing more.
            for (int i = 4; i <= level_count; i++)
            {
                // Each matching step unlocks one button by giving it its _levelN texture, the
                // state Update checks before it accepts a click.
                if (i == 4)
                    Level2.texture = _level2;
                if (i == 5)
                    Level3.texture = _level3;
                if (i == 6)
                    Level4.texture = _level4;
                if (i == 7)
                    Level5.texture = _level5;
                if (i == 8)
                    Level6.texture = _level6;
                if (i == 9)
                    Level7.texture = _level7;
                if (i == 10)
                    Level8.texture = _level8;
                if (i == 11)
                    Level9.texture = _level9;
                if (i == 12)
                    Level10.texture = _level10;
                if (i == 13)
                    Level11.texture = _level11;
                if (i == 14)
                    Level12.texture = _level12;
                if (i == 15)
                    Level13.texture = _level13;
                if (i == 16)
                    Level14.texture = _level14;
                if (i == 17)
                    Level15.texture = _level15;
                if (i == 18)
                    Level16.texture = _level16;
                if (i == 19)
                    Level17.texture = _level17;
                if (i == 20)
                    Level18.texture = _level18;
                if (i == 21)
                    Level19.texture = _level19;
                // The last case, reached once the stored value is 22 or more, unlocks Level20.
                if (i == 22)
                    Level20.texture = _level20;
            }
        }
    }

    /// <summary>
    /// Each press is tested against every button in turn, so one press acts on each button whose
    /// rectangle contains the mouse position.
    /// </summary>
    public virtual void Update()
    {
        // GetMouseButtonDown(0) is true only on the frame the primary button goes down, so holding
        // it does not repeat the action.
        if (Input.GetMouseButtonDown(0))
        {
            // HitTest takes the screen-space position that Input.mousePosition reports.
            if (Level1.HitTest(Input.mousePosition))
            {
                //play sounud
                if (sound)
                {
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                }
                // Level1 switches to _level1 as its pressed look; with no texture check in front
                // of it, each click on it starts LoadGamePlay.
                Level1.texture = _level1;
                // The 0.5 second delay leaves time for the click sound and pressed texture before
                // the preloader scene replaces this one.
                StartCoroutine(LoadGamePlay(0.5f));
            }

            // The reference comparison is the lock: Level2 responds only after Start has given it
            // _level2, that is, from stored level 4.
            if (Level2.texture == _level2)
            {
                if (Level2.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    // Switching to the glow texture makes the check above fail on later frames, so
                    // this load starts only once.
                    Level2.texture = _level2_glow;
                    StartCoroutine(LoadLevel2(0.5f));
                }
            }

            // Level3 unlocks from stored level 5.
            if (Level3.texture == _level3)
            {
                if (Level3.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level3.texture = _level3_glow;
                    StartCoroutine(LoadLevel3(0.5f));
                }
            }
            // Level4 unlocks from stored level 6. Each button from here on follows the Level2
            // pattern with its own textures, coroutine and stored-level threshold.
            if (Level4.texture == _level4)
            {
                if (Level4.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level4.texture = _level4_glow;
                    StartCoroutine(LoadLevel4(0.5f));
                }
            }
            // Level5 unlocks from stored level 7.
            if (Level5.texture == _level5)
            {
                if (Level5.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level5.texture = _level5_glow;
                    StartCoroutine(LoadLevel5(0.5f));
                }
            }
            // Level6 unlocks from stored level 8.
            if (Level6.texture == _level6)
            {
                if (Level6.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level6.texture = _level6_glow;
                    StartCoroutine(LoadLevel6(0.5f));
                }
            }
            // Level7 unlocks from stored level 9.
            if (Level7.texture == _level7)
            {
                if (Level7.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level7.texture = _level7_glow;
                    StartCoroutine(LoadLevel7(0.5f));
                }
            }
            // Level8 unlocks from stored level 10.
            if (Level8.texture == _level8)
            {
                if (Level8.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level8.texture = _level8_glow;
                    StartCoroutine(LoadLevel8(0.5f));
                }
            }
            // Level9 unlocks from stored level 11.
            if (Level9.texture == _level9)
            {
                if (Level9.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level9.texture = _level9_glow;
                    StartCoroutine(LoadLevel9(0.5f));
                }
            }
            // Level10 unlocks from stored level 12.
            if (Level10.texture == _level10)
            {
                if (Level10.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level10.texture = _level10_glow;
                    StartCoroutine(LoadLevel10(0.5f));
                }
            }
            if (Level11.texture == _level11)
            {
                if (Level11.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level11.texture = _level11_glow;
                    StartCoroutine(LoadLevel11(0.5f));
                }
            }
            // Level12 unlocks from stored level 14.
            if (Level12.texture == _level12)
            {
                if (Level12.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level12.texture = _level12_glow;
                    StartCoroutine(LoadLevel12(0.5f));
                }
            }
            if (Level13.texture == _level13)
            {
                if (Level13.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level13.texture = _level13_glow;
                    StartCoroutine(LoadLevel13(0.5f));
                }
            }
            // Level14 unlocks from stored level 16.
            if (Level14.texture == _level14)
            {
                if (Level14.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level14.texture = _level14_glow;
                    StartCoroutine(LoadLevel14(0.5f));
                }
            }
            if (Level15.texture == _level15)
            {
                if (Level15.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level15.texture = _level15_glow;
                    StartCoroutine(LoadLevel15(0.5f));
                }
            }
            // Level16 unlocks from stored level 18.
            if (Level16.texture == _level16)
            {
                if (Level16.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level16.texture = _level16_glow;
                    StartCoroutine(LoadLevel16(0.5f));
                }
            }
            if (Level17.texture == _level17)
            {
                if (Level17.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level17.texture = _level17_glow;
                    StartCoroutine(LoadLevel17(0.5f));
                }
            }
            // Level18 unlocks from stored level 20.
            if (Level18.texture == _level18)
            {
                if (Level18.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level18.texture = _level18_glow;
                    StartCoroutine(LoadLevel18(0.5f));
                }
            }
            if (Level19.texture == _level19)
            {
                if (Level19.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level19.texture = _level19_glow;
                    StartCoroutine(LoadLevel19(0.5f));
                }
            }
            // Level20 unlocks from stored level 22, the highest threshold Start checks.
            if (Level20.texture == _level20)
            {
                if (Level20.HitTest(Input.mousePosition))
                {
                    //play sounud
                    if (sound)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audio_clip);
                    }
                    Level20.texture = _level20_glow;
                    StartCoroutine(LoadLevel20(0.5f));
                }
            }
        }
        // A second test of the same press handles the menu buttons, separately from the level
        // buttons above.
        if (Input.GetMouseButtonDown(0))
        {
            // Back needs no unlock; it uses _BackBttn as its pressed texture and leaves through
            // BackLevel after the delay.
            if (Back_Bttn.HitTest(Input.mousePosition))
            {
                //play sounud
                if (sound)
                {
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                }
                Back_Bttn.texture = _BackBttn;
                StartCoroutine(BackLevel(0.5f));
            }
            // A click flips sound at once and plays no click sound, unlike the other buttons.
            if (Sound_Bttn.HitTest(Input.mousePosition))
            {
                sound = !sound;
            }
        }
        // Refreshing the texture every frame keeps Sound_Bttn matching sound after Awake and after
        // each toggle.
        if (sound)
        {
            Sound_Bttn.texture = Sound_on;
        }
        if (!sound)
        {
            Sound_Bttn.texture = Sound_off;
        }
    }

    /// <summary>
    /// Level_1 is written to Preloader.level_int before the preloader scene loads, because the
    /// preloader reads that static to choose the scene it finally loads.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadGamePlay(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_1;
        // Preloader.perloader_int is the build index of the loading scene, not of the level
        // itself.
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Same path as the level coroutines, with Back_Screen as the destination.
    /// </summary>
    public virtual System.Collections.IEnumerator BackLevel(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Back_Screen;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Reached only from a click on an unlocked Level2; loads scene Level_2 through the preloader
    /// after the delay.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadLevel2(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_2;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel3(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_3;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel4(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_4;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel5(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_5;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel6(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_6;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel7(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_7;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel8(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_8;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel9(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_9;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Reached only from an unlocked Level10 click; hands Level_10 to the preloader.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadLevel10(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_10;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel11(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_11;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel12(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_12;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel13(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_13;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel14(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_14;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Reached only from an unlocked Level15 click; hands Level_15 to the preloader.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadLevel15(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_15;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel16(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_16;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel17(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_17;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel18(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_18;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual System.Collections.IEnumerator LoadLevel19(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_19;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Reached only from an unlocked Level20 click; hands Level_20 to the preloader.
    /// </summary>
    public virtual System.Collections.IEnumerator LoadLevel20(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_20;
        Application.LoadLevel(Preloader.perloader_int);
    }
}
