/*
 * Every frame, sets ConstantForce on each SmokePlume on this object to its forward direction times
 * speed, so the force follows its rotation.
 */
using UnityEngine;
using MeltaRa.Effects.Trails;
public class ConstForce : MonoBehaviour {

public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach (var trail in GetComponents<SmokePlume>())
		{
			trail.ConstantForce = transform.forward * speed;
		}
	}
}
