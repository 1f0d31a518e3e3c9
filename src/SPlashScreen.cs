/*
 * Adds an AudioSource to the main camera at start. A click on the splash texture plays the clip
 * and, after 0.5 s, stores Next_Screen in Preloader.level_int before loading the scene at
 * Preloader.perloader_int.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SPlashScreen : MonoBehaviour {
public GUITexture Splash_screen;

public  int Next_Screen;

  public   AudioSource audio_source;
	 public AudioClip audio_clip;
	void Awake(){
	}
	void  Start (){
	audio_source = (AudioSource) Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
	audio_source.clip=audio_clip;
	audio_source.playOnAwake=false;
	}
	
	
	// Update is called once per frame
	void  Update (){
		if(Input.GetMouseButtonDown(0))
			if(Splash_screen.HitTest(Input.mousePosition))
			{
			
			   audio_source.PlayOneShot(audio_clip);
				
				StartCoroutine(LoadGamePlay (0.5f));
			}
		}

		
	 public IEnumerator LoadGamePlay(float time){
	yield return new WaitForSeconds(time); 
	Preloader.level_int=Next_Screen;
 	Application.LoadLevel(Preloader.perloader_int);	
	}
	
}
