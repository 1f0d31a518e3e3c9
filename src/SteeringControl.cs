/*
 * Draws a steering wheel that one finger turns: the touch's angle around the wheel centre is
 * tracked frame to frame, and each step is added to finalangle, clamped to ±360. When the finger
 * leaves the area or lifts, returning eases finalangle back to 0 at 250 degrees per second. OnGUI
 * draws the texture rotated by finalangle and sets x = finalangle/360, so full lock reads -1 or 1.
 */
using UnityEngine;
using System;

[Serializable]
public class SteeringControl : MonoBehaviour
{
	public  Texture2D wheel;
	public  Rect rect;
	public  Rect touchrect;
	public  Vector2 pivotpoint;
	
	 public Vector2 tpos1;
	 public Vector2 tpos2;
	
	 public float finalangle;
     public float angletpos1;
	 public float angletpos1final;
     public float angletpos2;
	 public float angletpos2final;
	 public float angletpos3final;
     public bool returning;
	 public float factor=1;
	 public int fingerid=-1;
	 public float x;
	void  Start (){
	}
	void Awake() 
	{
		Input.multiTouchEnabled = true;

int width = Screen.width;
int height = Screen.height;
		
		// Screens above 480x320 on either side get a 280-pixel wheel; the next test overrides this
		// when either side is at or below 480x320, e.g. 800x320 gets the small wheel.
		if (width > 480 || height > 320)
		{
		rect = new Rect(20 , Screen.height - 300, 280, 280);
		touchrect = new Rect(10 , Screen.height - 315, 300, 300);
		}
		if (width < 481 || height < 321)
		{
		rect = new Rect(20 , Screen.height - 165, 160, 160);
		touchrect = new Rect(15 , Screen.height - 175, 175, 175);
		}
	}
	
	void  Update (){
		pivotpoint = new Vector2(rect.x + rect.width/2, rect.y + rect.height/2);

		if(returning) finalangle = Mathf.MoveTowards(finalangle, 0, Time.deltaTime*250);
		
		int TouchCount = Input.touchCount;
		for (int t = 0; t < TouchCount; t++)
		{
			Touch touch = Input.GetTouch(t);
			// Touch y counts up from the bottom and GUI rects count down from the top, so y is
			// flipped to match rect and touchrect.
			Vector2 touchpos = new Vector2(touch.position.x, Screen.height - touch.position.y);
			
			if(touch.phase == TouchPhase.Began && touchrect.Contains(touchpos))
			{
				returning= false;

				tpos1 = touchpos;
				fingerid = touch.fingerId;
				
				Vector2 p = tpos1 - pivotpoint;
				angletpos1 = Mathf.Atan2(p.y, p.x) * Mathf.Rad2Deg;
				// Atan2 gives -180..180; adding 360 to negatives maps the angle to 0..360.
				if(angletpos1 < 0) angletpos1 = 360 + angletpos1; 
				
				angletpos1final = angletpos1;
			}
			
			if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) 
			
				if(touchrect.Contains(touchpos) && touch.fingerId == fingerid)
				{
					tpos2 = touchpos;
                    
					Vector2 q = tpos2 - pivotpoint;
					angletpos2 = Mathf.Atan2(q.y, q.x) * Mathf.Rad2Deg;
					if(angletpos2 < 0) angletpos2 = 360 + angletpos2;
					
					angletpos2final = angletpos2;
					
					angletpos3final = angletpos2final - angletpos1final;

					// Wrapping keeps a step across 0/360 small: moving from 350 to 10 gives a raw
					// step of -340, which becomes +20.
					if(angletpos3final > 180f) angletpos3final -= 360f;
			
					if(angletpos3final < -180f) angletpos3final += 360f;
					
					finalangle +=  angletpos3final*factor;
					
					// The current angle becomes the base, so each frame adds only the newest
					// movement.
					angletpos1final = angletpos2final;
					
					finalangle = Mathf.Clamp(finalangle, -360, 360);

				}
			
			if (touch.phase != TouchPhase.Ended || touch.phase != TouchPhase.Canceled)
			{
				if(touch.fingerId == fingerid && !touchrect.Contains(touchpos))
				{
					fingerid = -1;
					returning = true;
				}
				if(fingerid < 0 && touchrect.Contains(touchpos))
				{
						returning = false;
						fingerid = touch.fingerId;
						// A finger taken back turns the wheel from where it is now. The base may be
						// -180..180, as the step is wrapped anyway.
						Vector2 r = touchpos - pivotpoint;
						angletpos1final = Mathf.Atan2(r.y, r.x) * Mathf.Rad2Deg;
				}
			}
			
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				if(touch.fingerId == fingerid && touchrect.Contains(touchpos) // for pc
				  || touchrect.Contains(touchpos))
			{
				fingerid = -1;
				returning = true;
			}
		}
	}
	
	void  OnGUI (){
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(finalangle, pivotpoint);
		GUI.DrawTexture(rect, wheel);
		
		GUI.matrix = matrix;
        x = finalangle / 360;
     
	}
}
