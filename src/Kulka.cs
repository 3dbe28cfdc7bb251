/*
 * Steers a physics-driven body through the air and down into ground layers, and drags a chain of
 * spawned objects behind it. Touch or keyboard input sets TOUCH, and FixedUpdate turns that and
 * the overlap probes against whatIsGround and Layer16 into forces. Property setters (underGround,
 * TOUCH, BoostOn, SuperSpeed, Kier, Lata, wAtaku) carry the animation, audio, trail and
 * pooled-effect side effects. State should therefore be changed by assigning these properties, not
 * their backing fields. Awake must load Anim and Start must set trans before StworzenieWagonow
 * builds the chain. KoniecZycia ends a run by freezing the body and starting AnimZabity, which
 * takes the chain apart piece by piece.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using MeltaRa.Effects.Trails;
public class Kulka : MonoBehaviour
{
	public bool OnStartRozwalacz;
	public ParticleSystem PartHit;
	public bool RozwalaczT;
	/// <summary>
	/// Forwards every assignment to TrigerDragonSkr, so that reference must be set before anything
	/// writes this property; Start writes it when OnStartRozwalacz is on.
	/// </summary>
	public bool Rozwalacz
	{
		
		get { return RozwalaczT; }
		set
		{
		RozwalaczT = value;
		if (RozwalaczT == true)
		{
			TrigerDragonSkr.Rozwalacz = true;
	
		}
		else
		{
			TrigerDragonSkr.Rozwalacz = false;
		}
		}
		}
public	TrigerDragon TrigerDragonSkr;
	/// <summary>
	/// Assigned in Start, not Awake, so scripts that read it during their own Awake see whatever
	/// value it held before.
	/// </summary>
	public static Kulka instance;
	public bool PokonajLawe;
	public Transform Lufa;
	public Strzeladło StrzeladSkr;
	public ParticleSystem PartEmiter;
	public GameObject[] Ranny;
	/// <summary>
	/// Holds Ranny plus every chain element's Ranny, collected in Start and StworzenieWagonow;
	/// HurtE blinks all of them together and Start leaves them hidden.
	/// </summary>
	public List<GameObject> RannySprite = new List<GameObject>();
	public Transform Glowa;
	public bool Multiplayer;
	public GameObject[] Wagon;
	/// <summary>
	/// Chain elements in creation order. Element 0 follows this transform and each later one
	/// follows the previous. AtakE reads index 3, so an attack only lands when at least four
	/// elements exist.
	/// </summary>
	public List<KulaOgon> WagonLista = new List<KulaOgon>();
    public List<KulaOgon> Siodelka = new List<KulaOgon>();
	public List<Ksiaze> zebrKsiazeta = new List<Ksiaze>();
	/// <summary>
	/// Number of chain elements StworzenieWagonow creates; it indexes Wagon[i], so it must not
	/// exceed Wagon.Length.
	/// </summary>
	public int IleWagonow=0;
	public float Opoznienie;
	public Transform KsiazeNaSmoku;
	public ParticleSystem PartikleGround;
	public UISprite TlenPrel;
	/// <summary>
	/// Continuous force applied each physics step while airborne and not touching a surface.
	/// </summary>
	public float SilaUpGdyWLotcie=-150;
	/// <summary>
	/// Base upward force under ground while no touch is held; FixedUpdate adds max(TimeG, 50) and
	/// three times the x speed to it.
	/// </summary>
	public float SilaWybicZZiem=450;
	/// <summary>
	/// Downward force while TOUCH is held above ground.
	/// </summary>
	public float SilaTouchWDolwLot=-400;
	/// <summary>
	/// Scales the downward force while diving; the force is -vx × SilaNurka, so vx 200 gives -400.
	/// </summary>
	public float SilaNurka = 2f;
	/// <summary>
	/// Multiplies upward velocity above 2 on each airborne step; with 0.91 a vy of 100 becomes 91
	/// after one step.
	/// </summary>
	public float Skocznosc = 0.91f;
	public float SpeedPoZiemi=25;
	public float MaxSpeedX=300;
	public float MaxSpeedY=-200;
	public float MinSpeedX=100;
	public float MinSpeedXPodZiem=20;
	/// <summary>
	/// Index of the chain element whose SiedzDlaKsiezni receives Anim as a child.
	/// </summary>
	public int GdzieKsiezniczka = 1;
    /// <summary>
    /// Drains 0.4 per second under ground and is reset to 2 on both entering and leaving. Starting
    /// from 2, it reaches 1 after 2.5 s (TlenPrel appears) and 0 after 5 s, after which each step
    /// costs 0.05 Life.
    /// </summary>
    public float Tlen = 1;
    /// <summary>
    /// Either 1 or -1; picks the side of the TOUCH kick and of the minimum push under ground.
    /// </summary>
    public int KierunekP = 1;
    public Trail Trail__,Trail__2;
	public SmokeTrail TrailGrrr;
	public SmokeTrail TrailGrrrOgien;
	public SmokeTrail Trail__Dym;
	public float MocMiecza;
	public bool SuperSpeedT;
	/// <summary>
	/// Turning on starts TrailGrrr only when BoostOn is off, so the boost trail is not doubled.
	/// Turning off always stops it. SprawdzajPredkosc drives this from the speed.
	/// </summary>
	public bool SuperSpeed
	{

		get { return SuperSpeedT; }
		set
		{
		SuperSpeedT = value;
		if(SuperSpeedT){
				if (!BoostOn) {
	TrailGrrr.Emit = true;
			TrailGrrr.audio.enabled=true;
					          }
		} 
		else
		{
			TrailGrrr.Emit = false;
			TrailGrrr.audio.enabled=false;
		}
		}
		}
	public bool BylSwipe=false;
    float OdlTemp = 100;
    /// <summary>
    /// Set on every underground physics step and cleared on the first surface landing; while it is
    /// set, Dzwieki does not turn Suszuje off when surface contact is lost.
    /// </summary>
    bool BylPodZiemia = false;
	public bool underGroundTemp = false;
	/// <summary>
	/// Fires only on transitions, because FixedUpdate writes it only when PodZiemiaBool differs
	/// from it. Entering starts the dive animation, ends flight and spawns impact effects scaled by
	/// vertical speed. Leaving launches the body out.
	/// </summary>
	public bool underGround
	{
		
		get { return underGroundTemp; }
		set
		{
		underGroundTemp = value;
		if (underGroundTemp == true)
		{
			if (StrzeladSkr != null)
			{
				Master.instance.SizePlamka = 20;
				StrzeladSkr.wPetli = false;
			}
			Tlen = 2;
			if (!Anim.GetBool("Nurkuj"))
			{
				Anim.SetBool("Nurkuj", true);
				
			}
			if (Lata == true)
			{
				Lata = false;
			}
		
			Trail__.Emit = true;
			PartikleGround.enableEmission = true;
			int IlePar = 10;
			// Impact strength picks the particle count: vy -400 emits 20 particles and, when
			// RodzajSmoka is 0, spawns a splat; vy -200 emits 10.
			if (Mathf.Abs(rigidbody2D.velocity.y) > 350)
			{
				IlePar = 20;
				if (RodzajSmoka == 0)
				{
					Master.instance.SizePlamka = 20;
					var p = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(trans.position.x, trans.position.y, -20), Quaternion.identity);
					p.eulerAngles = new Vector3(p.eulerAngles.x, p.eulerAngles.y, Random.Range(0, 360));
				}
			}
			// RodzajSmoka 2 adds a larger blast, camera hit and sound for any vertical speed above
			// 100.
			if (RodzajSmoka == 2)
			{
				if (Mathf.Abs(rigidbody2D.velocity.y) > 100)
				{
					Master.instance.BSkala = 300;
					Master.instance.BTime = 1;
					PoolManager.Pools["P"].Spawn(ObiektyManager.instance.BombaNuke, trans.position, Quaternion.identity);
					Camera_T.instance.Hit(1.1f, 0, -70);
					AudioManager.instance.Audio3FromString("Exp2", Random.Range(0.29f, 0.52f), 1);
					Master.instance.PartKol = Color.yellow;
					Master.instance.PartSize = 250;
					PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, transform.position, Quaternion.identity);
					Master.instance.SizePlamka = 60;
					var p = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(trans.position.x, trans.position.y, -20), Quaternion.identity);
					p.eulerAngles = new Vector3(p.eulerAngles.x, p.eulerAngles.y, Random.Range(0, 360));
				}
			}
			PartEmiter.Emit(IlePar);
		}
		else
		{
			// Leaving ground hides the TlenPrel bar and refills Tlen, so each dive starts from a
			// full bar.
			TlenPrel.gameObject.SetActive(false);
			Tlen = 2;
			PartikleGround.enableEmission = false;
			if (wAtaku && !underGround)
			{
				wAtaku = false;
			}
			if (StrzeladSkr != null)
			{
				StrzeladSkr.DoAtaku();
			}
				int IlePar = 10;
				// TimeG grows at 40 per second under ground and FixedUpdate clears it only after
				// this setter has run, so TimeG > 40 means the body spent over a second below.
				if (TimeG > 40 && RodzajSmoka == 0)
				{ 
				Master.instance.SizePlamka = 20;
				var p = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(trans.position.x, trans.position.y, -20), Quaternion.identity);
				p.eulerAngles = new Vector3(p.eulerAngles.x, p.eulerAngles.y, Random.Range(0, 360));
					IlePar = 20;
				}
				if (RodzajSmoka == 2)
				{
					if (Mathf.Abs(rigidbody2D.velocity.y) > 100)
					{
						Master.instance.BSkala = 300;
						Master.instance.BTime = 1;
						PoolManager.Pools["P"].Spawn(ObiektyManager.instance.BombaNuke, trans.position, Quaternion.identity);
						Camera_T.instance.Shake(0.4f, 10);
						Camera_T.instance.Hit(1, 0, 50);
						AudioManager.instance.Audio3FromString("explo2", Random.Range(0.59f, 0.72f), 1);
						Master.instance.PartKol = Color.yellow;
						Master.instance.PartSize = 250;
						PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, transform.position, Quaternion.identity);
						Master.instance.SizePlamka = 50;
						var p = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(trans.position.x, trans.position.y, -20), Quaternion.identity);
						p.eulerAngles = new Vector3(p.eulerAngles.x, p.eulerAngles.y, Random.Range(0, 360));
					}
				}
				PartEmiter.Emit(IlePar);
		// Picks from the first four IceChrup entries, so that array needs at least four clips.
		AudioManager.instance.Audio3S(AudioKontener.instance.IceChrup[Random.Range(0, 4)], Random.Range(0.89f, 1.22f), 0.3f);
			Anim.SetBool("Nurkuj", false);
			if(AnimWings != null){
				AnimWings.SetBool("Nurkuj", false);
			}
			// Skipped during an attack so the "Atak" animation is not replaced by the crossfade.
			if (!Atak)
			{
				Anim.CrossFade("Wyskok", 0.1f);
				if(AnimWings != null){
					AnimWings.CrossFade("Wyskok", 0.1f);
				}
			}
				int KtoryOkrzyk = 0;
				if (ExtRandom<bool>.Chance(30, 70))
				{
				// Rerolls until the index differs from LastSoundId, which requires PrincesArack to
				// hold at least two clips.
				do
				{
					KtoryOkrzyk = Random.Range(0, AudioKontener.instance.PrincesArack.Length);
				}
				while (KtoryOkrzyk == LastSoundId);
				LastSoundId = KtoryOkrzyk;
			
				AudioManager.instance.Audio1FromString(AudioKontener.instance.PrincesArack[KtoryOkrzyk], 1, 0.5f);
				}

			Trail__.Emit=false;
			
			
			// Moves to layer 12 unless the body still overlaps Layer16.
			if(!Kolizja16)
				gameObject.layer = 12;

				// Exit impulse along the current direction with strength 10 + TimeG/20; after 1.5
				// s below, TimeG is 60 and the impulse is 13 × the unit vector. It is applied only
				// after more than a quarter second under ground (TimeG > 10).
				Vector3 vel = (Vector3)rigidbody2D.velocity.normalized;
			if (TimeG > 10)
				rigidbody2D.AddForce(new Vector2 (vel.x,vel.y)* (10+(TimeG/20)),ForceMode2D.Impulse);
		}
		}
		}
	public int LastSoundId;
    public bool wAtakuTemp = false;
    /// <summary>
    /// Calls MinySkr.ZmienTwarz only when the face value actually changes: 1 while true, 0 while
    /// false.
    /// </summary>
    public bool wAtaku 
	{
    
        get { return wAtakuTemp; }
        set { 
			wAtakuTemp = value;
			 if (wAtakuTemp && MinySkr!=null && MinySkr.Mina!=1)
            {
                MinySkr.ZmienTwarz(1);
            }         
            if (!wAtakuTemp && MinySkr != null && MinySkr.Mina != 0)
            {
                MinySkr.ZmienTwarz(0);
            }
        }
    }
	
	public bool LataT = false;
	/// <summary>
	/// Mirrors the value into the "Lata" bool of Anim and of AnimWings when that animator exists.
	/// </summary>
	public bool Lata
	{

		get { return LataT; }
		set
		{
			LataT = value;
			if (LataT)
			{
				Anim.SetBool("Lata", LataT);
				if (AnimWings != null)
					AnimWings.SetBool("Lata", LataT);
			}
			if (!LataT)
			{
				Anim.SetBool("Lata", LataT);
				if (AnimWings != null)
					AnimWings.SetBool("Lata", LataT);
			}
		}
	}
	public Transform AnimKont;
	public int KierT;
	/// <summary>
	/// The first assignment caches Anim.transform and rotates AnimKont, Glowa and every chain
	/// container by 180° about x. Each assignment of -1 or +1 then rotates them by another 180°.
	/// Update assigns only when the value differs, so the flips alternate.
	/// </summary>
	public int Kier
	{

		get { return KierT; }
		set
		{
			KierT = value;

			// Only runs while AnimKont is null; if it is assigned beforehand, the first-time flip
			// is skipped.
			if (AnimKont == null)
				{
					AnimKont = Anim.transform;
					AnimKont.localEulerAngles = new Vector3(AnimKont.localEulerAngles.x + 180, AnimKont.localEulerAngles.y, AnimKont.localEulerAngles.z);
					Glowa.localEulerAngles = new Vector3(Glowa.localEulerAngles.x + 180, Glowa.localEulerAngles.y, Glowa.localEulerAngles.z);
				foreach (var kula in WagonLista)
				{
				kula.Kontener.localEulerAngles = new Vector3(kula.Kontener.localEulerAngles.x + 180, kula.Kontener.localEulerAngles.y, kula.Kontener.localEulerAngles.z);
				}
				}
				if (Kier == -1)
				{

			
				AnimKont.localEulerAngles = new Vector3(AnimKont.localEulerAngles.x + 180, AnimKont.localEulerAngles.y, AnimKont.localEulerAngles.z);
					Glowa.localEulerAngles = new Vector3(Glowa.localEulerAngles.x + 180, Glowa.localEulerAngles.y, Glowa.localEulerAngles.z);
				foreach (var kula in WagonLista)
				{
				kula.Kontener.localEulerAngles = new Vector3(kula.Kontener.localEulerAngles.x+180, kula.Kontener.localEulerAngles.y, kula.Kontener.localEulerAngles.z);
				}
				}
				if (Kier == 1)
				{

					Glowa.localEulerAngles = new Vector3(Glowa.localEulerAngles.x + 180, Glowa.localEulerAngles.y, Glowa.localEulerAngles.z);
					AnimKont.localEulerAngles = new Vector3(AnimKont.localEulerAngles.x - 180, AnimKont.localEulerAngles.y, AnimKont.localEulerAngles.z);
				foreach (var kula in WagonLista)
				{
				kula.Kontener.localEulerAngles = new Vector3(kula.Kontener.localEulerAngles.x-180, kula.Kontener.localEulerAngles.y, kula.Kontener.localEulerAngles.z);

				}
				}
		}
		}
	public Transform myWings;
	public Miny MinySkr;
	public bool SuszujeTemp=false;
	/// <summary>
	/// Plays the SnowImpact clip every time this is set to false, including repeated false
	/// assignments.
	/// </summary>
	public bool Suszuje
	{

		get { return SuszujeTemp; }
		set
		{
		SuszujeTemp = value;
		if (SuszujeTemp == false)
		{
		AudioManager.instance.Audio2S(AudioKontener.instance.SnowImpact, Random.Range(0.89f, 1.22f), 0.3f);
		}	
		}
		}
	public bool Zabity = false;
	float Vel,SpeedY,SpeedYEasing;
	float CzasCofania;
	public bool BoostOnT= false;
	/// <summary>
	/// Turning on pins x velocity through PowerUp(400), which sets this back to false when it ends
	/// and so stops the fire trail and PokonajLawe.
	/// </summary>
	public bool BoostOn
	{

		get { return BoostOnT; }
		set
		{
			BoostOnT = value;

			if (BoostOnT == true)
			{
				PokonajLawe = true;
				TrailGrrrOgien.Emit = true;
				TrailGrrrOgien.audio.enabled = true;
				StartCoroutine(PowerUp(400));
			}
			else
			{
				PokonajLawe = false;
				TrailGrrrOgien.Emit = false;
				TrailGrrrOgien.audio.enabled = false;

			}
		}
	}
	
	public Transform PartOwca;
	public LayerMask Layer16;
	public bool KolizjaTeren16;
	public bool Kolizja16Temp=false;
	public Transform Obiekt16;
	public Transform Czujka16;
	public bool Kolizja16
	{

		get { return Kolizja16Temp; }
		set
		{
		Kolizja16Temp = value;
		}
		}
	public bool Spalony=false;
	public int RodzajSmoka=0;
	public bool JestemPoerUp = false;
	GameObject LastWagon;
	/// <summary>
	/// Instantiates the animated prefab from Resources and keeps its Animator; StworzenieWagonow
	/// later parents it onto a chain element, so this must run first.
	/// </summary>
	void Awake()
	{
		var princ = (Instantiate(Resources.Load("Prefab/PrincesAnim", typeof(Transform)) as Transform, transform.position, Quaternion.identity)) as Transform;
		
		Anim = princ.gameObject.GetComponent<Animator>();
	}
	/// <summary>
	/// Runs synchronously up to its yield before the first Update, so trans and the chain exist by
	/// the time Update uses them.
	/// </summary>
	IEnumerator Start()
	{
		Master.instance.MamMagnez = false;
		// Starts on layer 10 when spawned overlapping ground.
		bool CzyPodZiem2 = Physics2D.OverlapCircle(transform.position, RadiiusKol, whatIsGround);
		if (CzyPodZiem2)
		{
			gameObject.layer = 10;
		}
		if (OnStartRozwalacz)
			Rozwalacz = true;
		// Maps PlayerManager KtoryMiecz values 0 to 6 to MocMiecza; any other value keeps the
		// serialized MocMiecza.
		if (PlayerManager.instance.KtoryMiecz == 0)
			MocMiecza = 3;
		
		else if (PlayerManager.instance.KtoryMiecz == 1)
			MocMiecza = 5;
	
		else if (PlayerManager.instance.KtoryMiecz == 2)
			MocMiecza = 8;
		else if (PlayerManager.instance.KtoryMiecz == 3)
			MocMiecza = 15;
		else if (PlayerManager.instance.KtoryMiecz == 4)
			MocMiecza = 20;
		else if (PlayerManager.instance.KtoryMiecz == 5)
			MocMiecza = 30;
		else if (PlayerManager.instance.KtoryMiecz == 6)
			MocMiecza = 40;
		PartOwca = Resources.Load("Prefab/PExploOwca", typeof(Transform)) as Transform;
		// Collider radius used as the ground-probe radius; TOUCH switches RadiiusKol between this
		// value and 0.9 × it.
		RadiousKolSet = gameObject.GetComponent<CircleCollider2D>().radius;
		// Creates the DoSakowania container before any teardown code parents objects into it.
		StworzKoszDoSkaowania();
		TlenPrel = Master.instance.PrelTlen;
		Master.instance.CamAudioListener.enabled = false;
		
		instance = this;
		PartikleGround.enableEmission = false;
		if (Ranny.Length > 0)
		{
			foreach (var rann in Ranny)
			{
				RannySprite.Add(rann);

			}
		}
		// Needed by StworzenieWagonow, which spawns every chain element at trans.position.
		trans = transform;
		
		Trail__Dym.renderer.sortingLayerName = "Plan3";
		Trail__Dym.renderer.sortingOrder = 5;
		StworzenieWagonow();
		if (RannySprite.Count > 0)
		{ 
			foreach (var rann in RannySprite)
			{
				rann.SetActive(false);
			}
		}
		yield return new WaitForSeconds(0.5f);
	}
	IEnumerator Strzelanie()
	{
		while (true)
		{
			yield return new WaitForSeconds( 0.3f);
		}
	
		
		
	}
	public	void Hurt()
	{
		AudioManager.instance.Audio1FromString("HurtArgh", Random.Range(0.78f, 1.22f), 1);
		StartCoroutine(HurtE());

	}
	/// <summary>
	/// Shows the sprites three times, with 0.05 s and then 0.03 s gaps, and always ends with them
	/// hidden.
	/// </summary>
	IEnumerator HurtE()
	{
		foreach (var rann in RannySprite)
		{
			rann.SetActive(true);
		}
		yield return new WaitForSeconds(0.05f);
		foreach (var rann in RannySprite)
		{
			rann.SetActive(false);
		}
		yield return new WaitForSeconds(0.05f);
		foreach (var rann in RannySprite)
		{
			rann.SetActive(true);
		}
		yield return new WaitForSeconds(0.03f);
		foreach (var rann in RannySprite)
		{
			rann.SetActive(false);
		}
		yield return new WaitForSeconds(0.03f);
		foreach (var rann in RannySprite)
		{
			rann.SetActive(true);
		}
		yield return new WaitForSeconds(0.03f);
		foreach (var rann in RannySprite)
		{
			rann.SetActive(false);
		}
	}
	void Fire()
	{
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PociskPref, Lufa.position, Lufa.rotation);
		
	}
	/// <summary>
	/// Builds IleWagonow elements and links each to its predecessor through target and targetRot.
	/// It copies Opoznienie into TimeDamp, collects sprites and saddle elements, and registers
	/// KontPancerz with Pancerz.instance when both exist.
	/// </summary>
	void StworzenieWagonow()
	{

		int IndexWagona = -1;
		for (int i = 0; i < IleWagonow; i++)
		{
			IndexWagona = i;

			GameObject temp = Instantiate(Wagon[IndexWagona], trans.position, Quaternion.identity) as GameObject;
			KulaOgon KulaTemp = temp.GetComponent<KulaOgon>();
			KulaTemp.KulkaSkr = this;
			KulaTemp.enabled=true;
			KulaTemp.id = i;
		
			WagonLista.Add(KulaTemp);
			if (KulaTemp.KontPancerz != null && Pancerz.instance != null)
				Pancerz.instance.PancKont.Add(KulaTemp.KontPancerz);
			// Staggers the scale-in by i/15 s, so element 6 starts 0.4 s after element 0.
			if (JestemPoerUp)
			{
				KulaTemp.SprajktKont.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				Go.defaultEaseType = GoEaseType.ElasticOut;
				Go.to(KulaTemp.SprajktKont, 0.9f, new GoTweenConfig().scale(new Vector3(1f, 1f, 1f), false).setDelay(i / 15f));
			}
			foreach (var rann in KulaTemp.Ranny)
			{
				RannySprite.Add(rann);
				
			}
		
			if (KulaTemp.Siodlo == true)
			{
				Siodelka.Add(KulaTemp);
			}
			// Reparents Anim onto the chosen element and zeroes its local position.
			if (i == GdzieKsiezniczka)
			{
				Anim.transform.parent = WagonLista[i].SiedzDlaKsiezni;
					Anim.transform.localPosition = new Vector3(0, 0, 0);

			}
			// Element 0 follows this transform and rotates with Srodek; each later element follows
			// LastWagon, the one created just before it.
			if (i == 0)
			{
				KulaTemp.target = gameObject.transform;
				KulaTemp.targetRot = Srodek;
			}
			else 
			{
				// Element 3 receives myWings as a child at double scale.
				if (i == 3)
				{
					myWings.transform.parent = temp.transform;
					myWings.transform.localPosition = Vector3.zero;
					myWings.transform.localScale = new Vector3(2, 2, 2);
				}
				KulaTemp.target = LastWagon.transform;
				
				KulaTemp.targetRot = LastWagon.transform;
				
			}
			KulaTemp.TimeDamp=Opoznienie;
		

				LastWagon = temp;
		
		}
		if(Pancerz.instance!=null)
		Pancerz.instance.KtoryPancerz(DataCR.instance.UgradeItems[0]);
	}
	/// <summary>
	/// Places one new Ksiaze on the first saddle whose Zajete is false, then stops; occupied
	/// saddles are skipped.
	/// </summary>
	public void KsiazeZlapany()
	{
		for (int i = 0; i < Siodelka.Count; i++ )
		{
			if (!Siodelka[i].Zajete)
			{
				Siodelka[i].Zajete = true;
				var k = (Instantiate(KsiazeNaSmoku, Siodelka[i].transform.position, Siodelka[i].transform.rotation)) as Transform;
				var kCS = k.GetComponent<Ksiaze>();
				zebrKsiazeta.Add(kCS);
				kCS.KulaOgon = Siodelka[i];
				kCS.KulkaSkr = this;
				kCS.WlaczLudka();
				k.transform.parent = Siodelka[i].Zaczep.transform;
				Siodelka[i].KsiazeWsiodle = kCS;
				k.transform.localPosition = Vector3.zero;
				break;
				
			}
		}
		print("NieMaWiecejMiejsc");
	}
	/// <summary>
	/// Subscribes to EasyTouch events; Wyl removes them. OnDisable and OnDestroy both call Wyl, and
	/// removing a handler that is not subscribed does nothing in C#.
	/// </summary>
	void OnEnable()
	{
		EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_Swipe);

		
		EasyTouch.On_TouchUp += new EasyTouch.TouchUpHandler(On_TouchUp);
	}
	void OnDisable()
	{
		Wyl();
	}
	void OnDestroy()
	{
		Wyl();
	}
	void Wyl()
	{
		EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(On_Swipe);
		
			EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(On_TouchUp);
		
	}
	void On_Swipe(Gesture gesture){
		
	}
	void On_TouchStart(Gesture gesture){
		Dotyk = true;
		gameObject.layer = 10;
		
		
	}
	void On_TouchUp(Gesture gesture)
	{
		BylSwipe = false;
	}
	void On_TouchDown(Gesture gesture)
	{
	
	
		RadiiusKol = RadiousKolSet;
		if (gameObject.layer == 12 && !underGround)
		{
		
			Dotyk = true;
			gameObject.layer = 10;
		}
		if (!underGround)
		{
			rigidbody2D.AddForce(new Vector2(0, SilaTouchWDolwLot), ForceMode2D.Impulse);
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x*0.99f, rigidbody2D.velocity.y);
		}
	}

	/// <summary>
	/// Handles keyboard input, facing and Srodek's rotation, then runs the surface, Layer16 and
	/// speed checks, and finally updates the underground debounce.
	/// </summary>
	void Update()
	{
		if (Mathf.Abs(rigidbody2D.velocity.y) < -200){
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x,rigidbody2D.velocity.y*0.99f);
		}
		if(Input.GetKeyDown(KeyCode.A)){
			TOUCH = true;
				KierunekP = -1;
				}
		if(Input.GetKeyUp(KeyCode.A)){
			TOUCH = false;
		}
		 // Facing follows the sign of x velocity only while not flying, with a dead zone of ±1.
		 if (rigidbody2D.velocity.x < -1 && !Lata && Kier != -1)
				{
					Kier = -1;
				}
				if (rigidbody2D.velocity.x > 1 && !Lata && Kier != +1)
				{
					Kier = +1;
				}

		Vector2 temp = rigidbody2D.velocity;
		// Srodek points along the velocity: (100, 100) gives 45°. The rotation is skipped below
		// speed 1, where the direction is unreliable.
		float Kat = Mathf.Atan2(temp.y, temp.x) * Mathf.Rad2Deg;
		if (rigidbody2D.velocity.magnitude > 1)
		{
            Srodek.eulerAngles = new Vector3(Srodek.eulerAngles.x, Srodek.eulerAngles.y, Kat );
        }
        
		Dzwieki();
		SprWjakimObJest();
		SprawdzajPredkosc();


		// PodZiemiaOld stays true for a few frames after PodZiemiaNew drops: the frame counter
		// must exceed 3 before it follows. PodZiemiaNew is the previous frame's PodZiemiaBool.
		if (PodZiemiaNew)
		{
			PodZiemiaOld = PodZiemiaNew;
			klatki = 0;
		}
		else 
		{
			
		if (PodZiemiaOld)
		{
			klatki++;
			if (klatki > 3)
			{
				PodZiemiaOld = PodZiemiaNew;
			}
		}
			
		}
		PodZiemiaNew = PodZiemiaBool;
		
		
	}
	public bool PodZiemiaBool = false;
	public int klatki = 0;
	public bool PodZiemiaOld = false;
	bool PodZiemiaOld1=false 
		,PodZiemiaOld0=false;
	public bool PodZiemiaNew = false
		,NaZiemi = false, PodZiemiaB = false;
	public LayerMask whatIsGround;
	public float RadiousKolSet;
	public float RadiiusKol;
	public Transform Srodek;
	public Transform trans;
	/// <summary>
	/// Probes a 1.1× radius circle for surface contact. On contact it pushes forward by
	/// SpeedPoZiemi plus Master's Przyspieszenie. It also switches the looping clip between Snow,
	/// PozZiemiaA and mute according to surface and underground state.
	/// </summary>
	void Dzwieki()
	{
		DotykaPowierzchni= Physics2D.OverlapCircle(trans.position, RadiousKolSet*1.1f, whatIsGround);
		if (DotykaPowierzchni && !underGround)
		{
			rigidbody2D.AddForce(new Vector2(SpeedPoZiemi+Master.instance.Przyspieszenie, 0),ForceMode2D.Force);
			if(Lata){
				Lata = false;
				
			}
		}
		if (!Suszuje && DotykaPowierzchni)
		{
		
			Suszuje = true;
		}
		 if (Suszuje && !DotykaPowierzchni && !BylPodZiemia)
		{
			Suszuje = false;
		}
		// On the first frame on the surface it plays a hit sound and one of three landing
		// animations (unless attacking), raises JestDotyk(false) and starts the Snow loop; NaZiemi
		// prevents repeats.
		if (DotykaPowierzchni && !PodZiemiaBool)
		{
				audio.mute=false;
			if (!NaZiemi)
			{
				BylPodZiemia = false;
				AudioManager.instance.Audio3S(AudioKontener.instance.SnowHit[Random.Range(0, 3)], Random.Range(0.89f, 1.22f), 0.3f);
				int KtoryA = Random.Range(0, 3);
				if (!Atak)
				{
					if (KtoryA == 0)
					{
						Anim.CrossFade("Uderzenie", 0.2f);
					}
					else if(KtoryA == 1)
					{
						Anim.CrossFade("Uderzenie2", 0.2f);
					}else if(KtoryA ==2)
					{
						Anim.CrossFade("Uderzenie3", 0.2f);
					}
				}
				if (JestDotyk!=null)
					JestDotyk(false);
				
				if(AnimWings!=null)
					AnimWings.SetBool("Biegnie", true);
				NaZiemi = true;
				PodZiemiaB = false;

				audio.clip = Snow;
				audio.Play();
			}
	
		}
		else if (DotykaPowierzchni && PodZiemiaBool)
		{
				audio.mute=false;
			// PodZiemiaB makes the clip switch happen once per entry below the surface.
			if (!PodZiemiaB)
			{
				if (AnimWings != null)
					AnimWings.SetBool("Biegnie", false);
				NaZiemi = false;
				PodZiemiaB = true;
				audio.clip = PozZiemiaA;
				audio.Play();
			}
		}
		else if (!DotykaPowierzchni && !PodZiemiaBool)
		{
			if(!Lata){
					Lata = true;

				
			}
				audio.mute=true;
			
			NaZiemi = false;

		}
		}
	public GameObject OwcaWMordzie;
	/// <summary>
	/// Each time the body has moved more than 8 units while touching Layer16, it spawns a rotated
	/// mark and resets LastPoz.
	/// </summary>
	void SprWjakimObJest()
	{
		OdlTemp = Vector3.Distance(trans.position, LastPoz);
		if (OdlTemp > 8)
		{
			LastPoz = trans.position;
			if (KolizjaTeren16)
			{
				var a = PoolManager.Pools["P"].Spawn(Master.instance.Plamki[0], trans.position, Quaternion.identity);
				a.eulerAngles = new Vector3(a.eulerAngles.x, a.eulerAngles.y, Random.Range(-360, 360));
			}
		}
		if (KolizjaTeren16)
		{
			// Probes the Czujka16 point once Naliczanie exceeds 10. FixedUpdate sets it to 8 on
			// first contact, so the first probe comes three frames later and the next ones every
			// eleven frames.
			Naliczanie++;
		Trail__.Emit=false;
			if (Naliczanie > 10)
			{
				Naliczanie = 0;
				obietky = Physics2D.OverlapPoint(Czujka16.position, Layer16);
	
			}
		}
		else
		{
			// On leaving Layer16, clears the stored collider and restores Trail__ once.
			if (obietky != null)
			{
				obietky = null;
		
			Trail__.Emit=true;
			}
		}
	}
	public float VelPRzed = 0;
	/// <summary>
	/// Speed exactly 400 changes neither way; above turns SuperSpeed on and below turns it off.
	/// </summary>
	void SprawdzajPredkosc()
	{
		if (rigidbody2D.velocity.magnitude > 400)
		{
			if (!SuperSpeed)
				SuperSpeed = true;
		}
		if (rigidbody2D.velocity.magnitude < 400)
		{
			if (SuperSpeed)
				SuperSpeed = false;
		}
	}

	/// <summary>
	/// Caps and floors horizontal speed gradually: above MaxSpeedX it loses 1% per step, and below
	/// MinSpeedX in magnitude it gains +1 per step, so -50 becomes -49.
	/// </summary>
	void LimityPredkosci()
	{
		if (Mathf.Abs(rigidbody2D.velocity.x) > MaxSpeedX)
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.99f, rigidbody2D.velocity.y);
		}
		
		if(Mathf.Abs(rigidbody2D.velocity.y) < MaxSpeedY){
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x,rigidbody2D.velocity.y*0.99f);
		}

		if(Mathf.Abs(rigidbody2D.velocity.x) < MinSpeedX){
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x+1,rigidbody2D.velocity.y);
		}
	
	}
	void FixedUpdate()
	{
		
		LimityPredkosci();

		SpeedYEasing = Mathf.SmoothDamp(SpeedYEasing, SpeedY, ref Vel, 0.5f);
		
		// RadiiusKol is shrunk to 0.9× when the touch is released, so the body counts as under
		// ground over a smaller area once the player lets go.
		PodZiemiaBool = Physics2D.OverlapCircle(trans.position, RadiiusKol, whatIsGround);
	
		// Layer16 contact uses a fixed radius of 4 around Czujka16.
		KolizjaTeren16 = Physics2D.OverlapCircle(Czujka16.position, 4, Layer16);
	
		// While touch is held and the body is nearly still in the chosen direction (|vx| at most
		// 10), one step adds 20 to vx that way and zeroes vy.
		if (TOUCH)
		{
			if(KierunekP==1)
			{
		if (rigidbody2D.velocity.x <=10 )
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x+20, 0);
			}
			}
		if (KierunekP == -1)
			{
		if (rigidbody2D.velocity.x >= -10)
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x - 20, 0);
			}
			}
			
			RadiiusKol = RadiousKolSet;
			if (!Anim.GetBool("Nurkuj"))
			{
				Anim.SetBool("Nurkuj", true);
				if (AnimWings != null)
				AnimWings.SetBool("Nurkuj", true);
				
			}
			if (gameObject.layer == 12 && !underGround)
			{
			
				Dotyk = true;
				gameObject.layer = 10;

			}
			// Above ground a held touch pulls the body down and trims 1% of x speed per step.
			if (!underGround)
			{
				rigidbody2D.AddForce(new Vector2(0, SilaTouchWDolwLot), ForceMode2D.Force);
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.99f, rigidbody2D.velocity.y);
			}
		}
		if (!Kolizja16 && KolizjaTeren16)
		{
			Kolizja16 = true;
			Naliczanie = 8;
		}

			if (Kolizja16 && !KolizjaTeren16)
			{
				Kolizja16 = false;
			}


		// Assigning underGround only on edges makes its setter effects fire once per transition;
		// Trail__ is switched on here as well.
		if (PodZiemiaBool && !underGround)
		{
			underGround = true;
			
			Trail__.Emit=true;
		}
		if (!PodZiemiaBool && underGround)
		{
			underGround = false;

		}

		// In the air, upward speed decays by Skocznosc each step, which shortens jumps.
		if (!PodZiemiaBool)
		{
			if (rigidbody2D.velocity.y > 2 && !DotykaPowierzchni)
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y * Skocznosc);
			}
		}
		if (underGround)
		{
			if (Mathf.Abs(rigidbody2D.velocity.x) > 200)
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.999f, rigidbody2D.velocity.y);
			}
			BylPodZiemia = true;
			// Keeps a minimum horizontal push under ground once more than a quarter second has
			// passed. The check compares raw vx, so when heading left it pushes while vx is below
			// the positive threshold.
			if (rigidbody2D.velocity.x < MinSpeedXPodZiem && TimeG > 10)
			{
				if (KierunekP == 1)
				{
					rigidbody2D.AddForce(new Vector2(MinSpeedXPodZiem, 0), ForceMode2D.Force);
				}
				else
				{
					rigidbody2D.AddForce(new Vector2(-MinSpeedXPodZiem, 0), ForceMode2D.Force);
				}
			}
			// Holding touch dives: upward speed loses 11% per step, fast falls below -100 lose 5%,
			// and a downward force grows with x speed.
			if (Dotyk)
			{

				if (rigidbody2D.velocity.y > 0)
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y * 0.89f);
				}
				if (rigidbody2D.velocity.y < -100)
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y * 0.95f);
				}



				rigidbody2D.AddForce(new Vector2(0, -rigidbody2D.velocity.x * SilaNurka), ForceMode2D.Force);
			}
			else
			{
				// Without touch the body rises: 450 + max(TimeG, 50) + 3vx, so TimeG 20 and vx 100
				// give 450 + 50 + 300 = 800.
				if (rigidbody2D.velocity.y > 0)
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y * 0.98f);
				}
				float TimeGH = TimeG;
				if (TimeGH < 50)
					TimeGH = 50;
				rigidbody2D.AddForce(new Vector2(0, SilaWybicZZiem + TimeGH+rigidbody2D.velocity.x*3), ForceMode2D.Force);
			}
			TimeG += 40 * Time.deltaTime;

			Tlen -= 0.4f * Time.deltaTime;
			TlenPrel.fillAmount = Tlen;
			if (Tlen <= 1 && !TlenPrel.gameObject.activeSelf)
			{
				TlenPrel.gameObject.SetActive(true);
			}
			// At zero, each step takes 0.05 Life and gives back 0.05 Tlen, so damage continues
			// every step while still under ground.
			if (Tlen <= 0)
			{

				PlayerManager.instance.Life -= 0.05f;
				Tlen += 0.05f;
				AudioManager.instance.Audio2StringArrayRand(AudioKontener.instance.RykSmoka, Random.Range(0.89f, 1.22f), 0.7f);
				Camera_T.instance.Shake(0.5f, 5);
			}

		}

		else 
		{

			if (!DotykaPowierzchni)
			{

				
				if (rigidbody2D.velocity.x > 150)
				{

					if (Mathf.Abs(rigidbody2D.velocity.x) > 150)
					{
						rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.999f, rigidbody2D.velocity.y);
					}
				}
				 rigidbody2D.AddForce(new Vector2(0, SilaUpGdyWLotcie), ForceMode2D.Force);
				
				
			}
			// Cleared only after the underGround setter has read it during this same step's exit.
			TimeG = 0;
			
		}

		

	}


	
	/// <summary>
	/// Freezes the body, focuses the camera and moves Trail__ into DoSakowania. It disables chain
	/// following and starts AnimZabity. OstatniaPredkosc is captured before isKinematic so the
	/// final piece can be launched with the last velocity.
	/// </summary>
	public void KoniecZycia()
	{
		
		Master.instance.PrelTlen.gameObject.SetActive(false);
		Master.instance.DoSakowania.transform.position = trans.position;
		Zabity  =true;
		Camera_T.instance.wycentrujKAm = true;
		Camera_T.instance.target = gameObject.transform;
		Camera_T.instance.ZoomInG = 20;
		Camera_T.instance.dampTime = 0.1f;
		Camera_T.instance.SpeedXOffset = 0.1f;
        OstatniaPredkosc = rigidbody2D.velocity;
		Trail__.transform.parent = Master.instance.DoSakowania.transform;
		Trail__.Emit = false;
	
		rigidbody2D.isKinematic = true;
		foreach (var kula in WagonLista)
		{
			kula.enabled = false;
		}
		
		StartCoroutine(AnimZabity());
	}
	public void WyjscieZgry()
	{
		gameObject.SetActive(false);
		gameObject.transform.parent = Master.instance.DoSakowania.transform;
		for (int i = WagonLista.Count-1; i>=0; i--)
		{
			WagonLista[i].transform.parent = Master.instance.DoSakowania.transform;
			WagonLista[i].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Replaces any previous container; Destroy also removes every object parented under the old
	/// one.
	/// </summary>
	void StworzKoszDoSkaowania()
	{
		GameObject temp = new GameObject();
		temp.name = "DoSkaowania";
		if(Master.instance.DoSakowania!=null)
			Destroy(Master.instance.DoSakowania);
		Master.instance.DoSakowania = temp;

		
	}
	/// <summary>
	/// Disables this component, which stops Update and FixedUpdate but lets this coroutine keep
	/// running. It then hides and replaces one chain element every 0.085 s with blood and a bone
	/// piece, and finally hides this object and spawns the last piece.
	/// </summary>
	IEnumerator AnimZabity()
	{
		Transform Krew = Resources.Load("Prefab/GKrew", typeof(Transform)) as Transform;
		Transform KrewSprite = ObiektyManager.instance.KrewBigSprite;
		Transform Kosc0 = Resources.Load("Prefab/Kosc0", typeof(Transform)) as Transform;
		Transform Kosc1 = Resources.Load("Prefab/Kosc1", typeof(Transform)) as Transform;
		Transform Kosc2 = Resources.Load("Prefab/Kosc2", typeof(Transform)) as Transform;
		
		yield return new WaitForSeconds(0.05f);
		Transform ExploTemp = Resources.Load("Prefab/ExploBlack", typeof(Transform)) as Transform;
		foreach (var kula in WagonLista)
		{
			kula.enabled = false;
		}
		Kulka.instance.rigidbody2D.isKinematic = true;
		Glowa.gameObject.SetActive(false);
		this.enabled = false;
		yield return new WaitForSeconds(0.08f);
		AudioManager.instance.Audio3FromString("MonstDeth", 1, 1);
		Master.instance.SizePlamka = Random.Range(5, 20);
		var p = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, transform.position, transform.rotation);
		p.eulerAngles = new Vector3(p.eulerAngles.x, p.eulerAngles.y, Random.Range(0, 360));
		for (int i=0;i<WagonLista.Count;i++){

			// At index 1, which matches GdzieKsiezniczka's default, Anim is detached with its own
			// Rigidbody2D: gravity scale 50, and half the x velocity with 300 upward. Its collider
			// is enabled only if it is not inside ground.
			if (i == 1)
			{
				
				Anim.transform.parent = Master.instance.DoSakowania.transform;
				Princes PrincesSkr = Anim.GetComponent<Princes>();
				bool CzyPodZiemT = Physics2D.OverlapPoint(WagonLista[i].transform.position, whatIsGround);
				if (!CzyPodZiemT)
				{
					Anim.collider2D.enabled = true;
				}
				else
				{
					PrincesSkr.PodZiemia = true;
				}
				Rigidbody2D RigKsi = Anim.gameObject.AddComponent<Rigidbody2D>();
				RigKsi.gravityScale = 50;
				RigKsi.fixedAngle = true;
				RigKsi.velocity = new Vector2(rigidbody2D.velocity.x*0.5f, 300);
				PrincesSkr.enabled = true;
				
			}
		

			WagonLista[i].transform.parent = Master.instance.DoSakowania.transform;
				

				WagonLista[i].gameObject.SetActive(false);

				PoolManager.Pools["P"].Spawn(Krew, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
				WagonLista[i].transform.eulerAngles = new Vector3(WagonLista[i].transform.eulerAngles.x, WagonLista[i].transform.eulerAngles.y, Random.Range(-360, 360));
			
				if (Spalony)
				{
					Transform BSpBigT = Resources.Load("Prefab/BSpBig", typeof(Transform)) as Transform;
					PoolManager.Pools["P"].Spawn(BSpBigT, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
					Master.instance.PartDymKol = Color.black;
					PoolManager.Pools["P"].Spawn(ExploTemp, WagonLista[i].transform.position, Quaternion.identity);
					

				}
				// Pitch rises along the chain: with 6 elements, i = 3 gives 0.5 + 3/6 = 1.0.
				float Pitcz = 0.5f+((float)i/(float)IleWagonow);
				AudioManager.instance.Audio2FromString("Burn_Jump", Pitcz, 1);
				if(Master.instance.Blood)
					 PoolManager.Pools["P"].Spawn(KrewSprite, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
				bool CzyPodZiem = Physics2D.OverlapCircle(WagonLista[i].transform.position, RadiiusKol, whatIsGround);
				// Pieces spawned inside ground are made non-kinematic with their collider off, so
				// collisions do not stop them.
				if (ExtRandom<bool>.SplitChance())
				{
					Transform Kosc = PoolManager.Pools["P"].Spawn(Kosc1, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
					if (CzyPodZiem)
					{
						Kosc.rigidbody2D.isKinematic = false;
						Kosc.collider2D.enabled = false;
						Kosc.rigidbody2D.velocity = new Vector3(0, Random.Range(50, 500));
						Kosc.rigidbody2D.angularVelocity = Random.Range(-300, 300);
					}
					else
					{
						Kosc.rigidbody2D.velocity = new Vector3(0, Random.Range(50, 500));
						Kosc.rigidbody2D.angularVelocity = Random.Range(-300, 300);
					}
				}
				else
				{
					Transform Zebro = PoolManager.Pools["P"].Spawn(Kosc2, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
					if (CzyPodZiem)
					{
						Zebro.rigidbody2D.isKinematic = false;
						Zebro.collider2D.enabled = false;
						Zebro.rigidbody2D.velocity = new Vector3(0, Random.Range(50, 500));
						Zebro.rigidbody2D.angularVelocity = Random.Range(-300, 300);
						Master.instance.SizePlamka = Random.Range(10, 30);
						var p1 = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, WagonLista[i].transform.position, WagonLista[i].transform.rotation);
						p1.eulerAngles = new Vector3(p1.eulerAngles.x, p1.eulerAngles.y, Random.Range(0, 360));
					}
					else
					{
						Zebro.rigidbody2D.velocity = new Vector3(0, Random.Range(50, 150));
						Zebro.rigidbody2D.angularVelocity = 250;
					}
				}



			

				
			
			yield return new WaitForSeconds(0.085f);

		}
		
		// Restores the camera's AudioListener, which Start disabled, once this object is hidden.
		gameObject.SetActive(false);
		Master.instance.CamAudioListener.enabled = true;

		gameObject.transform.parent = Master.instance.DoSakowania.transform;
		bool CzyPodZiem2 = Physics2D.OverlapCircle(transform.position, RadiiusKol, whatIsGround);
		// The last piece stays fixed inside ground; otherwise it flies with half the last x speed
		// and 200 more upward, so (300, -100) gives (150, 100).
		Transform KGlowa = PoolManager.Pools["P"].Spawn(Kosc0, transform.position, Quaternion.identity);
		if (CzyPodZiem2)
		{
			KGlowa.rigidbody2D.isKinematic = true;
		}
		else
		{

			KGlowa.rigidbody2D.velocity = new Vector3(OstatniaPredkosc.x / 2, OstatniaPredkosc.y + 200);
			KGlowa.rigidbody2D.angularVelocity = 190;
		}

		Camera_T.instance.SpeedXOffset = 0.3f;
	}
	public float Liczba = 100;
	/// <summary>
	/// Liczba falls by 10 per second of physics time from 100, so x velocity is held at
	/// Przyspieszenie for about 10 s before BoostOn is cleared.
	/// </summary>
	IEnumerator PowerUp(float Przyspieszenie)
	{
		VelPRzed = rigidbody2D.velocity.x;
		Liczba = 100;

			while(Liczba>0)
			{
				yield return new WaitForFixedUpdate();
				Liczba -= 10 * Time.deltaTime;
				rigidbody2D.velocity = new Vector2(Przyspieszenie, rigidbody2D.velocity.y);
			}
			BoostOn = false;
	}
	public GameObject WykyrwaczMiecz;
	public bool Atak=false;
	/// <summary>
	/// Adds an impulse of 70 along the current direction, then Hamuj brakes 0.1 s later. The
	/// coroutine is started only while active, since Unity cannot start one on an inactive object.
	/// </summary>
	public void AddSpeed()
	{
		Vector2 velSpeed = rigidbody2D.velocity.normalized;
		rigidbody2D.AddForce (velSpeed * 70, ForceMode2D.Impulse);
		if(gameObject.activeSelf){
			StartCoroutine(Hamuj(0.1f));
		}
		
	}
	/// <summary>
	/// Brakes by 1% when Master.OldVel is below 300 and by 20% otherwise.
	/// </summary>
	IEnumerator Hamuj(float czas)
	{
		yield return new WaitForSeconds(czas);
		if (Master.instance.OldVel < 300)
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.99f, rigidbody2D.velocity.y * 0.99f);
		}
		else
		{
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.8f, rigidbody2D.velocity.y * 0.8f);
		}
	}
	/// <summary>
	/// Reacts by the other object's layer number. On layer 25 it hides the object, shows
	/// OwcaWMordzie for 0.1 s and counts it, and slows the body unless the tag is "N". Layer 29
	/// slows the body above speed 100. Layer 31 requires a Ptak component.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		
		int LayerObiektuKol = other.gameObject.layer;
		if (LayerObiektuKol == 25)
		{

			wAtaku = true;
			other.gameObject.SetActive(false);
			OwcaWMordzie.SetActive(true);
			AudioManager.instance.Audio1FromString("BloodP", Random.Range(0.89f, 1.22f), 2);
			Master.instance.PartDymKol = Color.white;
			Master.instance.PartSize = 10;
			Master.instance.PartSpeed = 900;
			PoolManager.Pools["P"].Spawn(PartOwca, other.transform.position, Quaternion.identity);
			
			Master.instance.ileOwiec++;
			StartCoroutine(ChrupSound());
			if (other.gameObject.tag != "N")
			{
				// Slowdown is 20% below x speed 600 and 25% from 600 up.
				if (rigidbody2D.velocity.x < 600)
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.8f ,rigidbody2D.velocity.y * 0.8f);
				}
				else
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.75f, rigidbody2D.velocity.y * 0.75f);
				}
			}
			
		}
		else if (LayerObiektuKol == 29)
		{
			if (rigidbody2D.velocity.x > 100)
			{
				rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x * 0.8f,rigidbody2D.velocity.y *0.8f);
			}
		}
		else if (LayerObiektuKol == 31)
		{
			StartCoroutine(ChrupSound());
			other.gameObject.GetComponent<Ptak>().Zabij();
		}
	}
	public void AtakF(Car_ Obiekt)
	{
		StartCoroutine(AtakE(Obiekt));
		
	}
	/// <summary>
	/// Atak blocks the landing and exit crossfades for 0.5 s in total. The hit lands 0.15 s in, at
	/// WagonLista[3] with MocMiecza, followed by a knock-back impulse of (-50, 100).
	/// </summary>
	IEnumerator AtakE(Car_ Obiekt)
	{
		Atak = true;
		Anim.Play("Atak", 0, 0);
		int KtoryOkrzyk = 0;
		do
		{
			KtoryOkrzyk = Random.Range(0, AudioKontener.instance.PrincesArack.Length);
		}
		while (KtoryOkrzyk == LastSoundId);
		LastSoundId = KtoryOkrzyk;

		AudioManager.instance.Audio1FromString(AudioKontener.instance.PrincesArack[KtoryOkrzyk], 1, 0.5f);
		yield return new WaitForSeconds(0.15f);
		AudioManager.instance.Audio1FromString("U4", Random.Range(0.89f, 1.22f), 1);
		// The target may have been deactivated during the wait, so it is checked again before the
		// hit.
		if(Obiekt.gameObject != null && Obiekt.gameObject.activeSelf == true){
			if (rigidbody2D != null)
			{
				Obiekt.Dostal(WagonLista[3].transform.position, MocMiecza);
				rigidbody2D.AddForce(new Vector2(-50, 100), ForceMode2D.Impulse);
				AudioManager.instance.Audio3FromString("MonstArgh", Random.Range(0.89f, 1.22f), 1);
			}
		}
		
		yield return new WaitForSeconds(0.35f);
		Atak = false;
	
	}
	/// <summary>
	/// Unless attacking, turns WykyrwaczMiecz off and back on 0.01 s later about every half second,
	/// so overlaps it already has are detected anew.
	/// </summary>
	IEnumerator ResetujWykrywacz()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.5f);
			
			if (!Atak)
			{
				WykyrwaczMiecz.gameObject.SetActive(false);
				
			}
			
			yield return new WaitForSeconds(0.01f);
			if (!Atak)
			{
				WykyrwaczMiecz.gameObject.SetActive(true);
				
			}
	
		}
	}
	IEnumerator ChrupSound()
	{
		yield return new WaitForSeconds(0.1f);
			OwcaWMordzie.SetActive(false);
			wAtaku = false;
	}
	public delegate void _jestDotyk(bool JestDotyk);
	/// <summary>
	/// Raised with true when TOUCH is set and with false on the first surface landing in Dzwieki.
	/// </summary>
	public event _jestDotyk JestDotyk;
	public bool TouchIs
	{
		set
		{
			TOUCH = value;
		}
	}
	/// <summary>
	/// Once Zabity is set the stored value stops changing, but the release branch still runs
	/// whenever the stored value is already false.
	/// </summary>
	public bool TOUCH
	{
		
		get { return TOUCHtemp; }
		set 
		{
			if (!Zabity)
			{
				TOUCHtemp = value;
				if (TOUCHtemp)
				{
					if (JestDotyk != null)
					{
						JestDotyk(true);
					}
					Dotyk = true;
					gameObject.layer = 10;
					if (!wAtaku)
						wAtaku = true;
				}
			}
				
			
			// On release, RadiiusKol shrinks to 0.9× (radius 10 gives 9). Above ground the dive
			// animation ends, the body moves to layer 12 and the attack state clears.
			if (!TOUCHtemp)
			{
				
				Dotyk = false;
				
				RadiiusKol = RadiousKolSet * 0.9f;
				
				
				if (Anim.GetBool("Nurkuj") && !underGround)
				{
					Anim.SetBool("Nurkuj", false);
					if (AnimWings != null)
						AnimWings.SetBool("Nurkuj", false);
				}
				if (!underGround)
					gameObject.layer = 12;

				if (wAtaku && !underGround)
				{ 
					wAtaku = false;
					}
				
			}
			
		}

	}
	public Animator Anim, AnimWings;
	public AudioClip Snow, PozZiemiaA;
	/// <summary>
	/// Time under ground scaled by 40 per second; it feeds the rise force and the exit impulse, and
	/// is cleared whenever the body is not under ground.
	/// </summary>
	public float TimeG;
	public bool Dotyk = false;
	public bool DotykaPowierzchni = false;
	public bool TOUCHtemp = false;
	int  Naliczanie = 0;
	Vector3 LastPoz;
	/// <summary>
	/// Last collider found at Czujka16 on Layer16; it is cleared once Layer16 contact ends.
	/// </summary>
	public Collider2D obietky;
	public Vector2 VelPrzedFood;
	Vector2 OstatniaPredkosc;
}
