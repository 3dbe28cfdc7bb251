/*
 * Drives a floating power-up that drifts along with the player and hovers near the ground until it
 * is collected or left behind. OnEnable resets state and starts AnimStart, which keeps the
 * collider off for half a second and then hands over to Wadadlo. Every 0.2 s Wadadlo re-aims the
 * horizontal speed from Master.instance.OldVel, despawns the item once it is 500 units behind the
 * player and picks an up or down direction relative to the ground. Update smooths the target
 * speeds and FixedUpdate writes them to the rigidbody. A layer-11 trigger runs ZebranyE, which
 * applies the effect chosen by Rodzaj and then despawns the item through Usun.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class PowerUp : MonoBehaviour {

	public Transform trans;
	
	public float SpeedY;
	public float SpeedX;
	/// <summary>
	/// Vertical direction multiplier: -1 sinks and 1 rises. OnEnable does not reset it, so a pooled
	/// item starts with the direction it last had.
	/// </summary>
	public int GoraDol;
	
	/// <summary>
	/// SmothX and SmothY hold the eased velocity. Vel1 is the SmoothDamp cache for Y and Vel2 the
	/// cache for X.
	/// </summary>
	private float SmothX;
	private float Vel1=0;
	private float SmothY;
	private float Vel2=0;
	
	public LayerMask GroundLayer;
	public bool PodZiemia;
	
	/// <summary>
	/// Hover reference height. It is reset to Master.instance.PozKoniec.y on enable and replaced
	/// whenever a downward ray hits ground.
	/// </summary>
	public float PozZiemiY;
	private float OdlOdZiemi;
	
	public ParticleSystem Partikle;
	public Color[] Kolory;
	
	public GameObject[] Paczki;
	
	public int RodzajT;
	
	public bool Statyczny;
	
	public int Rodzaj {
		get { return this.RodzajT; }
		// Shows only the Paczki child whose index equals the type and tints the particles with the
		// matching colour, e.g. 2 activates Paczki[2] and hides the rest. A value beyond Kolory's
		// length throws, while one beyond Paczki's length just hides every child.
		set {
			this.RodzajT = value;
			
			for (int i = 0; i < Paczki.Length; i++) {
			
				if(i == RodzajT){
					
					Paczki[i].SetActive(true);
				}
				else{
					
					Paczki[i].SetActive(false);
				}
				
			}
			
			this.Partikle.startColor  = this.Kolory[value];
	
		}
	}

	void OnEnable () {
		
		// Cleared on every enable. PowerUpSpamSt sets it to true only after Spawn returns, so
		// AnimStart's first step, which runs inside StartCoroutine, still sets the speeds for
		// static items.
		Statyczny = false;
		
		this.trans = this.transform;
		
		this.Vel1 = 0;
		this.Vel2 = 0;
	
		
		PozZiemiY = Master.instance.PozKoniec.y;
		
		StartCoroutine(AnimStart());
		
	}
	
	
	IEnumerator AnimStart () {
		
		if(!Statyczny){
			
			// Always drifts right at first. OldVel -250 gives SmothX 500 and SpeedX 250, so the
			// item starts faster and eases down. OldVel 60 gives SmothX 100 and SpeedX 60.
			if(Mathf.Abs(Master.instance.OldVel) > 100){
				SmothX = Mathf.Abs(Master.instance.OldVel)*2;
				SpeedX = Mathf.Abs(Master.instance.OldVel);
				
				
			}
			else{
				SmothX = 100;
				SpeedX = Mathf.Abs(Master.instance.OldVel);
			}
				
		}
			

		
		
		SmothY = 0;
		
		// With the collider off, the item cannot be collected during its first half second.
		collider2D.enabled = false;
		
		yield return new WaitForSeconds (0.5f);
		
		collider2D.enabled = true;
		
		StartCoroutine (Wadadlo());	
		
	}


	
	IEnumerator Wadadlo () {
		
		
		while(true){
			
			yield return new WaitForSeconds(0.2f);
			
			
			if(Kulka.instance != null){
				
			// Unlike AnimStart, this keeps the sign of OldVel and scales it by 0.6, so a player
			// moving left makes the item drift left.
			SpeedX = Master.instance.OldVel*0.6f; 

				
				// Despawning deactivates the object, which stops this coroutine. The rest of the
				// current pass still runs.
				if(Kulka.instance.trans.position.x -500 > trans.position.x){
					
					
					Usun();
					
				}					
				
			}		
			
			
			if(!Statyczny){
			/* Robimy poziom do ziemi */
			PodZiemia = Physics2D.OverlapPoint(trans.position,GroundLayer);
			
				if(!PodZiemia){
					
					
					
					// Casts straight down up to 25000 units. A hit supplies both the gap below the
					// item and the new hover height.
					RaycastHit2D hit1 = Physics2D.Raycast(trans.position,new Vector3(0,-1,0), 25000, GroundLayer);			
					
					
					if(hit1.collider != null){
							
							OdlOdZiemi = hit1.distance;				
							PozZiemiY = hit1.point.y;

					
						// More than 40 units above ground starts a descent. This branch never sets
						// a rise, so the item sinks until it is inside the ground, where the
						// branch below turns it upward.
						if(OdlOdZiemi > 40){
							
						 GoraDol = -1;
						 
						}
						
					}
					else if(hit1.collider == null){
						
					
						// With no ground below, PozKoniec.y is the reference and the item is kept
						// within 40 units of it. 100 above makes it sink, 50 below makes it rise,
						// and inside the band GoraDol stays as it was.
						PozZiemiY = Master.instance.PozKoniec.y;
						
						if(trans.position.y - PozZiemiY > 40){
							
						 GoraDol = -1;
						 
						}
						
						
						if(trans.position.y - PozZiemiY < -40){
							
						 GoraDol = 1;
						 
						}
						
						
					}
					
				} /* Jak ZIemia to lewitacja */
				else if(PodZiemia){
					
				
				 	// Both points share x and z, so this is just the vertical gap to the last
				 	// recorded surface. More than 40 units inside the ground turns the item
				 	// upward.
				 	float OdlOdPow = Vector3.Distance(trans.position, new Vector3(trans.position.x,PozZiemiY,trans.position.z));
					
					if(OdlOdPow > 40){
						
					
							GoraDol = 1;
						 
					}
					
					
				}
				
			}/* Statycznost */
			
			
		}/* while */
		
	}
	
	void SetupOnGround () {
	
	}
	
	void Usun () {
		
		// Taking the item out of Master's list first means the list drops it before it returns to
		// the pool.
		Master.instance.PowerUpy.Remove(this);
		PoolManager.Pools["P"].Despawn(trans);
		
	}
	
void Update () {
	
		// ustawianie pozycji od gory lub dolu
		if(!Statyczny){
		 
			// The vertical target is SpeedY times GoraDol, reached in roughly 0.5 s. With SpeedY
			// 50 and GoraDol -1, SmothY eases toward -50. The horizontal speed eases toward SpeedX
			// over roughly 1 s.
			SmothY = Mathf.SmoothDamp (SmothY,(SpeedY *(GoraDol)),ref Vel1, 0.5f);
			SmothX = Mathf.SmoothDamp (SmothX, SpeedX, ref Vel2, 1);
	
		}
	}
	
	void FixedUpdate () {
		
		if(!Statyczny){
			
	        // Velocity is replaced outright every physics step, so forces acting on the body do
	        // not build up.
	        rigidbody2D.velocity = new Vector2(SmothX,SmothY);   
			
		}
					
	}
	
		void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.layer == 11) {
		
			Zebrany();

		}
	}
	
	void Zebrany () {
		
		// Turning the collider off first keeps another layer-11 contact from starting a second
		// collection while the effect is applied.
		collider2D.enabled = false;
		
		StartCoroutine (ZebranyE());
		
	}
	
	
		IEnumerator ZebranyE () {
			
			// Rodzaj does not change during this coroutine, so at most one block below runs. Type
			// 0 grows the coin counter.
			if(Rodzaj == 0){
			
				ZbieraczMonet.instance.Powieksz (150,10);	
				
			}
			
			if(Rodzaj == 1){
				
				AudioManager.instance.Audio4FromString("ExploIce",1,1);
				
			Master.instance.SlowMotion(0.3f, 0.1f, 0.01f, 0.6f);
				
				Transform BombaFroz = Resources.Load("Prefab/BombaFroz", typeof(Transform)) as Transform;
				
				Master.instance.BTime = 1f;
				Master.instance.BSkala = 600f;
				
				PoolManager.Pools["P"].Spawn(BombaFroz,trans.position,Quaternion.identity);
				
				PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDym,trans.position,Quaternion.identity);
				
			
			}
			
			
			// Type 2 swaps the player character only when the current one is not already kind 2.
			// Otherwise collecting the item only despawns it.
			if(Rodzaj == 2 && Master.instance.PlayerSkr.RodzajSmoka != 2){
				
				AudioManager.instance.Audio4FromString("ExploIce",1,1);
				
				Camera_T.instance.Shake (0.4f,6);
				
				Master.instance.SlowMotion(0.1f, 0.1f, 0.01f, 0.25f);
				
				ResourceRequest request;
				
				request = Resources.LoadAsync("Prefab/Kulka_2",typeof(GameObject));								
				
				// Yielding on the ResourceRequest resumes once the asset has loaded, which can be
				// frames later. The item stays enabled in the meantime.
				yield return request;
				
				GameObject Kulka_2Obj = request.asset as GameObject;	
				
				
				/*  Stara kulka */		
				
				Kulka OldKulka = Kulka.instance;
				
				
				/*  Nowy Smok  */
				
				GameObject newSmok = (GameObject) Instantiate(Kulka_2Obj,Master.instance.Player.position,Kulka.instance.trans.rotation);
				// The new character starts at the old player's position and rotation at a tenth of
				// full size and tweens up to full size over 0.9 s. Setting Go.defaultEaseType is
				// global, so later GoKit tweens without their own ease also use BackOut.
				newSmok.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				
				Go.defaultEaseType = GoEaseType.BackOut;
	
				Go.to(newSmok.transform,0.9f, new GoTweenConfig().scale(new Vector3(1,1,1)));
				
				Camera_T.instance.target = newSmok.transform;
					
				// Master is repointed to the new character before the old one is destroyed below.
				Master.instance.Player = newSmok.transform;
				
				Master.instance.PlayerSkr = newSmok.gameObject.GetComponent<Kulka>();
				Master.instance.PlayerSkr.JestemPoerUp = true;
							
				// Keeps the old vertical speed, forces the horizontal speed positive and triples
				// both, e.g. (-80, 20) becomes (240, 60).
				newSmok.rigidbody2D.velocity =  new Vector3 (Mathf.Abs(OldKulka.rigidbody2D.velocity.x),OldKulka.rigidbody2D.velocity.y) *3;
				
				
				/* Zrobienie jakies ofsetu kamery x */
				
				Camera_T.instance.AddOfsetX = 0.1f; 
			
				/*  Uniceystowanie  wagonika */
				
				for (int x = 0; x < OldKulka.WagonLista.Count; x++) {
					
					// The old character's carriages in WagonLista are destroyed before the
					// character itself.
					Destroy(OldKulka.WagonLista[x].gameObject);
					
				}
				
				Destroy(OldKulka.gameObject);
				
				/* Dzwieki Magiczne */
				
				AudioManager.instance.Audio4FromString("M_arh1",1,1);
			
					Camera_T.instance.ZoomInG  = 20;

			}
				

			
			if(Rodzaj == 3){
				
				// Adds one life without going past StartLife. Life 2 of 3 becomes 3, and 3 of 3
				// stays 3. A value above StartLife is pulled back down to it.
				if(PlayerManager.instance.Life + 1 <= PlayerManager.instance.StartLife){
					
					PlayerManager.instance.Life++;
				}
				else{
					
					PlayerManager.instance.Life = PlayerManager.instance.StartLife;
				}
				
				// A red burst of 25 particles from the player's hit effect marks the extra life.
				Kulka.instance.PartHit.startColor = Color.red;
				Kulka.instance.PartHit.Emit(25);
				
				AudioManager.instance.Audio4FromString("Cymb1",1,1);
				
			}
			
			
			if(Rodzaj == 4){
				
				Master.instance.NalotMeteo();	
				
			}
		
			
		
			if(Rodzaj == 5){
				
				ResourceRequest request;
				request = Resources.LoadAsync("Prefab/BombaGold",typeof(Transform));													
								
				yield return request;
								
				Transform Bombbb = request.asset as Transform;	
				
				Master.instance.SlowMotion(0.25f, 0.1f, 0.01f, 0.25f);
				
				Master.instance.BTime = 1.2f;
				Master.instance.BSkala = 800f;
				
				PoolManager.Pools["P"].Spawn(Bombbb,trans.position,Quaternion.identity);
				
				PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDym,trans.position,Quaternion.identity);
				
				AudioManager.instance.Audio4FromString("ExploIce",1,1);
				
			}
			
			
			// Re-enables the collider before despawning, so the pooled instance is stored with it
			// on. AnimStart switches it off again on the next spawn.
			collider2D.enabled = true;
			
			
			// Type 6 repeats the type 2 swap using Kulka_3, with no check on the current kind.
			if(Rodzaj == 6){
				
				AudioManager.instance.Audio4FromString("ExploIce",1,1);
				
				Camera_T.instance.Shake (0.4f,6);
				
				Master.instance.SlowMotion(0.1f, 0.1f, 0.01f, 0.25f);
				
				ResourceRequest request;
				
				request = Resources.LoadAsync("Prefab/Kulka_3",typeof(GameObject));								
				
				yield return request;
				
				GameObject Kulka_2Obj = request.asset as GameObject;	
				
				
				/*  Stara kulka */		
				
				Kulka OldKulka = Kulka.instance;
				
				
				/*  Nowy Smok  */
				
				GameObject newSmok = (GameObject) Instantiate(Kulka_2Obj,Master.instance.Player.position,Kulka.instance.trans.rotation);
				newSmok.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				
				Go.defaultEaseType = GoEaseType.BackOut;
	
				Go.to(newSmok.transform,0.9f, new GoTweenConfig().scale(new Vector3(1,1,1)));
				
				Camera_T.instance.target = newSmok.transform;
					
				Master.instance.Player = newSmok.transform;
				
				Master.instance.PlayerSkr = newSmok.gameObject.GetComponent<Kulka>();
				Master.instance.PlayerSkr.JestemPoerUp = true;
							
				newSmok.rigidbody2D.velocity =  new Vector3 (Mathf.Abs(OldKulka.rigidbody2D.velocity.x),OldKulka.rigidbody2D.velocity.y) *3;
				
				
				/* Zrobienie jakies ofsetu kamery x */
				
				Camera_T.instance.AddOfsetX = 0.1f; 
			
				/*  Uniceystowanie  wagonika */
				
				for (int x = 0; x < OldKulka.WagonLista.Count; x++) {
					
					Destroy(OldKulka.WagonLista[x].gameObject);
					
				}
				
				Destroy(OldKulka.gameObject);
				
				/* Dzwieki Magiczne */
				
				AudioManager.instance.Audio4FromString("M_arh1",1,1);
			
					Camera_T.instance.ZoomInG  = 20;

			}
			
			
			
			// Every path ends here, including a type 2 item whose swap was skipped.
			Usun();
			
			
			
			
				
		}/* IEnumerator */
	
	
	
}
