using UnityEngine;
using System.Threading;

[System.Serializable]
public class Threading : MonoBehaviour {

public	 int goalFPS = 60;
 private int millisecondsToWait ;
	
	// Update is called once per frame
	void  Update () {
float timeLeft = (1f/goalFPS-Time.deltaTime );  

		if (timeLeft >0){
			// The wait creeps up by 1 ms per frame while frames run fast, and down while they run
			// slow.
			millisecondsToWait++;
		}else {
			millisecondsToWait--;
		}

		// Clamped to 0..one frame, for example 0..16 ms at 60 FPS, so a run of slow or fast frames
		// does not carry the wait far past either end.
		millisecondsToWait = (int)Mathf.Clamp(millisecondsToWait,0,1f/goalFPS*1000);
		Thread.Sleep(millisecondsToWait);
	}
}
