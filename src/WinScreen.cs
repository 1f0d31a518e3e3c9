/*
 * Playagain reloads the current scene, and NextLevel loads the next build index. Each waits 0.5 s
 * and plays a click sound first when LevelSelection.sound is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WinScreen : MonoBehaviour {

public		GUITexture Playagain;
public    GUITexture NextLevel;
public    int level;
    public AudioClip audio_clip;
	// Use this for initialization
	void  Start () {
	// level is captured at start, so NextLevel goes to the current index plus one, e.g. from scene
	// 5 to 6, not to a fixed scene.
	level = Application.loadedLevel;
	
	}
	
	// Update is called once per frame
	void  Update () {
	if(Input.GetMouseButtonDown(0))
		{
			if(Playagain.HitTest(Input.mousePosition))
			{
				//audio here
            if(LevelSelection.sound)   {      
            audio.PlayOneShot(audio_clip);
            }
				StartCoroutine(LoadGamePlay (0.5f));
			}
			if(NextLevel.HitTest(Input.mousePosition))
			{
                      //audio here  
            
             if(LevelSelection.sound) {
            audio.PlayOneShot(audio_clip);
              }
             StartCoroutine(NextLevelSelect (0.5f));
			}
		}
	}
	
    public  IEnumerator LoadGamePlay(float time){
	yield return new WaitForSeconds(time); 
    Application.LoadLevel(Application.loadedLevel);	
	}
	public   IEnumerator NextLevelSelect(float time){
	yield return new WaitForSeconds(time);
	Application.LoadLevel(level+1);	
	}
}
