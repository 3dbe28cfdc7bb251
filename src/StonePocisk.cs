/*
 * Holds a projectile at a fixed horizontal speed and spin every physics step, while its vertical
 * speed stays under physics. On its first collision with a layer-8 object it spawns a white dust
 * burst, plays a sound and shakes the camera.
 */
using UnityEngine;

public class StonePocisk : MonoBehaviour {
	public Rigidbody2D Rig;
	public float SpeedX;
	public float SpeedRot;
	public bool PierwszaKol;

	void Start () {
		Rig = rigidbody2D;
	}

	void OnEnable(){
		// Cleared on each enable, so a pooled projectile makes its impact effect again.
		PierwszaKol = false;
	}
	
	void FixedUpdate () {
		Rig.velocity = new Vector2(SpeedX,Rig.velocity.y);
		Rig.angularVelocity = SpeedRot;
	}

	void OnCollisionEnter2D(Collision2D other){
		if(!PierwszaKol){
			if(other.gameObject.layer == 8){
				PierwszaKol = true;
		Master.instance.PartKol = Color.white;
		Master.instance.PartSize = 20;
		Master.instance.PartSpeed = 2000;
		PathologicalGames.PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDSmal, transform.position, Quaternion.identity);
				AudioManager.instance.Audio2FromString("GodzillS",UnityEngine.Random.Range(0.89f,1.22f),1);

				Camera_T.instance.Shake (0.5f, 5.5f);
			}
		}
	}
}
