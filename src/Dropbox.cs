/*
 * After its GUITexture button is clicked, tilts BackTorolly's local rotation back and forth once,
 * and sets static flags when this object hits the ground or the box area. DricetionalArrow_switch
 * reads DropBox_inboxArea to swap its two objects.
 */
using UnityEngine;

[System.Serializable]
public class Dropbox : MonoBehaviour {

static public bool DropBox_inboxArea;
static public bool DropBox_inground;
public Transform BackTorolly;
public  bool buttClicked;
public	 bool revesre;
public GUITexture DropboxBttn;
public  float speed=2.0f;
 bool clicked;

 public int i;

	// Use this for initialization
	void  Start () {
		// Scenes with build index below 4 start with the box already counted as in the area.
		if(Application.loadedLevel<4)
		DropBox_inboxArea=true;
		else DropBox_inboxArea=false;
		
		DropBox_inground=false;
		clicked=false;
	}

	// Update is called once per frame
	void  Update () {
		if(Input.GetMouseButtonDown(0))
	if(!clicked)
		if(DropboxBttn.HitTest(Input.mousePosition)){
			buttClicked=true;
			clicked=true;
			
		}

		
		if(buttClicked)
		if(BackTorolly.rotation.x<=10){
			Quaternion q = BackTorolly.localRotation;     
                q.x -= 0.005f;     
                BackTorolly.localRotation = q; 
              i++;  
		if(i>100)
		{
			buttClicked=false;
			revesre=true;
			i=0;
		}
		}
		 
		// i restarts from 0 here; x moves back 0.005 per frame while i runs 101 to 201, the same
		// 101 steps the tilt took.
		if(revesre){
				i++;
				if(i>100){
				Quaternion q = BackTorolly.localRotation;     
                q.x += 0.005f;     
                BackTorolly.localRotation = q; 
               
				if(i>200)
				revesre=false;
				}
		}
	}
	
	
	public void RotateTrolly(){
}
	
	 void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "collision" ||
        collision.gameObject.tag =="Ground"){
        
          transform.parent=null;
        DropBox_inground=true;
        }
        if (collision.gameObject.tag == "Boxarea"){
          transform.parent=null;
        DropBox_inboxArea=true;
        }
        
      }
}
