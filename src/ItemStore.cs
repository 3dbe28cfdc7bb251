/*
 * Drives the shop's shared detail panel for one item. StartSetup first hides every widget on the
 * Store singleton. If the player's LevelExp reaches WymagLewelExp, it then shows price, upgrade
 * markers and the buy or equip button for each type flag that is set; otherwise it shows a level
 * lock. Buy and Equip reach this item through the button scripts that SetButtons points at it.
 * They change ownership, level or equip flags in DataCR, save, redraw through ResetPoZakupie and
 * push to the cloud when signed in to Play Game Services. The panel widgets are shared, so they
 * reflect whichever item was set up last.
 */
using UnityEngine;

public class ItemStore : MonoBehaviour
{
	
	/// <summary>
	/// Index of this item into each DataCR list its type flags touch, so it must be in range for
	/// all of them.
	/// </summary>
	public int id;
	/// <summary>
	/// Required LevelExp; below it StartSetup shows only the lock, the kind label and this number.
	/// </summary>
	public int WymagLewelExp;
	
	public int TitleId;
	public int Opis_;
	public int Opis_po_Upgr;
	
	public int RodzajId;
	
	/// <summary>
	/// The type flags are not exclusive: StartSetup and Buy each run the handler of every flag that
	/// is set, in this order.
	/// </summary>
	public bool SingleUseItem;
	public bool UgradeItem;
	public bool UpgradeEquipItem;
	public bool MultipleItems;
	public bool EquipItem;
	
	/// <summary>
	/// Bank items skip PrzypisanieTytulu, so their title and description stay hidden.
	/// </summary>
	public bool Bank;
	
	
	public int Price;
	/// <summary>
	/// Indexed by the current upgrade level 0 to 4, so it needs at least five entries.
	/// </summary>
	public int[] PriceUpgrade;
	
	/// <summary>
	/// Used in place of Price and PriceUpgrade whenever Master.instance.CenyWyzszye is true.
	/// </summary>
	public int PriceAndr;
	public int[] PriceUpgradeAndr;
	
	
	/// <summary>
	/// Price last put on the panel; the DoKupienia setter compares it with TotalCoin.
	/// </summary>
	public int CenaDoWyswietlenia;
	
	public bool DoKupieniaT;
	/// <summary>
	/// The setter shows DostepneBuyBtn when set true and CenaDoWyswietlenia &lt;= TotalCoin, so set
	/// the price first; with price 50 and 40 coins the button is hidden.
	/// </summary>
	public bool DoKupienia
	{
		get{
			return DoKupieniaT;
		}
		set{
			DoKupieniaT = value;
			if(value && CenaDoWyswietlenia <= DataCR.instance.TotalCoin){
				Store.instance.DostepneBuyBtn.gameObject.SetActive(true);
			}else{
				Store.instance.DostepneBuyBtn.gameObject.SetActive(false);
			}
		}
	}
	void Start () {
	
	}
	
	public void SetButtons(){
		// Both shared button scripts now act on this item until another item calls SetButtons.
		Store.instance.BtnEquipSkr.ItemStoreSkr = this;
		Store.instance.BtnbtnBuySkr.ItemStoreSkr = this;
	}
	
	
	public void StartSetup(){
		
		WylaczWszystko();
		
		
		if(!Bank){
			PrzypisanieTytulu();
		}
		
		if(WymagLewelExp <= DataCR.instance.LevelExp){
			
			if(SingleUseItem){
				
				Start_SingleUseItem();
				
			}
			
			if(UgradeItem){
				
				Start_UgradeItem();
				
			}
			
			if(UpgradeEquipItem){
				
				Start_UpgradeEquipItem();
				
			}
			
			if(MultipleItems){
				
				Start_MultipleItems();
				
			}
			
			if(EquipItem){
				
				Start_EquipItem();
				
			}
			
			
		}else if(WymagLewelExp > DataCR.instance.LevelExp){
			//Klodka Lewel
			Store.instance.Klodka.gameObject.SetActive(true);
			
			Store.instance.RodzajLabel.gameObject.GetComponent<FontSetup>().id = RodzajId;
			Store.instance.RodzajLabel.gameObject.SetActive(true);
			// The lock text is Teksty[5], a space, then the required level.
			Store.instance.JakiLewelExpWymag.text = ObiektyManager.instance.Teksty[5]+" "+WymagLewelExp.ToString();
		}
	}
	
	
	
	/// <summary>
	/// Clears everything a previously shown item may have turned on before this item draws its own
	/// state.
	/// </summary>
	private void WylaczWszystko(){
		Store.instance.RodzajLabel.gameObject.SetActive(false);
	
		Store.instance.Title.gameObject.SetActive(false);
		Store.instance.Opis.gameObject.SetActive(false);
		
		Store.instance.UpgradeObj.gameObject.SetActive(false);
		
		Store.instance.BtnBuy.SetActive(false);
		Store.instance.BtnEquip.gameObject.SetActive(false);
		
		Store.instance.Fistaszki[0].SetActive(false);
		Store.instance.Fistaszki[1].SetActive(false);
		
		Store.instance.Klodka.SetActive(false);
		
		Store.instance.IloscLabel.gameObject.SetActive(false);
		
		DoKupienia = false;
		
	}
	
	
	
	
	
	private void PrzypisanieTytulu(){
		
		Store.instance.Title.gameObject.GetComponent<FontSetup>().id = TitleId;
		Store.instance.Title.gameObject.SetActive(true);
		
		FontSetup FSopis = Store.instance.Opis.GetComponent<FontSetup>();
		
		// Upgradable items switch to the after-upgrade description once their level is above 0.
		if(UgradeItem){
			
			if(DataCR.instance.UgradeItems[id] == 0){
				FSopis.id = Opis_;
			}else{
				FSopis.id = Opis_po_Upgr;
			}
			
		}else{
			FSopis.id = Opis_;
		}
		Store.instance.Opis.gameObject.SetActive(true);
	}
	
	
	
	
	//SINGLE USE ITEM
	
	private void Start_SingleUseItem(){
		Store.instance.RodzajLabel.gameObject.GetComponent<FontSetup>().id = RodzajId;
		Store.instance.RodzajLabel.gameObject.SetActive(true);
		
		// Not yet bought shows the buy button and price; bought shows Fistaszki[1] and nothing to
		// buy.
		if(DataCR.instance.SingleUseItems[id] == false){
			Store.instance.BtnBuy.SetActive(true);
			if(!Master.instance.CenyWyzszye){
				Store.instance.PriceLabel.text = Price.ToString();
				CenaDoWyswietlenia = Price;
			}else{
				Store.instance.PriceLabel.text = PriceAndr.ToString();
				CenaDoWyswietlenia = PriceAndr;
			}
			DoKupienia = true;
		}else if(DataCR.instance.SingleUseItems[id] == true){
			//Jest Kupiony, pokazuje ptaszka jako ze jest kupiony
			Store.instance.BtnBuy.SetActive(false);
			Store.instance.Fistaszki[1].SetActive(true);
			DoKupienia = false;
		}
	}
	
	
	
	
	// UGRADE ITEM
	
	private void Start_UgradeItem(){
		// Level 0 means not bought; levels 1 to 4 show markers and the next price; level 5 or more
		// is maxed and has no buy button.
		if(DataCR.instance.UgradeItems[id] == 0){
			//Pierwszy Item niezkupiony
			Store.instance.RodzajLabel.gameObject.GetComponent<FontSetup>().id = RodzajId;
			Store.instance.RodzajLabel.gameObject.SetActive(true);
			
			Store.instance.BtnBuy.SetActive(true);
			
			if(!Master.instance.CenyWyzszye){
				// The next step's price is indexed by the current level, e.g. level 0 reads
				// PriceUpgrade[0].
				CenaDoWyswietlenia = PriceUpgrade[DataCR.instance.UgradeItems[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}else{
				CenaDoWyswietlenia = PriceUpgradeAndr[DataCR.instance.UgradeItems[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}
			DoKupienia = true;
		}else if(DataCR.instance.UgradeItems[id] > 0 && DataCR.instance.UgradeItems[id] < 5){
			
			Store.instance.UpgradeObj.SetActive(true);
			
			for(int p = 0; p<Store.instance.UpgradePrel.Length; p++){
				
				// Lights the first markers up to the level: at level 3, indices 0 to 2 are on and
				// the rest off.
				if(p <= DataCR.instance.UgradeItems[id]-1){
					//Jesli ten numerek jest mniejszy od wartosci danego itemu w DataCR
					Store.instance.UpgradePrel[p].gameObject.SetActive(true);
				}else{
					Store.instance.UpgradePrel[p].gameObject.SetActive(false);
				}
				
			}
			Store.instance.BtnBuy.SetActive(true);
			if(!Master.instance.CenyWyzszye){
				CenaDoWyswietlenia = PriceUpgrade[DataCR.instance.UgradeItems[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}else{
				CenaDoWyswietlenia = PriceUpgradeAndr[DataCR.instance.UgradeItems[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}
			DoKupienia = true;
		}else if(DataCR.instance.UgradeItems[id] >= 5){
			Store.instance.UpgradeObj.SetActive(true);
			
			for(int p = 0; p<Store.instance.UpgradePrel.Length; p++){
				
				if(p <= DataCR.instance.UgradeItems[id]-1){
					//Jesli ten numerek jest mniejszy od wartosci danego itemu w DataCR
					Store.instance.UpgradePrel[p].gameObject.SetActive(true);
				}else{
					Store.instance.UpgradePrel[p].gameObject.SetActive(false);
				}
				
			}
			
			// Maxed: Fistaszki[1] is shown and nothing can be bought.
			Store.instance.Fistaszki[1].SetActive(true);
			DoKupienia = false;
		}
	}
	
	
	//UGRADE EQUIP ITEM 
	
	private void Start_UpgradeEquipItem(){
		if(DataCR.instance.UpgradeEquipItem[id] == 0){
			//Pierwszy Item niezkupiony
			Store.instance.RodzajLabel.gameObject.GetComponent<FontSetup>().id = RodzajId;
			Store.instance.RodzajLabel.gameObject.SetActive(true);
			
			Store.instance.BtnBuy.SetActive(true);
			
			if(!Master.instance.CenyWyzszye){
				CenaDoWyswietlenia = PriceUpgrade[DataCR.instance.UpgradeEquipItem[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}else{
				CenaDoWyswietlenia = PriceUpgradeAndr[DataCR.instance.UpgradeEquipItem[id]];
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}
			DoKupienia = true;
			
		}else if(DataCR.instance.UpgradeEquipItem[id] > 0 && DataCR.instance.UpgradeEquipItem[id] < 5){
			
			Store.instance.UpgradeObj.SetActive(true);
			
			for(int p = 0; p<Store.instance.UpgradePrel.Length; p++){
				
				if(p <= DataCR.instance.UpgradeEquipItem[id]-1){
					//Jesli ten numerek jest mniejszy od wartosci danego itemu w DataCR
					Store.instance.UpgradePrel[p].gameObject.SetActive(true);
				}else{
					Store.instance.UpgradePrel[p].gameObject.SetActive(false);
				}
				
			}
			
			
			// Further upgrades are offered only while this item is the equipped one; otherwise
			// only the equip button shows.
			if(DataCR.instance.UpgradeEquipItemBool[id] == true){
				Store.instance.BtnBuy.SetActive(true);
				
				if(!Master.instance.CenyWyzszye){
					CenaDoWyswietlenia = PriceUpgrade[DataCR.instance.UpgradeEquipItem[id]];
				}else{
					CenaDoWyswietlenia = PriceUpgradeAndr[DataCR.instance.UpgradeEquipItem[id]];
				}
				
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
				
				DoKupienia = true;
				
				Store.instance.Fistaszki[0].SetActive(true);
			}else{
				Store.instance.BtnEquip.SetActive(true);
			}
			
		}else if(DataCR.instance.UpgradeEquipItem[id] >= 5){
			Store.instance.UpgradeObj.SetActive(true);
			for(int p = 0; p<Store.instance.UpgradePrel.Length; p++){
				
				if(p <= DataCR.instance.UpgradeEquipItem[id]-1){
					//Jesli ten numerek jest mniejszy od wartosci danego itemu w DataCR
					Store.instance.UpgradePrel[p].gameObject.SetActive(true);
				}else{
					Store.instance.UpgradePrel[p].gameObject.SetActive(false);
				}
				
			}
			
			DoKupienia = false;
			// At max level, the equipped item shows Fistaszki[1]; otherwise the equip button
			// shows.
			if(DataCR.instance.UpgradeEquipItemBool[id] == true){
				Store.instance.Fistaszki[1].SetActive(true);
			}else{
				Store.instance.BtnEquip.SetActive(true);
			}
			
			
		}
	}
	
	
	
	
	//MULTIPLE ITEM
	
	private void Start_MultipleItems(){
		// Stackable items are always buyable at the single price; the label shows the owned count.
		Store.instance.IloscLabel.gameObject.SetActive(true);
		Store.instance.IloscLabel.text = DataCR.instance.MultipleItems[id].ToString();
		
		Store.instance.BtnBuy.SetActive(true);
		
		if(!Master.instance.CenyWyzszye){
			Store.instance.PriceLabel.text = Price.ToString();
			CenaDoWyswietlenia = Price;
		}else{
			Store.instance.PriceLabel.text = PriceAndr.ToString();
			CenaDoWyswietlenia = PriceAndr;
		}
		
		
		
		DoKupienia = true;
		
		
	}
	
	
	
	//EQUIP ITEM
	private void Start_EquipItem(){
		Store.instance.RodzajLabel.gameObject.GetComponent<FontSetup>().id = RodzajId;
		Store.instance.RodzajLabel.gameObject.SetActive(true);
		
		
		if(DataCR.instance.EquipItems[id] == false){
			Store.instance.BtnBuy.SetActive(true);
			if(!Master.instance.CenyWyzszye){
				CenaDoWyswietlenia = Price;
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}else{
				CenaDoWyswietlenia = PriceAndr;
				Store.instance.PriceLabel.text = CenaDoWyswietlenia.ToString();
			}
			DoKupienia = true;
		}
		
		// Once owned, the item shows Fistaszki[1] when equipped and the equip button when not.
		if(DataCR.instance.EquipItems[id] == true){
			
			if(DataCR.instance.EquipItemsBool[id] == true){
				Store.instance.Fistaszki[1].SetActive(true);
			}else if(DataCR.instance.EquipItemsBool[id] == false){
				Store.instance.BtnEquip.SetActive(true);
			}
			
		}
		
	}
	
	
	
		
	/// BUTTONS 	
	
	
	
	public void Buy(){
		
		// The price is read back from the label, so the label must hold a plain integer or
		// int.Parse throws.
		if(DataCR.instance.TotalCoin >= int.Parse(Store.instance.PriceLabel.text)){	
			
			
			
			
			
			
			// Coins are taken once before the type handlers run, even if several flags are set.
			PobierzKase(int.Parse(Store.instance.PriceLabel.text));
			AudioManager.instance.Audio1FromString("Cash",1.0f, 1.0f);
			AnimProdukt();
			if(SingleUseItem){
				Buy_SingleUseItem();
			}
			
			if(UgradeItem){
				Buy_UgradeItem();
			}
			
			if(UpgradeEquipItem){
				Buy_UpgradeEquipItem();
			}
			
			if(MultipleItems){
				Buy_MultipleItems();
			}
			
			if(EquipItem){
				Buy_EquipItem();
				
			}
	
	
		}else{
			BrakKasy();	
		}	
		
	}
	
	
	
	//BUY_UGRADE_ITEM
	
	private void Buy_UgradeItem(){
		// Raising the level makes the next StartSetup show PriceUpgrade at the new level, or the
		// maxed state at 5.
		DataCR.instance.UgradeItems[id] +=1;
		DataCR.instance.SaveZmienne();
		ResetPoZakupie();
		
		
		
		
		//*\\ Saveowanie
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
		
	}
	
	
	
	
	
	
	//BUY_SINGLE_USE_ITEM
	
	private void Buy_SingleUseItem(){
		DataCR.instance.SingleUseItems[id] = true;
		DataCR.instance.SaveZmienne();
		ResetPoZakupie();
		
		
		//*\\ Saveowanie
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
		
	}
	
	
	
	
	
	
	//BUY_UPDRADE_EQUIP_ITEM
	
	private void Buy_UpgradeEquipItem(){
		DataCR.instance.UpgradeEquipItem[id] +=1;
		
		// All flags are cleared and then this one is set, so at most one item is equipped and
		// buying equips it at once.
		for(int i=0; i<DataCR.instance.UpgradeEquipItemBool.Count; i++){
			DataCR.instance.UpgradeEquipItemBool[i] = false;
		}
		DataCR.instance.UpgradeEquipItemBool[id] = true;
		
		
		ResetPoZakupie();
		
		DataCR.instance.SaveZmienne();
		
		
		//*\\ Saveowanie
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
	}
	
	
	
	
	
	
	
	//BUY_MULTIPLE_ITEM
	private void Buy_MultipleItems(){
		
		DataCR.instance.MultipleItems[id] +=1;
		
		DataCR.instance.SaveZmienne();
		
		ResetPoZakupie();
		
		
		
		//*\\ Saveowanie
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
	}
	
	
	
	//BUY_EQUIP_ITEM
	private void Buy_EquipItem(){
		
		DataCR.instance.EquipItems[id] = true;
		// The same exclusive rule applies to equip items: buying one unequips every other.
		for(int i=0; i<DataCR.instance.EquipItemsBool.Count; i++){
			DataCR.instance.EquipItemsBool[i] = false;
		}
		DataCR.instance.EquipItemsBool[id] = true;
		
		ResetPoZakupie();
		
		DataCR.instance.SaveZmienne();
		
		
		//*\\ Saveowanie
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// After any purchase or equip, hides the panel widgets, runs Start_SingleUseItem and asks
	/// PlayerManager to refresh its list of available products.
	/// </summary>
	private void ResetPoZakupie(){
		
		WylaczWszystko();
		
		
		Start_SingleUseItem();
		
		
		PlayerManager.instance.OdswiezDostepneProdukty();
		
		
		
	}
	
	
	
	private void AnimProdukt(){
		// Go.defaultEaseType is global, so later tweens that set no ease also get BackIn.
		Go.defaultEaseType = GoEaseType.BackIn;
		// Shrinks the item to 0.8 scale over one second.
		Go.to(transform, 1.0f, new GoTweenConfig().scale(new Vector3(0.8f, 0.8f, 0.8f)));
	}
	
	private void AnimFistaszka(int ktory){
		Go.defaultEaseType = GoEaseType.BackIn;
		GoTween myTween = Go.to(Store.instance.Fistaszki[ktory].transform, 1.0f, new GoTweenConfig().scale(new Vector3(1.8f, 1.8f, 1.8f)));
	}
	
	
	/// <summary>
	/// There is no lower bound here; Buy checks the coin total before calling it.
	/// </summary>
	private void PobierzKase(int Cena){
		DataCR.instance.TotalCoin -= Cena;
	}
	
	//EQIIP
	
	public void Equip(){
		AnimProdukt();
		if(UpgradeEquipItem){
			Eqip_UpgradeEquipItem();
		}
		
		if(EquipItem){
			Equip_EquipItem();
		}
	}

	
	private void Eqip_UpgradeEquipItem(){
		
		for(int i=0; i<DataCR.instance.UpgradeEquipItemBool.Count; i++){
			DataCR.instance.UpgradeEquipItemBool[i] = false;
		}
		AudioManager.instance.Audio1FromString("pop",1.0f, 1.0f);
		DataCR.instance.UpgradeEquipItemBool[id] = true;
		
		ResetPoZakupie();
		
		DataCR.instance.SaveZmienne();
		
		// Checked after ResetPoZakupie, so only markers visible in the redrawn panel grow to 1.8
		// scale.
		if(Store.instance.Fistaszki[0].activeSelf){
			AnimFistaszka(0);
		}
		
		if(Store.instance.Fistaszki[1].activeSelf){
			AnimFistaszka(1);
		}
		
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
	}
	
	//EQUIP ITEM
	private void Equip_EquipItem(){
		
		for(int i=0; i<DataCR.instance.EquipItemsBool.Count; i++){
			DataCR.instance.EquipItemsBool[i] = false;
		}
		AudioManager.instance.Audio1FromString("pop",1.0f, 1.0f);
		DataCR.instance.EquipItemsBool[id] = true;
		
		
		ResetPoZakupie();
		
		DataCR.instance.SaveZmienne();
		
		if(Store.instance.Fistaszki[0].activeSelf){
			AnimFistaszka(0);
		}
		
		if(Store.instance.Fistaszki[1].activeSelf){
			AnimFistaszka(1);
		}
		
		if(PlayGameServices.isSignedIn())//GooglePlaySignedIn
		{
			DataCR.instance.SendDataToCloud();
		}
		
	}
	
	
	
	private void BrakKasy(){
		AudioManager.instance.Audio1FromString("Error",1.0f, 1.0f);
		//Brak Kasy
		Go.killAllTweensWithTarget(PlayerManager.instance.TotalCoinLabel.transform);
		Go.defaultEaseType = GoEaseType.BackIn;
		GoTween Anim = Go.to(PlayerManager.instance.TotalCoinLabel.transform, 0.8f, new GoTweenConfig().scale(new Vector3(1.5f, 1.5f, 1.5f)).onComplete(c =>{NaK();}));
		
		
		//OknoZaMaloKasy
		if(Master.instance.Android){
			// On Android, the not-enough-coins window opens only when none is already open.
			if(Master.instance.OknoSkr.OknoTemp == null){
				Master.instance.OknoSkr.OknoZaMaloKasy();
			}	
		}
		
	}
	
	private void NaK(){
		PlayerManager.instance.TotalCoinLabel.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
}
