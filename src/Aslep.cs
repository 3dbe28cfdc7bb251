using UnityEngine;
using System.Collections;

public class Aslep : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
	
		yield return null;

		rigidbody2D.Sleep ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
