/*
 * Every frame, sets each animation state on this object to animationSpeed.
 */
using UnityEngine;

[System.Serializable]
public class Animation_speed : MonoBehaviour {

  public float animationSpeed =1.0F;

  void  Update (){

      foreach (AnimationState state in animation)
      {
        state.speed = animationSpeed;
      }
      

    }

}
