/*
 * Counts checkpoint triggers in a static counter and sends each new count to the object named
 * Player Controller through SendMessage("CheckPointReciver").
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {
    public static int Counter;

	// Use this for initialization
	void Start () {
        Counter = 0;
	}
   
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == ("CHECKPOINT"))
        {
            // The counts run 1 to 26, then drop back to 0.
            if(Counter<26)
            {
            Counter =Counter + 1;
            }else {
                Counter = 0;
            }
            GameObject go = GameObject.Find("Player Controller");
            go.SendMessage("CheckPointReciver", Counter);
            
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
