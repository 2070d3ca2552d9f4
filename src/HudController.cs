using UnityEngine;

/// <summary>
/// The race HUD's controller, on FindLapNo's PannelNew.
/// </summary>
public class HudController : MonoBehaviour {
    /// <summary>
    /// The player's count of finish-line crossings.
    /// </summary>
    public static int TargetLapsCountt;
    public GameObject WinPannel;

    void FindGameWin()
    {
        Debug.Log("Game win");
        WinPannel.SetActive(true);
    }
}
