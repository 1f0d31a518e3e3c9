using UnityEngine;

/// <summary>
/// The level being played, set by LevelSelection, Car_parked and FreeDvire.
/// </summary>
public class LevelManager
{
    public static LEVEL current_level;
}
