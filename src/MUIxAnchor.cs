using UnityEngine;

/// <summary>
/// The edge that a horizontal UI offset is measured from.
/// </summary>
public enum MUIxAnchor { Left, Right }
