/*
 * Holds a reference to a Text for pop-up messages and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpText : MonoBehaviour {
    public Text popUpText;
}
