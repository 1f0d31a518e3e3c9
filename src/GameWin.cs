/*
 * A click on Playagain plays a sound if LevelSelection.sound is set, then loads scene 0 after half
 * a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameWin : MonoBehaviour {

public 	GUITexture Playagain;
	
   public AudioClip audio_clip;

    void  Update (){
	if(Input.GetMouseButtonDown(0))
		{
			if(Playagain.HitTest(Input.mousePosition))
			{
                              //audio here    
            if(LevelSelection.sound) {
            audio.PlayOneShot(audio_clip);
            }                      
				// The wait runs in a coroutine, so Update keeps returning while the delay passes.
				StartCoroutine(LoadGamePlay (0.5f));
			}
		}
	}
	
   public   IEnumerator LoadGamePlay(float time){
	yield return new WaitForSeconds(time); 
   Application.LoadLevel(0);	
	}
}
