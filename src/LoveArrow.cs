/*
 * Rotates this object about z every frame so it points from the object named Player toward the
 * object tagged Exit. Start looks both objects up once, and Update turns their position difference
 * into an angle.
 */
using UnityEngine;

public class LoveArrow : MonoBehaviour {

	public GameObject loveArrow;
	private GameObject targetLove;
	private GameObject pusatCari;
	private float sudutPutar;
	private Vector3 deltaPosisi;

	// Use this for initialization
	void Start () {
		Debug.Log ("LoverArrow, Start()");
		targetLove = GameObject.FindWithTag ("Exit");
		Debug.Log ("targetLove.name : " + targetLove.name);
		pusatCari = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {

		// The angle starts at 180 when the exit lies to the right and at 0 when it lies to the
		// left. It is then shifted by |dy|/(|dx|+|dy|)*90, which is a linear share, not an
		// arctangent. For dx=1, dy=1 this gives 180+45=225; for dx=-1, dy=1 it gives -45.
		deltaPosisi = targetLove.transform.position - pusatCari.transform.position;
		sudutPutar = 0f;
		// With no offset the angle stays 0. With dx=0 the 0 branch is used, so straight up gives
		// -90 and straight down gives 90.
		if (deltaPosisi != new Vector3(0,0) ) {
			if(deltaPosisi.x > 0){
				sudutPutar = 180f;
			}
			if(deltaPosisi.x < 0){
				sudutPutar = 0f;
			}
			if(deltaPosisi.y > 0){
				if(sudutPutar == 180f){
					sudutPutar = sudutPutar + Mathf.Abs((deltaPosisi.y / (Mathf.Abs (deltaPosisi.x) + Mathf.Abs (deltaPosisi.y)))*90);
				}else if (sudutPutar == 0f){
					sudutPutar = sudutPutar - Mathf.Abs((deltaPosisi.y / (Mathf.Abs (deltaPosisi.x) + Mathf.Abs (deltaPosisi.y)))*90);
				} 
			}
			if(deltaPosisi.y < 0){
				if(sudutPutar == 180f){
					sudutPutar = sudutPutar - Mathf.Abs((deltaPosisi.y / (Mathf.Abs (deltaPosisi.x) + Mathf.Abs (deltaPosisi.y)))*90);
				}else if (sudutPutar == 0f){
					sudutPutar = sudutPutar + Mathf.Abs((deltaPosisi.y / (Mathf.Abs (deltaPosisi.x) + Mathf.Abs (deltaPosisi.y)))*90);
				} 
			}
		}

		transform.localRotation = Quaternion.Euler (0, 0, sudutPutar);
	}
}
