/*
 * Two three-level settings enums, quality and resolution, each starting at Low.
 */
using UnityEngine;

public enum DofQualitySetting { Low, Medium, High };
public enum DofResolutionSetting { Low, Normal, High };
