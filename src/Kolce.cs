/*
 * Spike trap that hurts and bounces the player, then breaks; objects on layer 22 without tag F or
 * G break it without causing damage.
 */
using UnityEngine;
using PathologicalGames;

public class Kolce : MonoBehaviour {

	public float Moc = 0.5f;

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.layer == 10 || other.gameObject.layer == 12) {
			
			PlayerManager.instance.Life -= Moc;
			Camera_T.instance.Shake(0.8f,7.5f);

			// The bounce points away from the spikes: up with an impulse of 300 when the ball is
			// above them, and down otherwise.
			if(Kulka.instance.trans.position.y > this.transform.position.y) {
				Kulka.instance.rigidbody2D.AddForce(new Vector2(0,300),ForceMode2D.Impulse);
			} else {
				Kulka.instance.rigidbody2D.AddForce(new Vector2(0,-300),ForceMode2D.Impulse);
			}

			Zabij();
		
		} else if(other.gameObject.layer == 22 && other.gameObject.tag != "F" && other.gameObject.tag != "G"){
		
			Zabij();
		}
	}

	void Zabij() {
		AudioManager.instance.Audio1FromString("derbis2",Random.Range(0.78f,1.22f),1);
		
		Master.instance.PartKol = Master.instance.Brazowy;
		Master.instance.PartSize = 15;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDrewno_,transform.position,Quaternion.identity);
		// Deactivating the object stops any further triggers from this trap.
		gameObject.SetActive(false);
	}
   
}
