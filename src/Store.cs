/*
 * Store singleton that keeps references to the store UI and slides two side buttons, BtnR and
 * BtnL. Play slides them in and Exit slides them out, both with GoKit tweens. Start moves the
 * OrginRight and OrginLeft holders under Master's screen anchors at scale 40, and Kasuj destroys
 * them. KAsujTweeny runs before each new pair of tweens so that old tweens stop moving the same
 * transforms.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store : MonoBehaviour {
	public static Store instance;
	public List<Strona> StonySkr;
	
	public Transform OrginRight;
	public Transform OrginLeft;

	public List<UIToggle> Kategorie;

	public Transform BtnR;
	public Transform BtnL;

	private GoTween [] Tweens;

	public BtnNext ButonL;
	public BtnNext ButonR;

	public GameObject UpgradeObj;
	public GameObject [] UpgradePrel;
	public UILabel Title;
	public UILabel Opis;

	public GameObject BtnEquip;
	public UILabel PriceLabel;
	public GameObject BtnBuy;
	public GameObject [] Fistaszki;
	public UILabel RodzajLabel;
	public GameObject Klodka;
	public UILabel JakiLewelExpWymag;
	public btn_Equip BtnEquipSkr;
	public btnBuy BtnbtnBuySkr;
	public UILabel IloscLabel;

	public List<UILabel> DostepneWKat;
	public GameObject DostepneBuyBtn;

	public GameObject Tablice;
	public GameObject Podstrony;

	void Awake(){
		// Set in Awake because Strona.OnEnable reads Store.instance, and that can run before this
		// Start.
		instance = this;
	}

	void Start () {
		instance = this;
		OrginRight.transform.parent = Master.instance.AnchorRight.transform;
		OrginRight.localScale = new Vector3(40,40,40);
		OrginRight.transform.localPosition = new Vector3(0,0,0);

		OrginLeft.transform.parent = Master.instance.AnchorLeft.transform;
		OrginLeft.localScale = new Vector3(40,40,40);
		OrginLeft.transform.localPosition = new Vector3(0,0,0);
	}

	public void Play(){
		KAsujTweeny ();
		OrginRight.transform.localPosition = new Vector3 (0, 0, 0);
		OrginLeft.transform.localPosition = new Vector3 (0, 0, 0);

		// Go.defaultEaseType is shared by all tweens, so it is set again right before each Go.to.
		// The buttons slide to local 0 after a 0.1 s delay.
		Go.defaultEaseType = GoEaseType.QuadOut; 
		Tweens[0] = Go.to(BtnR, 0.25f, new GoTweenConfig ()
		                                                        .localPosition (new Vector3 (0, 0, 0), false).setDelay(0.1f)); 	

		Go.defaultEaseType = GoEaseType.QuadOut; 
		Tweens[1] = Go.to(BtnL, 0.25f, new GoTweenConfig ()
		                               .localPosition (new Vector3 (0, 0, 0), false).setDelay(0.1f)); 	
	}

	public void Exit(){
		KAsujTweeny ();

		Go.defaultEaseType = GoEaseType.QuadOut; 
		// Exit is quicker, at 0.15 s, and pushes the buttons 400 units off their sides.
		Tweens[0] = Go.to(BtnR, 0.15f, new GoTweenConfig ()
		                               .localPosition (new Vector3 (400, 0, 0), false)); 
		
		Go.defaultEaseType = GoEaseType.QuadOut; 
		Tweens[1] = Go.to(BtnL, 0.15f, new GoTweenConfig ()
		                               .localPosition (new Vector3 (-400, 0, 0), false)); 
		}

	void KAsujTweeny(){
		// The array is created here, so Play or Exit can be called first.
		if(Tweens == null){ Tweens = new GoTween[2];}
		foreach(GoTween tween in Tweens) { if(tween != null)tween.destroy();Go.removeTween(tween); }
	}
	
	public void Kasuj(){
		Destroy (OrginRight.gameObject);
		Destroy (OrginLeft.gameObject);
	}
}
