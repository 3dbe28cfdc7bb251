/*
 * Homes in on Master.instance.Player each physics step. It turns its Z rotation to face the target
 * and moves along its own X axis at Speed units per second. If the target becomes null it takes
 * the player again.
 */
using UnityEngine;

public class Scigacz : MonoBehaviour {
	public Transform target;
	Transform trans;
	public float Speed;

	void Start () {
		trans = transform;
		target = Master.instance.Player;
	}
	
	void FixedUpdate () {
		
		if (Master.instance.Player != null && target == null) {
			target = Master.instance.Player;	
		}

		if(target != null){
		Vector3 dir = target.position - trans.position;
		float AnagleZ = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		trans.eulerAngles = new Vector3 (trans.eulerAngles.x, trans.eulerAngles.y, AnagleZ);
		trans.Translate (new Vector3 (Speed * Time.deltaTime,0,0),Space.Self);
				}
	}
}
