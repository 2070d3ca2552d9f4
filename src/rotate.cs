using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Spins half a degree about local z per physics step, so the speed follows the fixed timestep.
    /// </summary>
    void FixedUpdate()
    {
        transform.Rotate(0, 0, -0.5f);
    }
}
