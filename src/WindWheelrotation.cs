using UnityEngine;

[System.Serializable]
public class WindWheelrotation : MonoBehaviour {

    public float speed;
	// Use this for initialization
	void  Start () {
	
	}
	
	// Update is called once per frame
	void  Update (){
		transform.Rotate(0f, 0f, Time.deltaTime * speed); 
		}
}
