/*
 * Drives a knight enemy's animation, sounds and effects from events raised by CarSkr and from a
 * polling loop. OnEnable subscribes Killed and Frozen and starts a coroutine that calls MyUpdate
 * every 0.2 s. OnDisable unsubscribes them. MyUpdate keeps the Run animator flag in step with
 * KonSkr.Speed. It starts Atak when Kulka.instance is close on the left, and wAtaku stops attacks
 * from overlapping. Effects come from the "P" pool, and Master.instance.PartKol and PartSize are
 * written just before each particle Spawn.
 */
using UnityEngine;
using System.Collections;

public class Rycerz : MonoBehaviour {
	public Car_ CarSkr;
	public Kon KonSkr;
	public bool wAtaku;
	public Animator Anim;
	public bool Run;
	public Transform [] Skwaki;
	public Transform Spamownik;
	public Transform Pocisk;

	public AudioClip Ryc_Hurt;
	public AudioClip [] Ryc_AtakLong;
	public AudioClip [] Ryc_AtakShort;
	public AudioClip Ryc_AtakTalk;

	public GameObject SprajkLud;

	void OnEnable(){
		// Coroutines stop when the object is disabled, so an Atak cut short before its wait ended
		// would leave wAtaku true and block every later attack; resetting it here avoids that.
		SprajkLud.SetActive(false);
		wAtaku = false;
		// OnDisable removes fresh delegates of the same methods, which match these by delegate
		// equality.
		CarSkr.KillEvent += new Car_.Kill(Killed);
		CarSkr.Frozen += new Car_.Froz(Frozen);
		StartCoroutine (CoJakisCzas());
	}

	void OnDisable(){
		CarSkr.KillEvent -= new Car_.Kill(Killed);
		CarSkr.Frozen -= new Car_.Froz(Frozen);
	}

	void OnSpawned(){
	}
	
	//----------- ZAMRÓŻ -------------
	void Frozen(bool isFrozen){
		// Freezing stops the Animator so the pose holds, shows SprajkLud and spawns a white burst
		// at size 60.
		if (isFrozen) {
						SprajkLud.SetActive (true);
						Anim.enabled = false;
						Master.instance.PartKol = Color.white;
						Master.instance.PartSize = 60;
						PathologicalGames.PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDSmal, KonSkr.trans.position, Quaternion.identity);
						AudioManager.instance.Audio2FromString ("IceFroz", UnityEngine.Random.Range (0.89f, 1.22f), 1f);
				}
		// Thawing restarts the Animator and plays a random IceChrup clip along with the same white
		// burst.
		if (!isFrozen) {
			Anim.enabled = true;
			SprajkLud.SetActive (false);
			AudioManager.instance.Audio2S (AudioKontener.instance.IceChrup [UnityEngine.Random.Range (0, AudioKontener.instance.IceChrup.Length)], UnityEngine.Random.Range (0.78f, 1.23f), 1f);
			Master.instance.PartKol = Color.white;
			Master.instance.PartSize = 60;
			PathologicalGames.PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDSmal, KonSkr.trans.position, Quaternion.identity);
		}
	}

	void Killed(bool isKilled){
		// A non-lethal hit restarts the Hit state on layer 0 from its start.
		if (!isKilled) {
						Anim.Play ("Hit", 0, 0f);
						audio.pitch = Random.Range (0.89f, 1.22f);
						audio.clip = Ryc_Hurt;
						audio.Play ();
				}
		//----------  ZABIJ -------------
		if (isKilled){
			// Each Skwaki piece spawns 0 to 89 units above KonSkr and is thrown right and upward
			// (integer Random.Range, so vertical speed is 100 to 499) with a random spin.
			for(int i = 0; i < Skwaki.Length; i++){
				Transform tempPart = PathologicalGames.PoolManager.Pools["P"].Spawn(Skwaki[i],new Vector3(KonSkr.trans.position.x,KonSkr.trans.position.y + Random.Range(0,90),0),Quaternion.identity);
				tempPart.rigidbody2D.velocity = new Vector2(Random.Range(0,Master.instance.OldVel*2),Random.Range(100,500));
				tempPart.rigidbody2D.angularVelocity = Random.Range(-400,400);
			}
		}

	}

	IEnumerator CoJakisCzas(){
		while(true){
		yield return new WaitForSeconds(0.2f);
		MyUpdate ();
		}
	}

	void MyUpdate(){
		// The animator is only touched on a change, so SetBool is not called again every tick.
		if (KonSkr.Speed > 0 && !Run) {
						Run = true;
						Anim.SetBool ("Run", true);		
				}
		if (KonSkr.Speed == 0 && Run) {
						Run = false;
						Anim.SetBool ("Run", false);
				}
		// Attacks when Kulka is between 200 and 400 units left of the knight: with the knight at x
		// 1000 and Kulka at 700, 900 < 1000 and 1100 > 1000, so Atak starts.
		if (Kulka.instance != null) {
			if(Kulka.instance.trans.position.x+200 < KonSkr.trans.position.x){
				if(Kulka.instance.trans.position.x+400 > KonSkr.trans.position.x){
					if(!wAtaku)
						StartCoroutine(Atak ());
				}
			}
		}
	}

	IEnumerator Atak(){
		wAtaku = true;
		if (ExtRandom<bool>.Chance(30,70)) {
			audio.clip = Ryc_AtakLong[UnityEngine.Random.Range(0,Ryc_AtakLong.Length)];
			audio.pitch = UnityEngine.Random.Range (0.89f, 1.22f);
			audio.Play ();	
		}

		Anim.Play("Atak",0,0f);
		// Both arguments are ints, so Random.Range always returns 2, and wAtaku clears after 2
		// seconds.
		yield return new WaitForSeconds (UnityEngine.Random.Range (2,3));
		wAtaku = false;
	}

	void SpamPocisk(){
		audio.clip = Ryc_AtakShort[UnityEngine.Random.Range(0,Ryc_AtakShort.Length)];
		audio.pitch = UnityEngine.Random.Range (0.89f, 1.22f);
		audio.Play ();	
		Transform P_pocisk = PathologicalGames.PoolManager.Pools["P"].Spawn(Pocisk,Spamownik.position,Spamownik.rotation);
		// The projectile flies toward Kulka: left gives x speed -100 to -149, otherwise 100 to
		// 149, always with 400 upward.
		if(Kulka.instance.trans.position.x < KonSkr.trans.position.x){
			P_pocisk.rigidbody2D.velocity = new Vector2(Random.Range(-100,-150),400);
		}else{
			P_pocisk.rigidbody2D.velocity = new Vector2(Random.Range(100,150),400);
		}

		P_pocisk.rigidbody2D.angularVelocity = Random.Range(-600,600);
	} 
}
