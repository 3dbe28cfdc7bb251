/*
 * Spins the object about Z at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Sword : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (0, 0, speed * Time.deltaTime));
	}
}
