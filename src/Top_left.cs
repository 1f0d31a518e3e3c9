/*
 * Sets Car_parked._lefttop, which Car_parked treats as the win, when an object tagged Player or
 * named PlayerVehical enters this trigger; any other entering object clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class Top_left : MonoBehaviour
{
    public bool hello_test;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.name == "PlayerVehical")
        {
            Car_parked._lefttop = true;
            hello_test = true;
        }
        else 
        {
            Car_parked._lefttop = false;
        }
    }
}
