using UnityEngine;

/// <summary>
/// Moves this object to the end of its parent's children each time it is enabled, so it draws above
/// its siblings.
/// </summary>
public class BringToFront : MonoBehaviour {

	// Use this for initialization
    void OnEnable()
    {
        transform.SetAsLastSibling();
    }
}
