/*
 * The player piece. On the player's turn, each frame reads the four on-screen arrow buttons.
 * AttemptMove then spends one candy point, steps or reacts, and hands the turn over by clearing
 * GameManager.instance.playersTurn. Walking into a Pet or TempPet makes every pet move while the
 * player steps anyway. Walking into an Enemy starts the PlayerAttack coroutine, which lengthens
 * turnDelay, plays the battle panel, lunges and damages the enemy. Trigger contacts handle the
 * exit and the candy pickups, LoseFood applies enemy hits, and the shared game state lives on
 * GameManager.instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Player : MovingObject {

	public string PlayerName;
	public Text debugTextPlayer;
	public Sprite playerCloseUpSprite;

	private Animator animator;
	[TextArea]
	public string[] attackChat;
	[TextArea]
	public string[] invChat;
	[TextArea]
	public string[] damagedChat;

	public int wallDamage = 1;
	public int enemyDamage = 2;
	/// <summary>
	/// LoseFood hurts when Random.value is below this value, so about 9 hits in 10 land.
	/// </summary>
	private float chanceHurt = 0.9f;
	public int pointsPerFood = 10;
	public int pointsPerSoda = 20;
	/// <summary>
	/// Added to GameManager.instance.turnDelay on every move attempt.
	/// </summary>
	private float playerMoveTime = 0.4f;

	public Button upButton;
	public Button downButton;
	public Button leftButton;
	public Button rightButton;

	public Text foodText;

	public AudioClip moveSound1;
	public AudioClip moveSound2;
	public AudioClip eatSound1;
	public AudioClip eatSound2;
	public AudioClip drinkSound1;
	public AudioClip drinkSound2;

	//vector buat gesture via touch
	private Vector2 touchOrigin = -Vector2.one;

	//properti battle
	private float playerAttackAnimTime;
	/// <summary>
	/// Battle timings in seconds: the talk scene, the closing animation, the minimum lunge wait,
	/// and the hurt time handed out by SharedPlayerHurtTime.
	/// </summary>
	private float playerAttackSceneTime = 3f;
	private float playerAttackCloseSceneTime = 1f;
	private float playerAttackBumpTime = 0.5f;
	private float playerHurtTime = 1f;

	/// <summary>
	/// Indexes into catchSuccess and catchFail that choose which popup prefab PopUpTextIngame
	/// clones.
	/// </summary>
	public int noCatchSuccess;
	public GameObject[] catchSuccess;
	public int noCatchFail;
	public GameObject[] catchFail;

	/// <summary>
	/// While this is true, trigger contacts are ignored, so the attack lunge cannot pick up items
	/// or reach the exit. It is cleared on the next movement input.
	/// </summary>
	public bool playerAttacking;
	/// <summary>
	/// The current step direction, each value -1, 0 or 1. OnCantMove reads these again for the pet
	/// walk and the attack lunge.
	/// </summary>
	public int horizontal;
	public int vertical;

	/// <summary>
	/// Marks that sound and animation were already played for this step, so AttemptMove does not
	/// play them a second time. It is cleared at the end of AttemptMove.
	/// </summary>
	private bool adaAnimasi;

	private void inputMoveUp(){
		Debug.Log ("BUTTON UP IS PRESSED--------------------------------------------------------");
		vertical = 1;
	}

	private void inputMoveDown(){
		vertical = -1;
	}

	private void inputMoveRight(){
		horizontal = 1;
	}

	private void inputMoveLeft(){
		horizontal = -1;
	}

	/// <summary>
	/// Shows or hides all four arrow buttons together.
	/// </summary>
	private void EnableMoveButton(bool enable){
		
		upButton.gameObject.SetActive (enable);
		downButton.gameObject.SetActive (enable);
		rightButton.gameObject.SetActive (enable);
		leftButton.gameObject.SetActive (enable);
	}

	// Use this for initialization
	protected override void Start () {
		Debug.Log ("Player, Start()");
		EnableMoveButton (false);
		animator = GetComponent<Animator> ();
		EnableMoveButton (true);

		Debug.Log ("foodtext : " + foodText.text);
		Debug.Log ("food gamemanager script : " + GameManager.instance.playerFoodPoints);
		foodText.text = "Candies:\n" + GameManager.instance.playerFoodPoints;

		// Places the player at the start position held by GameManager before base.Start caches the
		// components that MovingObject needs.
		transform.position = GameManager.instance.playerStartPost;

		base.Start();


	}
	
	// Update is called once per frame
	void Update () {
		
		// The label is refreshed every frame, even when input is skipped below.
		foodText.text = "Candies:\n" + GameManager.instance.playerFoodPoints;

		// Input is read only on the player's turn and while the game is not paused.
		if (!GameManager.instance.playersTurn || GameManager.instance.pauseGame) {
	
			return;
		}

		// A held Button shows its pressed tint, pressedColor*colorMultiplier, so matching that
		// tint counts as held, and a held button repeats the step each turn. Up is checked before
		// down, and left before right.
		if (upButton.GetComponent<CanvasRenderer> ().GetColor () == upButton.GetComponent<Button> ().colors.pressedColor *
			upButton.GetComponent<Button>().colors.colorMultiplier) {
			vertical = 1;
		} else if (downButton.GetComponent<CanvasRenderer> ().GetColor () == downButton.GetComponent<Button> ().colors.pressedColor *
			downButton.GetComponent<Button>().colors.colorMultiplier) {
				vertical = -1;
		} else {
			vertical = 0;
		}

		if (leftButton.GetComponent<CanvasRenderer> ().GetColor () == leftButton.GetComponent<Button> ().colors.pressedColor *
			leftButton.GetComponent<Button>().colors.colorMultiplier) {
				horizontal = -1;
		} else if (rightButton.GetComponent<CanvasRenderer> ().GetColor () == rightButton.GetComponent<Button> ().colors.pressedColor *
			rightButton.GetComponent<Button>().colors.colorMultiplier) {
				horizontal = 1;
		} else {
			horizontal = 0;
		}


		// Horizontal wins over vertical, so a step is never diagonal; holding up and right gives
		// (1, 0).
		if (horizontal != 0) {
			vertical = 0;
		}

		if (horizontal != 0 || vertical != 0) {
			
			//supaya ga masuk ke anim AttackPlayer pada button panjang
			playerAttacking = false;

			// playerActing closes the pet and option panels. Each step adds 0.4 s to turnDelay.
			GameManager.instance.playerActing = true;
			GameManager.instance.turnDelay += playerMoveTime;
		
			AttemptMove<Enemy> (horizontal, vertical);

		}
	}

	protected override void AttemptMove <T> (int xDir, int yDir){
		Debug.Log ("Player, AttemptMove<T>XDir,Ydir" + xDir + "," + yDir);
		RaycastHit2D hit;

		// On a free step: record playerLastPost, let GameManager react through CariPet("move"),
		// and play the sound and animation here.
		if (Move (xDir, yDir, out hit)) {
			GameManager.instance.playerLastPost = transform.position;
			GameManager.instance.CariPet ("move");
			SoundManager.instance.RandomizeSfx (moveSound1, moveSound2);
			MoveAnimation (animator, xDir, yDir);

			adaAnimasi = true;
		}
		// One candy point is spent on every attempt, whether the step succeeded, was blocked or
		// led to an attack.
		GameManager.instance.playerFoodPoints--;
		foodText.text = "Candies:\n" + GameManager.instance.playerFoodPoints;

		// The base call runs its own Move and linecast, and that result decides whether OnCantMove
		// fires.
		base.AttemptMove<T> (xDir, yDir);

		// Still no sound or animation, for example after walking into a wall, so they are played
		// once here.
		if (!adaAnimasi) {
			SoundManager.instance.RandomizeSfx (moveSound1, moveSound2);
			MoveAnimation (animator, xDir, yDir);
		}
		adaAnimasi = false;

		// Handing over the turn also makes Update ignore input until GameManager gives the turn
		// back.
		GameManager.instance.playersTurn = false;

		GameManager.instance.playerCurrentPost = transform.position;
		Debug.Log ("PlayerLastPost : " + GameManager.instance.playerLastPost);	
	}

	private void OnTriggerEnter2D(Collider2D other){
		Debug.Log ("Player, OnTriggerEnter2D(" + other + ")");
		if (!playerAttacking) {
			Debug.Log ("PLAYER ATTACKING : " + playerAttacking);
			// The exit finishes the level only while candy points are above 0. It then pauses the
			// game and clears playerActing.
			if (other.tag == "Exit") {
				if (GameManager.instance.playerFoodPoints > 0) {

					GameManager.instance.levelFinished = true;
					GameManager.instance.pauseGame = true;

					Debug.Log ("GameManager.instance.playersTurn : " + GameManager.instance.playersTurn);
					GameManager.instance.LevelFinished ();
					SoundManager.instance.PlayRandomBoyVoice ();
					GameManager.instance.playerActing = false;
				}
			} else if (other.tag == "Food") {
				PopUpTextIngame ("+ " + pointsPerFood.ToString() + " Candies", true);
				// Adding only below 9999 and then clamping keeps the total at most 9999: 9995 + 10
				// gives 10005, which is clamped to 9999. The pickup is then deactivated, so it
				// stops triggering.
				if(GameManager.instance.playerFoodPoints < 9999){
					GameManager.instance.playerFoodPoints += pointsPerFood;
				}

				if(GameManager.instance.playerFoodPoints > 9999){
					GameManager.instance.playerFoodPoints = 9999;
				}
				foodText.text = "+" + pointsPerFood + "Candies:\n" + GameManager.instance.playerFoodPoints;
				SoundManager.instance.RandomizeSfx (eatSound1, eatSound2);
				other.gameObject.SetActive (false);
			} else if (other.tag == "Soda") {
				PopUpTextIngame ("+ " + pointsPerSoda.ToString() + " Candies", true);
				// Same cap as for food, using the larger soda amount: 9990 + 20 becomes 9999.
				if(GameManager.instance.playerFoodPoints < 9999){
					GameManager.instance.playerFoodPoints += pointsPerSoda;
				}

				if(GameManager.instance.playerFoodPoints > 9999){
					GameManager.instance.playerFoodPoints = 9999;
				}
				foodText.text = "+" + pointsPerSoda + "Candies:\n" + GameManager.instance.playerFoodPoints;
				SoundManager.instance.RandomizeSfx (drinkSound1, drinkSound2);
				other.gameObject.SetActive (false);
			}
		}
	}

	protected override void OnCantMove <T> (T component){
		
		Debug.Log ("Player, OnCantMove<T>");
		Enemy enemy;
		// component is the blocker's Enemy, which is the T that Player passes to AttemptMove. Pets
		// and enemies both carry it and are told apart by their tags.
		enemy = component as Enemy;

		Debug.Log ("CHECK POSISI PLAYER SAAT MENABRAK BLOCKING LAYER : " + transform.position);

		// Bumping a pet moves every pet-tagged entry in GameManager.instance.enemies, then the
		// player glides one tile along horizontal and vertical.
		if (enemy.gameObject.CompareTag ("Pet") || enemy.gameObject.CompareTag ("TempPet")) {

			GameManager.instance.playerLastPost = transform.position;
			for (int i = 0; i < GameManager.instance.enemies.Count; i++) {
				if (GameManager.instance.enemies [i].CompareTag ("Pet") || GameManager.instance.enemies [i].CompareTag ("TempPet")) {

					GameManager.instance.enemies [i].MovePet ();

				}

			}

			SoundManager.instance.RandomizeSfx (moveSound1, moveSound2);
			MoveAnimation (animator, horizontal, vertical);
			adaAnimasi = true;
			// SmoothMovement is started directly, with no new linecast for this tile.
			Vector3 endPos = transform.position + new Vector3 (horizontal, vertical );
			StartCoroutine (SmoothMovement (endPos));
		}

		if (enemy.gameObject.CompareTag ("Enemy")) {
			// Blocks trigger handling until the next movement input.
			playerAttacking = true;

			if (GameManager.instance.equippedBall == 0) {
				Debug.Log ("CatchBall : " + GameManager.instance.equippedBall);
			} else if (GameManager.instance.equippedBall == 1) {
				Debug.Log ("TameBall : " + GameManager.instance.equippedBall);
			}
			StartCoroutine (PlayerAttack (enemy));
			StopCoroutine (PlayerAttack (enemy));
			adaAnimasi = true;
		}
	}

	IEnumerator PlayerAttack (Enemy targetEnemy){
		Debug.Log ("Player, IEnum PlayerAttack(" + targetEnemy + ")");

		GameManager.instance.turnDelay += playerAttackSceneTime;
		GameManager.instance.turnDelay += playerAttackCloseSceneTime;
		// CariPet's result is used as an index into enemies, with -1 meaning no pet. When a pet is
		// present, its supportAnimTime joins the lunge wait.
		int cekNoPet = GameManager.instance.CariPet (" ");

		float petSuppDelay;
		if (cekNoPet > -1) {
			petSuppDelay = GameManager.instance.enemies [cekNoPet].supportAnimTime;
		} else {
			petSuppDelay = 0;
		}

		// turnDelay grows by the whole sequence. With no pet and playerAttackAnimTime at 0, that
		// is 3 + 1 + max(0, 0.5, 0) = 4.5 s, plus the enemy's hurt time.
		GameManager.instance.turnDelay += targetEnemy.SharedEnemyHurtTIme() + Mathf.Max (playerAttackAnimTime, playerAttackBumpTime, petSuppDelay);

		GameManager.instance.battlePanel.SetActive (true);
		GameManager.instance.battlePanelscript.ChangeSpriteBattleScene ("enemy", targetEnemy.closeUpSprite);
		BattleSceneOn(true, GameManager.instance.CariPet(" "));

		GameManager.instance.battlePanelscript.TalkingBattleScene (true, targetEnemy, cekNoPet, playerAttackSceneTime);
		// The talk scene runs for 3 s, then the closing animation for 1 s, then the panel is
		// hidden and the player lunges toward the enemy.
		yield return new WaitForSeconds (playerAttackSceneTime);
		BattleSceneOn (false, GameManager.instance.CariPet(" "));
		yield return new WaitForSeconds (playerAttackCloseSceneTime);


		GameManager.instance.battlePanel.SetActive (false);

		Vector3 currpost = transform.position;
		MoveAnimation (animator, horizontal, vertical);
		StartCoroutine (SmoothBump (currpost, targetEnemy.gameObject.transform.position));
		Debug.Log ("Mathf.Max (playerAttackAnimTime, playerAttackBumpTime, petSuppDelay) : " + Mathf.Max (playerAttackAnimTime, playerAttackBumpTime, petSuppDelay));
		Debug.Log ("targetEnemy.enemyHurtTime : " + targetEnemy.SharedEnemyHurtTIme());

		// Damage lands only after the longest of the attack animation, the lunge and the pet
		// support time, followed by the enemy's hurt time.
		yield return new WaitForSeconds (Mathf.Max (playerAttackAnimTime, playerAttackBumpTime, petSuppDelay));
		targetEnemy.DamageEnemy (enemyDamage);
		yield return new WaitForSeconds (targetEnemy.SharedEnemyHurtTIme());

		adaAnimasi = true;
		AdMobManager.instance.PanggilRandomAd (2);
	}

	private void Restart(){
		Debug.Log ("Player, Restart()");
		// Reloads the current scene.
		Application.LoadLevel (Application.loadedLevel);
	}

	private void CallGMHideScore(){
		Debug.Log ("Player, CallGMHideScore()");
		GameManager.instance.HideScore ();
	}

	public void LoseFood (int loss){
		Debug.Log ("Player, LoseFood(" + loss + ")");

		float hasilRandomIsi = Random.value;
		bool isHurt = false;
		// Example: Random.value 0.95 is not below 0.9, so the hit misses and only "MISS!!!" pops
		// up.
		if(hasilRandomIsi < chanceHurt) {
			isHurt = true;
		}

		if (isHurt) {
			animator.SetTrigger ("playerHurt");
			PopUpTextIngame ("- " + loss.ToString() + " Candies", true);
			GameManager.instance.playerFoodPoints -= loss;
			foodText.text = "-" + loss + " Food: " + GameManager.instance.playerFoodPoints;
			// CheckGameOver runs after the subtraction, so it sees the new total.
			GameManager.instance.CheckGameOver ();
		} else {
			PopUpTextIngame ("MISS!!!", false);
		}
	}

	public void PopUpTextIngame(string textToPopUp, bool IsSuccess){
		GameObject canvasObject = GameManager.instance.uITextBoard;
		// Popups appear at the player's screen position, under the uITextBoard canvas.
		Vector2 viewMarkerPos = Camera.main.WorldToScreenPoint (transform.position);

		if (IsSuccess) {
			// The text is written onto the prefab itself before cloning, so the clone starts with
			// it.
			PopUpText popUpText = catchSuccess [noCatchSuccess].GetComponent<PopUpText> ();
			popUpText.popUpText.text = textToPopUp;
			Instantiate (catchSuccess [noCatchSuccess].gameObject, viewMarkerPos, Quaternion.identity, canvasObject.transform);
		}

		if (!IsSuccess) {
			PopUpText popUpText = catchFail [noCatchFail].GetComponent<PopUpText> ();
			popUpText.popUpText.text = textToPopUp;
			Instantiate (catchFail [noCatchFail].gameObject, viewMarkerPos, Quaternion.identity, canvasObject.transform);
		}
	}

	/// <summary>
	/// Exposes the fixed 1 s hurt time to other classes.
	/// </summary>
	public float SharedPlayerHurtTime(){
		return playerHurtTime;
	}

}
