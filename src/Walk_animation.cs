/*
 * Plays "safe" while obj1 and obj2 are under 8 units apart, otherwise "walk".
 */
using UnityEngine;

[System.Serializable]
public class Walk_animation : MonoBehaviour {

	public Transform obj1,obj2;
	     void  Update (){
	     float distObjectHero = Vector3.Distance (obj1.position, obj2.position);
          if (distObjectHero <8)
		  {
				animation.Play("safe");
		  }else 	animation.Play("walk");

		}
}
