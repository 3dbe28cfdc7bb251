/*
 * Drives a pooled ground creature that idles, runs once the player comes within 200 units, slows
 * down, and returns to the pool when 300 units behind the player or near the level end. OnEnable
 * resets state on every spawn and starts a half-second loop that aligns the body to the slope,
 * counts run speed down and checks distances. Update turns Kier and SpeedTemp into velocity every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class Food : MonoBehaviour
{
	public Transform trans;
	public Rigidbody2D Rig;
	public int KierT;
	/// <summary>
	/// Setting Kier to 1 turns the model 180 degrees on Y and any other value resets it; while
	/// frozen, the facing is left as it was.
	/// </summary>
	public int Kier {
		get { 
			return KierT;
		}
		set{ 
			KierT = value;
			if (value == 1) {
				if (Zamrozony == false) {
					Anim.transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			} else {
				if (Zamrozony == false) {
					Anim.transform.localEulerAngles = new Vector3 (0, 0, 0);
				}
			}
		}
	}

	public Animation Anim;
	public float Speed;
	public float SpeedTemp;
	public bool Uciekaj;
	public LayerMask PodlozeMAska;
	private float Angle;

	public GameObject Ice;
	public bool ZamrozonyT;

	public bool Zamrozony {
		get { 
			return ZamrozonyT;
		}
		set{ 
			ZamrozonyT = value;
			// Freezing spawns a particle, plays a sound at a random pitch, shows the ice object
			// and stops animation; unfreezing only hides the ice and resumes animation.
			if (Zamrozony == true) {
				Master.instance.PartKol = Color.white;
				Master.instance.PartSize = 40;
				PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDSmal, trans.position, Quaternion.identity);
				
				AudioManager.instance.Audio2FromString ("IceFroz", Random.Range (0.89f, 1.22f), 1f);
				Ice.gameObject.SetActive (true);
				Anim.enabled = false;
			} else {
				
				if (Zamrozony == false) {
					Ice.gameObject.SetActive (false);
					Anim.enabled = true;
				}
			}
		}
	}
	// Use this for initialization
	void OnEnable ()
	{
		trans = transform;
		Rig = rigidbody2D;
		
		StartCoroutine (Petla ());
		Uciekaj = false;
		SpeedTemp = 0;
		
		// This runs on each pool spawn, so it also clears ice left over from a previous life.
		Zamrozony = false;
		
		StartCoroutine (LosujCzas ());
	}

	IEnumerator LosujCzas ()
	{
		float t = Random.Range (0.01f, 0.9f);
		yield return new WaitForSeconds (t);
		Anim.Play ("Idle");
	}
	
	IEnumerator Petla ()
	{
		yield return new WaitForSeconds (0.1f);
		while (true) {
			yield return new WaitForSeconds (0.5f);
			GroundCheck ();
			Rig.rotation = Angle;
			if (Uciekaj == true) {
				if (SpeedTemp > 0) {
					// Run speed drops by one per half-second tick: Speed 200 with an offset of
					// -100 gives 100, so the run lasts 100 ticks, about 50 seconds.
					SpeedTemp--;
				} else {
					Uciekaj = false;
					SpeedTemp = 0;
					Anim.Play ("Idle");
				}
			}
			if (Master.instance.Player != null) {
				if (trans.position.x - 200 <= Master.instance.Player.position.x) {
					if (Uciekaj == false) {
						UciekajF ();
					}
				}
				if (trans.position.x < Master.instance.Player.position.x - 300) {
					Usun ();
				}
			}
			if (trans.position.x > Master.instance.PozKoniec.x - 100) {
				Usun ();
			}
		}
	}
	
	void GroundCheck ()
	{
		Vector3 wRay1 = new Vector3 (trans.position.x - 3f, trans.position.y, 0);
		Vector3 wRay2 = new Vector3 (trans.position.x + 3f, trans.position.y, 0);
		// Two rays start 3 units either side of centre and reach 20 down; hits at heights 0 and
		// 1.5 give atan2(1.5, 6), about 14 degrees. If either ray misses, the previous angle
		// stays.
		RaycastHit2D hit = Physics2D.Raycast (wRay1, new Vector3 (0, -1, 0), 20, PodlozeMAska);
		RaycastHit2D hit2 = Physics2D.Raycast (wRay2, new Vector3 (0, -1, 0), 20, PodlozeMAska);
		if (hit.collider != null && hit2.collider != null) {
			Vector3 startToTarget = hit2.point - hit.point;
			Angle = Mathf.Atan2 (startToTarget.y, startToTarget.x) * Mathf.Rad2Deg;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		
		if (other.gameObject.layer == 24) {
			if (other.gameObject.tag == "F") {
				Zamrozony = true;
			}
		} else if (other.gameObject.layer == 30) {
			PoolManager.Pools ["P"].Despawn (transform);
			Master.instance.PartDymKol = Color.black;
			Master.instance.PartSize = 10;
			Master.instance.PartSpeed = 500;
			PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartOwca_, transform.position, Quaternion.identity);
			
		}
	}
	
	void UciekajF ()
	{
		if (ExtRandom<bool>.Chance (90, 10)) {
			Kier = 1;
		} else {
			Kier = -1;
		}
		
		Uciekaj = true;
		SpeedTemp = Speed + Random.Range (-100, 50);
		Anim.Play ("Run");
	}
	
	void Update ()
	{
		if (ZamrozonyT == false) {
			Rig.velocity = new Vector2 (Kier * SpeedTemp, Rig.velocity.y);
		} else if (ZamrozonyT) {
			Rig.velocity = Vector2.zero;
		}
	}
	
	void Usun ()
	{
		PoolManager.Pools ["P"].Despawn (trans);
	}
}
