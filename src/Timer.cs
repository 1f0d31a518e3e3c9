/*
 * Counts seconds down each frame and shows the whole-second part on this object's TextMesh; static
 * timeup turns true at zero, which stops further counting.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
	
	public  float seconds;
	 public TextMesh timer;
	
	static public bool timeup;
	// Use this for initialization
	void  Start () {
	timer=(TextMesh)GetComponent(typeof(TextMesh));
	timeup=false;
	
	}
	
	// Update is called once per frame
	void  Update () {
		
		if(!timeup)
		Clock();
	if(Car_parked._lefttop)
	{
	Debug.Log("sec:" +seconds);
	}
	}
	
  public	void Clock()
	{

		seconds-=Time.deltaTime; 
		// The cast truncates, so 4.7 s left shows as 4.
		int wholeSeconds=(int)seconds;
		timer.text="Sec: "+wholeSeconds;
		
		if(seconds<=0)
			timeup=true;		
		else 
			timeup=false;
	}
	
}
