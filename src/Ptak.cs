/*
 * Drives a pooled flying enemy that hovers between two heights above the ground, chases after Run
 * is called, fires projectiles and can be frozen or killed by triggers. Update measures ground
 * distance and sets vertical speed, and FixedUpdate turns that and the smoothed horizontal speed
 * into the rigidbody velocity. Run starts two coroutines: one retunes speedX every 0.15 s and the
 * other attacks every 3 s. OnEnable resets movement state so a despawned instance can be spawned
 * again.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Ptak : MonoBehaviour
{

	public LayerMask GroundLayer;
	public Transform Wykrywacz;
    public Color MojKolor;
	public float DlugoscMin;
	public float DlugoscMax;
	public float Dlugosc;
	public bool GoUpT;
	public Transform trans;
	public float speedX;
	public float SpeedXs;
	public float speedY;
	public int KierunekY;
    public AudioClip Deth;
    public float MaxSpeed = 300f;
    public float Sila = 1.3f;

	public float SpedVertic;
	
	float Vel;
	public Animation AnimLudek;
	public Animation AnimPtak;
    public Transform Pocisk;
	public Transform Lufa;

    public GameObject[] Ice;
    public bool ZamrozonyT;
    public bool Zamrozony
    {
        set
        {
            ZamrozonyT = value;
            // Freezing shows every ice object, stops both animations and spawns a small particle
            // burst; Master's PartKol and PartSize are set just before that spawn.
            if (ZamrozonyT)
            {
                Master.instance.PartKol = Color.white;
                Master.instance.PartSize = 40;
                PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, trans.position, Quaternion.identity);

                AudioManager.instance.Audio2FromString("IceFroz", Random.Range(0.89f, 1.22f), 1f);

                foreach (var iceCube in Ice)
                {
                    iceCube.gameObject.SetActive(true);
                }
                AnimPtak.enabled = false;
                AnimLudek.enabled = false;

            }
            else if (!ZamrozonyT)
            {
                foreach (var iceCube in Ice)
                {
                    iceCube.gameObject.SetActive(false);
                }
                AnimPtak.enabled = true;
                AnimLudek.enabled = true;
            }
        }
        get { return ZamrozonyT; }
    }

	public bool GoUp
	{
		set
		{
			GoUpT = value;
	
			if(GoUpT) KierunekY = 1;
			else KierunekY = -1;			

		}
		get { return GoUpT; }
	}

    void OnEnable()
    {
		// Unfreezing re-enables the animations and hides the ice, so a pooled instance comes back
		// in a clean state.
		Zamrozony = false;
		AnimLudek.Play("K_Idle");
		Wykrywacz.gameObject.SetActive(true);
		SpeedXs = 0f;
		speedX = 0f;
        SpedVertic = 1;
		CzyPodZiem = false;
    }
	
	void Start(){
		
		trans = transform;
		Dlugosc = DlugoscMin;
		GoUp = false;

        Pocisk = Resources.Load("Prefab/PocikKula", typeof(Transform)) as Transform;

		Deth = Resources.Load("Audio/ZombSm", typeof(AudioClip)) as AudioClip;
	}
	
	void FixedUpdate(){
		
		// Frozen birds are held still; otherwise the velocity comes from SpeedXs, the smoothed
		// value, not from speedX directly.
		if(!Zamrozony) rigidbody2D.velocity        = new Vector2(SpeedXs, speedY);
        else rigidbody2D.velocity        = new Vector2(0, 0);
		
	}
	
	void Update(){
		
		CheckGround();
	}
	
	void Smoth()
	{
		
	}
	public bool CzyPodZiem;
	void CheckGround(){
		
		// Casts straight down up to 5000 units; with no ground hit neither direction switch runs
		// and the bird keeps its current direction.
		RaycastHit2D Info            = Physics2D.Raycast(trans.position, new   Vector3(0,-1,0), 5000, GroundLayer.value);
		float        g               = Info.distance;
		// CzyPodZiem blocks the switch to descending while CoIleAtak has found the bird inside the
		// ground.
		if(Info.collider != null && g > DlugoscMax && GoUp && !CzyPodZiem){
			
			GoUp = false;
			
		}
		
		if(Info.collider != null && g < DlugoscMin && !GoUp){
			
			GoUp = true;
		}
		// Vertical speed grows with horizontal speed: SpedVertic 50 and speedX 200 give 50 + 40 =
		// 90 units per second up or down.
		speedY = KierunekY * (SpedVertic + Mathf.Abs(speedX) / 5);
		// SmoothDamp eases SpeedXs toward speedX over about 0.5 s, with Vel holding the damping
		// state between frames.
		SpeedXs = Mathf.SmoothDamp (SpeedXs, speedX, ref Vel, 0.5f);
	}
	
	
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject.layer == 22){
			Zabij();
			
		}
		
		if(other.gameObject.layer == 24) {
			if (other.gameObject.tag == "F")
			{
				Zamrozony = true;
			}
			else
			{
				Zabij();
			}
		}
	}
	
	public void Run()
	{
		Wykrywacz.gameObject.SetActive(false);
		// The chase begins only here; until Run is called speedX stays at the 0 set in OnEnable.
		speedX = Master.instance.OldVel *2;
		SpedVertic = 50;
		StartCoroutine(CoJakisCzas());
		StartCoroutine(CoIleAtak());
		
	}
	
	IEnumerator CoJakisCzas(){
		
		float Rand = Random.Range(-0.52f, 0.54f);
        Sila = 1.5f;
		while(true){
			
			yield return new WaitForSeconds(0.15f);
			
			if( Kulka.instance != null)
			{
				if(trans.position.x< Master.instance.Player.position.x - 300)
				{
					Usun();
				}
				
				Vector2 NAEkranie =  Master.instance.Kamera2d.WorldToScreenPoint(trans.position);
				// XnaEkr is the screen position as a fraction of width: above 0.8 the bird slows
				// to (0.5 + Rand) times OldVel, otherwise it uses Sila + Rand, capped near
				// MaxSpeed.
				float XnaEkr = NAEkranie.x / Screen.width;
				
				if(XnaEkr > 0.8f)
				{
					speedX = Master.instance.OldVel * (0.5f + Rand);

				}else{
					
					speedX = Master.instance.OldVel * (Sila + Rand);
                    if (MaxSpeed < speedX) speedX = MaxSpeed + Rand;
				}
				
			}
            // Sila drops by 0.02 every 0.15 s, so from 1.5 it reaches 1.0 after 25 ticks, about
            // 3.75 s.
            Sila -= 0.02f;

		}
	}
	
	IEnumerator CoIleAtak(){
		
		StartCoroutine(Atak());
		while(true){
			
			yield return new WaitForSeconds(3f);
			
			// Every 3 s, a bird found inside ground is forced upward, and CzyPodZiem keeps
			// CheckGround from turning it down again.
			CzyPodZiem = (bool)Physics2D.OverlapPoint(trans.position, GroundLayer.value);

			if(CzyPodZiem)
			{
				GoUp = true;
			}

			if(Kulka.instance != null ){
				
				if(Kulka.instance.trans.position.x < trans.position.x)
				{
					StartCoroutine(Atak());
					
				}
			}
		}
	}
	
	public void Zabij()
	{
        Master.instance.PartDymKol = MojKolor;
        // Volume falls with distance and is capped at 1: a distance of 600 gives 300 / 600 = 0.5.
        float Volumeee = 300 / ObiektyManager.instance.OdlegloscOdP(trans.position);
        Volumeee = Volumeee > 1 ? 1 : Volumeee;


        // The int overload of Random.Range excludes 3, so one of the first three Criters entries
        // is chosen.
        AudioManager.instance.Audio2FromString(AudioKontener.instance.Criters[Random.Range(0, 3)], Random.Range(0.89f, 1.22f), Volumeee);
		if (!Zamrozony) AudioManager.instance.Audio3S(Deth, Random.Range(0.89f, 1.22f), 1);
        else AudioManager.instance.Audio2S(AudioKontener.instance.IceChrup[Random.Range(0, AudioKontener.instance.IceChrup.Length)], Random.Range(0.78f, 1.23f), 1);
        Master.instance.Score(5, this.transform.position);
		
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.ExploSpalony, this.transform.position, Quaternion.identity);
		
		Transform RycerzDeth = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.RycerzDeth, Lufa.position, Quaternion.identity);
        Master.instance.ZliczanieKombo(trans.position);

		PoolManager.Pools["P"].Despawn(trans);
	}
	
	void Usun()
	{
		
		PoolManager.Pools["P"].Despawn(trans);
		
		
	}
	
	IEnumerator Atak()
	{
		
		 float Volumeee = 0;

        // Half the time a taunt sound plays, louder the closer the bird is and full at 200 units
        // or nearer.
        if (ExtRandom<bool>.SplitChance())
        {
            Volumeee = 200 / ObiektyManager.instance.OdlegloscOdP(trans.position);
            Volumeee = Volumeee > 1 ? 1 : Volumeee;
            AudioManager.instance.Audio1FromString("K1", Random.Range(0.87f, 1.34f), Volumeee);
           
        }
		
		AnimLudek.Play("K_Atak");
		AnimLudek.CrossFadeQueued("K_Idle");
		// The projectile leaves 1 s after the attack animation starts, only if the bird was not
		// frozen meanwhile, and its horizontal speed uses speedX at that moment plus 50.
		yield return new WaitForSeconds(1f);
		if(!Zamrozony)
		{
			Transform PociskT = PoolManager.Pools["P"].Spawn(Pocisk, Lufa.position, Lufa.rotation);

            Volumeee = 200 / ObiektyManager.instance.OdlegloscOdP(trans.position);
            Volumeee = Volumeee > 1 ? 1 : Volumeee; AudioManager.instance.Audio1FromString("Missle", Random.Range(0.87f, 1.14f), Volumeee);
			(PociskT.rigidbody2D).velocity = new Vector2(speedX + 50 , 200f);
			
		}
		
	}
}
