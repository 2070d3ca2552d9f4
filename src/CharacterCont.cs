using UnityEngine;

public class CharacterCont : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
    
     /// <summary>
     /// Unity calls this only when this object's CharacterController hits a collider while moving.
     /// </summary>
     void OnControllerColliderHit(ControllerColliderHit hit){

                Debug.Log("saaad");
     }
    // Update is called once per frame
	void Update () {
	
	}
}
