/*
 * Moves toward targetPost through this object's Rigidbody2D, one step per frame, after Gerakkan
 * starts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class MoveUI : MonoBehaviour {

    public Vector3 targetPost;
    private Rigidbody2D rb2D;
    private float moveTime = .01f;
    private float inverseMoveTime;
    public Vector2 currPost;
    private Vector2 deltaVector2;
    public GameObject subjectGerak;
	// Use this for initialization
    void Start ()
    {
        rb2D = GetComponent<Rigidbody2D>();
        // With moveTime at 0.01, the speed is 5 / 0.01 = 500 units per second.
        inverseMoveTime = 5f / moveTime;
	}

    public void Gerakkan ()
    {
        StartCoroutine(SmoothMovement(targetPost));
    }

    protected IEnumerator SmoothMovement (Vector3 end)
    {
        Debug.Log("END--------++++++++++++++++++++++++ : " + end);
        Debug.Log(" subjek transform : " + subjectGerak.transform.position);
       
        Debug.Log("smoothmovement : " + gameObject.name);
        float sqrRemainingDistance = (subjectGerak.transform.position - end).sqrMagnitude;
        // The loop ends only when subjectGerak reaches end, so subjectGerak is expected to be the
        // object that carries rb2D.
        while (sqrRemainingDistance > float.Epsilon)
        {
            //Pertama, kita hitung kemana arah tujuan kita berangkat dari arah kita sekarang.
            Vector3 newPosition = Vector3.MoveTowards(subjectGerak.transform.position, end, inverseMoveTime * Time.deltaTime);
            rb2D.MovePosition(newPosition);
            Debug.Log("new position : " + newPosition);
            sqrRemainingDistance = (subjectGerak.transform.position- end).sqrMagnitude;
            yield return null;
        }

    }
	
}
