using UnityEngine;

/// <summary>
/// Saved progress. The level count is the scene index of the newest open level (3 is level 1, 22 is
/// level 20), or 0 when nothing is saved.
/// </summary>
public static class PlayerData
{
    /// <summary>
    /// Scene index of level 1. The level scenes follow it in order.
    /// </summary>
    public const int first_level = 3;

    public static int getLevel()
    {
        return PlayerPrefs.GetInt("level", 0);
    }

    public static void SetLevel(int level)
    {
        PlayerPrefs.SetInt("level", level);
    }

    public static LEVEL getLevelMode(int scene)
    {
        return (LEVEL)(scene - first_level);
    }

    /// <summary>
    /// The level after the given one. The last level stays the last.
    /// </summary>
    public static LEVEL getCurrentNextLevel(LEVEL level)
    {
        return level == LEVEL.TWENTY ? LEVEL.TWENTY : level + 1;
    }

    public static int getCurrentLevel(LEVEL level)
    {
        return (int)level + first_level;
    }

    public static void SetLevelScreenID(screen_mode screen)
    {
        PlayerPrefs.SetInt("level_screen", (int)screen);
    }
}
