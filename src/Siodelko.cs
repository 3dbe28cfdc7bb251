/*
 * Runs the rider animation on a saddle. Entering a layer-8 trigger sets Nurkuj and plays the dive.
 * Leaving it plays Wyskok, unless KulkaSkr is underGround. WlaczLudka finds KulkaSkr if it is
 * missing and subscribes Dotkniety, so a false touch event plays Udezenie when the rider is not
 * diving.
 */
using UnityEngine;

public class Siodelko : MonoBehaviour {
public GameObject Ludek;
public Animator Anim;
public KulaOgon KulaOgon;
public Kulka KulkaSkr;

	void OnEnable(){
	}

	void OnDisable(){
		if (KulkaSkr != null)
		KulkaSkr.JestDotyk -= new Kulka._jestDotyk(Dotkniety); 
	}

	void Dotkniety(bool isDotyk){
		if (!isDotyk && !Anim.GetBool("Nurkuj")) {
			Anim.CrossFade("Udezenie",0.2f);
				}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.layer == 8) {
			Anim.SetBool("Nurkuj",true);
						Anim.CrossFade ("Nurek",0.01f);
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.layer == 8 && Anim.GetBool("Nurkuj") && !KulkaSkr.underGround) {
			Anim.SetBool("Nurkuj",false);			
						Anim.CrossFade ("Wyskok",0.2f);
		}
	}

	public void WlaczLudka(){
		if (KulkaSkr == null) {
			KulkaSkr = KulaOgon.KulkaSkr;	
				}

		KulkaSkr.JestDotyk += new Kulka._jestDotyk(Dotkniety); 
		print ("WlaczaLudka");
		AudioManager.instance.Audio2StringArrayRand (AudioKontener.instance.LudekLapie, UnityEngine.Random.Range (0.89f, 1.23f), 1f);
		Anim.CrossFade ("Wyskok", 0.1f);
	}
}
