using System;
using UnityEngine;

/// <summary>
/// Corner trigger for the parking spot. Sets the shared bottom-left flag when an object tagged
/// Player enters.
/// </summary>
[Serializable]
public class Bottom_left : MonoBehaviour
{
    public bool hi;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Car_parked._leftbottom = true;
            hi = true;
        }
        else 
        {
            // Any other object entering clears the flag, even if the car is still inside.
            Car_parked._leftbottom = false;
        }
    }
}
