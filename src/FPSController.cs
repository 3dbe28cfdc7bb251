/*
 * Keyboard demo. Holding W sets the camera animator's Running flag and moves the object forward at
 * moveSpeed units per second. Holding Space sets the weapon animator's Fire flag.
 */
using UnityEngine;


public class FPSController : MonoBehaviour {

public Animator CamAnimator;
public Animator WeaponAnimator;
public float moveSpeed;
// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update (){
		
		CamAnimator.SetBool("Running", Input.GetKey(KeyCode.W));
		WeaponAnimator.SetBool("Fire", Input.GetKey(KeyCode.Space));
		if (Input.GetKey(KeyCode.W))
		{
			transform.position = transform.position + transform.forward*moveSpeed*Time.deltaTime;
		}
		
	}
}
