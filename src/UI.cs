/*
 * Scales this GUITexture's inset once in Awake by the screen size against a 1920x1200 reference.
 * Each frame it then places the inset at xpercentage and ypercentage of the screen from its
 * anchors, using GUIRelative.
 */
using UnityEngine;

[System.Serializable]
public class UI : MonoBehaviour {
 private  GUITexture texture;
  
  public   float xpercentage;
public  float ypercentage;
public  MUIxAnchor anchorx;
public  MUIyAnchor anchory;
public  Vector2 resolution;
 public  float x;
  public float y;
 void Awake(){
 
 if(texture==null)
        	texture=(GUITexture)transform.GetComponent(typeof(GUITexture));
    resolution = new Vector2(Screen.width, Screen.height);
   // E.g. on 960x600, x and y are both 0.5, so a 200x100 inset becomes 100x50.
   x=Screen.width/1920.0f;
   y=Screen.height/1200.0f;

        Rect newInsets = texture.pixelInset;
        newInsets.width = newInsets.width*x;
        texture.pixelInset = newInsets;
        Rect newInsets1 = texture.pixelInset;
        newInsets1.height = newInsets1.height*y;
        texture.pixelInset = newInsets1;
 
 }
	void  Update (){ 
  		// Position is recomputed every frame, while size is set only once in Awake.
  		float xOffsetFromAnchor = GUIRelative.xPercentFrom(anchorx, Screen.width, xpercentage);
        Rect newInsets = texture.pixelInset;
        newInsets.x = xOffsetFromAnchor;
        texture.pixelInset = newInsets;
        float yOffsetFromAnchor = GUIRelative.yPercentFrom(anchory, Screen.height, ypercentage);
        Rect newInsets1 = texture.pixelInset;
        newInsets1.y = yOffsetFromAnchor;
        texture.pixelInset = newInsets1;
	}
}
