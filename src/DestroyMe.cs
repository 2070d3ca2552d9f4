using UnityEngine;

public class DestroyMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnEnable()
    {
        // Re-armed on each enable, so a reused object hides itself 5 seconds later every time.
        Invoke("HideMe",5);
    }
    void HideMe()
    {
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
