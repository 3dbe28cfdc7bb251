/*
 * Prince rider with a random hair style and colour, driven by an Animator. WlaczLudka subscribes
 * Dotkniety to the ball's JestDotyk event, and OnDisable unsubscribes it. Layer 8 triggers switch
 * him into diving and back again, and NaLinie moves him into the rope animation.
 */
using UnityEngine;
using PathologicalGames;

public class Ksiaze : MonoBehaviour {

	public tk2dSprite[] Wlosy;
	public Color[] Kolory;
	public Animator Anim;
	public KulaOgon KulaOgon;
	public Kulka KulkaSkr;
	public AudioClip DzwiekCheckpont;
	// Use this for initialization
	void Start () {
		SetHead(Random.Range(0,Wlosy.Length),Random.Range(0,Kolory.Length));
	}
	
	/// <summary>
	/// Shows only the sprite at index ktoreWlosy, so an index outside the array hides them all;
	/// Kolor must be a valid index into Kolory.
	/// </summary>
	public void SetHead(int ktoreWlosy,int Kolor) {
		int i = 0;
		foreach(tk2dSprite sr in Wlosy) {
			if(i == ktoreWlosy) {
				sr.gameObject.SetActive(true);
				sr.color = Kolory[Kolor];
			} else {
				sr.gameObject.SetActive(false);
			}
			i++;
		}
	}

	void OnDisable() {
		KulkaSkr.JestDotyk -= new Kulka._jestDotyk(Dotkniety);
	}

	void Dotkniety(bool isDotyk) {
		// Plays the hit animation when the touch ends, except while he is diving.
		if(!isDotyk)
		if(!Anim.GetBool("Nurkuj")) {
			Anim.CrossFade("Udezenie",0.2f);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
	
	if(other.gameObject.layer == 8) {
			Anim.SetBool("Nurkuj",true);
			Anim.CrossFade("Nurek",0.01f);
	}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		
		if(other.gameObject.layer == 8)
			if(Anim.GetBool("Nurkuj"))
				if(!KulkaSkr.underGround) {
					Anim.SetBool("Nurkuj",false);
					Anim.CrossFade("Wyskok",0.2f);
				}
	}

	public void NaLinie() {
		Transform obj = Resources.Load("Prefab/StPart",typeof(Transform)) as Transform;
		Transform P = PoolManager.Pools ["P"].Spawn (obj, transform.position, Quaternion.identity);
		// The checkpoint effect returns to the pool after 4 seconds.
		PoolManager.Pools ["P"].Despawn (P, 4);

		AudioManager.instance.Audio4S(DzwiekCheckpont,Random.Range(0.89f,1.23f));
		Anim.SetBool("Nurkuj",false);

		Anim.SetBool("Lata",false);
		Anim.Play("naLinie",0);

	}

	public void WlaczLudka() {
		if (KulkaSkr == null) {
			KulkaSkr = KulaOgon.KulkaSkr;
		}

		KulkaSkr.JestDotyk += new Kulka._jestDotyk (Dotkniety);

		AudioManager.instance.Audio2StringArrayRand(AudioKontener.instance.LudekLapie,Random.Range(0.89f,1.23f),1);

		Anim.CrossFade ("Wyskok", 0.1f, 0, 1);


	}
}
