/*
 * Controls the princess. While PodZiemia is false, each physics step tilts her to the slope
 * beneath her and switches her animation between flying and the grounded Deth1 pose, and she cries
 * once on her first landing. A layer-30 trigger hides her behind a black particle burst. The sound
 * helpers play cry, happy, angry or knock sounds, and HelpNappis shows the princess caption at her
 * position for two seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using PathologicalGames;

public class Princes : MonoBehaviour {

	public LayerMask LayerGround;
	
	public Transform trans;
	public Animator Anim;
	
	private bool PierwszyRaz;
	
	public bool NaZiemiT;
	
	public bool NaZiemi {
		get { return this.NaZiemiT; }
		set {
			// Plays Deth1 or Fly on layer 0 on every assignment. FixedUpdate assigns only on a
			// change, so the clip is not restarted every step.
			this.NaZiemiT = value;
			if (NaZiemiT == true) {
				Anim.Play("Deth1",0);
					
				// PierwszyRaz is never reset, so only the first landing of this component's
				// lifetime triggers the cry.
				if(PierwszyRaz == false){
					
					
					StartCoroutine (Placz(0.25f));
					
					PierwszyRaz = true;
					
				}
				
			} else {
				
				Anim.Play("Fly",0);
				
			}
		}
	}
	
	IEnumerator Placz(float jakiCZas){
		
		yield return new WaitForSeconds(jakiCZas);
		
		// An int Random.Range excludes its upper bound, so KsPlacz[0], [1] or [2] is chosen, and
		// KsPlacz needs at least three entries.
		AudioManager.instance.Audio3FromString(AudioKontener.instance.KsPlacz[UnityEngine.Random.Range(0,3)],1,1);
		
	}
	
	
	void Start () {
		
		this.trans = this.transform;
		
		this.transform.eulerAngles = new Vector3(0,0,0);
		
		this.Anim = GetComponent<Animator>();
		
		this.Anim.SetBool ("Nurkuj",false);
		
		this.Anim.Play("Fly",0);
		
	}
	
	
	
	
	public bool PodZiemia;
	
	void FixedUpdate () {
		
		// While PodZiemia is true, ground checks stop. Only a running Nurkuj dive is cancelled,
		// and she returns to Fly.
		if(PodZiemia == false){
			GroundCheck();
		
			// A 15-unit circle decides whether she is grounded, separately from the 20-unit rays
			// used for tilting.
			bool Ziemia = Physics2D.OverlapCircle((Vector2)transform.position,15,LayerGround);
	
			if(Ziemia && NaZiemi == false){
		
				NaZiemi = true;
		
			}
	
			if(!Ziemia && NaZiemi == true){
		
				NaZiemi = false;
		
			}
		}
		
		else if (this.Anim.GetBool("Nurkuj")) {
			this.Anim.SetBool ("Nurkuj",false);
			this.Anim.Play("Fly",0);
		}
	}
	
	
		void GroundCheck () {
		
		// Two rays, 3 units either side of centre, look 20 units down. Their hit points give the
		// slope.
		Vector3 In1 = new Vector3(trans.position.x -3,trans.position.y,0);	
		Vector3 In2 = new Vector3(trans.position.x +3,trans.position.y,0);	
				
		RaycastHit2D hit1 = Physics2D.Raycast(In1,new Vector3(0,-1,0), 20, LayerGround);		
		RaycastHit2D hit2 = Physics2D.Raycast(In2,new Vector3(0,-1,0), 20, LayerGround);
			
		if(hit1.collider != null && hit2.collider != null){
		
			Vector3 DiffVlocity = (hit2.point - hit1.point);
		
			// 57.29578 converts radians to degrees. Hits at (-3,0) and (3,6) give atan2(6,6), or
			// 45°. If either ray misses, Angle keeps its last value.
			Angle = (Mathf.Atan2(DiffVlocity.y,DiffVlocity.x)*57.29578f);
			
		}
		
		trans.eulerAngles = new Vector3 (trans.eulerAngles.x,trans.eulerAngles.y,Angle);
		
		}
	
	
	private float Angle;
	private int lastIdDzw;
	private int wybrany;
	
	public string[] Cry;
	
	public string[] Happy;
	
	public string[] Angry;
	
	
	void OnTriggerEnter2D(Collider2D other) {
		
		
		if (other.gameObject.layer == 30) {
			
			// Master's particle colour, speed and size are set just before PartOwca_ is spawned.
			Master.instance.PartDymKol = Color.black;
			Master.instance.PartSpeed = 500f;
			Master.instance.PartSize = 10f;
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartOwca_, transform.position, Quaternion.identity);
			gameObject.SetActive(false);
			
		}
	}
	
	void Cry1 () {
			// Redraws until the pick differs from the previous one. lastIdDzw is shared with
			// Happy1 and Angrry1, so after Cry index 1 they also avoid index 1.
			do
		{
		wybrany = UnityEngine.Random.Range(0,(Cry.Length));
		} while(wybrany == lastIdDzw);
		
		lastIdDzw = wybrany;
		
		AudioManager.instance.Audio1FromString(Cry[lastIdDzw],UnityEngine.Random.Range (0.89f,1.22f),0.5f);
		
		
		}	
	
		void Happy1 () {
			do
		{
		wybrany = UnityEngine.Random.Range(0,(Happy.Length));
		} while(wybrany == lastIdDzw);
		lastIdDzw = wybrany;
		
		AudioManager.instance.Audio1FromString(Happy[lastIdDzw],UnityEngine.Random.Range (0.89f,1.22f),0.5f);
		
		
		}	
	
		void Angrry1 () {
			do
		{
			wybrany = UnityEngine.Random.Range(0,(Angry.Length));
		} while(wybrany == lastIdDzw);
		lastIdDzw = wybrany;
		
		AudioManager.instance.Audio1FromString(Angry[lastIdDzw],UnityEngine.Random.Range (0.89f,1.22f),0.5f);
		
		
		}
		
	void Stuk () {

		AudioManager.instance.Audio2FromString("Wood1",UnityEngine.Random.Range(0.78f,1.22f),1);
	
		}

	
	void HelpNappis () {
		
		Master.instance.intManagerSkr.NapisPrincess.gameObject.SetActive(true);
		
		// WylNapis hides the caption after 2 s; a new call restarts the count.
		Master.instance.intManagerSkr.NapisPrincess.TargetVector = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		
		StopCoroutine ("WylNapis");
		StartCoroutine ("WylNapis");
		
	}
	
	
	IEnumerator WylNapis() {
		
		yield return new WaitForSeconds(2);
		
		Master.instance.intManagerSkr.NapisPrincess.gameObject.SetActive(false);
		
	}


}
