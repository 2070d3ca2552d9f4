// Stand-in for the NGUI widgets that the menus and the HUD use; they draw nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITexture : MonoBehaviour
{
    public Color32 color;
}

public class UICenterOnClick : MonoBehaviour
{
    public static GameObject centeredObject;

    /// <summary>Marks this object as the centred item of its list.</summary>
    void OnClick()
    {
        centeredObject = gameObject;
    }
}
