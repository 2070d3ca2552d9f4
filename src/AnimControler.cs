/*
 * Walks a transform around a looping list of points and cross-fades the Walk animation every
 * frame. Each frame the distance to the current point picks one band: turn only, turn and walk
 * forward, or switch to the next point.
 */
using UnityEngine;

public class AnimControler : MonoBehaviour {
    public float moveSpeed = 3;
    public int rotationSpeed = 3;
    public float range = 10;
    public float range2 = 10;
    public Transform myTransform;
    public float stop;
    public GameObject[] Points;
    public GameObject currentPoint;
    int index;
    Transform targetobj;
    void Start()
    {
        index = 0;
        // Points needs at least one entry, and the first target is Points[0].
        currentPoint = Points[index];
        targetobj = currentPoint.transform;
    }
    
	void LateUpdate ()
	{
   }
    // Update is called once per frame
	void Update ()
	{
        GetComponent<Animation>().clip = GetComponent<Animation>()["Walk"].clip;
        GetComponent<Animation>().CrossFade("Walk", 1.0f, PlayMode.StopAll);
        var distance = Vector3.Distance(myTransform.position, targetobj.position);
        
        // The turn-only band runs from range to range2, both included. With the default values of
        // 10 and 10 it holds only a distance of exactly 10. Beyond range2 the object neither turns
        // nor moves.
        if (distance<=range2 && distance>=range)
        {
          
            Debug.Log("distance : " + distance +"distance : "+range+"range2"+range2);
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        else if(distance<=range && distance>stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
            // It moves along its own forward axis, so it closes on the point only as the Slerp
            // above turns it that way.
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (distance <= stop)
        {
            // The index wraps, so with 4 points it runs 0, 1, 2, 3, 0.
            if (index >= Points.Length - 1)
            {
                index = 0;
            }
            else
            {
                index++;
            }
            currentPoint = Points[index];
            targetobj = currentPoint.transform;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        
	}
}
