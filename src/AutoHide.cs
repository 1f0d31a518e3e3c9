using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoHide : MonoBehaviour {

public GameObject Instruction;
public GameObject control;
	// Use this for initialization
	IEnumerator Start () {
		Instruction.active=true;
		control.active=false;
		// Start runs as a coroutine, so this waits without blocking.
		yield return new WaitForSeconds(5);
        Instruction.active=false;
		control.active=true;

	}
	
	// Update is called once per frame
	void Update () {
	}
}
