/*
 * Runs one grid monster through its life: a hostile Enemy that walks toward or away from the
 * player, attacks when the player blocks its move, and is hit or hypnotized by the player's
 * equipped ball. After taming it becomes a TempPet, Eating or Pet creature. Most of its state
 * lives in the GameObject tag, which Update, MoveEnemy, MovePet and RandomToBecomePet read and
 * rewrite, so a tag string decides which branch runs everywhere. GameManager calls MoveEnemy once
 * per enemy turn, and each delay the enemy needs is added to the shared turnDelay, which the
 * manager waits out before moving the next enemy. DamageEnemy starts either Dying or Taming, and
 * taming ends in RandomToBecomePet once the eating countdown drops below one.
 */
using UnityEngine;
using System.Collections; //diperlukan untuk coroutine

public class Enemy : MovingObject
{
    /// <summary>
    /// Delay that Dying waits before disabling the object; DamageEnemy overwrites it with
    /// enemyEvadeTime on a miss or enemyHitTime on a hit, and SharedEnemyHurtTIme returns whichever
    /// value is current.
    /// </summary>
    private float enemyHurtTime = 1f; //dipanggil saat kena serangan : dying (hp =0)
    private float enemyTamedTime = 1f; //dipanggil saat di tangkap dan becomePet
    private float enemyHitTime = 1f; //demo dari EnemyAttack (hp>0)
    private float enemyEvadeTime = 1f; //demo dari EnemyAttack (hp>0)
    private float enemyMoveTime = 0.4f; //aksi gerak dari Enemy (private void MoveEnemy) punya waktu
    /// <summary>
    /// These three times are added to GameManager.turnDelay at the start of EnemyAttack and are
    /// also the waits inside it, so the manager holds the next enemy until the whole attack scene
    /// has played.
    /// </summary>
    private float enemyAttackSceneTime = 3f; //waktu aksi menyerang, cerita dan battlescene pembuka
    private float enemyAttackCloseSceneTime = 1f; //waktu aksi battlepanel yang menunjukkan enemy dalam close up
    private float enemyAttackBumptime = 0.5f; //waktu penyerangan 

    /// <summary>
    /// Index into GameManager.noMonsCaught and currentNoMonsCaught; it must be inside those arrays
    /// or Start throws.
    /// </summary>
    public int noMonster; //no index dari list monster di data "noMonsCaught" untuk fasecatch dan begin state -1 atau 1 (on)
    public int hp = 4; // hp di-nol-kan saat serangan berhasil
    /// <summary>
    /// Copied into currentEatingTime by Taming; with 5 the countdown runs 4, 3, 2, 1, 0 and
    /// RandomToBecomePet fires on the fifth counted turn, while 0 or less fires on the first.
    /// </summary>
    public int eatingTime = 5;  // jumlah waktu Eating saat start tombol tangkap ditekan dan harus bernilai positive
    /// <summary>
    /// Set by Taming to the index CariPet returns: the first Pet or TempPet in GameManager.enemies,
    /// or -1 when there is none.
    /// </summary>
    private int petNumber = -1; //nilai -1. saat udah di set pet, posisi yg hilang di list list petdata
    public string enemyName;
    //KOMENTAR ENEMIES//
    public int foodPlus; //kalo player yg makan berkalori 50
    public int playerDamage; // saat di serang dikurangi kalori sebanyak ini
    /// <summary>
    /// Reloaded into skipMove after every acting turn; with weight 2 the enemy skips two manager
    /// turns and acts on the third.
    /// </summary>
    public int weight; // jumlah giliran yang dilewati sebelum bergerak
    public int enemyScore; //dapat poin berapa via parsing ke gamemanager
    /// <summary>
    /// Upper bound of the random bubble-chat delay, whose lower bound is 8 seconds.
    /// </summary>
    public float talkingInterval;
    /// <summary>
    /// Success chances are compared against UnityEngine.Random.value in [0,1], and a value at or
    /// below the chance succeeds, so 0.7 succeeds about seven times in ten.
    /// </summary>
    public float catchChance;
    public float hypnotizeChance;
    public float hurtChance;
    [TextArea]
    public string[] enemyTextChat;
    [TextArea]
    public string[] petFollowingChat;
    public GameObject enemyBubbleChat;
    [TextArea]
    public string[] attackChat; // eenemy sedang menyerang pet 
    [TextArea]
    public string[] damagedChat; //enemy terluka diserang pet 
    [TextArea]
    public string[] petAttackChat; // pet menseranga enemy
    [TextArea]
    public string[] petDamagedChat; //pet di serang oleh enemy
    /// <summary>
    /// Seconds until the next bubble chat; it only counts down while the player is within 10 units.
    /// </summary>
    private float counterTime;
    [HideInInspector]
    public bool newMonster;
    /// <summary>
    /// Turns still to skip before the enemy acts again.
    /// </summary>
    int skipMove;// buat klo enemy terkena serangan 
    /// <summary>
    /// Turns left in the taming countdown, decremented by MovePet for a TempPet and by MoveEnemy
    /// for an Eating creature.
    /// </summary>
    int currentEatingTime;

    //KOMENTAR AUDIO VISUAL//

    public AudioClip enemyAttack1, enemyAttack2;
    public Sprite closeUpSprite; //buat close up saat pet/player di serang musuh di battle scene
    public Sprite dmgSprite;
    public AudioClip chopSound1, chopSound2;
    public int noCatchSuccess;
    public GameObject[] catchSuccess;
    public int noCatchFail;
    public GameObject[] catchFail;

    public int jumlahTangkap;
    /// <summary>
    /// "keplayer" steps toward the player and "dariplayer" steps away; any other value leaves both
    /// directions at zero.
    /// </summary>
    public string moveDirection;
    private Transform target;
    /// <summary>
    /// Set once this turn already has an attack or move animation, so a later MoveAnimation call is
    /// skipped.
    /// </summary>
    private bool adaAnimasi; //mencegah bolak balik animasi
    [HideInInspector]
    public Animator animator;
    private GameObject uiBoard;
    private float enemyAttackAnimTime;
    /// <summary>
    /// Record which axis this turn already tried, so CheckMovement can try the other one.
    /// </summary>
    private bool xDirDone;
    private bool yDirDone;
    /// <summary>
    /// Read by EnemyAttack from the current pet's Enemy to stretch the attack wait to the pet's
    /// damaged animation.
    /// </summary>
    public float supportAnimTime = 1f; //untuk sync support pet's animasi
    public float supportDamagedTime = 1f; //untuk sync support pet's damaged


    //penanda direction:
    //keplayer
    //dariplayer

    void Update()
    {
        // The chat timer only runs near the player, so distant monsters stay silent.
        if(Vector3.Distance(target.transform.position, transform.position) < 10)
        {
            counterTime -= Time.deltaTime;
            if (counterTime < 0)
            {
                Debug.Log("Enemy, Update, countertime< 0 : " + counterTime);
                enemyBubbleChat.SetActive(true);
                Talking talkingScript = enemyBubbleChat.GetComponent<Talking>();
                string chatting = string.Empty;
                // The line is chosen by tag; the chosen array must not be empty, and a tag
                // matching none of these leaves the chat empty.
                if (gameObject.CompareTag("Pet") || gameObject.CompareTag("TempPet"))
                {
                    chatting = petFollowingChat[Random.Range(0, petFollowingChat.Length)];
                }

                if (gameObject.CompareTag("Enemy"))
                {
                    chatting = enemyTextChat[Random.Range(0, enemyTextChat.Length)];
                }
                if (gameObject.CompareTag("Eating"))
                {
                    chatting = "Keep going Buddy\nI am still thinking...";
                }

                talkingScript.InputTalk(chatting, 3f);
                // Next chat comes after a random wait between 8 seconds and talkingInterval.
                counterTime = Random.Range(8f, talkingInterval);
                Debug.Log("countertimer after resetrandom : " + counterTime);
            }
        }

    }
    /// <summary>
    /// Waits enemyHurtTime so the hit animation can play, then disables the object and removes it
    /// from GameManager.enemies, which takes it out of MoveEnemies and CariPet.
    /// </summary>
    public IEnumerator Dying()
    {
        Debug.Log("Enemy, IEnum Dying()");
        Debug.Log("enemyHurtTime : " + enemyHurtTime);
        yield return new WaitForSeconds(enemyHurtTime);
        gameObject.SetActive(false);
        GameManager.instance.enemies.Remove(this);
    }
        
    /// <summary>
    /// Runs after a successful hypnotize; once enemyTamedTime has passed it starts the eating
    /// countdown and picks the tag that decides who counts that countdown down.
    /// </summary>
    public IEnumerator Taming()
    {
        Debug.Log("Enemy, IEnum Taming()");
        yield return new WaitForSeconds(enemyTamedTime);
        petNumber = GameManager.instance.CariPet(" ");
        Debug.Log("petNumber : " + petNumber);
        currentEatingTime = eatingTime;


        // With no Pet or TempPet in the list this creature becomes a TempPet that follows the
        // player through MovePet; otherwise it becomes Eating and counts down in MoveEnemy without
        // moving.
        if (petNumber < 0)
        {
            gameObject.tag = "TempPet";

        } else
        {
            gameObject.tag = "Eating";
        }

        Debug.Log("Taming() change enemy tag to become : " + this.tag);
 
    }

    /// <summary>
    /// Resolves one player action on this enemy: the equipped ball picks the chance, one random
    /// roll decides hit or miss, and a hit starts Dying for ball 0 or Taming for ball 1.
    /// </summary>
    public void DamageEnemy(int loss)
    {
        Debug.Log("Enemy, DamageEnemy :" + loss);
        // Stays at 0.9 when equippedBall is neither 0 nor 1.
        float chanceSuccess = 0.9f; // bisa didapat dari parameter catchchance [enemy] atau hurtchance[player] di inspector
        SoundManager.instance.RandomizeSfx(chopSound1, chopSound2);
        uiBoard = GameManager.instance.uITextBoard;
        // Screen position of the enemy, where the pop-up text is spawned on the UI board.
        Vector2 vectorPost = Camera.main.WorldToScreenPoint(this.transform.position);

        if (GameManager.instance.equippedBall == 0)
        {
            chanceSuccess = hurtChance;
            Debug.Log("class Enemy, ATTACKED, chancesuccess : " + chanceSuccess);
        }
        if (GameManager.instance.equippedBall == 1)
        {
            chanceSuccess = hypnotizeChance;
            Debug.Log("class Enemy, CAUGHT, chancesuccess : " + chanceSuccess);
        }

        float randValue = UnityEngine.Random.value;
        Debug.Log("Enemy, randValue chance : " + randValue);

        // Example: hurtChance 0.6 with randValue 0.75 is a miss, and with randValue 0.4 it is a
        // hit.
        if (randValue > chanceSuccess)
        {
            // The text is set on the prefab's PopUpText before Instantiate, so the spawned copy
            // shows it.
            PopUpText uiPopUp = catchFail[noCatchFail].GetComponent<PopUpText>();
            uiPopUp.popUpText.text = "Miss...";
            Instantiate(catchFail[noCatchFail], vectorPost, Quaternion.identity, uiBoard.transform);
            // A miss starts no coroutine; the enemy stays on the board and in the list.
            enemyHurtTime = enemyEvadeTime;
        }
        else
            {
                // With hp set to 0 here, the two checks below depend only on equippedBall.
                hp = 0;
                enemyHurtTime = enemyHitTime;
                PopUpText script = catchSuccess[noCatchSuccess].GetComponent<PopUpText>();

                if (hp <= 0 && GameManager.instance.equippedBall == 0)
                {
                    script.popUpText.text = "+ " + foodPlus.ToString() + " Candies";
                    Instantiate (catchSuccess[noCatchSuccess], vectorPost, Quaternion.identity, uiBoard.transform);
                    animator.SetTrigger("playerHurt");
                    StartCoroutine (Dying());

                    // Candies are added only below 9999 and then capped, so 9980 plus 50 ends at
                    // 9999.
                    if (GameManager.instance.playerFoodPoints < 9999)
                        {
                            GameManager.instance.playerFoodPoints = GameManager.instance.playerFoodPoints + foodPlus;
                        }
                        if (GameManager.instance.playerFoodPoints > 9999)
                        {
                            GameManager.instance.playerFoodPoints = 9999;
                        }

                  }

                // The hypnotize branch starts Taming instead of Dying, so the enemy stays active
                // and listed.
                if (hp <= 0 && GameManager.instance.equippedBall == 1)
                {
                    script.popUpText.text = "Wait\n thinking...";
                    Instantiate(catchSuccess[noCatchSuccess], vectorPost, Quaternion.identity, uiBoard.transform);
                    animator.SetTrigger("playerHurt");
                    StartCoroutine (Taming());

                 }
            }
    }

    /// <summary>
    /// Registers the enemy with GameManager, so it must run after the manager has created its
    /// enemies list.
    /// </summary>
    protected override void Start()
    {
        Debug.Log("Enemy, Start()");
        // The first actions are delayed by weight turns, just as after every move.
        skipMove = weight;

        GameManager.instance.AddEnemyToList(this);
        counterTime = Random.Range(8f, talkingInterval);

        if (gameObject.CompareTag("Enemy"))
        {
            // A hostile enemy speaks about a second after the player first comes within range.
            counterTime = 1f;
        }
		// buat khusus untuk melihat apakah monster sudah ada di list monster reference untuk category monster newMonster
		if (GameManager.instance.noMonsCaught [noMonster] < 1) {
			Debug.Log ("GameManager.instance.noMonsCaught [" + noMonster + "] : " + GameManager.instance.noMonsCaught [noMonster]);
			newMonster = true; 
			Debug.Log (newMonster);
		}
		else {
			Debug.Log ("GameManager.instance.noMonsCaught [" + noMonster + "] : " + GameManager.instance.noMonsCaught [noMonster]);
			newMonster = false;
			Debug.Log (newMonster);
		}

        Debug.Log("jumlahtangkap di enemy saat start : " + jumlahTangkap);
        animator = GetComponent<Animator>();
        // Needs an object tagged Player in the scene; Update and MoveEnemy measure everything
        // against it.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        base.Start();
    }
    protected override void AttemptMove<T>(int xDir, int yDir)
    {
        Debug.Log("Enemy, AttemptMove<T>");
        base.AttemptMove<T>(xDir, yDir);

    }
    /// <summary>
    /// A blocked move into the Player starts the attack; a block by anything else (null) tries the
    /// other axis once through CheckMovement.
    /// </summary>
    protected override void OnCantMove<T>(T component)
    {
        Debug.Log("Enemy, OnCantMove<T>");
        Player hitPlayer = component as Player;
        if (hitPlayer != null)
        {
            StartCoroutine(EnemyAttack(hitPlayer));
            // Marks the turn as animated so MoveEnemy and CheckMovement do not also play a walk
            // animation.
            adaAnimasi = true;
        }
        else
        {
            CheckMovement();
        }
    }
    /// <summary>
    /// Final roll of taming, reached when the eating countdown drops below 1: failure turns the
    /// creature hostile again, success records the catch and either makes it the pet or removes it
    /// from the board.
    /// </summary>
    public void RandomToBecomePet()
    {
        Debug.Log("Enemy, RandomToBecomePet()");

        Vector2 vectorPost = Camera.main.WorldToScreenPoint(this.transform.position);
        float randValue = UnityEngine.Random.value;
        Debug.Log("RandomToBecomePet, this.tag : " + this.gameObject.tag + ", randValue to Pet chance : " + randValue);


        // On failure the tag goes back to Enemy, so MoveEnemy treats it as hostile again; uiBoard
        // here is the one DamageEnemy set when taming began.
        if (randValue > catchChance)
        {
            PopUpText uiPopUp = catchFail[noCatchFail].GetComponent<PopUpText>();
            uiPopUp.popUpText.text = "Ignore...";
            Instantiate(catchFail[noCatchFail], vectorPost, Quaternion.identity, uiBoard.transform);
            this.gameObject.tag = "Enemy";
        }
        else
        {
            // Success records the monster in the score panel and in noPetListData once, before
            // deciding whether it stays on the board.
            PopUpText uiPopUp = catchSuccess[noCatchSuccess].GetComponent<PopUpText>();
            uiPopUp.popUpText.text = "Joined!!!";
            Instantiate(catchSuccess[noCatchSuccess], vectorPost, Quaternion.identity, uiBoard.transform);
            Debug.Log(" seb add curr caught");
            GameManager.instance.AddCurrCaught(this);
            Debug.Log(" sesudah add curr caught");
            GameManager.instance.AddNoPetListData(this);
            Debug.Log(" ssudah add petlist");
       
            // This creature becomes the Pet when no Pet or TempPet exists, or when it is itself
            // the TempPet that CariPet would find; pet[0] then holds its monster index.
            if(GameManager.instance.CariPet(" ") < 0 || this.gameObject.CompareTag("TempPet"))
            {
                this.gameObject.tag = "Pet";
                GameManager.instance.pet[0] = noMonster;
                Debug.Log(" pet [0] : masukkan monster[" + noMonster +"]");

            }
            else
            {
                Debug.Log("sudah ada pet/tempet : " + GameManager.instance.CariPet(" ") + " has tag : " + GameManager.instance.enemies[GameManager.instance.CariPet(" ")]);
                Debug.Log("di clas enemy, cek ke GM instance pet[0] : " + GameManager.instance.pet[0]);
                
                // A pet already exists, so this catch is counted and then taken off the board and
                // out of the enemies list.
                this.gameObject.SetActive(false);
                GameManager.instance.enemies.Remove(this);

            }
            
            string monsSatatus;
            // The status is only logged.
            if (GameManager.instance.currentNoMonsCaught[noMonster] > 0)
            {
                monsSatatus = "Tertangkap";
            }
            else
            {
                monsSatatus = "UnTamed";
            }

            Debug.Log("Monster No." + noMonster + " no.Array["+ noMonster +"]  :" + monsSatatus);


        }
    }
    /// <summary>
    /// Moves the pet into the tile the player just left, playerLastPost; the animation direction
    /// rounds the offset up, so an offset of (0.2, -1) plays as (1, -1).
    /// </summary>
    public void MovePet()
    {
        //jadi kalau sudah ditangkap karakter ini yang menjadi pet, harus pada true fungsinya
        Debug.Log("Enemy, MovePet()");
        Debug.Log("GameManager.instance.playerLastPost : " + GameManager.instance.playerLastPost);
        Vector2 thisPost = transform.position;
        Vector2 playerPost = GameManager.instance.playerLastPost;
        Vector2 deltaPost = playerPost - thisPost;

        MoveAnimation(animator, Mathf.CeilToInt(deltaPost.x), Mathf.CeilToInt(deltaPost.y));

        StartCoroutine(SmoothMovement(GameManager.instance.playerLastPost));

        // Only a TempPet counts down while following; an Eating creature counts down in MoveEnemy.
        if(this.CompareTag("TempPet"))
        {
            currentEatingTime--;
            Debug.Log("TempPet, currenteatingtime : " + currentEatingTime);
            if (currentEatingTime < 1)
            {

                RandomToBecomePet();

            }
        }
    }

    /// <summary>
    /// Called once per enemy turn by GameManager.MoveEnemies; weight gates every tag, Eating
    /// creatures count down, and only Enemy-tagged monsters within 8 units of the player step.
    /// </summary>
    public void MoveEnemy()
    {
        Debug.Log("Enemy, MoveEnemy()");

        if (skipMove > 0)
        {
            skipMove--;

            return;

        }

        adaAnimasi = false;

		// An Eating creature stays put, plays its eating animation and counts down until
		// RandomToBecomePet.
		if (this.CompareTag("Eating")){ 

			Debug.Log ("MoveEnemy : " + this.tag);
			animator.SetTrigger ("Eating");
			adaAnimasi = true;
			currentEatingTime--;
			Debug.Log ("Eatingtime : " + currentEatingTime);
			if (currentEatingTime < 1) {
				RandomToBecomePet ();
			}
		} else {

			// Pet and TempPet do nothing here, and hostile enemies farther than 8 units wait;
			// either way skipMove is reloaded below.
			if (this.gameObject.CompareTag ("Enemy") && Vector3.Distance (target.transform.position, transform.position) < 8) {



				GameManager.instance.currentPhase = "enemy";

				// Adds this enemy's move time to the delay GameManager waits before moving the
				// next enemy.
				GameManager.instance.turnDelay = GameManager.instance.turnDelay + enemyMoveTime;
				Debug.Log ("MoveEnemy with tag 'Enemy' :" + this.tag);
				int xDir = 0;
				int yDir = 0;
				xDirDone = false;
				yDirDone = false;// agar ini tidak pernah bisa gerak bersamaan vertical dan horizontal
								 // harus membedakan antara xDirDone dan yDirDone


				if (moveDirection == "keplayer") {
					// The axis with the larger gap is used, and a tie goes vertical; with the
					// player at (3,1) and the enemy at (0,0), the x gap 3 wins and xDir is 1.
					if (Mathf.Abs (target.position.x - transform.position.x) > Mathf.Abs (target.position.y - transform.position.y)) {
						xDir = target.position.x > transform.position.x ? 1 : -1; //[?] = if, [:] = else
						xDirDone = true;
					} else {
						yDir = target.position.y > transform.position.y ? 1 : -1;
						yDirDone = true;
					}

				}
				if (moveDirection == "dariplayer") {
					if (Mathf.Abs (target.position.x - transform.position.x) > Mathf.Abs (target.position.y - transform.position.y)) {
						// Same axis choice as above with the sign reversed, so the enemy steps
						// away from the player.
						xDir = target.position.x > transform.position.x ? -1 : 1; //[?] = if, [:] = else
						xDirDone = true;
					} else {
						yDir = target.position.y > transform.position.y ? -1 : 1;
						yDirDone = true;
					}

				}
				// When blocked, OnCantMove either attacks the player or calls CheckMovement to try
				// the other axis.
				AttemptMove<Player> (xDir, yDir);
				if (!adaAnimasi) {
					MoveAnimation (animator, xDir, yDir);
				}

            }
            // Reached after any acting turn, so the next action again waits weight turns.
            skipMove = weight;
            adaAnimasi = false;

        }

	}

	/// <summary>
	/// Second attempt after a blocked step: uses the axis not tried yet with the same toward or
	/// away rule.
	/// </summary>
	private void CheckMovement(){
		if (xDirDone == false || yDirDone == false ) {
			int xDir =0;
			int yDir = 0;
			if (xDirDone == true) {
				Debug.Log ("verticalkan gerak");
				if (moveDirection == "keplayer") {
					yDir = target.position.y > transform.position.y ? 1 : -1;
				}
				if (moveDirection == "dariplayer") {
					yDir = target.position.y > transform.position.y ? -1 : 1;
				}
				xDir = 0;
			}
			if (yDirDone == true) {
				Debug.Log ("horizontalkan gerak");
				if (moveDirection == "keplayer") {
					xDir = target.position.x > transform.position.x ? 1 : -1; 
				}
				if (moveDirection == "dariplayer") {
					xDir = target.position.x > transform.position.x ? -1 : 1; 
				}
				yDir = 0;
				
			}
			// Both flags are set before AttemptMove, so if this step is also blocked, the
			// OnCantMove call back into this method passes the guard above without moving.
			yDirDone = true;
			xDirDone = true;
			AttemptMove<Player> (xDir, yDir);
			if (!adaAnimasi) {
				MoveAnimation (animator, xDir, yDir);
				adaAnimasi = true;
			}

		}
	}

    /// <summary>
    /// Plays the battle panel and close-up, bumps into the player and then takes playerDamage food.
    /// The full time is added to turnDelay first, so GameManager waits until the attack is over.
    /// </summary>
    IEnumerator EnemyAttack(Player targetPlayer)
    {
        Debug.Log("Enemy, EnemyAttack(" + targetPlayer + ")");
        GameManager.instance.turnDelay = GameManager.instance.turnDelay + enemyAttackSceneTime;
        GameManager.instance.turnDelay = GameManager.instance.turnDelay + enemyAttackCloseSceneTime;
        int cekNoPet = GameManager.instance.CariPet(" ");
        float petSuppDelay;
        if(cekNoPet > -1)
        {
            petSuppDelay = GameManager.instance.enemies[cekNoPet].supportDamagedTime;
        }
        else
        {
            petSuppDelay = 0f;
        }


        // If enemyAttackAnimTime is 0, the player's hurt time is 1 and the pet's
        // supportDamagedTime is 1, turnDelay grows by 3 + 1 + 1 + max(0.5, 0, 1) = 6 seconds.
        GameManager.instance.turnDelay = GameManager.instance.turnDelay + targetPlayer.SharedPlayerHurtTime() + Mathf.Max(enemyAttackBumptime,enemyAttackAnimTime,petSuppDelay);

        GameManager.instance.battlePanel.SetActive(true);
        GameManager.instance.battlePanelscript.ChangeSpriteBattleScene("enemy", closeUpSprite);

        BattleSceneOn(true, cekNoPet);

        GameManager.instance.battlePanelscript.TalkingBattleScene(false, this, cekNoPet, enemyAttackSceneTime);
			
        yield return new WaitForSeconds(enemyAttackSceneTime);
        // The pet is looked up again after the scene wait rather than reusing cekNoPet.
        BattleSceneOn(false, GameManager.instance.CariPet(" "));
        yield return new WaitForSeconds(enemyAttackCloseSceneTime);
        GameManager.instance.battlePanel.SetActive(false);

        SoundManager.instance.RandomizeSfx(enemyAttack1, enemyAttack2);
        Vector3 currpost = this.transform.position;

        StartCoroutine(SmoothBump(currpost, targetPlayer.gameObject.transform.position));
        Vector2 deltaVector2 = targetPlayer.gameObject.transform.position - currpost;
        MoveAnimation(animator, Mathf.CeilToInt(deltaVector2.x), Mathf.CeilToInt(deltaVector2.y));

        // Same maximum as was added to turnDelay, so the bump, this enemy's animation and the
        // pet's damaged animation finish before food is lost.
        yield return new WaitForSeconds(Mathf.Max(enemyAttackBumptime, enemyAttackAnimTime, petSuppDelay));
        targetPlayer.LoseFood(playerDamage);
        yield return new WaitForSeconds(targetPlayer.SharedPlayerHurtTime()); 

        adaAnimasi = true;
		AdMobManager.instance.PanggilRandomAd (2);

    }
    /// <summary>
    /// Returns the hurt time set by the last DamageEnemy, the hit time or the evade time.
    /// </summary>
    public float SharedEnemyHurtTIme()
    {
        return enemyHurtTime;
    }
}
