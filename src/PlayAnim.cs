using UnityEngine;

public class PlayAnim : MonoBehaviour {

public tk2dSpriteAnimator Anim;
	// Use this for initialization
	void OnEnable () {
		Anim.PlayFrom(0);
	}
}
