using UnityEngine;

[System.Serializable]
public class Test : MonoBehaviour {

public		Texture hello;
	public GUITexture hi;
	// Use this for initialization
	void  Start () {
	
	}
	
	// Update is called once per frame
	void  Update () {
		if(Input.GetMouseButtonDown(0))
		if(hi.HitTest(Input.mousePosition))
		{
			Debug.Log("hhghdh");
			// The new texture stays until something else changes it.
			hi.texture= hello;
		}
	}
}
