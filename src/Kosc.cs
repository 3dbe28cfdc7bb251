/*
 * Bone piece that may leave blood when it hits the ground, and plays its hit sound on only the
 * first liczba collisions.
 */
using UnityEngine;
using PathologicalGames;

public class Kosc : MonoBehaviour {
    
	public int liczba = 1;
	public AudioClip pac;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter2D(Collision2D other) {
		
		if(other.gameObject.layer == 8)
		if(Master.instance.Blood)
		if(ExtRandom<bool>.Chance(30,80)) {
				Transform Part = ObiektyManager.instance.KrewSprite;
				// The rotation is written on the shared KrewSprite transform itself and then
				// passed to Spawn.
				Part.eulerAngles = new Vector3(0,0,Random.Range(-360,360));
				PoolManager.Pools["P"].Spawn(Part,transform.position,Part.rotation);
			}

		if(liczba > 0) {
			AudioManager.instance.Audio2S(pac,Random.Range(0.28f,1.22f),1);
		liczba--;
		}
	}
}
