using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides the given image by zeroing only its alpha; the object stays active and keeps its other
/// color channels.
/// </summary>
public class MakeInvisOnClick : MonoBehaviour {
    public Image pictureToGone;

    public void MakeInvis()
    {
        Color beColor = pictureToGone.color;//pictureToGone and this gameobject must be on the same canvas
        beColor.a = 0f;
        pictureToGone.color = beColor;
    }
}
