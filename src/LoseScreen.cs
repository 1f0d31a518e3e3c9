/*
 * Playagain reloads the current scene and Levelselection loads the scene index held in
 * _levelselection. Each waits 0.5 s after the click and plays a click sound first when
 * LevelSelection.sound is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoseScreen : MonoBehaviour {

	public 	GUITexture Playagain;
	public GUITexture Levelselection;
	public int _levelselection;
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
				StartCoroutine(LoadGamePlay (0.5f));
			}
			if(Levelselection.HitTest(Input.mousePosition))
			{
                          //audio here  
           if(LevelSelection.sound) {
            audio.PlayOneShot(audio_clip);
            }
				StartCoroutine(LevelSelect (0.5f));
			}
		}
	}
	
   public   IEnumerator LoadGamePlay(float time){
	yield return new WaitForSeconds(time); 
   // Uses the current build index, so the same component works in any level scene.
   Application.LoadLevel(Application.loadedLevel);	
	}
	
	 public  IEnumerator LevelSelect(float time){
	yield return new WaitForSeconds(time); 
    Application.LoadLevel(_levelselection);	
	}

}
