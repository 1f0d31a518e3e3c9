using UnityEngine;

[System.Serializable]
public class DricetionalArrow_switch : MonoBehaviour {

	public GameObject DropBox;
	public GameObject parking;
	// Use this for initialization
	void  Start () {
		parking.active=false;
		DropBox.active=true;
	}
	
	// Update is called once per frame
	void  Update () {
	
	// The static flag is set by Dropbox. It may already be true at start for early levels.
	if(Dropbox.DropBox_inboxArea)
	{
	DropBox.active=false;
	parking.active=true;
	}
	
	}
}
