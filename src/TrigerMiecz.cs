/*
 * Receives 2D trigger entries and tests whether the other object is on layer 27.
 */
using UnityEngine;

public class TrigerMiecz : MonoBehaviour {

	
	void Start () {
	
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == 27)
		{
		}
	}
}
