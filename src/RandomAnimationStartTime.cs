/*
 * At Start, jumps the Animator's current state to a random normalized time between 0 and 1.
 */
using UnityEngine;

public class RandomAnimationStartTime : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Animator>().ForceStateNormalizedTime(Random.Range(0f, 1f));
	}
	
}
