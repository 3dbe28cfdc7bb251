using UnityEngine;

public class Rot : MonoBehaviour {

	public float Speed = 1f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.Rotate(new Vector3(0,0,Speed * Time.deltaTime));
	
	}
}
