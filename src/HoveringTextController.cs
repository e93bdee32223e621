/*
 * Keeps a UI element on screen at its followed object's projected position plus offSet. It
 * destroys itself once that object is gone and hides itself while the object is inactive.
 */
using UnityEngine;

public class HoveringTextController : MonoBehaviour {
    public GameObject followedObject;
    public Vector2 offSet = new Vector2(0f, -35f);

    void Update()
    {
        if (!followedObject)//objek yg diikuti sudah hilang
        {
            Destroy(gameObject);
        }
        else if (!followedObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Vector2 screenPost = Camera.main.WorldToScreenPoint(followedObject.transform.position);
            screenPost += offSet;
            transform.position = screenPost;
        }
    }
}
