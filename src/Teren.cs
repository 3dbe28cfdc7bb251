/*
 * Each terrain segment joins the chain in Master.instance. On Start it adds itself to Master's
 * segment list, moves to the end point left by the previous segment, then publishes its own
 * Koniec, Srodek and KoniecPlanu0 for the next segment. It also re-parents its background plane
 * Plan0 under Master.Plany[0] and starts Spamowanie. Spamowanie spreads the spawning of pooled
 * enemies, wagons, cars, sheep, birds and bosses over several frames, driven by Dystans and
 * TempLewelExp. The first segment also creates the princess; other code later calls PlayAnimKsiez,
 * RozwalOkno and GdyNowaBaza to make her run off, explode the window and briefly show the tower.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class Teren : MonoBehaviour {
	
	/// <summary>
	/// Assigned only in StworzKsiezniczke, so this refers to the first segment.
	/// </summary>
	public static Teren instance;
	
	public Transform Koniec;
	public Transform Srodek;
	
	public bool Pierwszy;
	
	public GameObject Terenyyy;
	
	public Transform Plan0;
	public Transform KoniecPlanu0;
	
	public Transform SpamerRycerz;
	public Transform CarSpamer;
	public Transform LucznikSpamer;
	public Transform TarczownikSpamer;
	public Transform OwcaSpamer;
	public Transform WozSpamer;
	public Transform WozLucz;
	public Transform KonRyc1Spam;
	public Transform CarBoss;
	public int IloscRyc;
	public Transform PtakiSpamer;
	
	public List<string> JakieBossy = new List<string>();
	
	public GameObject WykrNL;
	public GameObject WykrBaza;
	
	public Transform Okno;
	
	public bool BossFight;
	
	public Transform PriincesKont;
	public Transform EndBieg;
	
	public Animator Anim;
	
	public GameObject Rozw;
	
	public Transform Logo;
	
	public RunKonThief WozThief;
	
	public bool Intro;
	
	void Awake () {
	}
	
	
	// Use this for initialization
	void Start () {
		if(!Pierwszy)
		{
			Master.instance.Tereny.Add(gameObject);
			
			// Fires only when the list reaches exactly IloscTerenow entries.
			if(Master.instance.Tereny.Count == Master.instance.IloscTerenow)
			{
				Master.instance.UsunTerenyOpoz();
			}
			// Must read PozKoniec before the lines below overwrite it with this segment's own end,
			// or the segment would not follow its predecessor.
			transform.position = Master.instance.PozKoniec;
			
			// Both branches decrement idLewel once per segment.
			Master.instance.idLewel--;
					
			Master.instance.PozKoniec = Koniec.position;
			Master.instance.PozSrodek = Srodek.position;
		}
		
		if(Pierwszy)
		{
		StworzKsiezniczke();
			Master.instance.Tereny.Add(gameObject);
			
			if(Master.instance.Tereny.Count == Master.instance.IloscTerenow)
			{
				// The first segment calls UsunTeren rather than the delayed UsunTerenyOpoz.
				Master.instance.UsunTeren();
			}
			Master.instance.idLewel--;
			Master.instance.PozKoniec = Koniec.position;
			Master.instance.PozSrodek = Srodek.position;

			
			Plan0.transform.parent = Master.instance.Plany[0];
			Plan0.transform.localPosition = new Vector3(62f, -87f, 50f);
		}
		else
		{
			//Jezeli nie jest pierwszym terenem idziemy dalej obliczaja pozycje kolejnego
			Plan0.transform.parent = Master.instance.Plany[0];
			Plan0.transform.position = new Vector3(Master.instance.KoniecPlanu0.position.x, Plan0.position.y, 50f);
		}
		
		Master.instance.Plany0.Add(Plan0);
		StartCoroutine(Spamowanie());
		// Published only after Plan0 is placed, so the next segment lines its plane up with this
		// segment's plane end.
		Master.instance.KoniecPlanu0 = KoniecPlanu0;
		
		
		
	}
	
		void StworzKsiezniczke()
	{
		instance = this;
		// The princess prefab is loaded from Resources, parented to PriincesKont at local zero,
		// and left in the "Stoi" state.
		Transform KsiezniczkaTemp = Instantiate(Resources.Load("Prefab/PrincesAnim", typeof(Transform)), PriincesKont.position, Quaternion.identity) as Transform;
		KsiezniczkaTemp.parent = PriincesKont;
		KsiezniczkaTemp.localPosition = Vector3.zero;
		// PlayAnimKsiezE drives the Animator stored here.
		Anim = KsiezniczkaTemp.gameObject.GetComponent<Animator>();
		Anim.Play("Stoi", 0);
	}
	
	public void PlayAnimKsiez()
	{
		StartCoroutine(PlayAnimKsiezE());
	}
	
	/// <summary>
	/// Master's smoke colour is set before the explosion spawn, and its part colour and size before
	/// the wood spawn. These Master fields keep those values afterwards.
	/// </summary>
	public void RozwalOkno()
	{
		Rozw.gameObject.SetActive(true);
		Master.instance.PartDymKol = Color.white;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo, Rozw.transform.position, Quaternion.identity);
		AudioManager.instance.Audio3FromString("Exp", Random.Range(0.89f, 1.22f), 1);
		Master.instance.PartKol = Master.instance.Brazowy;
		Master.instance.PartSize = 15f;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDrewno_, Rozw.transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// The princess plays StartBieg, turns 180 degrees after 0.4 s, and crossfades to Bieg after
	/// another 0.1 s with a footstep sound. She then moves 80 units per second along her local x,
	/// which the turn has flipped, and is deactivated once she is within 5 units of EndBieg.
	/// </summary>
	IEnumerator PlayAnimKsiezE()
	{
		Anim.Play("StartBieg", 0);
		yield return new WaitForSeconds(0.4f);
		Anim.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		yield return new WaitForSeconds(0.1f);
		Anim.CrossFade("Bieg", 0.1f);
		AudioManager.instance.Audio3FromString("walk___", Random.Range(0.89f, 1.22f), 1);
		yield return new WaitForSeconds(0.1f);
		
		float Odl = 1000f;
		// Distance is measured before each frame's move. If her path never comes within 5 units of
		// EndBieg, the loop keeps running every frame.
		while(Odl > 5f)
		{
			Odl = Vector3.Distance(Anim.transform.position, EndBieg.position);
			Anim.transform.Translate(new Vector3(1, 0, 0) * 80f * Time.deltaTime);
			yield return null;
		}
		
		Anim.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Rebuilds JakieBossy as a list of Resources paths chosen by TempLewelExp. Levels 1 to 9 have
	/// fixed mixes; for example, level 7 gives Bossy[1], Bossy[2] and two MiniBossy[0]. Above 9 the
	/// mix depends on KtorySwiat; below 1 the list stays empty.
	/// </summary>
	public void JakiBoss()
	{
		JakieBossy.Clear();
		
		int a = Master.instance.TempLewelExp;
		if(a == 1)
		{
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a == 2)
		{
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a == 3)
		{
			JakieBossy.Add(Master.instance.Bossy[2]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a == 4)
		{
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.Bossy[2]);
		}
		else if(a == 5)
		{
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.Bossy[2]);
		}
		else if(a == 6)
		{
			JakieBossy.Add(Master.instance.Bossy[1]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}

		else if(a == 7)
		{
			JakieBossy.Add(Master.instance.Bossy[1]);
			JakieBossy.Add(Master.instance.Bossy[2]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a == 8)
		{
			JakieBossy.Add(Master.instance.Bossy[0]);
			JakieBossy.Add(Master.instance.Bossy[1]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a == 9)
		{
			JakieBossy.Add(Master.instance.Bossy[1]);
			JakieBossy.Add(Master.instance.Bossy[0]);
			JakieBossy.Add(Master.instance.Bossy[2]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
			JakieBossy.Add(Master.instance.MiniBossy[0]);
		}
		else if(a > 9)
		{
			// If KtorySwiat returns anything other than 0, 1 or 2, the list stays empty and no
			// bosses spawn.
			if(Master.instance.KtorySwiat(Master.instance.TempLewelExp) == 0)
			{
				JakieBossy.Add(Master.instance.Bossy[1]);
				JakieBossy.Add(Master.instance.Bossy[0]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
			}
			if(Master.instance.KtorySwiat(Master.instance.TempLewelExp) == 1)
			{
				JakieBossy.Add(Master.instance.Bossy[0]);
				JakieBossy.Add(Master.instance.Bossy[1]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
			}
			if(Master.instance.KtorySwiat(Master.instance.TempLewelExp) == 2)
			{
				JakieBossy.Add(Master.instance.Bossy[2]);
				JakieBossy.Add(Master.instance.Bossy[1]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
				JakieBossy.Add(Master.instance.MiniBossy[0]);
			}
		}
	}
	
	
	
IEnumerator Spamowanie()
{
	
	//Spamowanie wrogow--
	float JakDaleko = Master.instance.Dystans / 100;
	int JakDalekoT = (int)JakDaleko;
	if(JakDalekoT > 5) JakDalekoT = 5;
	
	
	float JakDalekoTemp = 0f;
	if(!Pierwszy) 
	{
		JakDalekoTemp = JakDalekoT;
	}
	else 
	{
		// The int overload of Random.Range excludes the maximum, so the first segment runs 1 to 3
		// rounds.
		JakDalekoTemp = Random.Range(1, 4);
	}
	
	for(int x = 0; x < JakDalekoTemp; x++)
	{
	
		// Checked at the start of each round, but one round can add several enemies, so the total
		// can pass 8.
		if(Master.instance.Wrogowie.Count < 8 && !Master.instance.BossFight)
		{
			
			if(SpamerRycerz != null) 
			{
				// Knights need a level above 1 or a Dystans over 70.
				if(Master.instance.TempLewelExp > 1 || Master.instance.Dystans > 70f)
				{
				Transform RycerzTemp = Resources.Load("Prefab/Rycerz", typeof(Transform)) as Transform;
				Vector3 StartPoz = SpamerRycerz.position;
				Transform NewWrog = PoolManager.Pools["P"].Spawn(RycerzTemp, new Vector3(StartPoz.x + Random.Range(-80.34f, 80.45f), StartPoz.y, StartPoz.z), Quaternion.identity);
				
				Master.instance.Wrogowie.Add(NewWrog);
				Master.instance.VelLabel.text = Master.instance.Wrogowie.Count.ToString();
				}
				// In the intro, if fewer than 2 enemies exist, three extra knights spawn 0.1 s
				// apart with a wider x spread.
				if(Intro && Master.instance.Wrogowie.Count < 2)
				{
					Transform RycerzTemp = Resources.Load("Prefab/Rycerz", typeof(Transform)) as Transform;
					Vector3 StartPoz = SpamerRycerz.position;
					
					for(int z = 0; z < 3; z++)
					{
						yield return new WaitForSeconds(0.1f);
						Transform NewWrog = PoolManager.Pools["P"].Spawn(RycerzTemp, new Vector3(StartPoz.x + Random.Range(-110.34f, 120.45f), StartPoz.y, StartPoz.z), Quaternion.identity);
						Master.instance.Wrogowie.Add(NewWrog);
						Master.instance.VelLabel.text = Master.instance.Wrogowie.Count.ToString();
					}
				}
				
			yield return new WaitForSeconds(0.1f);
			
			}
			
			// Archers need level 3 or higher and shield-bearers level 2 or higher. Both are added
			// to Wrogowie, so they count toward the limit of 8.
			if(LucznikSpamer != null && Master.instance.TempLewelExp >= 3) 
			{
				Transform LucznikTemp = Resources.Load("Prefab/Lucznik", typeof(Transform)) as Transform;
			
				yield return new WaitForSeconds(0.1f);
			Transform n = PoolManager.Pools["P"].Spawn(LucznikTemp, new Vector3(LucznikSpamer.position.x + Random.Range(-80.34f, 80.45f), LucznikSpamer.position.y, LucznikSpamer.position.z), LucznikSpamer.rotation);
			
			Master.instance.Wrogowie.Add(n);
			}
			
			if(TarczownikSpamer != null && Master.instance.TempLewelExp >= 2) 
			{
				Transform TarczownikTemp = Resources.Load("Prefab/Tarczownik", typeof(Transform)) as Transform;
			
				yield return new WaitForSeconds(0.1f);
			Transform n = PoolManager.Pools["P"].Spawn(TarczownikTemp, new Vector3(TarczownikSpamer.position.x + Random.Range(-80.34f, 80.45f), TarczownikSpamer.position.y, TarczownikSpamer.position.z), TarczownikSpamer.rotation);
			
			Master.instance.Wrogowie.Add(n);
			}
		}
	}
		// Runs once after the rounds. A horse knight spawns at z -10 if fewer than 3 exist and the
		// level is above 5.
		if(KonRyc1Spam != null && Master.instance.WrogNaKoniu.Count < 3 && Master.instance.TempLewelExp > 5) 
			{
				Transform KonRyc1 = Resources.Load("Prefab/KonRyc1", typeof(Transform)) as Transform;
			
			Transform newKonWrog = PoolManager.Pools["P"].Spawn(KonRyc1, new Vector3(KonRyc1Spam.position.x, KonRyc1Spam.position.y, -10), KonRyc1Spam.rotation);
			
			Master.instance.WrogNaKoniu.Add(newKonWrog);
			}
			
			// Each yield null puts the next spawner on a later frame.
			yield return null;
			
			if(WozSpamer != null && Master.instance.Wozy.Count < 1) 
			{
				Transform Woz = null;
				// ExtRandom<bool>.SplitChance chooses between the WozNuke and Woz prefabs.
				if(ExtRandom<bool>.SplitChance())
					Woz = Resources.Load("Prefab/WozNuke", typeof(Transform)) as Transform;
				else
					Woz = Resources.Load("Prefab/Woz", typeof(Transform)) as Transform;
				
				Transform newWoz = PoolManager.Pools["P"].Spawn(Woz, new Vector3(WozSpamer.position.x, WozSpamer.position.y, -10), WozSpamer.rotation);
				Master.instance.Wozy.Add(newWoz);
			}
			
			yield return null;
			
			// Allowed while fewer than 2 wagons exist, so a segment with both spawners can add a
			// second wagon. Unlike the others it spawns at z 0.
			if(WozLucz != null && Master.instance.Wozy.Count < 2 && Master.instance.TempLewelExp > 5) 
			{
				Transform Woz = Resources.Load("Prefab/WozLucz", typeof(Transform)) as Transform;
				
				Transform newWoz = PoolManager.Pools["P"].Spawn(Woz, new Vector3(WozLucz.position.x, WozLucz.position.y, 0), WozLucz.rotation);
				Master.instance.Wozy.Add(newWoz);
			}
			
			// Cars are spawned without being added to any Master list.
			if(CarSpamer != null)
			{
				Transform CarTemp = Resources.Load("Prefab/Car_1", typeof(Transform)) as Transform;
				PoolManager.Pools["P"].Spawn(CarTemp, CarSpamer.position, CarSpamer.rotation);
			}
			
			yield return null;
			
			yield return null; 
			
			if(OwcaSpamer != null)
			{
				Transform owcaT = Resources.Load("Prefab/Owca", typeof(Transform)) as Transform;
				// Random.Range(1, 5) gives 1 to 4 sheep.
				int RAND = Random.Range(1, 5);
				
				for(int x = 0; x < RAND; x++)
				{
					Transform Owca = PoolManager.Pools["P"].Spawn(owcaT, new Vector3(OwcaSpamer.position.x + Random.Range(-80.34f, 80.45f), OwcaSpamer.position.y, OwcaSpamer.position.z), OwcaSpamer.rotation);
				}
			}
			
			// Uses this segment's own BossFight field, not the Master.instance.BossFight checked
			// in the rounds.
			if(CarBoss != null && BossFight)
			{
				JakiBoss();
				
				Transform[] BossyTemp = new Transform[JakieBossy.Count];
				
				for(int x = 0; x < BossyTemp.Length; x++)
				{
					// Loads one boss path per frame. A failed load prints the missing name and is
					// skipped, and each boss is offset by an integer from -90 to 89 in x.
					BossyTemp[x] = (Resources.Load(JakieBossy[x], typeof(Transform)) as Transform);
					yield return null;
					if(BossyTemp[x] != null)
					{
						PoolManager.Pools["P"].Spawn(BossyTemp[x], new Vector3(CarBoss.position.x + Random.Range(-90, 90), CarBoss.position.y, CarBoss.position.z), CarBoss.rotation);
					}
					else
					{
						print("BRAK TAKIEGO BOSSA --" + JakieBossy[x]);
					}
				}
			}
			
			// One bird spawns after 0.2 s when the level is above 3.
			if(PtakiSpamer != null  && Master.instance.TempLewelExp > 3) 
			{
				Transform Ptak = Resources.Load("Prefab/Ptak", typeof(Transform)) as Transform;
				for(int x = 0; x < 1; x++)
				{
					yield return new WaitForSeconds(0.2f);
					PoolManager.Pools["P"].Spawn(Ptak, new Vector3(PtakiSpamer.position.x + Random.Range(-40.34f, 40.45f), PtakiSpamer.position.y, PtakiSpamer.position.z), PtakiSpamer.rotation);
				}
			}
			
		
}

	public void GdyNowaBaza()
	{
		StartCoroutine(OkazWieze());
	}
	
	/// <summary>
	/// Points the camera at Okno with zoom 40 and damping 0.4 for 1.6 s, then returns it to the
	/// player. The restore uses fixed values and SetdampTime, so earlier camera settings are not
	/// brought back, and AddY stays at 0.5.
	/// </summary>
	IEnumerator OkazWieze()
	{
		Camera_T.instance.wycentrujKAm = true;
		Camera_T.instance.target = Okno.transform;
		Camera_T.instance.ZoomInG = 40f;
		Camera_T.instance.dampTime = 0.4f;
		Camera_T.instance.SpeedXOffset = 0.01f;
		Camera_T.instance.AddY = 0f;
		Camera_T.instance.AddY = 0.5f;
		Camera_T.instance.wycentruj = true;
		yield return new WaitForSeconds(1.6f);
		Camera_T.instance.wycentruj = false;
		Camera_T.instance.wycentrujKAm = false;
		Camera_T.instance.target = Master.instance.Player.transform;
		Camera_T.instance.ZoomInG = 0f;
		Camera_T.instance.SpeedXOffset = 0.8f;
		Camera_T.instance.dampTime = Camera_T.instance.SetdampTime;
	}
	
}
