using UnityEngine;

/// <summary>
/// The four pages of the level-selection screen, in order.
/// </summary>
public enum screen_mode { screen1, screen2, screen3, screen4 }
