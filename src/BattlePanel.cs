/*
 * Runs the battle screen's three figures (player, pet and enemy): it swaps their sprites, fires
 * their enter and exit animator triggers and shows one speech bubble per turn. Callers pick a
 * figure with the strings "player", "pet" or "enemy". TalkingBattleScene picks a speaker at random
 * and takes a line from that speaker's chat arrays. It plays a matching sound, shows only that
 * speaker's bubble and passes the text and time to the bubble's Talking component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BattlePanel : MonoBehaviour
{
    public Animator playerBattleAnimator;
    public Animator petBattleAnimator;
    public Animator enemyBattleAnimator;

    public GameObject petImageObject;

    public Image petImage;
    public Image playerImage;
    public Image enemyImage;

    public Player playerGame;

    public GameObject playerBubbleChatPanel;
    public GameObject enemyBubbleChatPanel;
    public GameObject petBubbleChatPanel;

    void OnEnable()
    {
        // Reads transform.parent, so the panel needs a parent transform or this log line throws
        // before the bubbles are hidden.
        Debug.Log("BattlePanel, OnEnable() : " + this.transform.parent.gameObject);
        // Hides all three bubbles on each enable so no bubble from an earlier battle is still
        // showing.
        playerBubbleChatPanel.SetActive(false);
        enemyBubbleChatPanel.SetActive(false);
        petBubbleChatPanel.SetActive(false);
    }

    public void ChangePlayerBattleImage(Sprite newPlayerSprite)
    {
        Debug.Log("BattlePanel, ChangePlayerBattleImage(newPlayerSprite) : " + newPlayerSprite);
        playerImage.sprite = newPlayerSprite;
    }

    /// <summary>
    /// The bubble object must carry a Talking component; displayTimeBC is passed through unchanged
    /// as the bubble's display time.
    /// </summary>
    private void IsiChat(GameObject talkerBubbleChat, string isiChat, float displayTimeBC)
    {
        Debug.Log("BattlePanel, IsiChat(talkerBubbleChat,isiChat,displayTimeBC) : " + talkerBubbleChat + " , " + isiChat + ", " + displayTimeBC);
        Talking talkerBubbleChatscript = talkerBubbleChat.GetComponent<Talking>();
        talkerBubbleChatscript.InputTalk(isiChat, displayTimeBC);
    }

    /// <summary>
    /// playerAttacking decides which side attacks and which is hurt. A noPet of -1 or lower means
    /// no pet; otherwise it indexes GameManager.instance.enemies to find the pet's lines.
    /// </summary>
    public void TalkingBattleScene(bool playerAttacking, Enemy enemy, int noPet, float displayTime)
    {
        Debug.Log("BattlePanel, TalkingBattleScene(playerAttacking, enemy, nopet, displayTime) : " + playerAttacking + enemy + noPet + displayTime);
        //Untuk mendapatkan kondisi noTalkdapet dari player-enemy-pet
        int noTalker;
        // noTalker is the top of the random range: 3 gives four outcomes with a pet, and 1 gives
        // two without.
        if (noPet > -1)
        {
            noTalker = 3;
        }
        else
        {
            noTalker = 1;
        }
        Debug.Log("noTalker : " + noTalker);
        // Random.Range with ints leaves out the maximum, so this gives 0 to 3 with a pet and 0
        // (the player) or 1 (the enemy) without one.
        int talkerRandom = Random.Range(0, noTalker + 1);
        // 3 goes to the pet too, so the pet speaks half of the time.
        if (talkerRandom == 3)
        {
            talkerRandom = 2;
        }
        string chat;

        if (talkerRandom == 0)
        {
            if (playerAttacking)
            {
                //playerattack chatnya
                chat = playerGame.attackChat[Random.Range(0, playerGame.attackChat.Length)];
                // Replaces the attack line when ball 1 is equipped. The attackChat pick above
                // still runs, so every chat array used here needs at least one entry:
                // Random.Range(0, 0) returns 0, and index 0 of an empty array throws.
                if (GameManager.instance.equippedBall == 1)
                {
                    chat = playerGame.invChat[Random.Range(0, playerGame.invChat.Length)];
                }
                SoundManager.instance.PlayRandomBoyAttackSound();

            }
            else
            {
                //player kena serang kata-katanya

                chat = playerGame.damagedChat[Random.Range(0, playerGame.damagedChat.Length)];
                SoundManager.instance.PlayRandomBoyHurtSound();
            }
            Debug.Log("Player chat bubble");
            // Turns on the speaker's bubble and turns off the other two, so only one bubble shows
            // at a time.
            playerBubbleChatPanel.SetActive(true);
            enemyBubbleChatPanel.SetActive(false);
            petBubbleChatPanel.SetActive(false);
            IsiChat(playerBubbleChatPanel, chat, displayTime);
            Debug.Log("PlayerChatBubble active: " + playerBubbleChatPanel.gameObject.activeSelf);
        }

        if (talkerRandom == 1)
        {
            // Roles flip from the player's case: when the player attacks, the enemy speaks a hurt
            // line.
            if (playerAttacking)
            {
                //enemy kena serang chatnya
                chat = enemy.damagedChat[Random.Range(0, enemy.damagedChat.Length)];
                // Enemy and pet use the girl sound sets, and the player uses the boy sets.
                SoundManager.instance.PlayRandomGirlHurtSound();
            }
            else
            {
                chat = enemy.attackChat[Random.Range(0, enemy.attackChat.Length)];
                SoundManager.instance.PlayRandomGirlAttackSound();
            }
            Debug.Log("Enemy chat bubble");
            enemyBubbleChatPanel.SetActive(true);
            playerBubbleChatPanel.SetActive(false);
            petBubbleChatPanel.SetActive(false);
            IsiChat(enemyBubbleChatPanel, chat, displayTime);
            Debug.Log("EnemyChatBubble active: " + enemyBubbleChatPanel.gameObject.activeSelf);
        }

        if (talkerRandom == 2)
        {
            // The pet's lines come from the Enemy at index noPet in GameManager's list, not from
            // the enemy argument. This branch runs only when noPet > -1, and noPet must also be
            // below that list's length.
            Enemy enemytemp = GameManager.instance.enemies[noPet];
            // When the player attacks, the pet attacks with them, so it speaks an attack line.
            if (playerAttacking)
            {
                //pet nyerang chatnya
                int nochat = Random.Range(0, enemytemp.petAttackChat.Length);
                chat = enemytemp.petAttackChat[nochat];
                SoundManager.instance.PlayRandomGirlAttackSound();

            }
            else
            {
                //pet kena serang chatnya
                int noChat = Random.Range(0, enemytemp.petDamagedChat.Length);
                chat = enemytemp.petDamagedChat[noChat];
                SoundManager.instance.PlayRandomGirlHurtSound();

            }
            Debug.Log("Pet chat bubble");
            petBubbleChatPanel.SetActive(true);
            enemyBubbleChatPanel.SetActive(false);
            playerBubbleChatPanel.SetActive(false);
            IsiChat(petBubbleChatPanel, chat, displayTime);
            Debug.Log("PetChatBubble active: " + petBubbleChatPanel.gameObject.activeSelf);

        }
    }

    //animation yang memutarkan efek transisi ke battle scene. disentu dari gameplaymanager
    //player movement
    public void ObjectBattleSceneEnterAnimation(bool start, string petPlayerEnemyChooseAnimator)
    {
        Debug.Log("BattlePanel, ObjectBattleSceneEnterAnimation(start, petPlayerEnemyChooseAnimator) : " + start + petPlayerEnemyChooseAnimator);
        string startString;
        if (start)
        {
            startString = "BattleSceneON";
        }
        else
        {
            startString = "BattleSceneOFF";
        }
        // The three checks are separate, case-sensitive exact matches. A string that matches none
        // fires no trigger.
        if (petPlayerEnemyChooseAnimator == "player")
        {
            playerBattleAnimator.SetTrigger(startString);
        }

        if (petPlayerEnemyChooseAnimator == "pet")
        {
            // The pet image is shown whenever it is animated or given a sprite. Nothing in this
            // class hides it again.
            petImageObject.SetActive(true);
            petBattleAnimator.SetTrigger(startString);
        }

        if (petPlayerEnemyChooseAnimator == "enemy")
        {
            enemyBattleAnimator.SetTrigger(startString);
        }


    }

    //sprite asli kepake disini
    public void ChangeSpriteBattleScene(string petEnemyPlayerChooseSprite, Sprite newSprite)
    {
        Debug.Log("BattlePanel, ChangeSpriteBattleScene(petEnemyPlayerchooseSprite, newSprite) : " + petEnemyPlayerChooseSprite + newSprite);
        if (petEnemyPlayerChooseSprite == "player")
        {
            // Does the same as ChangePlayerBattleImage when called with "player".
            playerImage.sprite = newSprite;
        }
        if (petEnemyPlayerChooseSprite == "enemy")
        {
            enemyImage.sprite = newSprite;
        }

        if (petEnemyPlayerChooseSprite == "pet")
        {
            petImageObject.SetActive(true);
            petImage.sprite = newSprite;
        }
    }
}
