/*
 * Connects the game to Android plugin services: Google Play billing, AdMob interstitials, native
 * alerts and toasts, and Play Games sign-in and leaderboards. OnEnable subscribes its handlers to
 * the plugin manager events and OnDisable removes the same set, so callbacks arrive only while it
 * is enabled. Purchases take two steps: a successful buy only triggers QueryInventory, and
 * queryInventorySucceededEvent grants each owned product into DataCR, saves, and consumes coin
 * packs. Interstitials use a ready flag: requestInterstital loads one, interstitialReceivedAdEvent
 * marks it ready, and OdpalReklame shows it and requests the next after 60 seconds.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using Prime31;

public class Android : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; with more than one instance, the last to wake wins.
	/// </summary>
	public static Android instance;

	/// <summary>
	/// Set true only by interstitialReceivedAdEvent and cleared when OdpalReklame starts, so one
	/// loaded ad is shown at most once.
	/// </summary>
	public bool ReklamaGotowa;
	/// <summary>
	/// Set by the billing support events. While false, BtnInApp and every focus change call
	/// InitializeIAB again instead of buying.
	/// </summary>
	public bool billingSupported;

	/// <summary>
	/// Each += here has a matching -= in OnDisable. Keeping the two lists equal stops handlers from
	/// being added twice after a disable and enable.
	/// </summary>
	void OnEnable()
	{
		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;


		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent += alertCancelledEvent;
		EtceteraAndroidManager.promptFinishedWithTextEvent += promptFinishedWithTextEvent;
		EtceteraAndroidManager.promptCancelledEvent += promptCancelledEvent;

		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}

	void OnDisable()
	{
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;

		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent -= alertCancelledEvent;
		EtceteraAndroidManager.promptFinishedWithTextEvent -= promptFinishedWithTextEvent;
		EtceteraAndroidManager.promptCancelledEvent -= promptCancelledEvent;

		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}


	/// <summary>
	/// Runs after Play Games sign-in succeeds; the null check skips SprawdzChmure when DataCR does
	/// not exist yet.
	/// </summary>
	void authenticationSucceededEvent( string param )
	{
		Debug.Log( "authenticationSucceededEvent: " + param );
		if (DataCR.instance != null) {
			DataCR.instance.SprawdzChmure ();
		}

	}

	// Use this for initialization
	void Awake () {

		instance=this;

		// Starts sign-in only when not already signed in.
		if (!PlayGameServices.isSignedIn ()) {
			PlayGameServices.authenticate();
		}

	}

	/// <summary>
	/// Staggers startup: billing init after 0.05 seconds, then after a further 0.6 seconds the
	/// first interstitial request, which is skipped once RemoveAdds is set.
	/// </summary>
	IEnumerator Start () {

		yield return new WaitForSeconds(0.05f);

		InitializeIAB();

		yield return new WaitForSeconds(0.6f);

		if (!DataCR.instance.RemoveAdds) {
			AdMobAndroid.requestInterstital ("ADMOB_INTERSTITIAL_UNIT_ID");
		}


		yield return new WaitForSeconds(1.0f);

	}

	/// <summary>
	/// Sends the three saved records, cast to long, to their leaderboards; does nothing when signed
	/// out.
	/// </summary>
	public void PublikujWyniki() {
	
		if (PlayGameServices.isSignedIn()) {
		PlayGameServices.submitScore ("LEADERBOARD_ID_COINS",(long)DataCR.instance.CoinsRecord , string.Empty);
		PlayGameServices.submitScore ("LEADERBOARD_ID_DISTANCE",(long)DataCR.instance.DistanceRecord , string.Empty);
		PlayGameServices.submitScore ("LEADERBOARD_ID_LEVEL",(long)DataCR.instance.LevelExp , string.Empty);
		}
	}


	/// <summary>
	/// Regaining focus shows a loaded ad unless ads are removed. The billing retry is not tied to
	/// isFocus, so it runs on both gaining and losing focus while billing is unsupported.
	/// </summary>
	void OnApplicationFocus (bool isFocus) {
	
		if (isFocus && ReklamaGotowa && DataCR.instance!=null && !DataCR.instance.RemoveAdds) {
			StartCoroutine(OdpalReklame());
		}

		//reinicjalizacja iab

		if (!billingSupported) {
			InitializeIAB();
		}
	}

	/// <summary>
	/// Maps button ids 0 to 4 onto product IDs; any other id does nothing. Without billing no
	/// purchase starts, only a new init, so the player has to press again after
	/// billingSupportedEvent arrives.
	/// </summary>
	public void BtnInApp (int id) {
		
		if (billingSupported) {

			if (id == 0) {
				GoogleIAB.purchaseProduct("coin_dubler");
			} else if (id == 1) {
				GoogleIAB.purchaseProduct("small_coin_pack");
			} else if (id == 2) {
				GoogleIAB.purchaseProduct("large_coin_pack");
			} else if (id == 3) {
				GoogleIAB.purchaseProduct("mega_coin_pack");

			} else if (id == 4) {
				//removeads
				GoogleIAB.purchaseProduct("remove_ads");
			
			}

		} else {
			//error przy buy
			InitializeIAB();
		}
	}

	/// <summary>
	/// Guarded by RemoveAdds so the save, toast and button update happen only once. Every coin
	/// product grant also calls this, so any purchase turns ads off.
	/// </summary>
	void UsuniecieReklam () {
		
		if (!DataCR.instance.RemoveAdds) {
			DataCR.instance.RemoveAdds = true;
			DataCR.instance.SaveZmienne ();
			EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[140], true);

			if (btnRemovAdds.instance!=null) {
				btnRemovAdds.instance.Kupione();
			}
		}
		
	}

	/// <summary>
	/// The answer comes back through billingSupportedEvent or billingNotSupportedEvent.
	/// </summary>
	void InitializeIAB()
	{
		string publicKey = "GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		GoogleIAB.init( publicKey );
	}

	void QueryInventory()
	{
		// The same five product IDs that BtnInApp can buy.
		string[] skus = new string[] { "coin_dubler", "large_coin_pack", "mega_coin_pack", "remove_ads", "small_coin_pack"};
		GoogleIAB.queryInventory( skus );
	}

	/// <summary>
	/// Billing became available, so owned products are read right away, which also picks up
	/// purchases that are still owned from before.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		billingSupported = true;
		QueryInventory();
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
		billingSupported = false;
	}
	
	
	/// <summary>
	/// Grants rewards from the owned-purchase list. coin_dubler is kept rather than consumed, so it
	/// can appear in every query; the CoinDubler flag limits its grant to once. Coin packs are
	/// consumed after granting so a later query no longer lists them: small adds 6000, large 15000
	/// and mega 80000, so TotalCoin 500 plus a large pack becomes 15500.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		if (purchases.Count>0) {
			for (int x = 0; x < purchases.Count; x++) {
			
				if (purchases [x].productId == "coin_dubler") {
				
					if (!DataCR.instance.CoinDubler) {
						DataCR.instance.CoinDubler = true;
						DataCR.instance.SaveZmienne ();
						EtceteraAndroid.showToast (ObiektyManager.instance.Teksty [141], true);
						if (btnCoinDubbler.instance != null) {
							btnCoinDubbler.instance.Kupione ();
						} 

						UsuniecieReklam ();

					}
					
				} else if (purchases [x].productId == "small_coin_pack") {
					
					DataCR.instance.TotalCoin += 6000;
					DataCR.instance.SaveZmienne ();
					
					if (PlayGameServices.isSignedIn()) {
						DataCR.instance.SendDataToCloud ();
					}
					
					EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[139], true);
					
					GoogleIAB.consumeProduct("small_coin_pack");

					UsuniecieReklam ();

				} else if (purchases [x].productId == "large_coin_pack") {
					
					DataCR.instance.TotalCoin += 15000;
					DataCR.instance.SaveZmienne ();
					
					if (PlayGameServices.isSignedIn()) {
						DataCR.instance.SendDataToCloud ();
					}
					
					EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[139], true);
					
					GoogleIAB.consumeProduct("large_coin_pack");

					UsuniecieReklam ();
					
				} else if (purchases [x].productId == "mega_coin_pack") {
					
					// Same grant as the other packs, but here the cloud upload runs before
					// SaveZmienne rather than after.
					DataCR.instance.TotalCoin += 80000;
					
					if (PlayGameServices.isSignedIn()) {
						DataCR.instance.SendDataToCloud ();
					}

					DataCR.instance.SaveZmienne ();
					
					EtceteraAndroid.showToast(ObiektyManager.instance.Teksty[139], true);
					
					GoogleIAB.consumeProduct("mega_coin_pack");

					UsuniecieReklam ();

				} else if (purchases [x].productId == "remove_ads") {
					if(!DataCR.instance.RemoveAdds){
						UsuniecieReklam ();
					}
				}


			}
		
		
		}



		
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	
	/// <summary>
	/// Coins are not granted here; the follow-up QueryInventory delivers them through
	/// queryInventorySucceededEvent.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{

		Debug.Log( "purchaseSucceededEvent: " + purchase );
		
		QueryInventory();
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	/// <summary>
	/// Acts only when IleRazyEnd modulo 4 is 1, that is on counts 1, 5, 9 and so on. If no ad is
	/// loaded yet, it requests one so a later show can succeed.
	/// </summary>
	public void ReklamaNaKoniecG () {
		
		if (DataCR.instance.IleRazyEnd % 4==1 && !DataCR.instance.RemoveAdds) {
			
			if (ReklamaGotowa) {
				StartCoroutine(OdpalReklame());
			} else if (!DataCR.instance.RemoveAdds) {
				AdMobAndroid.requestInterstital ("ADMOB_INTERSTITIAL_UNIT_ID");
			}
			
		}


	}	
	
	/// <summary>
	/// Clears ReklamaGotowa first, so a focus event during display cannot start a second show. If
	/// the plugin reports no ad ready, nothing is shown. After 60 seconds a new ad is requested
	/// unless ads were removed or one has already arrived.
	/// </summary>
	IEnumerator OdpalReklame () {
		
		ReklamaGotowa = false;
		
		bool isReady = AdMobAndroid.isInterstitalReady();
		
		if( isReady )
			AdMobAndroid.displayInterstital();
		
		
		
		yield return new WaitForSeconds(60.0f);
		
		
		if (!DataCR.instance.RemoveAdds && !ReklamaGotowa) {
			AdMobAndroid.requestInterstital ("ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}	

	void interstitialDismissingScreenEvent()
	{
		Debug.Log( "interstitialDismissingScreenEvent" );
	}


	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
	}


	void interstitialLeavingApplicationEvent()
	{
		Debug.Log( "interstitialLeavingApplicationEvent" );
	}
	void interstitialPresentingScreenEvent()
	{
		Debug.Log( "interstitialPresentingScreenEvent" );
	}


	/// <summary>
	/// The only place that marks an interstitial as ready.
	/// </summary>
	void interstitialReceivedAdEvent()
	{
		Debug.Log( "interstitialReceivedAdEvent" );
		ReklamaGotowa = true;
	}


//PopUp
	void alertButtonClickedEvent( string positiveButton )
	{
		Debug.Log( "alertButtonClickedEvent: " + positiveButton );



		if (positiveButton == ObiektyManager.instance.Teksty [158]) {

			DataCR.instance.NadpiszLocalDate ();

			if (Master.instance.GameOn && Master.instance.Pauza) {
				
				//oddajGraczowi
				Master.instance.Pauza = false;
			}


			Master.instance.OknoSkr.SkasujOkno ();


		}

		if (positiveButton == ObiektyManager.instance.Teksty [157]) {
			
			if (Store.instance != null) {
				Store.instance.Tablice.gameObject.SetActive (true);
				Store.instance.Podstrony.gameObject.SetActive (true);
			}
			
			if (End.instance != null) {
				End.instance.NaliczanieObj.gameObject.SetActive (true);
			}
			
			Master.instance.PauzaBezOkna = false;
			
			if (Master.instance.Pauza) {
				Master.instance.Pauza = false;
			}
			
			
			DataCR.instance.SkasujCloudDate ();
			
			
			if (Master.instance.GameOn && Master.instance.Pauza) {
				Master.instance.Pauza = false;
			}
			
			Master.instance.OknoSkr.SkasujOkno ();
		}
	}


	void alertCancelledEvent()
	{
		Debug.Log( "alertCancelledEvent" );
	}


	void promptFinishedWithTextEvent( string param )
	{
		Debug.Log( "promptFinishedWithTextEvent: " + param );
	}


	void promptCancelledEvent()
	{
		Debug.Log( "promptCancelledEvent" );
	}

}
