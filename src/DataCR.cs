/*
 * Keeps the player's progress, settings and purchases in public fields. It saves them with
 * BinaryFormatter to a file under Application.persistentDataPath and mirrors a JSON copy to a Play
 * Game Services snapshot named "snappy2". SaveZmienne copies the fields into a PlayerData, writes
 * it and caches it in PlayerDataHolder, which SendDataToCloud later encodes. LoadZmienne copies
 * the file back into the fields. Cloud loads arrive through GPGManager events hooked in OnEnable;
 * if the cloud copy has a higher ExtToalCoin, the player is asked, and NadpiszLocalDate writes the
 * cloud data locally and restarts scene 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Prime31;

public class DataCR : MonoBehaviour
{
	#region Zmienne Pliku
	/// <summary>
	/// Copies each persisted field into a fresh PlayerData and overwrites the save file with it.
	/// The field list here must match LoadZmienne and PlayerData: a field added to one but not the
	/// others will not survive a save and load.
	/// </summary>
	public void SaveZmienne()
	{		
		// Kroki counts saves. It is raised before the copy, so the written file already holds the
		// new count: 4 becomes 5, and 5 is stored.
		Kroki++;
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fromatter=new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		// File.Create truncates any existing file, so the previous save is replaced in full. The
		// content is BinaryFormatter output despite the .XML name.
		System.IO.FileStream plik=System.IO.File.Create(Application.persistentDataPath+"/D_Game.XML");
		
		PlayerData dane=new PlayerData();
		
		dane.LevelExp=LevelExp;
		dane.TotalCoin=TotalCoin;
		dane.CoinsRecord=CoinsRecord;
		dane.DistanceRecord=DistanceRecord;
		dane.Intro=Intro;
		dane.AudioOff=AudioOff;
		dane.MusicOff=MusicOff;
		dane.Tutorial=Tutorial;
		dane.LikeFacebook=LikeFacebook;
		dane.LikeTwitter=LikeTwitter;
		dane.LikeYouTube=LikeYouTube;
		dane.SingleUseItems=SingleUseItems;
		dane.UgradeItems=UgradeItems;
		dane.UpgradeEquipItem=UpgradeEquipItem;
		dane.UpgradeEquipItemBool=UpgradeEquipItemBool;
		dane.MultipleItems=MultipleItems;
		dane.EquipItems=EquipItems;
		dane.EquipItemsBool=EquipItemsBool;
		dane.WeightPowerUpRodz=WeightPowerUpRodz;
		dane.AchivBool=AchivBool;
		dane.DistanceAchiveded=DistanceAchiveded;
		dane.RemoveAdds=RemoveAdds;
		dane.IleRazyEnd=IleRazyEnd;
		dane.CoinDubler=CoinDubler;
		dane.ApplePremium=ApplePremium;
		dane.JakiJezyk=JakiJezyk;
		dane.PierwszyRazJezyk=PierwszyRazJezyk;
		dane.TestPusta=TestPusta;
		dane.Kroki=Kroki;
		dane.Test=Test;
		dane.AskReview=AskReview;
		dane.DataCloud=DataCloud;
		dane.ExtToalCoin=ExtToalCoin;


		// PlayerDataHolder is what SendDataToCloud encodes, so an upload sends the state of the
		// latest save, not field changes made since.
		PlayerDataHolder=dane;
		fromatter.Serialize(plik,dane);
		plik.Close();	
		
		// Lets PlayerManager refresh its items from the just-saved values; PlayerManager.instance
		// must exist at this point.
		PlayerManager.instance.OdsierzRzeczy();
	}
	
	/// <summary>
	/// Restores each persisted field from the save file. When no file exists it does nothing, and
	/// the field initializers (LevelExp 1, 50-entry lists, zero coins) stay as the starting state.
	/// </summary>
	public void LoadZmienne()
	{
		if(System.IO.File.Exists(Application.persistentDataPath + "/D_Game.XML"))
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fromatter=new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			System.IO.FileStream plik=System.IO.File.Open(Application.persistentDataPath + "/D_Game.XML",System.IO.FileMode.Open);
			
			PlayerData dane=new PlayerData();
			// The finally closes the stream even if deserialization throws, so the file is not
			// left open for a later File.Create; the exception itself still propagates.
			try { dane=fromatter.Deserialize(plik) as PlayerData; }
			finally { plik.Close(); }
			
			
			LevelExp=dane.LevelExp;
			TotalCoin=dane.TotalCoin;
			CoinsRecord=dane.CoinsRecord;
			DistanceRecord=dane.DistanceRecord;
			Intro=dane.Intro;
			AudioOff=dane.AudioOff;
			MusicOff=dane.MusicOff;
			Tutorial=dane.Tutorial;
			LikeFacebook=dane.LikeFacebook;
			LikeTwitter=dane.LikeTwitter;
			LikeYouTube=dane.LikeYouTube;
			SingleUseItems=dane.SingleUseItems;
			UgradeItems=dane.UgradeItems;
			UpgradeEquipItem=dane.UpgradeEquipItem;
			UpgradeEquipItemBool=dane.UpgradeEquipItemBool;
			MultipleItems=dane.MultipleItems;
			EquipItems=dane.EquipItems;
			EquipItemsBool=dane.EquipItemsBool;
			WeightPowerUpRodz=dane.WeightPowerUpRodz;
			AchivBool=dane.AchivBool;
			DistanceAchiveded=dane.DistanceAchiveded;
			RemoveAdds=dane.RemoveAdds;
			IleRazyEnd=dane.IleRazyEnd;
			CoinDubler=dane.CoinDubler;
			ApplePremium=dane.ApplePremium;
			JakiJezyk=dane.JakiJezyk;
			PierwszyRazJezyk=dane.PierwszyRazJezyk;
			TestPusta=dane.TestPusta;
			Kroki=dane.Kroki;
			Test=dane.Test;
			AskReview=dane.AskReview;
			DataCloud=dane.DataCloud;
			ExtToalCoin=dane.ExtToalCoin;
			
			if ( NadpiszKlase ) NadpiszKlase=false;
			
			
			PlayerManager.instance.OdsierzRzeczy();
		}
	}
	
	

	
	/// <summary>
	/// Resets progress to a new-game state, asks for the cloud snapshot to be deleted, saves the
	/// reset values and reloads scene 0.
	/// </summary>
	public void Delete()
	{
		// Fields are reset only when a save file exists; without one, the current in-memory values
		// are saved unchanged.
		if(System.IO.File.Exists(Application.persistentDataPath + "/D_Game.XML"))
		{
			
			LevelExp=1;
			TotalCoin=0 ;
			CoinsRecord=0 ;
			DistanceRecord=0 ;
			Intro=false;
			AudioOff=false ;
			MusicOff=false ;
			Tutorial=false ;
			LikeFacebook=false ;
			LikeTwitter=false ;
			LikeYouTube=false ;	

			// Lists are rebuilt with the same slot counts PlayerData starts with (50 each, 10 for
			// Test), all false or 0.
			SingleUseItems =new List<bool>(new bool[50]);
			UgradeItems =new List<int>(new int[50]);
			UpgradeEquipItem =new List<int>(new int[50]);
			UpgradeEquipItemBool =new List<bool>(new bool[50]);
			MultipleItems=new List<int>(new int[50]);
			EquipItems=new List<bool>(new bool[50]);
			EquipItemsBool=new List<bool>(new bool[50]);
			WeightPowerUpRodz=new List<int>(new int[50]);
			AchivBool =new List<bool>(new bool[50]);
			
			DistanceAchiveded =0 ;
			// RemoveAdds, CoinDubler, ApplePremium and JakiJezyk are assigned to themselves, so
			// purchases and the chosen language survive the reset.
			RemoveAdds=RemoveAdds ;
			
			IleRazyEnd=0 ;
			CoinDubler=CoinDubler ;
			ApplePremium=ApplePremium ;
			JakiJezyk=JakiJezyk ;
			PierwszyRazJezyk=false ;
			TestPusta=false;
			// Kroki becomes 0 here, and SaveZmienne raises it to 1 before writing.
			Kroki=0;
			Test= new List<int>(new int[10]);
			AskReview=false;
			DataCloud=string.Empty;
			ExtToalCoin=0;
		}
		
		// Also asks Play Game Services to delete the cloud snapshot; that happens only when the
		// player is signed in.
		SkasujCloudDate();
		
		
		// The coroutine waits 0.1 s before loading scene 0, so SaveZmienne below runs first and
		// the reset values are on disk before the scene reloads.
		StartCoroutine (ZresetujGre());
		SaveZmienne();
	}
	
	/// <summary>
	/// Delays the scene-0 reload by 0.1 seconds of scaled game time.
	/// </summary>
	IEnumerator ZresetujGre()
	{
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Uploads the cached PlayerDataHolder one second after the coroutine is started.
	/// </summary>
	IEnumerator SendDataCloudE()
	{
		yield return new WaitForSeconds(1f);
		SendDataToCloud();
		
	}
	
	public string nazwaPlikuICloud="DataICloud_";
	#endregion	
	#region  Cloud Stuff
	/// <summary>
	/// Container for everything written to disk and to the cloud. BinaryFormatter needs the
	/// Serializable attribute, and the JSON snapshot is decoded back into this same type, so
	/// renaming or removing a field changes both formats.
	/// </summary>
	[Serializable]	
	public class PlayerData{
		public int TotalCoin;
		public int CoinsRecord;
		public int DistanceRecord;
	
		public bool Intro;
		public bool AudioOff;
		public bool MusicOff;
		public bool Tutorial;
		public bool LikeFacebook;
		public bool LikeTwitter;
		public bool LikeYouTube;
		
		public int DistanceAchiveded;
		public bool RemoveAdds;
	
		public int IleRazyEnd;
		public bool CoinDubler;
		public bool ApplePremium;
		
		public int JakiJezyk;
		public bool PierwszyRazJezyk;
		public bool TestPusta;
	    public int Kroki;
	    public bool AskReview;
		public string DataCloud;
		public int ExtToalCoin;
		
		/// <summary>
		/// LevelExp starts at 1, the same value Delete resets it to.
		/// </summary>
		public int LevelExp=1;
		
		/// <summary>
		/// Lists start with fixed slot counts, 50 each and 10 for Test, all false or 0.
		/// </summary>
		public List<bool> SingleUseItems=new List<bool>(new bool[50]);//Rzeczy tylko do użytku w grze
		public List<int> UgradeItems=new List<int>(new int[50]);
		public List<int> UpgradeEquipItem=new List<int>(new int[50]);
		public List<bool> UpgradeEquipItemBool=new List<bool>(new bool[50]);
		
		public List<int> MultipleItems=new List<int>(new int[50]);//Rzeczy wielorazowego użytku
		public List<bool> EquipItems=new List<bool>(new bool[50]);
		public List<bool> EquipItemsBool=new List<bool>(new bool[50]);
		
		public List<int> WeightPowerUpRodz=new List<int>(new int[50]);
		public List<bool> AchivBool=new List<bool>(new bool[50]);
		public List<int> Test=new List<int>(new int[10]);
	}
	
	public PlayerData PlayerDataHolder=new PlayerData();

	#endregion	
	#region Zmienne Spec
	/// <summary>
	/// Set in Awake: the last DataCR to wake becomes the shared instance.
	/// </summary>
	public static DataCR instance;
	 
	public int TotalCoinT;
	
	/// <summary>
	/// The setter also writes the new value into PlayerManager's coin label when a PlayerManager
	/// exists. Every assignment, including those in LoadZmienne and Delete, therefore updates the
	/// display. TotalCoinT is the backing value.
	/// </summary>
	public int TotalCoin
	{
		
		get
		{		
			return TotalCoinT;

		}
		
		set
		{
			TotalCoinT=value;
			if (PlayerManager.instance!=null)
			{
				PlayerManager.instance.TotalCoinLabel.text=TotalCoinT.ToString();
				
			}
			
		}
	}
	
	public int LevelExp=1;

	public int CoinsRecord;
	public int DistanceRecord;

	public bool Intro;
	
	bool AudioOffT;
	/// <summary>
	/// True mutes all audio through the global AudioListener.volume (0), and false restores it to
	/// 1. Loading a save therefore applies the stored setting at once.
	/// </summary>
	public bool AudioOff
	{
		
		get
		{		
			return AudioOffT;
		}
		
		set
		{
			AudioOffT=value;
			if (AudioOffT)AudioListener.volume=0;
			if (!AudioOffT)AudioListener.volume=1;
		}
	}
	
	
	bool MusicOffT;
	/// <summary>
	/// Turning music on enables the AudioManager's music source and restarts it with Play();
	/// turning it off disables the source. Without an AudioManager, only the flag is stored.
	/// </summary>
	public bool MusicOff
	{
		
		get
		{		
			return MusicOffT;
		}
		
		set
		{
			MusicOffT=value;
			if (AudioManager.instance!=null)
			{				
		if (MusicOffT)AudioManager.instance.MusicSource.enabled=false;
		if (!MusicOffT){AudioManager.instance.MusicSource.enabled=true;AudioManager.instance.MusicSource.Play();}
				
			}
			
		}
	}
	
	public bool Tutorial;
	
	//==========FACEBOOK======
	public bool LikeFacebook;
	
		//===========Twitter====
	public bool LikeTwitter;

	//============YouTube=====
	public bool LikeYouTube;

	
	public List<bool> SingleUseItems=new List<bool>(new bool[50]);//Rzeczy tylko do użytku w grze
	public List<int> UgradeItems=new List<int>(new int[50]);
	public List<int> UpgradeEquipItem=new List<int>(new int[50]);
	public List<bool> UpgradeEquipItemBool=new List<bool>(new bool[50]);
	
	public List<int> MultipleItems=new List<int>(new int[50]);//Rzeczy wielorazowego użytku
	public List<bool> EquipItems=new List<bool>(new bool[50]);
	public List<bool> EquipItemsBool=new List<bool>(new bool[50]);
	
	public List<int> WeightPowerUpRodz=new List<int>(new int[50]);
	public List<bool> AchivBool=new List<bool>(new bool[50]);
	
	public int DistanceAchiveded;
	public bool RemoveAdds;
	
	
	
	public int IleRazyEnd;
	public bool CoinDubler;
	public bool ApplePremium;
	
	public int JakiJezyk;
	public bool PierwszyRazJezyk;
	public bool TestPusta=false;
	public int Kroki;

	public List<int> Test=new List<int>(new int[10]);
	public bool AskReview;
	public string DataCloud;
	public int ExtToalCoin;
	
	public string PrintMy;
	public string PrintMy2;
	
	public bool CheckAndSave;
	public bool NadpiszKlase;
	
	private PlayerData Clouddata;
	public PlayerData DataFromCloud;

	public string Mesage;
	public string CloudMesage;
	public string LocalMesage;

	/// <summary>
	/// Handlers are attached while the component is enabled and detached in OnDisable, so a
	/// disabled or destroyed DataCR gets no snapshot callbacks from these static events.
	/// </summary>
	void OnEnable()
	{
		// listen for all snapshot events
		GPGManager.loadSnapshotSucceededEvent += loadSnapshotSucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent += snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent += snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.snapshotListCanceledEvent += snapshotListCanceledEvent;
		GPGManager.loadSnapshotFailedEvent += loadSnapshotFailedEvent;
		GPGManager.saveSnapshotSucceededEvent += saveSnapshotSucceededEvent;
		GPGManager.saveSnapshotFailedEvent += saveSnapshotFailedEvent;
		
	}
	
	
	void OnDisable()
	{
		// remove all snapshot events
		GPGManager.loadSnapshotSucceededEvent -= loadSnapshotSucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent -= snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent -= snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.snapshotListCanceledEvent -= snapshotListCanceledEvent;
		GPGManager.loadSnapshotFailedEvent -= loadSnapshotFailedEvent;
		GPGManager.saveSnapshotSucceededEvent -= saveSnapshotSucceededEvent;
		GPGManager.saveSnapshotFailedEvent -= saveSnapshotFailedEvent;
	
	}

	/// <summary>
	/// ApplePremium is forced true on each Awake; a later LoadZmienne overwrites it with the saved
	/// value when a save file exists.
	/// </summary>
	void Awake()
	{
		instance = this;
		ApplePremium=true;//zapis kupione w appstore
		
	}
	
	/// <summary>
	/// Encodes the cached PlayerDataHolder as JSON, converts it to UTF-8 bytes and saves it to
	/// snapshot "snappy2" with conflict policy MostRecentlyModified. Does nothing when not signed
	/// in.
	/// </summary>
	public void SendDataToCloud()
	{
		
		if (PlayGameServices.isSignedIn())
		{
			string playerJson = Prime31.Json.encode(DataCR.instance.PlayerDataHolder);
	
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(playerJson);
		PlayGameServices.saveSnapshot("snappy2", true, bytes, "The description of the data", GPGSnapshotConflictPolicy.MostRecentlyModified);
			Debug.Log ("Wyslane"+PlayerDataHolder.ExtToalCoin);
			
		}
	}

	/// <summary>
	/// Starts an asynchronous load of "snappy2". The result arrives in loadSnapshotSucceededEvent
	/// or loadSnapshotFailedEvent, not as a return value.
	/// </summary>
	public void LoadDataFromCloud()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.loadSnapshot("snappy2");
		}

	}

	/// <summary>
	/// Checking the cloud is just a cloud load; any overwrite prompt follows from the load
	/// callback.
	/// </summary>
	public void SprawdzChmure()
	{
		
		LoadDataFromCloud();

	}
	
		/// <summary>
		/// Prepares the overwrite prompt. It closes an open window, pauses a running game without a
		/// window, hides store and end-screen panels, builds the cloud and local summaries, and
		/// opens the cloud window.
		/// </summary>
		void ZapytakCzyNadpisac()
	{
		// Pauza is cleared first so the check below sees an unpaused game and re-pauses with
		// PauzaBezOkna set, whatever the earlier pause state was.
		Master.instance.Pauza=false;
		if (Master.instance.OknoSkr.OknoTemp!=null)
		{
			Master.instance.OknoSkr.SkasujOkno();
		}
		
		if (Master.instance.GameOn && ! Master.instance.Pauza)
		{
			Master.instance.PauzaBezOkna=true;
			Master.instance.Pauza=true;
		}
		
		
		
		// Store panels are hidden only when the current subpage index is 1.
		if (Master.instance.intManagerSkr.Podstrona==1)
		{
			if (Store.instance!=null)
			{
				Store.instance.Tablice.gameObject.SetActive(false);
				Store.instance.Podstrony.gameObject.SetActive(false);
				
			}		
		}
		

		
		if (End.instance!=null)
		{
			End.instance.NaliczanieObj.gameObject.SetActive(false);
		}
		

		
		string Etce=ObiektyManager.instance.Teksty[148];
		
		if ( Clouddata!=null)
		{
				
			Mesage=ObiektyManager.instance.Teksty[149];
			// Each summary shows a level and a coin total, labelled with entries from the Teksty
			// table. For example, cloud level 7 with 1200 coins appears beside local level 5 with
			// 300.
			CloudMesage=ObiektyManager.instance.Teksty[151]+":\n"+ObiektyManager.instance.Teksty[5]+": "+Clouddata.LevelExp.ToString()+"\n"+ObiektyManager.instance.Teksty[9]+":  "+Clouddata.TotalCoin;
			LocalMesage=ObiektyManager.instance.Teksty[150]+":\n "+ObiektyManager.instance.Teksty[5]+": "+LevelExp.ToString()+"\n"+ObiektyManager.instance.Teksty[9]+":  "+TotalCoin.ToString();
			
			// The in-game variant of the window is used while a game is running.
			if (Master.instance.GameOn)
			{
				Master.instance.OknoSkr.OtworzCloudOknoPodczGry();
			}
			else
			{
				Master.instance.OknoSkr.OtworzCloudOkno();
			}
		}	
						
	}
	
	/// <summary>
	/// Accepts the cloud copy. It writes Clouddata into the save file in the same BinaryFormatter
	/// format and reloads it through LoadZmienne so the fields and UI update. It then shows a toast
	/// and reloads scene 0. Clouddata must come from a prior successful cloud load.
	/// </summary>
	public void NadpiszLocalDate()
	{
		
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fromatter=new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			System.IO.FileStream plik=System.IO.File.Create(Application.persistentDataPath+"/D_Game.XML");
		
			fromatter.Serialize(plik,Clouddata);
			plik.Close();			
		
			LoadZmienne();
			EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[154],true);

			
			Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Decodes the snapshot bytes as UTF-8 JSON into a PlayerData kept in Clouddata, then compares
	/// its ExtToalCoin with the local value.
	/// </summary>
	void loadSnapshotSucceededEvent( GPGSnapshot snapshot )
	{
		Debug.Log( "loadSnapshotSucceededEvent" );
		Utils.logObject( snapshot );
		Debug.Log ("1111111");
		var playerJson = System.Text.Encoding.UTF8.GetString( snapshot.snapshotData );
		Debug.Log ("444444");
		PlayerData decodedPlayer = Prime31.Json.decode<PlayerData>(playerJson);
		Clouddata = decodedPlayer;
		Debug.Log ("55555"+Clouddata.TotalCoin.ToString());		
		Debug.Log ("Local"+ExtToalCoin+"      |Cloud"+Clouddata.ExtToalCoin);
		// Only a strictly larger cloud value prompts. Local 500 with cloud 800 asks; equal values,
		// or cloud 400, keep local data without asking.
		if (Clouddata.ExtToalCoin>ExtToalCoin) ZapytakCzyNadpisac();
		
		
		
	}
	
	
	void snapshotListUserSelectedSnapshotEvent( GPGSnapshotMetadata metadata )
	{
		Debug.Log( "snapshotListUserSelectedSnapshotEvent" );
		Utils.logObject( metadata );
	}
	
	
	void snapshotListUserRequestedNewSnapshotEvent()
	{
		Debug.Log( "snapshotListUserRequestedNewSnapshotEvent" );
	}
	
	
	void snapshotListCanceledEvent()
	{
		Debug.Log( "snapshotListCanceledEvent" );
	}
	
	
	void loadSnapshotFailedEvent( string error )
	{
		Debug.Log( "loadSnapshotFailedEvent: " + error );
	}
	
	
	void saveSnapshotSucceededEvent()
	{
		Debug.Log( "saveSnapshotSucceededEvent" );
	}
	
	
	void saveSnapshotFailedEvent( string error )
	{
		Debug.Log( "saveSnapshotFailedEvent: " + error );
	}
	
/// <summary>
/// Deletes the "snappy2" snapshot and shows a toast, only when signed in; otherwise nothing
/// happens.
/// </summary>
public void SkasujCloudDate()
	{
		if (PlayGameServices.isSignedIn())
		{
		PlayGameServices.deleteSnapshot("snappy2");
			EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[154],true);

		}

		
	}
	
	#endregion
}
