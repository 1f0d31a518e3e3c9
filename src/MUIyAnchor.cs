using UnityEngine;

/// <summary>
/// The edge that a vertical UI offset is measured from.
/// </summary>
public enum MUIyAnchor { Top, Bottom }
