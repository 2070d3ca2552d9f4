using UnityEngine;

/// <summary>
/// On the "Player Controller" object; CheckPoints tells it each checkpoint the player passes.
/// </summary>
public class Controller : MonoBehaviour {
    public int LastCheckPoint;

    void CheckPointReciver(int checkPoint)
    {
        LastCheckPoint = checkPoint;
        Debug.Log("Check point " + checkPoint);
    }
}
