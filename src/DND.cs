/*
 * Keeps this component's game object alive across scene loads, from Awake.
 */
using UnityEngine;

[System.Serializable]
public class DND : MonoBehaviour {

	void Awake () {
DontDestroyOnLoad(transform.gameObject);
	
	}
	

}
