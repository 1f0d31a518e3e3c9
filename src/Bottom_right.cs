/*
 * Sets Car_parked._rightbottom when an object named PlayerVehical enters this trigger, and clears
 * it when any other object enters.
 */
using System;
using UnityEngine;

[Serializable]
public class Bottom_right : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "PlayerVehical")
        {
            Car_parked._rightbottom = true;
        }
        else 
        {
            Car_parked._rightbottom = false;
        }
    }
}
