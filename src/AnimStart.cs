/*
 * Plays the clip "w" on Anim each time the object is enabled.
 */
using UnityEngine;

public class AnimStart : MonoBehaviour
{
	public Animation Anim;

	void OnEnable()
	{
		Anim.Play ("w");
	
	}

}
