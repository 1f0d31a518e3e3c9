/*
 * Reads multi-touch on on-screen GUITextures and publishes the result in statics: moveCar is 1 on
 * the accelerator, -1 on the brake and 0 otherwise, and controle_active tells whether touches hit
 * a control. Lifting a finger on the gear button swaps its texture between forward and reverse.
 * Start sizes the joystick area by screen size.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchControl : MonoBehaviour
{
 
public GUITexture Acc;
public GUITexture brake;
public GUITexture gear;
public GUITexture camera_change;
public GUITexture levelselection;

public Texture forward;
public Texture reverse;

public GUITexture joystick_area;
 static public int  moveCar;
 static public bool handbrake;
 static public int  handbrake_value;
 static public bool controle_active;

public Transform joystick_area_tran;
            public AudioClip audio_clip;

void  Awake (){
		Input.multiTouchEnabled = true;	
	}
void  Start (){
			controle_active=false;
 			moveCar=0;
	
// The four size bands are tested in turn, and a later match overwrites an earlier one: 1024x768
// passes the second band (width below 1025) but then the third (height above 600), ending at
// 0.06/0.065. Screens above 1280x800 on both sides match none and keep the scene's values.
if(Screen.width>480 || Screen.height>320){
if(Screen.width<855 || Screen.height<481)
{
				Vector3 temp= joystick_area_tran.transform.position ;     
                temp.x = 0.09f;  
                joystick_area_tran.transform.position =temp;  
				Vector3 temp1= joystick_area_tran.transform.position ;     
                temp1.y = 0.09f;  
                joystick_area_tran.transform.position =temp1;  
							// pixelInset returns a Rect copy, so it is read, edited and written
							// back; this gives a 310x310 pixel area.
							Rect newInsets = joystick_area.pixelInset;
							newInsets.width = 310;
							joystick_area.pixelInset = newInsets;
							Rect newInsets1 = joystick_area.pixelInset;
							newInsets1.height = 310;
							joystick_area.pixelInset = newInsets1;
}
}

if(Screen.width>854 || Screen.height>480)
{
	if(Screen.width<1025 || Screen.height<601)
	{
				Vector3 temp= joystick_area_tran.transform.position ;     
                temp.x = 0.075f;  
                joystick_area_tran.transform.position =temp;  
				Vector3 temp1= joystick_area_tran.transform.position ;     
                temp1.y = 0.075f;  
                joystick_area_tran.transform.position =temp1;  
							Rect newInsets = joystick_area.pixelInset;
							newInsets.width = 310;
							joystick_area.pixelInset = newInsets;
							Rect newInsets1 = joystick_area.pixelInset;
							newInsets1.height = 310;
							joystick_area.pixelInset = newInsets1;
	}
}
	if(Screen.width>1024 || Screen.height>600)
	{
		if(Screen.width<1281 || Screen.height<801)
		{
				Vector3 temp= joystick_area_tran.transform.position ;     
                temp.x = 0.06f;  
                joystick_area_tran.transform.position =temp;  
				Vector3 temp1= joystick_area_tran.transform.position ;     
                temp1.y = 0.065f;  
                joystick_area_tran.transform.position =temp1;  
							Rect newInsets = joystick_area.pixelInset;
							newInsets.width = 310;
							joystick_area.pixelInset = newInsets;
							Rect newInsets1 = joystick_area.pixelInset;
							newInsets1.height = 310;
							joystick_area.pixelInset = newInsets1;
		}
    }
     // Small screens, either side at or below 480x320, are tested last and so take precedence,
     // with a 180-pixel area.
     if(Screen.width<481 || Screen.height<321)
{
				Vector3 temp= joystick_area_tran.transform.position ;     
                temp.x = 0.15f;  
                joystick_area_tran.transform.position =temp;  
				Vector3 temp1= joystick_area_tran.transform.position ;     
                temp1.y = 0.11f;  
                joystick_area_tran.transform.position =temp1;  
							Rect newInsets = joystick_area.pixelInset;
							newInsets.width = 180;
							joystick_area.pixelInset = newInsets;
							Rect newInsets1 = joystick_area.pixelInset;
							newInsets1.height = 180;
							joystick_area.pixelInset = newInsets1;
}	
}
void  Update (){
		if(Input.GetMouseButtonDown(0))
		if(levelselection.HitTest(Input.mousePosition)){
              if(LevelSelection.sound) { 
             audio.PlayOneShot(audio_clip);
              }
				StartCoroutine(LoadGamePlay (0.5f));
			}
		// moveCar is decided afresh each frame, so a finger that slides off a pedal stops it.
		moveCar=0;
	    for(int i=0; i<Input.touchCount; i++)
		{
        	Touch touch = Input.GetTouch(i);
			// The gear toggles on finger lift, so one tap flips it once rather than on every frame
			// the finger stays down.
			if(touch.phase == TouchPhase.Ended)
				if(gear.GetScreenRect().Contains(touch.position)){
					                    // Textures are compared by name to tell which gear is
					                    // shown.
					                    if(gear.guiTexture.texture.name.Equals(forward.name)){
							    gear.guiTexture.texture=reverse;
		                                   }else{
							    gear.guiTexture.texture=forward;
					   }
                }
if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved){
		if(Acc.GetScreenRect().Contains(touch.position)){
		controle_active=true;
		moveCar=1;
		if(gear.guiTexture.texture.name.Equals(forward.name)){
		
		}
    }
		if(brake.GetScreenRect().Contains(touch.position)){
		moveCar=-1;
		}
}else {  
     // Within one frame, later touches overwrite moveCar, and a touch in any other phase, such as
     // Ended, sets it back to 0.
     moveCar=0;
	handbrake=false;
}
			
			// controle_active goes true while any held touch lies on one of the six controls.
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved){
		if(Acc.GetScreenRect().Contains(touch.position) ||
		brake.GetScreenRect().Contains(touch.position) ||
		gear.GetScreenRect().Contains(touch.position) ||
		joystick_area.GetScreenRect().Contains(touch.position) ||
		camera_change.GetScreenRect().Contains(touch.position) ||
		levelselection.GetScreenRect().Contains(touch.position) )
		
		controle_active=true;
		
		// A fresh touch landing outside all six controls clears it; a held touch off the controls
		// leaves it unchanged.
		if(touch.phase == TouchPhase.Began)
		if(!Acc.GetScreenRect().Contains(touch.position))
		if(!brake.GetScreenRect().Contains(touch.position))
		if(!gear.GetScreenRect().Contains(touch.position))
		if(!joystick_area.GetScreenRect().Contains(touch.position))
		if(!camera_change.GetScreenRect().Contains(touch.position))
		if(!levelselection.GetScreenRect().Contains(touch.position))
		controle_active=false;
		}
		}
	}
	
/// <summary>
/// Loads scene 2 after the given delay; the button passes 0.5 s.
/// </summary>
public IEnumerator LoadGamePlay(float time){

	yield return new WaitForSeconds(time); 
	Application.LoadLevel(2);	
	}
}
