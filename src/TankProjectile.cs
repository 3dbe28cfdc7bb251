/*
 * Flies forward at Speed units per second and destroys itself Lifetime seconds after Start.
 */
using UnityEngine;

public class TankProjectile : MonoBehaviour {

	public float Speed;
	public float Lifetime;
	// Use this for initialization
	void Start () {
		Invoke("DestroySelf", Lifetime);
	}
	
	private void DestroySelf()
	{
		GameObject.Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
		transform.position = this.transform.position + transform.forward*Speed*Time.deltaTime;
	}
}
