/*
 * Breakable stone that shatters once, when touched by the player (layers 10 or 12) or by certain
 * objects (layers 22, 24). Each break spawns a pooled debris piece from the prefab loaded in
 * Start, plus particle effects, and flings the debris at a speed scaled from
 * Master.instance.OldVel. Zerwany then disables the collider and hides DoWylaczenia, so the stone
 * does not break again.
 */
using UnityEngine;
using PathologicalGames;

public class Kamien : MonoBehaviour {

	public GameObject DoWylaczenia;
	public string NazwaKamienia = "KamienFiz";
	public string Dzwiek = "derbis2";
	public Transform KamienObj;
	public Color KolorPartik = Color.grey;
	public float SilaOdrzut = 80;
	public bool Puch;
	public Transform PuchCel;
	public float PuchSize = 14;
	public float PuchSpeed = 1500;

	// Use this for initialization
	void Start () {
	
		// Overwrites any KamienObj set in the inspector, so the debris always comes from
		// Resources/Prefab/ plus NazwaKamienia.
		string Sciezka = "Prefab/" + NazwaKamienia;
		KamienObj = Resources.Load(Sciezka,typeof(Transform)) as Transform;
	
	}
	
	void Zerwany() {

		Camera_T.instance.Shake(0.5f,3.5f);
		AudioManager.instance.Audio1FromString(Dzwiek,Random.Range(0.78f,1.22f),1);

		// Disabling the trigger collider stops further OnTriggerEnter2D calls, which also guards
		// the second branch, since that branch has no DoWylaczenia check.
		collider2D.enabled = false;
		DoWylaczenia.SetActive(false);
		Master.instance.ZliczanieDestuction(transform.position);
	}

	void OnTriggerEnter2D(Collider2D other) {
	
		if(other.gameObject.layer == 10 || other.gameObject.layer == 12) {
		
			// Only an intact stone breaks; once Zerwany has hidden this object, player touches are
			// ignored.
			if(DoWylaczenia.activeSelf) {
		
				Transform Part = PoolManager.Pools ["P"].Spawn (KamienObj, transform.position, Quaternion.identity);
			
				Master.instance.PartKol = KolorPartik;
				Master.instance.PartSize = 15;
				PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_,transform.position,Quaternion.identity);
				PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo,transform.position,Quaternion.identity);

				if (Puch) {

					Master.instance.PartSize = PuchSize;
					Master.instance.PartSpeed = PuchSpeed;
					Master.instance.PartDymKol = KolorPartik;
					PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartOwca_,PuchCel.position,Quaternion.identity);
				}

				Vector3 PlayerDir = Kulka.instance.rigidbody2D.velocity.normalized;
			
				Rigidbody2D Rig = Part.rigidbody2D;
			
				// Slower hits get the larger multiplier: OldVel 200 gives a debris speed of 500,
				// and OldVel 400 gives 720.
				if(Master.instance.OldVel < 300) {
					Rig.velocity = new Vector2(PlayerDir.x,PlayerDir.y) * Master.instance.OldVel * 2.5f ;
				} else {
					Rig.velocity = new Vector2(PlayerDir.x,PlayerDir.y) * Master.instance.OldVel * 1.8f ;
				}

				if(other.gameObject.layer == 10 || other.gameObject.layer == 12) {
					// The ball is knocked back against its own travel direction only while it
					// moves right faster than 80.
					if(Kulka.instance.rigidbody2D.velocity.x > 80)
						Kulka.instance.rigidbody2D.AddForce(-PlayerDir * SilaOdrzut,ForceMode2D.Impulse);
			
				}

				// The integer overload of Random.Range excludes the maximum, so the spin is a
				// whole number from -600 to 599.
				Rig.angularVelocity = Random.Range(-600,600);

				Zerwany();
			}
		}

		// && binds tighter than ||, so any layer 22 object breaks the stone, while a layer 24
		// object also needs tag N.
		if(other.gameObject.layer == 22 || other.gameObject.layer == 24 && other.gameObject.tag == "N") {

			Transform Part = PoolManager.Pools ["P"].Spawn (KamienObj, transform.position, Quaternion.identity);
			
			Master.instance.PartKol = KolorPartik;
			Master.instance.PartSize = 15;
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_,transform.position,Quaternion.identity);
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo,transform.position,Quaternion.identity);

			// Here the debris flies away from the other object's center rather than along the
			// ball's velocity.
			Vector3 v = transform.position - other.gameObject.transform.position;
			v = v.normalized;
		
			Rigidbody2D Rig = Part.rigidbody2D;
		
			if(Master.instance.OldVel < 300) {
				Rig.velocity = new Vector2(v.x,v.y) * Master.instance.OldVel * 2.5f ;
			} else {
				Rig.velocity = new Vector2(v.x,v.y) * Master.instance.OldVel * 1.8f ;
			}

			if(other.gameObject.tag == "G") {
			
				Transform obj = Resources.Load("Prefab/Cpack1",typeof(Transform)) as Transform;
				PoolManager.Pools ["P"].Spawn (obj,new Vector3(Part.transform.position.x,Part.transform.position.y + 20,-10),Quaternion.identity);
			}

			Rig.angularVelocity = Random.Range(-600,600);
			
			Zerwany();
		}
	}
}
