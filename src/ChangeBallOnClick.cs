/*
 * Cycles GameManager's equippedBall through 0 to maxKindBall - 1 on each click and updates the
 * button sprite and label to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBallOnClick : MonoBehaviour
{

	private Image buttonImage;
	public Sprite buttonImage1;
	public Sprite buttonImage2;
	public Text buttonText;

	void CheckButtonImage ()
	{
		Debug.Log ("ChangeButtonImage, CheckButtonImage() ?????????????????????????????????????????????????????????????");
		Debug.Log ("default buttonImage : " + buttonImage);
		// Only values 0 and 1 have visuals; any other value leaves the button as it was.
		if (GameManager.instance.equippedBall == 0) {
			buttonImage.sprite = buttonImage1;
			buttonText.text = "Get Candies";
		}
		if (GameManager.instance.equippedBall == 1) {
			buttonImage.sprite = buttonImage2;
			buttonText.text = string.Empty;
		}
		Debug.Log ("buttonImage, buttontext : " + buttonImage + "," + buttonText.text);
	}


	void Start ()
	{
		buttonImage = gameObject.GetComponent<Image> ();

		CheckButtonImage ();
	}

	public void ChangeBall ()
	{
		Debug.Log ("Current Ball : " + GameManager.instance.equippedBall);
		// Wraps to 0 after the last kind: with maxKindBall 2 the sequence is 0, 1, 0.
		if (GameManager.instance.equippedBall == GameManager.instance.maxKindBall - 1) {
			GameManager.instance.equippedBall = 0;
			CheckButtonImage ();
		} else {
			GameManager.instance.equippedBall += 1;
			CheckButtonImage ();
		}
		Debug.Log ("Current Ball (AFTER CHANGED) : " + GameManager.instance.equippedBall);
	}
}
