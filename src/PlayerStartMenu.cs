/*
 * On Start, slides the player from its current position to targetPost through its Rigidbody2D. It
 * first sets a walk trigger chosen from the travel direction, and sets the idle trigger on
 * arrival.
 */
using UnityEngine;
using System.Collections;

public class PlayerStartMenu : MonoBehaviour {
    public float moveTime;
    public Vector3 targetPost;
    private Rigidbody2D rb2D;
    private float inverseMoveTime;
    public Animator animator;
	// Use this for initialization
    void Start ()
    {
        rb2D = GetComponent<Rigidbody2D>();
        // The speed in units per second is 1 / moveTime, so a moveTime of 0.5 gives 2. moveTime
        // must not be zero.
        inverseMoveTime = 1f / moveTime;
        animator = GetComponent<Animator>();

        Vector2 beStart = transform.position;
        Vector2 beEnd = targetPost;

        Vector2 beDest = beEnd - beStart;

        MoveAnimation(beDest);

        StopCoroutine (SmoothMovement (targetPost));
        StartCoroutine (SmoothMovement (targetPost));
        Debug.Log("START MOVE PLAYERSTARTMENU");
	}
    private void MoveAnimation(Vector2 dirDest)
    {
        Debug.Log(dirDest);
        // Only straight horizontal or vertical moves set a trigger, and a diagonal move sets none.
        // For example, (3, 0) sets playerMoveRight and (0, -2) reaches the last branch, setting
        // playerMoveDown.
        if ((dirDest.x > float.Epsilon) && Mathf.Approximately(dirDest.y, 0))
        {
            animator.SetTrigger("playerMoveRight");
        }
        else if ((dirDest.x < float.Epsilon) && Mathf.Approximately(dirDest.y, 0))
        {
            animator.SetTrigger("playerMoveLeft");
        }
        else if ((dirDest.y > float.Epsilon) && Mathf.Approximately(dirDest.x, 0))
        {
            animator.SetTrigger("playerMoveUp");
        }
        else if ((dirDest.y < float.Epsilon) && Mathf.Approximately(dirDest.x, 0))
        {
            animator.SetTrigger("playerMoveDown");
        }
    }

    private IEnumerator SmoothMovement (Vector3 end)
    {
        Debug.Log("smoothmovement : " + gameObject.name);
        //yang dilakuin dalem coroutine

        float sqrRemainingDistance = (transform.position - end).sqrMagnitude;
        // Each frame moves at most inverseMoveTime * deltaTime toward end. The loop runs until the
        // squared distance reaches zero, and then the idle trigger is set.
        while (sqrRemainingDistance > float.Epsilon)
        {
            //Pertama, kita hitung kemana arah tujuan kita berangkat dari arah kita sekarang.
            Vector3 newPosition = Vector2.MoveTowards(rb2D.position, end, inverseMoveTime * Time.deltaTime);
            rb2D.MovePosition(newPosition);
            sqrRemainingDistance = (transform.position- end).sqrMagnitude;
            yield return null;
        }
        animator.SetTrigger("playerIdle");
        StopCoroutine (SmoothMovement (targetPost));
    }
	
}
