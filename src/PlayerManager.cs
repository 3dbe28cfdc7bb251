/*
 * A singleton that holds the player's run state: life, coins collected and whether a revive is
 * available. It writes changes to NGUI labels and the life bar. While enabled it listens to
 * Master.StartGry; on a game start, OdsierzRzeczy reloads upgrades from DataCR and fires
 * CosKupione, then coins reset and Life is set to iloscLife. OdswiezDostepneProdukty counts the
 * affordable store items on each page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour {
	public static PlayerManager instance;
	public UISprite LifeSprite;
	public DataCR DataCrSkr;
	public float LifeT;
	
	public UILabel CoinLabelInGame;
	public UILabel TotalCoinLabel;
	public UILabel LewelExpLabel;
	public Transform FlagaObj;
	
	public int CoinCollectedT;

	[Header("Rzeczy Odblokowane")]
	[Space(50)]
	public int iloscLife; 
	public int KtoryMiecz; 
	public float MagnezWight;
	
	public List<int> TempZdobyteLew;

	public int Distance;
	public int ZdobyteLewele;
	public int DystPokonany;
	
	public float StartLife = 3;

	public bool OdrodzenieT;

	public float SetupLewDystans = 1000;

	public delegate void OdsierzRzeczyE();
	public static event OdsierzRzeczyE CosKupione;

	public float Life {
		get { return LifeT; }
		set {
			// A lower value is applied only when Kulka exists and its RodzajSmoka is not 2, and it
			// calls Hurt first. Otherwise the drop is ignored.
			if (LifeT > value && Kulka.instance != null && Kulka.instance.RodzajSmoka != 2) {
				Kulka.instance.Hurt();
				LifeT = value;
			}
			// A higher value is always applied.
			if (value > LifeT) {
				LifeT = value;
			}

			// Every set that leaves LifeT at or below zero clamps it to 0 and calls KoniecZycia,
			// even if it was already 0.
			if (LifeT <= 0) {
				LifeT = 0;

				Master.instance.KoniecZycia();
			}
			// The bar assumes a 10-point scale. Life 5 gives fill 0.5 and an X position of 160 -
			// 0.5 * 160 = 80.
			LifeSprite.fillAmount = LifeT / 10;
			LifeSprite.transform.localPosition = new Vector3(160 - ((LifeT / 10) * 160), LifeSprite.transform.localPosition.y, 0);
		}
	}

	public int CoinCollected {
		get { return CoinCollectedT; }
		set
		{
			// With CoinDubler on, only the change is doubled. Going from 10 to 13 stores 10 + 3 *
			// 2 = 16. A reset to 0 gives 0.
			if (DataCR.instance.CoinDubler && value != 0) {
				CoinCollectedT += (value - CoinCollectedT) * 2;
			} else {
				CoinCollectedT = value;
			}
			CoinLabelInGame.text = ""+CoinCollectedT;
		}
	}
	public bool Odrodzenie {
		get { return OdrodzenieT; }
		set {
			// Clearing the revive also clears SingleUseItems[0] and saves, which uses up the item.
			if (!value && DataCR.instance.SingleUseItems != null) {
				DataCR.instance.SingleUseItems[0] = false;
				DataCR.instance.SaveZmienne();
			}
			OdrodzenieT = value;
		}
	}
	void Awake(){instance = this;}
	public void OdswiezDostepneProdukty(){
		if (Store.instance != null) {
			// For each store page, runs StartSetup on every item, then counts the items that are
			// DoKupienia and cost no more than TotalCoin.
			for (int i = 0; Store.instance.StonySkr.Count > i; i++) {
				int Ile = 0;
				for (int ItemNA = 0; Store.instance.StonySkr[i].ItemsSkr.Count > ItemNA; ItemNA++) {
					Store.instance.StonySkr[i].ItemsSkr[ItemNA].StartSetup();
					if (Store.instance.StonySkr[i].ItemsSkr[ItemNA].CenaDoWyswietlenia <= DataCR.instance.TotalCoin && Store.instance.StonySkr[i].ItemsSkr[ItemNA].DoKupienia){
						Ile++;  
					}
				}
				// The page badge is shown with the count, then hidden again when the count is
				// zero.
				Store.instance.DostepneWKat[i].gameObject.SetActive(true);
				Store.instance.DostepneWKat[i].text = Ile.ToString();
				if (Ile == 0) Store.instance.DostepneWKat[i].gameObject.SetActive(false);
			}
			// Only pages whose objects are active copy idStrTemp into idStr.
			foreach (Strona StonaItemt in Store.instance.StonySkr) {
				if(StonaItemt.gameObject.activeSelf) StonaItemt.idStr = StonaItemt.idStrTemp;
			}

		}
	}
	void OnEnable () {
		Master.StartGry += StartGry;
	}
	
	void OnDisable () {
		Master.StartGry -= StartGry;
	}
	
	IEnumerator Start () {
		DataCrSkr.LoadZmienne();
		// If Kroki is zero after loading, the data is saved straight away.
		if (DataCR.instance.Kroki == 0) {
			DataCrSkr.SaveZmienne();
		}
		DataCR.instance.MusicOff = DataCR.instance.MusicOff;

		LewelExpLabel.text = DataCR.instance.LevelExp.ToString();
		yield return new WaitForSeconds(1);

	}
	/// <summary>
	/// Returns 250 for level 1 and 300 for level 2 and above. Level 0 or below gets 0.
	/// </summary>
	public int JakiDystansSetup(int ktoryLewel){
		int Dyst = 0;

		if (ktoryLewel == 1) {
			Dyst = 250;
		} else if (ktoryLewel == 2) {
			Dyst = 300;
		} else if (ktoryLewel == 3) {
			Dyst = 300;
		} else if (ktoryLewel >= 4) {
			Dyst = 300;
		}
		return Dyst;
	}
	void StartGry(bool isStartGry){
		if(isStartGry){
			// OdsierzRzeczy must run before Life is set, because it is what sets iloscLife.
			OdsierzRzeczy();
			CoinCollected = 0;
			Life = this.iloscLife;
		}
	}
	public void OdsierzRzeczy(){
		if (Master.instance != null) {
			Master.instance.AchivSkr.CheckIfIsDone();}
		// UgradeItems[1] goes to KtoryMiecz. UgradeItems[0] plus one gives iloscLife and
		// StartLife, so a stored 2 gives 3 lives.
		KtoryMiecz = DataCR.instance.UgradeItems[1];
		// A held SingleUseItems[0] turns the revive on. This method never turns it off.
		if (DataCR.instance.SingleUseItems[0]) Odrodzenie = true;
	
		iloscLife = DataCR.instance.UgradeItems[0] + 1;
		StartLife = DataCR.instance.UgradeItems[0] + 1;
		StartLife = iloscLife;
		if (Pancerz.instance != null) {
			Pancerz.instance.KtoryPancerz (DataCR.instance.UgradeItems [0]);
		}
		// CosKupione listeners are notified only after all values above are set.
		if (CosKupione != null) {
			CosKupione();
		}
	}
}
