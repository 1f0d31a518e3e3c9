/*
 * Two color correction modes, Simple and Advanced, numbered 0 and 1.
 */
using UnityEngine;

public enum ColorCorrectionMode
{
	Simple = 0,
	Advanced = 1
}
