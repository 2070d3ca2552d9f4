/*
 * Starting five seconds after Start, spawns a copy of dustPartile at this object's position every
 * 0.2 seconds and parents each copy to the Main Camera.
 */
using UnityEngine;

public class DustWork : MonoBehaviour {
    public GameObject dustPartile;
	// Use this for initialization
	void Start () {
        Invoke("InstiateDust", 5);
	}
    void InstiateDust()
    {
        // The call reschedules itself first, which keeps the repeat going.
        Invoke("InstiateDust",0.2f);
      GameObject dusteff = Instantiate(dustPartile, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
        Debug.Log("Dust Work ");
       GameObject camera = GameObject.Find("Main Camera");
        dusteff.gameObject.transform.parent = camera.transform;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
