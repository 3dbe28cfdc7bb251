using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using InControl;
using UnityEngine.Cloud.Analytics;
using PathologicalGames;

public class End : MonoBehaviour {

	public static End instance;

	public Transform OrginRight;
	public Transform OrginLeft;
	public Transform Flaga_R;
	public Transform Flaga_L;
	public Transform Btn_R;
	public Transform Btn_L;
	public Transform Srodek;
	GoTween[] Tweens;
	public UILabel CoinLabel;
	public UILabel DystanceLabel;
	public UILabel RecordDystOpis;
	public UILabel CoinRecLabel;
	public UILabel RecordCoinOpis;
	public UILabel DystRecLabel; 

	

	public Transform NaliczanieObj;
	public Transform WKolkoObj;
	public Transform ZBokuObj;
	public Transform Obracacz;
	public Transform Obracacz2;
	public Transform KoronaStart;
	public Transform KoronaEnd;
	public Transform KoronaRot;
	public UISprite Korona;
	public ParticleSystem KoronaPart;

	public int TempDystansPokonany;
	public UISprite Prel;
	public UISprite PrelTlo;
	public float LevelExpTemp;
	public float TotalCoinTemp;
	public float TempDystPokonany;
	public int IleZdoytLew;
	void Start() {
		NaliczanieObj.gameObject.SetActive(false);

		instance = this;
		OrginRight.transform.parent = Master.instance.AnchorRight.transform;
		OrginLeft.transform.parent = Master.instance.AnchorLeft.transform;
		OrginRight.transform.localPosition = new Vector3(0,0,0);
		OrginLeft.transform.localPosition =new Vector3(0,0,0);
		StworzPrinc();
	}
	public Transform KontPrinc;
	public Animator AnimP;
	void StworzPrinc() {
		Transform Princ = Resources.Load("Prefab/PrincesAnim",typeof(Transform)) as Transform;
		GameObject it = Instantiate(Princ.gameObject) as GameObject; 
		AnimP = it.GetComponent<Animator>();
		AnimP.Play ("Stoi2",0,0f);
		AnimP.transform.parent = KontPrinc.transform;
		AnimP.transform.localPosition = new Vector3(0,0,0);
		Transform[] ts = AnimP.gameObject.transform.GetComponentsInChildren<Transform>();
		foreach (Transform t in ts)
		{
			t.gameObject.layer = 4;
		}
	}


	IEnumerator CieszySie() {
		AnimP.Play ("happy",0,0f);
		yield return new WaitForSeconds(3.5f);
		AnimP.CrossFade("Stoi2", 0.1f);
	}

	IEnumerator Zlosci() {
		AnimP.Play ("Angrry",0,0f);
		yield return new WaitForSeconds(3f);
		AnimP.CrossFade("Stoi2", 0.1f);
	}
	public void Play() {
		KAsujTweeny();
		Go.defaultEaseType = GoEaseType.QuadOut;
		Tweens[0] = Go.to(Btn_R,0.25f, new GoTweenConfig()
		                 .localPosition(new Vector3(0,0,0),false)
		                 .setDelay(0.3f)); 

		Go.defaultEaseType = GoEaseType.QuadOut;
		Tweens[1] = Go.to(Btn_L,0.25f, new GoTweenConfig()
		                 .localPosition(new Vector3(0,0,0),false)
		                 .setDelay(0.3f));

	}

	public void Exit() {
		KAsujTweeny();
		Go.defaultEaseType = GoEaseType.QuadOut;
		Tweens[0] = Go.to(Btn_R,0.15f, new GoTweenConfig()
		                  .localPosition(new Vector3(400,0,0),false)); 
		
		Go.defaultEaseType = GoEaseType.QuadOut;
		Tweens[1] = Go.to(Btn_L,0.15f, new GoTweenConfig()
		                  .localPosition(new Vector3(-400,0,0),false)); 

	}

	void KAsujTweeny() {
		if (Tweens==null) {
			Tweens = new GoTween[4]; 
		}
		foreach (var item in Tweens)
		{
			if (item!=null) {
				item.destroy(); 
			}
			Go.removeTween(item); 
		}
	}



	
	public void Kasuj(){
		Destroy(OrginRight.gameObject);
		Destroy(OrginLeft.gameObject);
	}

	


	public void Naliczaj() {
		StartCoroutine(NaliczanieE());
	}
	IEnumerator NaliczanieE() {
		yield return null;  

		Master.instance.AchivSkr.CheckIfIsDone(); 
		SetupPrel();

		StartCoroutine(WlaczNaliczanie());
		yield return StartCoroutine(NaliczanieMonet());
		yield return StartCoroutine(NaliczanieDystansu());
		yield return new WaitForSeconds(1f);
		Android.instance.ReklamaNaKoniecG(); 
		AnalitykaSetup(); 
		if (PlayGameServices.isSignedIn()) {
			DataCR.instance.SendDataToCloud();
		}


		yield return new WaitForSeconds(1f);
		if (DataCR.instance.AskReview==false && DataCR.instance.LevelExp>=4) {
			#if UNITY_ANDROID
			EtceteraAndroid.resetAskForReview();
			EtceteraAndroid.askForReviewNow(ObiektyManager.instance.Teksty[137],ObiektyManager.instance.Teksty[138],false); 
			#endif
			DataCR.instance.AskReview = true;
			DataCR.instance.SaveZmienne();
		}

	}

	void SetupPrel() {
		TempDystansPokonany = PlayerManager.instance.DystPokonany; 
	}

	void NaliczanieSetup() {
		NaliczanieSetup();
		NaliczanieObj.gameObject.SetActive(false);
		PrelTlo.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		WKolkoObj.localScale = new Vector3(0.01f,0.01f,0.01f);
		ZBokuObj.localScale = new Vector3(0.01f,0.01f,0.01f);
	}

	IEnumerator WlaczNaliczanie() {
		CoinLabel.text= "0";
		DystanceLabel.text= "0";
		TempDystPokonany = 0;
		IleZdoytLew =0;

		DystRecLabel.text= DataCR.instance.DistanceRecord.ToString();
		CoinRecLabel.text = DataCR.instance.CoinsRecord.ToString(); 
		PlayerManager.instance.LewelExpLabel.text = DataCR.instance.LevelExp.ToString();
		CoinRecLabel.text = DataCR.instance.CoinsRecord.ToString(); 
		LevelExpTemp =DataCR.instance.LevelExp;
		TotalCoinTemp = DataCR.instance.TotalCoin;
		if (Master.instance.TempLewelExp!=0) {
			DataCR.instance.LevelExp = Master.instance.TempLewelExp;
		}
		DataCR.instance.TotalCoin += PlayerManager.instance.CoinCollected;
		DataCR.instance.ExtToalCoin += PlayerManager.instance.CoinCollected;
		PlayerManager.instance.TotalCoinLabel.text = TotalCoinTemp.ToString(); 


		///obliczanie ile powinien pokonac dS 
		if (Master.instance.ListZdobLewExp.Count>0) {
			int PokonanyDys = 0 ;
			for (int i = 0; i < Master.instance.ListZdobLewExp.Count; ++i) {
				PokonanyDys += PlayerManager.instance.JakiDystansSetup(Master.instance.ListZdobLewExp[i]);
			}
			int Reszta = (int)Master.instance.Dystans-PokonanyDys;
			int Suma = Reszta + PokonanyDys;
			DataCR.instance.DistanceAchiveded = Suma; 
		} else {

			int IlePowinienPokonac = 0 ;
			for (int i = 0; i < Master.instance.TempLewelExp; ++i) {
				IlePowinienPokonac += PlayerManager.instance.JakiDystansSetup(i);
			}
			int Suma = (int)Master.instance.Dystans+IlePowinienPokonac;

			if (Suma > DataCR.instance.DistanceAchiveded) {
				DataCR.instance.DistanceAchiveded = Suma;
			}
		} 

		DataCR.instance.IleRazyEnd +=1;
		DataCR.instance.SaveZmienne();
		Android.instance.PublikujWyniki(); 

		/// WlaczanieObiektow 
		NaliczanieObj.gameObject.SetActive(true);
		yield return null; 
		Go.defaultEaseType = GoEaseType.ElasticOut; 
		Go.to(PrelTlo.transform, 0.95f, new GoTweenConfig()
		      .scale (new Vector3(1f,1f,1f),false));
		yield return new WaitForSeconds(0.1f); 
		Go.defaultEaseType = GoEaseType.ElasticOut; 
		Go.to(WKolkoObj, 0.95f, new GoTweenConfig()
		      .scale (new Vector3(1f,1f,1f),false));
		yield return new WaitForSeconds(0.1f); 
		Go.defaultEaseType = GoEaseType.ElasticOut; 
		Go.to(ZBokuObj, 0.95f, new GoTweenConfig()
		      .scale (new Vector3(1f,1f,1f),false));
		yield return new WaitForSeconds(0.2f); 


	}

	public int DystansCountT; 
	public int DystansCount {
		get {return DystansCountT;}
		set {
			if (DystansCountT!=value) {
				/// Setup Prel 
				PrelDyst = (float)(value - TempDystPokonany) / (float)PlayerManager.instance.JakiDystansSetup((int)LevelExpTemp);
				DystanceLabel.text = value.ToString(); 
				/// juz doszedl do lewela exp
				if (PrelDyst >= 0.99f && Master.instance.ListZdobLewExp!=null && Master.instance.ListZdobLewExp.Count>IleZdoytLew && Master.instance.ListZdobLewExp[IleZdoytLew] == LevelExpTemp) {
					StartCoroutine(EfektNewLewelExp());
				} else
					if (PrelDyst >= 0.99f && Master.instance.ListZdobLewExp!=null && Master.instance.ListZdobLewExp.Count==IleZdoytLew && Master.instance.JestBossFight ) {
						StartCoroutine(EfektGdyPrzegralZBoss()); 
					}

				/// doszedl do boss  
				if (PrelDyst>=0.86f && Master.instance.ListZdobLewExp!=null) {
					if (Master.instance.ListZdobLewExp.Count==IleZdoytLew && !Master.instance.JestBossFight) {
						PrelDyst = 0.86f;
					}					
				}

			}
				DystansCountT = value; 
		}
	}

	public float PrelDystT; 
	public float PrelDyst {
		get {return PrelDystT;}
		set {
			if (PrelDystT!=value) {
				Prel.fillAmount = value; 
			}
			PrelDystT = value;
		}
	}

	IEnumerator EfektGdyPrzegralZBoss() {
		TwenDyst.pause();	
		NaliczanieObj.audio.Stop();
		AudioManager.instance.Audio1FromString("hit",1f,1f); 
		Master.instance.PartKol = Color.red;
		Master.instance.PartSize = 20f;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,KoronaEnd.position,Quaternion.identity);
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to(Master.instance.intManagerSkr.InTower.transform,1f, new GoTweenConfig()
		      .scale(new Vector3(1.2f,1.2f,1.2f),false)); 
		yield return new WaitForSeconds(0.5f);

		AudioManager.instance.Audio1FromString("powerOff",1f,1f); 
		while(Prel.fillAmount >0.01f ) {
			Prel.fillAmount -= 4f * Time.deltaTime; 
			KoronaRot.eulerAngles = new Vector3(0,0,0); 
			yield return null; 
		}
		StartCoroutine (Zlosci());
		NaKoniecDyst(); 
	}

	IEnumerator EfektNewLewelExp()
	{
		/// Dystans PRZESTAJE LECIEC
		TwenDyst.pause();	
		NaliczanieObj.audio.Stop();
		/// Zapisywanie ze aktualny Dystans pokonanu - tu jest liczone ile dystansu pokonal w tym lewelu exp 
		TempDystPokonany+= PlayerManager.instance.JakiDystansSetup((int)LevelExpTemp);
		IleZdoytLew+=1;

		KoronaEnd.gameObject.SetActive(false);
		KoronaEnd.localPosition = new Vector3(225,-100,0);
		KoronaEnd.localScale= new Vector3(0,0,0);
		Obracacz.transform.localEulerAngles = new Vector3(0,0,-179);
		Obracacz2.transform.localEulerAngles = new Vector3(0,0,-179);

		Obracacz.gameObject.SetActive(true);

		KoronaRot.gameObject.SetActive(true);
		KoronaRot.eulerAngles = new Vector3(0,0,0); 
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to(KoronaRot, 1f, new GoTweenConfig()
		      .scale(new Vector3(2f,2f,2f),false));

		AudioManager.instance.Audio1FromString("Zarowka",1.2f,1f); 
		Master.instance.PartKol = Color.yellow;
		Master.instance.PartSize = 20f;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,KoronaRot.position,Quaternion.identity);
		yield return new WaitForSeconds(0.1f);

		AudioManager.instance.Audio2FromString("Nakrec",1f,1f); 
		/// Korona idzie na miejsce
		Go.defaultEaseType = GoEaseType.QuadIn;
		Go.to(KoronaStart, 0.25f, new GoTweenConfig()
		      .scale(new Vector3(0,0,0),false)
		      .localPosition(new Vector3(-224.4f,-80,0),false));
		/// zapalamy ja na miejscu 
		KoronaEnd.gameObject.SetActive(true);
		Go.defaultEaseType = GoEaseType.QuadIn;
		Go.to(KoronaEnd, 0.5f, new GoTweenConfig()
		      .scale(new Vector3(0.6942351f,0.6942351f,0.6942351f),false)
		      .localPosition(new Vector3(225,-10,0),false));
		/// Obracacz idzie na miejsce 
		Go.defaultEaseType = GoEaseType.Linear;
		Go.to(Obracacz, 0.5f, new GoTweenConfig()
		      .localRotation(new Vector3(0,0,0),false));
		Go.defaultEaseType = GoEaseType.Linear;
		Go.to(Obracacz2, 0.5f, new GoTweenConfig()
		      .localRotation(new Vector3(0,0,0),false));
		Prel.fillAmount = 1;	
		while(Prel.fillAmount >0.01f) {
			Prel.fillAmount -= 2f * Time.deltaTime; 
			KoronaRot.eulerAngles = new Vector3(0,0,0); 
			yield return null; 
		}
		PrelDyst = 0; 
		KoronaRot.gameObject.SetActive(false);
		KoronaStart.transform.localScale = new Vector3(0.6942364f,0.6942364f,0.6942364f); 
		KoronaStart.transform.localPosition = new Vector3(-224.4f,-10,0); 
		KoronaPart.Play();
		KoronaEnd.gameObject.SetActive(true);
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to(KoronaStart, 0.5f, new GoTweenConfig()
		      .scale(new Vector3(2f,2f,2f),false)); 
        AudioManager.instance.Audio1FromString("Zarowka",1.4f,1f); 
		Master.instance.PartKol = Color.yellow;
		Master.instance.PartSize = 20f;
		PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal,KoronaStart.position,Quaternion.identity);
		yield return new WaitForSeconds(0.25f);
		Korona.transform.position = KoronaStart.position;
		Korona.gameObject.SetActive(true); 
		Korona.enabled = true;

		Vector3 PozFlagPoint = Master.instance.KameraGui.WorldToScreenPoint(PlayerManager.instance.FlagaObj.position); 
		PozFlagPoint = new Vector3(PozFlagPoint.x/Screen.width,PozFlagPoint.y/Screen.height,0); 
		Vector3 PozFlagi = Master.instance.KameraGui.ViewportToWorldPoint(PozFlagPoint);
		Go.defaultEaseType = GoEaseType.Linear;
		Go.to(Korona.transform, 0.25f, new GoTweenConfig().position(PozFlagi,false)); 
		yield return new WaitForSeconds(0.25f); 
		//// KONIEC 
		StartCoroutine(CieszySie()); 
		KoronaPart.Stop(); 
		Korona.enabled = false;

		LevelExpTemp+= 1; 
		PlayerManager.instance.LewelExpLabel.text = LevelExpTemp.ToString(); 
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to(PlayerManager.instance.FlagaObj, 0.5f, new GoTweenConfig()
		      .scale(new Vector3(2f,2f,2f),false));
		AudioManager.instance.Audio1FromString("Bonus_",1f,1f); 
		Transform Gwaizdki1 = Resources.Load("Prefab/StPartGuiSmall",typeof(Transform)) as Transform;
		PoolManager.Pools["P"].Spawn(Gwaizdki1,PlayerManager.instance.LewelExpLabel.transform.position,Quaternion.identity);

		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to(Master.instance.intManagerSkr.InTower.transform,1f, new GoTweenConfig()
		      .scale(new Vector3(1.2f,1.2f,1.2f),false)); 

		///// Wlaczanie naliczania gdy skoncza 
		NaliczanieObj.audio.Play();
		TwenDyst.play();
		
	}


	GoTween TwenDyst; 
	IEnumerator NaliczanieDystansu () {
		yield return null; 
		if (TwenDyst!=null) {
			TwenDyst.destroy();
		}
		float Czas =(float) (PlayerManager.instance.Distance)/100f; 
		Go.defaultEaseType = GoEaseType.Linear;
		if (PlayerManager.instance.Distance>0) {
			NaliczanieObj.audio.Play();
			TwenDyst =Go.to (this,Czas,new GoTweenConfig ()
			                          .intProp ("DystansCount",PlayerManager.instance.Distance,false)
			                          .onComplete (c => NaKoniecDyst())); 
			yield return new WaitForSeconds(Czas+0.1f); 
		} else {
			DystansCount = 0;
			DystanceLabel.text = DystansCount.ToString(); 
		}

	}

	void NaKoniecDyst() {
		NaliczanieObj.audio.Stop(); 
		if (DystansCount> DataCR.instance.DistanceRecord) {
			RekordDystans();
		} 
	}


	void RekordDystans () {
		AudioManager.instance.Audio1FromString("Rekord",1f,1f); 
		DataCR.instance.DistanceRecord = DystansCount;
		DataCR.instance.SaveZmienne();
		Android.instance.PublikujWyniki(); 
		DystRecLabel.text = DataCR.instance.DistanceRecord.ToString(); 
		DystRecLabel.color = new Color(1f,0.8f,0f,1f); 
		RecordDystOpis.color = new Color(1f,0.8f,0f,1f); 
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to (RecordDystOpis.transform,1.5f,new GoTweenConfig () .scale (new Vector3 (1.8f,1.8f,1f),false)); 
		Transform Gwaizdki2 = Resources.Load("Prefab/StPartGuiSmall",typeof(Transform)) as Transform;
		Transform it =PoolManager.Pools["P"].Spawn(Gwaizdki2,RecordDystOpis.transform.position,Quaternion.identity);
		it.transform.parent = transform; 
	}

	public int CoinCountT; 
	public int CoinCount {
		get {return CoinCountT;}
		set {
			if (CoinCountT!=value) {
				float Prel = 0.9f + (((float)value/(float)PlayerManager.instance.CoinCollected)/2f); 
				CoinLabel.gameObject.audio.pitch = Prel; 
				CoinLabel.text = value.ToString();
				int Suma =(int)TotalCoinTemp + value; 
				PlayerManager.instance.TotalCoinLabel.text = Suma.ToString(); 
			}
			CoinCountT = value;
		}
	}

	IEnumerator NaliczanieMonet() {
		yield return null; 
		CoinCount = 0;
		CoinLabel.text = "0";
		float Czas =(float)PlayerManager.instance.CoinCollected/200f;
		if (PlayerManager.instance.CoinCollected>0) {
			CoinLabel.gameObject.audio.Play();
			Go.defaultEaseType = GoEaseType.Linear;
			Go.to (this,Czas,new GoTweenConfig ()
			              .intProp ("CoinCount",PlayerManager.instance.CoinCollected,false)
			              .onComplete (c => NaKoniecMonect()));
			yield return new WaitForSeconds(Czas+0.1f); 
			if ( DataCR.instance.CoinsRecord < PlayerManager.instance.CoinCollected) {
				CoinRekord();
			}

		} 

	}

	void NaKoniecMonect() {
		CoinLabel.gameObject.audio.Stop();
	}

	void CoinRekord() {
		AudioManager.instance.Audio1FromString("Rekord",1.2f,1f); 
		DataCR.instance.CoinsRecord = PlayerManager.instance.CoinCollected;
		DataCR.instance.SaveZmienne();
		Android.instance.PublikujWyniki(); 

		CoinRecLabel.text = DataCR.instance.CoinsRecord.ToString();  
		CoinRecLabel.color = new Color(1f,0.8f,0f,1f); 
		RecordCoinOpis.color = new Color(1f,0.8f,0f,1f); 
		Go.defaultEaseType = GoEaseType.ElasticPunch;
		Go.to (RecordCoinOpis.transform,1.5f,new GoTweenConfig () .scale (new Vector3 (1.8f,1.8f,1f),false)); 
		Transform Gwaizdki2 = Resources.Load("Prefab/StPartGuiSmall",typeof(Transform)) as Transform;
		PoolManager.Pools["P"].Spawn(Gwaizdki2,RecordCoinOpis.transform.position,Quaternion.identity);
	}
	/// Analityka butmom 
	void AnalitykaSetup() {
		String NazwaPakietu = "End"; 
		String Jezyk = ""; 
		if (DataCR.instance.JakiJezyk == 0) {
			Jezyk = "En"; 
					}
		if (DataCR.instance.JakiJezyk == 1) {
			Jezyk = "Pl"; 
				}
		if (DataCR.instance.JakiJezyk == 2) {
			Jezyk = "De"; 
				}
		if (DataCR.instance.JakiJezyk == 3) {
			Jezyk = "ES"; 
				}
		if (DataCR.instance.JakiJezyk == 4) {
			Jezyk = "FR"; 
				}
		if (DataCR.instance.JakiJezyk == 5) {
			Jezyk = "CHT"; 
		}
		if (DataCR.instance.JakiJezyk == 6) {
			Jezyk = "CHS"; 
				}
		UnityAnalytics.CustomEvent(NazwaPakietu, new Dictionary<string, object> {
			{ "TotalCoin", DataCR.instance.TotalCoin },
			{ "Lewel",DataCR.instance.LevelExp },
			{ "IleRazyEnd",DataCR.instance.IleRazyEnd},
			{"PozRozbSmoka",DataCR.instance.UgradeItems[0]},
			{"PozRozbMiecza",DataCR.instance.UgradeItems[1]},
			{ "Czas_Gry", Master.instance.IleGram },
			{"Coin_Collected",PlayerManager.instance.CoinCollected},
		});
		String Jez = "Jezyk"; 
		UnityAnalytics.CustomEvent(Jez, new Dictionary<string, object> {
			{ Jezyk, true },
		});
	}	
}
