/*
 * Runs a pooled dying-enemy body. Each enable picks one of two fall animations, resets its state
 * and schedules its own despawn after 2.5 seconds, and may scream. After 0.5 seconds Juz lets a
 * hit on layer 8 or 16 straighten it once. Those hits also play a thud up to five times while
 * visible, and touching layer 30 despawns it at once with a black particle burst.
 */
using System;
using UnityEngine;
using System.Collections;
using PathologicalGames; 


public class EnemyDeth : MonoBehaviour {

	
	public  Animation Anim; 
	
	public  bool Juz; 

	public bool OnGround; 

	public AudioClip AudioStuk; 

	public AudioClip[] Krzyk; 

	public GameObject obiek; 

	private int MaxSounds; 

	
	void OnEnable ()  {
		// Integer Range excludes the upper bound, so Los is 1 or 2 and one animation always plays.
		int Los = UnityEngine.Random.Range(1,3); 
		if (Los == 1) {
			Anim.Play("LotDeth");
		} else
		if(Los == 2) {
			Anim.Play("LotDeth2");
		}
		MaxSounds = 5; 
        Juz = false;   
		OnGround = false; 
		PoolManager.Pools["P"].Despawn(this.transform,2.5f); 				
		StartCoroutine(Poczekaj()); 
		if (ExtRandom<bool>.Chance(5,10)) {
			KrzykF(); 
		}

	}

	IEnumerator Poczekaj() {
		yield return new WaitForSeconds(0.5f); 
		Juz = true; 
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.layer == 30) {
			PoolManager.Pools["P"].Despawn(this.transform); 
			Master.instance.PartDymKol = Color.black;
			Master.instance.PartSize = 10f; 
			Master.instance.PartSpeed = 500f; 
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartOwca_,transform.position,Quaternion.identity);
		}
	}

	void KrzykF() {
		int los ; 
		// Rerolls until the pick differs from the last scream kept in Master, unless there is only
		// one clip.
		do {
			los =UnityEngine.Random.Range(0,(Krzyk.Length));
		}while(los== Master.instance.KrzykId && Krzyk.Length > 1) ;
		Master.instance.KrzykId = los; 
		AudioManager.instance.Audio2S(Krzyk[los],UnityEngine.Random.Range(0.88f,1.22f),1f);
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.layer == 8 || other.gameObject.layer == 16) {
			if (Juz && !OnGround) {
				Wyprostuj(); 
			}
			/// Owce Dzwieki w Zderzeniu 
			if ( MaxSounds > 0 && obiek.renderer.isVisible ) {
				if (other.relativeVelocity.magnitude >100) {
					AudioManager.instance.Audio1S(AudioStuk,UnityEngine.Random.Range(0.8f,1.22f));
					MaxSounds -=1; 
					if (ExtRandom<bool>.Chance(3,10)) {
						KrzykF(); 
					}
				}
			}
		}
	} 

	
	void Wyprostuj() {
		if (!OnGround) {
			OnGround = true; 
			Anim.Play("Ground");
		}
		transform.localEulerAngles = new Vector3(0,0,0); 
	}
	
	
}
