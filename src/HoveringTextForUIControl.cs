/*
 * Shifts its own anchored position once by offSet at Start. After that, each frame it removes
 * itself if the followed object is destroyed and hides itself if that object is inactive. It never
 * tracks the object's position after Start.
 */
using UnityEngine;

public class HoveringTextForUIControl : MonoBehaviour {
    public GameObject followedObject;
    public Vector2 offSet = new Vector2(0f, -35f);

    void OnEnable()
    {
        Debug.Log("HoveringTextUI, OnEnable()");
    }

    void Start()
    {
        RectTransform thisRectTransform = gameObject.GetComponent<RectTransform>();
        // offSet ends up holding the final position: for example, anchored (100, 50) plus (0, -35)
        // gives (100, 15).
        offSet = thisRectTransform.anchoredPosition + offSet;
        Debug.Log("this.gameObject.GetComponent<RectTransform> ().anchoredPosition : " + thisRectTransform.anchoredPosition);
        Debug.Log("offset : " + offSet);
        thisRectTransform.anchoredPosition = offSet;
    }

    void Update()
    {
        if (gameObject.activeSelf)
        {
            Debug.Log(" BubbleChat Aktif utk objek : " + followedObject);
        }
        if (!followedObject)
        {
            Debug.Log("objek hilang");
            Destroy(gameObject);
        }
        else if (!followedObject.gameObject.activeSelf)
        {
            Debug.Log("followerObject.activeself : " + followedObject.gameObject.activeSelf);
            gameObject.SetActive(false);
        }
    }
}
