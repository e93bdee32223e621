using UnityEngine;

public class PopUpTextController : MonoBehaviour {
    private Animator animator;

    /// <summary>
    /// Destroys the bubble after one length of the clip playing on layer 0 at Awake; an animator
    /// with no current clip throws here.
    /// </summary>
    void Awake()
    {
        animator = GetComponent<Animator>();//get animator-nya
        AnimatorClipInfo[] myAnimatorClip = animator.GetCurrentAnimatorClipInfo(0);//ambil animator clip utk info

        Destroy(gameObject, myAnimatorClip[0].clip.length);//destroy gameobject bubblechat sekian ..detik berikut
    }
}
