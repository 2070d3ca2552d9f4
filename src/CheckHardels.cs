using UnityEngine;

public class CheckHardels : MonoBehaviour {
    public AudioSource hurdel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Only colliders tagged "Player" are handled; anything else entering is ignored.
    /// </summary>
    public void OnTriggerEnter(Collider other) {
            if (other.GetComponent<Collider>().tag == "Player")
            {
                Debug.Log("hurdle");
                hurdel.Play();
                Debug.Log("Sound played");
            }
        
    }
}
