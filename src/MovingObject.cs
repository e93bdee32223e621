/*
 * Base class for 2D pieces that step one tile at a time. Move linecasts one tile on blockingLayer
 * and, if the line is clear, starts SmoothMovement to glide the Rigidbody2D there. AttemptMove
 * wraps Move and hands the blocking component to the subclass's OnCantMove. SmoothBump plays a
 * lunge-and-return, and BattleSceneOn drives the shared battle panel through GameManager.instance.
 * Start caches the collider, the rigidbody and the speed that every move uses, so a subclass
 * overriding Start must call base.Start before moving.
 */
using UnityEngine;
using System.Collections;

public abstract class MovingObject : MonoBehaviour {

	public LayerMask blockingLayer;

	[HideInInspector]
	public float moveTime = 0.4f;
	private BoxCollider2D boxCollider;
	private Rigidbody2D rb2D;
	private float inverseMoveTime; 

	// Use this for initialization
	protected virtual void Start () {
		Debug.Log ("MovingObject, Start()");
		boxCollider = GetComponent<BoxCollider2D> ();
		rb2D = GetComponent<Rigidbody2D> ();
		inverseMoveTime = 1f / moveTime;
	}

	/// <summary>
	/// Only the sign of directionX picks a trigger. A purely vertical step sets none, and
	/// directionY is never read.
	/// </summary>
	protected void MoveAnimation(Animator animator, int directionX, int directionY){
		Debug.Log ("MovingObject, MoveAnimation()");
		if (directionX > 0) {
			
			animator.SetTrigger ("playerMoveRight");
			Debug.Log (gameObject.name + " : move right");
		}

		if (directionX < 0) {
			
			animator.SetTrigger ("playerMoveLeft");
			Debug.Log (gameObject.name + " : move left");
		}

	}



	protected bool Move (int xDir, int yDir, out RaycastHit2D hit){
		
		Debug.Log ("MovingObject, Move(" + xDir + ", " + yDir + ")");
		Vector2 start = transform.position;
		Vector2 end = start + new Vector2 (xDir, yDir);

		// The mover's own collider is switched off for the linecast so that the line, which starts
		// inside it, does not report the mover itself.
		boxCollider.enabled = false;
		hit = Physics2D.Linecast (start, end, blockingLayer);

		boxCollider.enabled = true;

		// No collider on blockingLayer along the line means the step is free. True is returned at
		// once while the glide continues over later frames.
		if (hit.transform == null) {
			
			StartCoroutine (SmoothMovement (end));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Steps rb2D by at most inverseMoveTime*deltaTime each frame. The loop ends once the squared
	/// distance to end is no more than float.Epsilon.
	/// </summary>
	protected IEnumerator SmoothMovement(Vector3 end){
		Debug.Log ("MovingObject, IEnum SmoothMovement(" + end + ")");
		Debug.Log ("smoothmovement : " + gameObject.name);
		float sqrRemainingDistance = (transform.position - end).sqrMagnitude;
		while (sqrRemainingDistance > float.Epsilon) {
			Vector3 newPosition = Vector3.MoveTowards (rb2D.position, end, inverseMoveTime * Time.deltaTime);
			rb2D.MovePosition (newPosition);
			sqrRemainingDistance = (transform.position - end).sqrMagnitude;
			yield return null;
		}

	}

	/// <summary>
	/// Moves toward end until the squared distance is at most 0.5 (about 0.71 units away), then
	/// glides back to start. For a neighbour one tile away, that makes a lunge of about 0.29 units.
	/// </summary>
	protected IEnumerator SmoothBump(Vector3 start, Vector3 end){
		Debug.Log ("MovingObject, IEnum SmoothBump,start, end(" + start + ", " + end + ")");
		Debug.Log ("smoothBump : " + gameObject.name);
		float sqrRemainingDistance = (transform.position - end).sqrMagnitude;
		while (sqrRemainingDistance > 0.5f) {
			Vector3 newPosition = Vector3.MoveTowards (rb2D.position, end, inverseMoveTime * Time.deltaTime);
			rb2D.MovePosition (newPosition);
			sqrRemainingDistance = (transform.position - end).sqrMagnitude;
			yield return null;
		}
		// The return leg measures against start. On entry, sqrRemainingDistance still holds the
		// distance to end.
		while (sqrRemainingDistance > float.Epsilon) {
			Vector3 newPosition = Vector3.MoveTowards (rb2D.position, start, inverseMoveTime * Time.deltaTime);
			rb2D.MovePosition (newPosition);
			sqrRemainingDistance = (transform.position - start).sqrMagnitude;
			yield return null;
		}

	}

	//BATTLE------------------------------------------
	protected void BattleSceneOn(bool startBattle, int noPetdiList){
		Debug.Log ("MovingObject, BattleSceneOn, startbattle, nopetdilist(" + startBattle + noPetdiList + ")");

		// The player and enemy portraits always get the enter or exit animation chosen by
		// startBattle.
		GameManager.instance.battlePanelscript.ObjectBattleSceneEnterAnimation(startBattle, "player");
		GameManager.instance.battlePanelscript.ObjectBattleSceneEnterAnimation (startBattle, "enemy");

		// noPetdiList indexes GameManager.instance.enemies. A value of -1 means no pet, so the pet
		// image is hidden instead of animated.
		if (noPetdiList > -1) {
			GameManager.instance.battlePanelscript.petImageObject.SetActive (true);
			GameManager.instance.battlePanelscript.ChangeSpriteBattleScene ("pet", GameManager.instance.enemies [noPetdiList].closeUpSprite);
			GameManager.instance.battlePanelscript.ObjectBattleSceneEnterAnimation (startBattle, "pet");
		} else {
			GameManager.instance.battlePanelscript.petImageObject.SetActive(false);
		}
	}

	//di implement untuk player (kalo bertemu enemy), sama enemy (kalo bertemu player)
	protected virtual void AttemptMove<T> (int xDir, int yDir) where T : Component{
		Debug.Log ("MovingObject, AttemptMove<T>xdir ydir : " + xDir + ", " + yDir);
		RaycastHit2D hit;
		// Move is tried first. T is the component type the subclass reacts to, looked up on
		// whatever blocked the line.
		bool canMove = Move (xDir, yDir, out hit);

		// Nothing was hit, so the step is already under way and there is nothing to react to.
		if (hit.transform == null) {
			return;
		}

		T hitComponent = hit.transform.GetComponent<T> ();
		Debug.Log (gameObject.name + " hitcomponent : " + hitComponent);
		if (hitComponent == null) {
			Debug.Log ("cek null hit component");
		}

		// When the mover is blocked by an object carrying T, the subclass decides what happens;
		// Player, for example, attacks or walks its pets.
		if (!canMove && hitComponent != null) {
			OnCantMove (hitComponent);
		}

		// Movers tagged Enemy also get OnCantMove when they are blocked by something without T.
		// The argument is then null, so an override used by enemies has to accept null.
		if (gameObject.CompareTag ("Enemy")) {
			if (!canMove) {
				Debug.Log ("enemy nabrak, cek null hitcomponent : " + hitComponent);
			}
			if (!canMove && hitComponent == null) {
				Debug.Log ("enemy nabark tembok");
				OnCantMove (hitComponent);
			}
		}

	}

	/// <summary>
	/// Called by AttemptMove with the blocking component; each subclass supplies its own reaction.
	/// </summary>
	protected abstract void OnCantMove<T> (T component) where T : Component;

}
