using UnityEngine;

[System.Serializable]
public class Vehival_back_colloision : MonoBehaviour {

	static public  bool back_collision;
	// Use this for initialization
	void  Start () {
		// Cleared on scene start because static values survive level loads.
		back_collision = false;
	}
	
	// Update is called once per frame
	void  Update () {
	
	}
	
	 void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "collision")
            back_collision = true;
        
      }
}
