/*
 * Shows the FreeDrive panel with the controls hidden; Accept swaps the two, and Next loads scene
 * 4. On start, the stored level may be advanced from LevelManager's current mode.
 */
using UnityEngine;

[System.Serializable]
public class FreeDvire : MonoBehaviour {

	public GUITexture Accept_bttn;
	public GUITexture Next_bttn;
	public GameObject FreeDrive;
	public GameObject Control;
	// Use this for initialization
	void  Start () {
	FreeDrive.active=true;
		Control.active= false;
		LevelManager.current_level =PlayerData.getLevelMode(Application.loadedLevel);
		// Progress is written only when the stored level equals this scene's build index.
		if(PlayerData.getLevel()==Application.loadedLevel)
		{
		Debug.Log("Hi value ");
		PlayerData.SetLevel(PlayerData.getCurrentLevel(PlayerData.getCurrentNextLevel(LevelManager.current_level)));
		}
	}
	
	// Update is called once per frame
	void  Update () {
		if(Input.GetMouseButtonDown(0))
		{
		if(Accept_bttn.HitTest(Input.mousePosition))
		{
		FreeDrive.active=false;
		Control.active= true;
		}
		
		if(Next_bttn.HitTest(Input.mousePosition))
		{
		Application.LoadLevel(4);	
		}}
	}
}
