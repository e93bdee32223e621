/*
 * Holds an Animator reference; its Start and Update are empty.
 */
using UnityEngine;

public class FlyingImage : MonoBehaviour {
    public Animator animator;

    void Start () {
	
	}
	
	void Update () {
	
	}
}
