/*
 * Keeps the camera on the player at a fixed -10 z offset, clamped so the view stays over the
 * board. The bounds come from the main camera's orthographic size and aspect and from the board
 * size on GameManager's boardscript, and they are recomputed every frame.
 */
using UnityEngine;


public class CameraController : MonoBehaviour
{

    private Vector3 offset = new Vector3(0f, 0f, -10f);
    public GameObject player;
    [HideInInspector]
    public Vector3 camMovDist;
    SpriteRenderer spriteBounds;
    private float minX, minY, maxX, maxY;
    private float camHeight, camWidht;

    void Start()
    {
        Debug.Log("CameraController, Start()");

        BorderCamera();
        Debug.Log("OFFSET ------------------------------------------------: " + offset);
        transform.position = player.transform.position + offset;
    }

    void BorderCamera()
    {
        camHeight = 2f * Camera.main.orthographicSize;
        camWidht = camHeight * Camera.main.aspect;

        // The view is inset by half its size from the board edges: orthographicSize 5 and aspect
        // 1.6 give height 10 and width 16, so minX is 7.1 and minY is 3.75.
        minX = camWidht / 2 - 1f + .1f;
        minY = camHeight / 2 - 1.25f;
        maxY = GameManager.instance.boardscript.row + 0.3f - camHeight / 2;
        maxX = GameManager.instance.boardscript.columns - camWidht / 2 - .1f;
    }

    /// <summary>
    /// Runs after Update, so the player has already moved this frame. The max clamps come after the
    /// min clamps, so when the board is smaller than the view the max bound wins.
    /// </summary>
    void LateUpdate()
    {
        BorderCamera();
        transform.position = player.transform.position + offset;

        if (transform.position.x < minX) { transform.position = new Vector3(minX, transform.position.y, transform.position.z); }
        if (transform.position.y < minY) { transform.position = new Vector3(transform.position.x, minY, transform.position.z); }
        if (transform.position.y > maxY) { transform.position = new Vector3(transform.position.x, maxY, transform.position.z); }
        if (transform.position.x > maxX) { transform.position = new Vector3(maxX, transform.position.y, transform.position.z); }
    }
}
