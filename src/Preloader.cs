using System;
using UnityEngine;

/// <summary>
/// Loading scene: loops a frame animation and, after three loops, loads the scene stored in
/// level_int once it is fully streamed.
/// </summary>
[Serializable]
public class Preloader : MonoBehaviour
{
    public GUITexture loading_gui_texture;

    public float process_count;

    /// <summary>
    /// Scene index of this loading scene itself. Other scripts load it first and set level_int just
    /// before doing so.
    /// </summary>
    [NonSerialized]
    public static int perloader_int = 23;

    [NonSerialized]
    public static int level_int;

    public float percentageLoaded;

    public float playRate;

    public float framePointer;

    public float timer;

    public Texture[] texture;

    public virtual void Start()
    {
        process_count = 0;
    }

    public virtual void Update()
    {
        TextureAnimation();
    }

    public virtual void TextureAnimation()
    {
        // timer counts frames, not seconds, so playRate is a number of frames per animation step.
        timer += 1;
        if (timer < playRate || framePointer >= texture.Length)
        {
            return;
        }
        loading_gui_texture.texture = texture[(int)framePointer];
        framePointer += 1;
        // The cycle wraps once the last texture in the array has been shown.
        if (framePointer == texture.Length)
        {
            process_count += 1;
            // The load is checked from the third wrap on, so a scene that is not fully streamed then
            // is loaded on a later wrap.
            if (process_count >= 3)
            {
                if (Application.GetStreamProgressForLevel(level_int) == 1)
                {
                    Application.LoadLevel(level_int);
                }
                else 
                {
                    percentageLoaded = Application.GetStreamProgressForLevel(level_int) * 100;
                }
            }
            framePointer = 0;
        }
        timer = 0;
    }
}
