/*
 * Glides this transform to a target point at a fixed speed, taking one MoveTowards step per frame
 * inside a coroutine.
 */
using UnityEngine;
using System.Collections;

public class MovingAnimation : MonoBehaviour {

	public float moveTime = 0.1f;
	public Vector3 targetPost;
	private float inverseMoveTime;

	// Use this for initialization
	void Start () {
		// With the default 0.1 the speed is 10 units per second.
		inverseMoveTime = 1f / moveTime;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Move(int xDir, int yDir){
		
		StartCoroutine (SmoothMovement (targetPost));
	}

	public IEnumerator SmoothMovement(Vector3 end){
		
		float sqrRemainingDistance = (transform.position - end).sqrMagnitude;
		// MoveTowards never overshoots, so the loop ends once the object sits on end.
		while (sqrRemainingDistance > float.Epsilon) {
			Vector3 newPosition = Vector3.MoveTowards (transform.position, end, inverseMoveTime * Time.deltaTime);
			transform.position = newPosition;
			sqrRemainingDistance = (transform.position - end).sqrMagnitude;
			yield return null;
		}

	}

}
