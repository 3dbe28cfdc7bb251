using UnityEngine;

public class Plany : MonoBehaviour {

public Transform kam;
private Transform trans;
private Vector3 Vel = Vector3.zero;
public float Speed;
	// Use this for initialization
	void Start () {
	trans = transform;
	kam = Camera_T.instance.transform;
	}
	
	void FixedUpdate () {
		trans.position = new Vector3(kam.position.x/Speed, kam.position.y/Speed, trans.position.z);
	}
}
