/*
 * Keeps one Wrog per Konterey slot, spawned from pool P against a crew budget. Each pool spawn
 * copies IloscZalogi into iloscZalogiTemp, and every Wrog created uses one unit, so no more than
 * IloscZalogi are created per spawn. A loop every 4 to 5.3 seconds refills empty slots, and Zabity
 * frees a slot and refills it after 2.1 to 4.5 seconds. Atak and Zabita pass attack and kill
 * orders to each Wrog held.
 */
using UnityEngine;
using System.Collections;

public class Armia : MonoBehaviour {

	public int IloscZalogi=10;

	public Transform[]Konterey ;
	public Wrog[]WrogSkr;
	public Transform Srodek;
	
	public float NabujForceX=-100;
	Transform LucznikTemp;

	public int iloscZalogiTemp;
	
	//ludka
	public bool Ludka = false;

	// Use this for initialization
	void Awake () {
	
		// Sized from Konterey so each slot index x has one entry, which means Konterey must
		// already be set when Awake runs.
		WrogSkr=new Wrog[Konterey.Length];


	}	
	
	/// <summary>
	/// Runs on each pool spawn: any Wrog left from a previous use is removed and detached before
	/// the slots are refilled with a fresh budget.
	/// </summary>
	void OnSpawned () {
		
		LucznikTemp = Resources.Load ("Prefab/Lucznik", typeof(Transform)) as Transform;

		iloscZalogiTemp = IloscZalogi;

		for (int x=0; x<Konterey.Length; x++) {
			if (WrogSkr [x] != null) {
				WrogSkr[x].Usun();
				GdyUsuniete(x);
				WrogSkr [x] = null;
			}
			WlaczLudkaWSiodle(x);
		}
		
		
		StartCoroutine (CoJakisCzas ());
		
	}	
	
	void OnDisable () {
		
	}



	IEnumerator CoJakisCzas () {
		
		while (true) {
			
			yield return new WaitForSeconds(Random.Range(4.0f,5.3f));
			
			int ileZajetych = 0;
			
			for (int x=0; x<Konterey.Length; x++) {
				
				if (WrogSkr [x] == null) {
					WlaczLudkaWSiodle(x);
				} else {
					ileZajetych ++;
				}
				
			}



		}
	}

	/// <summary>
	/// Does nothing when the budget is spent or the slot is taken. The new Wrog is parented to its
	/// slot and made a kinematic trigger so it follows the slot instead of being simulated, and its
	/// WykrSkr child is switched off.
	/// </summary>
	void WlaczLudkaWSiodle (int x) {

		if ( iloscZalogiTemp>0 && WrogSkr[x]==null ) {
			iloscZalogiTemp--;
			
			Transform Lucznik =PathologicalGames.PoolManager.Pools["P"].Spawn(LucznikTemp , Srodek.position, Konterey[x].rotation);
			
			Lucznik.transform.parent=Konterey[x].transform;
			
			StartCoroutine(AnimLudkaWejscie(x,Lucznik.transform));
			
			Wrog EnemySkrypt=Lucznik.GetComponent<Wrog>();
			WrogSkr[x]=EnemySkrypt;
			WrogSkr[x].ArmiaSkr=this;
			WrogSkr[x].IdArm=x;

			Lucznik.collider2D.isTrigger=true;
			Lucznik.rigidbody2D.isKinematic=true;

			EnemySkrypt.WykrSkr.gameObject.SetActive(false);

		}
	}
	
	/// <summary>
	/// Runs fifty fixed steps that slide the object toward local height Liczba2, which drops by 3
	/// per step: 50, 47 and so on down to 2, then -1, then held at 0. The Lerp factor, (1 +
	/// Liczba3) times deltaTime, grows by 5 per step, so the motion speeds up. The loop stops early
	/// if the object is deactivated.
	/// </summary>
	IEnumerator AnimLudkaWejscie (int x,Transform Obiekt) {
		int Liczba = 50;
		int Liczba2 = 50;
		
		float Liczba3=0;
		
		Obiekt.transform.position=Srodek.position;


		AudioManager.instance.Audio1FromString ("WhipFast", Random.Range(0.9f, 1.22f), 1.0f);
		
		while (Liczba > 0) {

			if(Obiekt.gameObject.activeSelf){
				Obiekt.localPosition = Vector3.Lerp (Obiekt.localPosition,new Vector3(0,Liczba2,0),(1+Liczba3)*Time.deltaTime);
			}else{
				break;
			}

			yield return new WaitForFixedUpdate ();
			
			if (Liczba2 > 0) {
				Liczba2 -= 3;
			} else {
				Liczba2 = 0;
			}
			
			Liczba--;
			Liczba3 += 5;
		}
	}

	public void Atak () {

		StartCoroutine (AtakF ());
	}

	/// <summary>
	/// Each Wrog attacks in turn, 0.1 seconds apart, using this group's NabujForceX.
	/// </summary>
	IEnumerator AtakF () {

		for (int x=0; x<Konterey.Length; x++) {
			
			if (WrogSkr [x] != null && WrogSkr[x].gameObject.activeSelf) {
				
				WrogSkr[x].NabujForceX=NabujForceX;
				
				WrogSkr[x].Anim.Play("Atack_GdyStoi",0);
				yield return new WaitForSeconds(0.1f);
			}
		}
		
	}

	/// <summary>
	/// Moves the Wrog under the pool root and unlinks it from this group; the slot is cleared even
	/// when PoolP is null.
	/// </summary>
	public void GdyUsuniete (int x) {
		
		if(Master.instance.PoolP!=null){
			WrogSkr[x].ArmiaSkr=null;
			WrogSkr [x].trans.parent = Master.instance.PoolP.transform;
		}

		WrogSkr [x] = null;

	}

	public void Zabity (int id) {
		
		if (WrogSkr [id] != null) {
			GdyUsuniete(id);
		}

		
		StartCoroutine (StworzNowego (id));
	}
	
	/// <summary>
	/// The refill still respects the crew budget, so once the budget reaches 0 the slot stays
	/// empty.
	/// </summary>
	IEnumerator StworzNowego (int x) {

		yield return new WaitForSeconds(Random.Range(2.1f,4.5f));
		
		WlaczLudkaWSiodle (x);
	}


	public void Zabita () {

		for (int x=0; x<Konterey.Length; x++) {
			if (WrogSkr [x] != null) {
				WrogSkr[x].Zabij();
			}
		}
	}

	/// <summary>
	/// With Ludka set, the rotation of each held Wrog is reset to zero every frame.
	/// </summary>
	void Update () {
		
		if (Ludka) {
			for (int x=0; x<Konterey.Length; x++) {
				if (WrogSkr [x] != null) {
					WrogSkr [x].trans.eulerAngles = new Vector3 (0, 0, 0);
				}
			}
		}
	}
}
