/*
 * Each physics step copies the SteeringControl x value from joystickControl into the static
 * steerangle.
 */
using System;
using UnityEngine;

[Serializable]
public class Car_Controller : MonoBehaviour
{
    public GUITexture joystickControl;

    [NonSerialized]
    public static float steerangle;

    public virtual void FixedUpdate()
    {
        steerangle = ((SteeringControl)joystickControl.GetComponent(typeof(SteeringControl))).x;
    }
}
