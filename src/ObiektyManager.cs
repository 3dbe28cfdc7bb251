/*
 * Holds shared prefabs, materials and fonts, plus the active set of localized UI strings, and
 * exposes them through a static instance that Awake sets. Awake first sets up the language: it
 * uses DataCR.instance when it exists and language 0 when it does not. It then loads most prefabs
 * and two materials from Resources. A few other prefabs load lazily the first time their property
 * is read. SetupLanguage fills Teksty from one of seven Text_ methods, gives the matching font
 * material its texture, clears the others and raises FontCheck. Start repeats that setup 0.2
 * seconds later, and every Text_ method uses the same index layout, so an index names the same
 * message in each language.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Set in Awake to the component that woke most recently, so a second ObiektyManager that wakes
/// takes over the reference. LoadTextureAtlas and UnloadTextureAtlas act through this field rather
/// than through this.
/// </summary>
public class ObiektyManager : MonoBehaviour { public static ObiektyManager instance;
	
	/// <summary>
	/// Awake does not load this field, and it does not load KrewSprite, KrewBigSprite, CoinPhysics,
	/// PociskPref or ChoinkaP either, so these keep whatever value the Inspector assigns.
	/// </summary>
	public Transform Partikle_puff;
	public Transform Partikle_blood;
	
	public Transform KrewSprite;
	public Transform KrewBigSprite;
	
	public Transform Coin;
	public Transform CoinPhysics;
	
	public Transform PociskPref;
	
	public Transform PartiklePExplo;
	public Transform PartiklePExplo2;
	
	
	/// <summary>
	/// Holds one font per language number. SetupLanguage walks this array and takes entry Lang as
	/// WybranyFont, so its order must match the language numbers 0 to 6 handled there.
	/// </summary>
	public UIFont[] FONTY;
	/// <summary>
	/// Parallel to FONTY: entry i is the material whose texture SetupLanguage sets or clears for
	/// font i. It needs at least FONTY.Length entries, or that loop throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Material[] F_Material;
	
	/// <summary>
	/// In the shown code this is written only by SetupLanguage. It sets -50 for languages 0 to 4
	/// and leaves the value unchanged for 5 and 6.
	/// </summary>
	public int SacingY;
	
	/// <summary>
	/// The font picked by the last SetupLanguage call. It keeps its previous value when Lang has no
	/// matching FONTY index.
	/// </summary>
	public UIFont WybranyFont;

	/// <summary>
	/// Replaced with a new 200-slot array on every SetupLanguage call. Indices that no Text_ method
	/// assigns, such as 2 to 4, 8 or 27, stay null. The whole array stays null when Lang is outside
	/// 0 to 6.
	/// </summary>
	public string[] Teksty;
	
	public Transform Wykrzyknik;
	
	public Transform ChoinkaP;
	public Transform CzDomek;
	
	public Transform PartDrewno_;
	public Transform PartStone_;
	
	public Transform CoinLataO;
	
	public Transform RycerzDeth;
	
	public Transform PartOwca_;
	
	public Transform ExploSpalony;
	
	public Transform Plamka;
	public Transform Bomba_;
	
	public Material MenuTlo;
	public Material Cyfry_FontM;
	
	public Transform Bonus_1;
	
	
	/// <summary>
	/// Backing field for the lazy PartDSmal property. A prefab assigned here in the Inspector is
	/// returned as it is, and no load happens.
	/// </summary>
	public Transform PartDSmalT;
	/// <summary>
	/// On a read while the backing field is null, loads the prefab and caches it. If Resources.Load
	/// finds nothing, or the asset is not a Transform, the field stays null and the next read tries
	/// again.
	/// </summary>
	public Transform PartDSmal{get{if(PartDSmalT==null){PartDSmalT = Resources.Load("Prefab/PartDSmal",typeof(Transform)) as Transform;}return PartDSmalT;}}
	
	public Transform PartDymTT;
	/// <summary>
	/// Uses the same lazy load-and-cache pattern as PartDSmal, for the Prefab/PartDym resource.
	/// </summary>
	public Transform PartDym{get{if(PartDymTT==null){PartDymTT = Resources.Load("Prefab/PartDym",typeof(Transform)) as Transform;}return PartDymTT;}}
	
	
	public Transform BonusssT;
	/// <summary>
	/// Uses the same lazy pattern, for Prefab/PowerUp. A null result is retried on every read.
	/// </summary>
	public Transform Bonusss{get{if(BonusssT==null){BonusssT = Resources.Load("Prefab/PowerUp",typeof(Transform)) as Transform;} return BonusssT;}}
	
	public Transform BombaNukeT;
	/// <summary>
	/// Uses the same lazy pattern, for Prefab/BombaNuke.
	/// </summary>
	public Transform BombaNuke{get{if(BombaNukeT==null){BombaNukeT = Resources.Load("Prefab/BombaNuke",typeof(Transform)) as Transform;} return BombaNukeT;}}
	
	public Transform MeteorT;
	/// <summary>
	/// Uses the same lazy pattern, for Prefab/Meteor.
	/// </summary>
	public Transform Meteor{get{if(MeteorT==null){MeteorT = Resources.Load("Prefab/Meteor",typeof(Transform)) as Transform;} return MeteorT;}}
	
	
	/// <summary>
	/// Handler signature for FontCheck. It takes no arguments, so handlers read the new state from
	/// instance.Teksty and instance.WybranyFont.
	/// </summary>
	public delegate void FontSetupD();
	/// <summary>
	/// Raised at the end of every SetupLanguage call, after Teksty and WybranyFont hold the new
	/// language. Because the event is static, its handlers belong to the class rather than to one
	/// instance, and they stay registered until removed.
	/// </summary>
	public static event FontSetupD FontCheck;
	
	
	
	// Use this for initialization
	void Awake ()
	{instance = this;
	
	
	// Runs before the prefab loads below. If DataCR has not yet set its own instance when this
	// Awake runs, language 0 is used here and Start applies the stored language later.
	if(DataCR.instance!=null){SetupLanguage(DataCR.instance.JakiJezyk);}else{SetupLanguage(0);}
	
	
	
	// This load and the ones below overwrite any Inspector assignment to these fields. They write
	// null when a path does not resolve or the asset is not a Transform.
	Wykrzyknik = Resources.Load("Prefab/Wykrzyknik",typeof(Transform)) as Transform;
	
	
	Coin = Resources.Load("Prefab/Coin",typeof(Transform)) as Transform;
	
	
	PartiklePExplo = Resources.Load("Prefab/PExplo",typeof(Transform)) as Transform;
	PartiklePExplo2 = Resources.Load("Prefab/PExplo2",typeof(Transform)) as Transform;
	
	CzDomek = Resources.Load("Prefab/CZ_dom",typeof(Transform)) as Transform;
	PartDrewno_ = Resources.Load("Prefab/Partikle1",typeof(Transform)) as Transform;
	PartStone_ = Resources.Load("Prefab/Partikle2",typeof(Transform)) as Transform;
	
	
	CoinLataO = Resources.Load("Prefab/CoinLata",typeof(Transform)) as Transform;
	
	RycerzDeth = Resources.Load("Prefab/RycerzDeth",typeof(Transform)) as Transform;
	
	
	PartOwca_ = Resources.Load("Prefab/PExploOwca",typeof(Transform)) as Transform;
	
	ExploSpalony = Resources.Load("Prefab/ExploBlack",typeof(Transform)) as Transform;
	
	
	Plamka = Resources.Load("Prefab/Plamka",typeof(Transform)) as Transform;
	Bomba_ = Resources.Load("Prefab/Bomba",typeof(Transform)) as Transform;
	
	Bonus_1 = Resources.Load("Prefab/Bonus_1",typeof(Transform)) as Transform;
	
	
	// These two materials are the ones LoadTextureAtlas and UnloadTextureAtlas add and remove
	// textures from. Calling those methods before this Awake has run throws
	// NullReferenceException.
	MenuTlo = Resources.Load("MenuTloM",typeof(Material)) as Material;
	Cyfry_FontM = Resources.Load("Cyfry_Font/CyfryFont/Cyfry_FontM",typeof(Material)) as Material;
	}
	
	/// <summary>
	/// Unity runs a Start that returns IEnumerator as a coroutine, so the wait below delays only
	/// this method and not the rest of the frame.
	/// </summary>
	IEnumerator Start ()
	{
	// The delay gives DataCR.instance time to exist and hold its language value before the second
	// setup. Without it, a DataCR that woke after this component would leave language 0 in place.
	yield return new WaitForSeconds(0.2f);
	
	
	// Repeats the Awake call in full: Teksty is rebuilt, font textures are reloaded, the unload
	// and collect passes run again and FontCheck is raised a second time.
	if(DataCR.instance!=null){SetupLanguage(DataCR.instance.JakiJezyk);}else{SetupLanguage(0);}
	
	}
	
	/// <summary>
	/// Attaches the menu background and digit font textures to the two materials loaded in Awake.
	/// It goes through instance, so it changes the registered manager's materials even when called
	/// on another component.
	/// </summary>
	public void LoadTextureAtlas()
	{
		// Texture2D loaded by name from Resources. A missing asset yields null, so the material is
		// left with no texture.
		instance.MenuTlo.mainTexture = Resources.Load("MenuTloT",typeof(Texture2D)) as Texture2D;
		
		instance.Cyfry_FontM.mainTexture = Resources.Load("Cyfry_Font/Cyfry_0",typeof(Texture2D)) as Texture2D;
	}
	
	/// <summary>
	/// Reverses LoadTextureAtlas by setting both main textures to null. The materials then no
	/// longer hold those textures, and a later Resources.UnloadUnusedAssets can release them.
	/// </summary>
	public void UnloadTextureAtlas()
	{
		Texture2D Pusta = null;
		instance.MenuTlo.mainTexture = Pusta;
		instance.Cyfry_FontM.mainTexture = Pusta;
	}
	
	
	/// <summary>
	/// Lang selects both the text table and the font. Values 0 to 6 are handled. Any other value
	/// leaves Teksty all null and WybranyFont unchanged, but still clears every font material and
	/// raises FontCheck.
	/// </summary>
	public void SetupLanguage(int Lang)
	{Teksty= new string[200];
	// Only one Text_ method fills the new array, so no string from the previous language survives
	// a switch.
	if(Lang==0){Text_0();}
	else if(Lang==1){Text_1();}
	else if(Lang==2){Text_2();}
	else if(Lang==3){Text_3();}
	else if(Lang==4){Text_4();}
	else if(Lang==5){Text_5();}
	else if(Lang==6){Text_6();}
	
	
	// Trace for Lang = 2: passes 0 and 1 clear materials 0 and 1, pass 2 gives material 2 the
	// shared texture and picks FONTY[2], and the later passes clear the rest. The result is that
	// only the material matching Lang holds a texture.
	for (int i = 0;i< FONTY.Length;i++)
	{
		// Reset to null on each pass. The texture is loaded again for every font entry, but it is
		// only used on the pass where i equals Lang.
		Texture Tex1 = null;
		
		// Languages 0 to 4 share one font texture, while 5 and 6 each load their own below. This
		// is the only line in the shown code that writes SacingY.
		if(Lang==0||Lang==1||Lang==2||Lang==3||Lang==4){Tex1 = Resources.Load("Fonty/PL_F",typeof(Texture)) as Texture;SacingY = -50;}
		if(Lang==5){Tex1 = Resources.Load("Fonty/CH_Trad_0",typeof(Texture)) as Texture;}
		if(Lang==6){Tex1 = Resources.Load("Fonty/Ch_S_0",typeof(Texture)) as Texture;}
		
		// Only the entry whose index equals Lang is kept. When Lang is outside 0 to 6 no entry
		// matches, and Tex1 would be null anyway.
		if(i==Lang)
		{
			
			// The chosen font and its material both come from index Lang, which keeps FONTY and
			// F_Material in step.
			F_Material[i].mainTexture = Tex1;
			WybranyFont = FONTY[i];
			
		}
		else
		{
			// Clearing the textures of unused fonts drops the materials' references to them, so
			// the unload call below can release those textures.
			F_Material[i].mainTexture = null;
			}
		
		
		// Both calls sit inside the loop, so they run once per FONTY entry rather than once per
		// language change.
		Resources.UnloadUnusedAssets();
		System.GC.Collect() ;
		}
		
		// Raised only after the loop, when the text array and the chosen font are final. The null
		// check skips the call when nothing has subscribed.
		if (FontCheck != null) {FontCheck();}
	
	}
	
	/// <summary>
	/// Returns the world distance from Pozycja to Master.instance.Player, or 500 when Player is
	/// null. For example, a position of (3, 4, 0) with the player at the origin gives 5.
	/// Master.instance itself is read without a null check, so it must exist when this is called.
	/// </summary>
	public float OdlegloscOdP(Vector3 Pozycja)
	{float Odleglosc = 0;
	
	if(Master.instance.Player!=null){Odleglosc = Vector3.Distance(Pozycja,Master.instance.Player.position);}
	else	{Odleglosc = 500;}
	
	return Odleglosc;}
	
	/// <summary>
	/// English table. Every Text_ method writes the same indices with the same meaning, so
	/// Teksty[n] gives the matching message in the active language. A key added to one method must
	/// be added to all seven, or the other languages show null for it.
	/// </summary>
	void Text_0(){
// Only assignments happen here, not allocation. SetupLanguage has already created the 200-slot
// array, so any index used must stay below 200.
Teksty[0] ="COINS COLLECTED";
Teksty[1] ="DRAGON HILLS";
Teksty[5] ="LEVEL";
Teksty[6] ="RECORD";
Teksty[7] ="DISTANCE ACHIEVED";
Teksty[9] ="TOTAL COINS";
Teksty[10] ="HOW TO PLAY";
Teksty[11] ="PRESS AND HOLD TO DIG DEEP";
Teksty[12] ="THEN RELEASE TO LEAP FROM THE GROUND";
Teksty[13] ="RATE APP";
Teksty[14] ="LANGUAGE";
Teksty[15] ="RESET DATA";
Teksty[16] ="RESET YOUR DATA WILL REMOVE ALL YOUR PROGRESS, AND YOU CAN NOT RECOVER ANY COINS";
Teksty[17] ="EQUIP";
Teksty[18] ="CHOOSE LANGUAGE";
Teksty[19] ="BUY";
Teksty[20] ="ARE YOU SURE?";
Teksty[21] ="CANCEL";
Teksty[22] ="ARE YOU SURE YOU WANT TO EXIT?";
Teksty[23] ="YES";
Teksty[24] ="NO";
Teksty[25] ="FREE COINS";
Teksty[26] ="GET COINS";
Teksty[29] ="LIKE US";
Teksty[28] ="AND GET IT";
Teksty[30] ="FOLLOW US";
Teksty[31] ="SUBSCRIBE";
// The \n splits the label over two lines when it is rendered. Some tables keep this break and
// others put the label on one line.
Teksty[32] ="SMALL\n COIN PACK";
Teksty[33] ="LARGE\n COIN PACK";
Teksty[34] ="MEGA\n COIN PACK";
Teksty[35] ="GIVES YOU 6000 COINS";
Teksty[36] ="GIVES YOU 15000 COINS";
Teksty[37] ="GIVES YOU 80000 COINS";
	
// Assignments need not be in index order, as with 40 before 39 and 29 before 28. Each slot is
// written once, and a later write to the same index would win.
Teksty[40] ="OK";

Teksty[39] ="!";

Teksty[45] ="SINGLE USE ";
Teksty[46] ="UNLOCKABLE";

	
	Teksty[50] ="MENU";Teksty[51] ="CONTINUE";
	Teksty[52] ="PAUSED";
	Teksty[53] ="PRESS CONTINUE WHEN READY";
	Teksty[54] ="BOSS";Teksty[55] ="FIGHT";
	Teksty[56] ="SWORD";Teksty[57] ="UPGRADE YOUR SWORD TO HIT STRONGER ";

Teksty[58] ="ARMORED";Teksty[59] ="UPGRADE YOUR DRAGON TO GET AN EXTRA LIFE";
	
Teksty[60] ="EXTRA LIFE";Teksty[61] ="RANDOMLY APPEARS IN THE GAME IN DIFFERENT PLACES";
Teksty[62] ="INCREASE THE FREQUENCY OF GETTING EXTRA LIFE DURING THE GAME";
	
Teksty[63] ="FREEZE BLAST";Teksty[64] ="FROZEN WAVE TO DISPOSE OF MULTIPLE ENEMIES AND LAVA LAKES AT ONCE";
Teksty[65] ="INCREASE THE FREQUENCY OF GETTING FREEZE BLAST DURING THE GAME";
	
Teksty[66] ="COMET SHOWER";
Teksty[67] ="USE COMET SHOWER TO GET SEVERAL ENEMIES DEFEATED EFFICIENTLY AND QUICKLY";
Teksty[68] ="INCREASE THE FREQUENCY OF GETTING COMET SHOWER DURING THE GAME";
	
Teksty[69] ="MONEY MAGNET";Teksty[70] ="THIS HANDY GADGET ATTRACTS ALL COINS NEARBY EASILY AND EFFORTLESSLY";
Teksty[71] ="INCREASE THE FREQUENCY OF GETTING MONEY MAGNET DURING THE GAME";
	
Teksty[72] ="REVIVE";Teksty[73] ="GIVES YOU ANOTHER CHANCE TO WIN";
	
Teksty[74] ="COIN BOMB";Teksty[75] ="THIS BOMB TURNS ALL OBSTACLES NEARBY INTO COINS";
Teksty[76] ="INCREASE THE FREQUENCY OF GETTING COIN BOMB DURING THE GAME";
	
Teksty[77] ="GIANT BLACK DRAGON";
Teksty[78] ="MORPH YOURSELF INTO A MIGHTY AND IMMORTAL GIANT";
Teksty[79] ="INCREASE THE FREQUENCY OF GETTING BLACK DRAGON DURING THE GAME";

Teksty[80] ="LORD OF THE SKIES";Teksty[81] ="THIS WILD DRAGON CAN FLY ACROSS THE SKY MUCH LONGER";
Teksty[82] ="INCREASE THE FREQUENCY OF GETTING LORD OF THE SKIES DURING THE GAME";
	
Teksty[95] ="PLAY INTRO";
Teksty[104] ="MEGA";
Teksty[96] ="DESTRUCTION";Teksty[106] ="SWEET ";
Teksty[97] ="REVENGE";
Teksty[100] ="HELP ME!";
Teksty[102] ="COMBO";
Teksty[103] ="LIFE UP";
Teksty[107] ="PERFECT";
Teksty[108] ="JUMP";
	
// Prices are fixed string literals in each table. Nothing in this class computes or formats them.
Teksty[129] ="$1.99";Teksty[130] ="$4.99";Teksty[131] ="$19.99";
	
Teksty[132] ="COIN DOUBLER";
Teksty[133] ="All COINS WILL BE WORTH TWICE.";
	
Teksty[135] ="NOT ENOUGH COINS";Teksty[136] ="WOULD YOU LIKE TO BUY MORE?";
Teksty[137] ="Do you like this game?";
Teksty[138] ="If so, please rate so we can keep the free updates coming";
	
Teksty[139] ="Coins have been added";
Teksty[140] ="Ads have been removed";
	
Teksty[141] ="Congratulations! You've just received Coin Doubler";

	Teksty[142] ="BUY FULL GAME";
	
Teksty[148] ="CLOUD SAVE CONFLICT";
Teksty[149] ="WE FOUND SAVED DATA ON A SERVER WHICH ARE DIFFERENT FROM LOCAL DATA.";
Teksty[150] ="LOCAL";
Teksty[151] ="CLOUD";
Teksty[152] ="Are you sure you want to choose the local data? Cloud-based data will be overwritten.";
Teksty[153] ="Are you sure you want to choose the cloud data? Local-based data will be overwritten.";
Teksty[154] ="Data updated successfully";

Teksty[156] ="RESET YOUR DATA WILL REMOVE ALL YOUR PROGRESS INCLUDING THE IN APP PURCHASES, AND YOU CAN NOT RECOVER ANY COINS";
Teksty[157] ="Load Local";
Teksty[158] ="Load Cloud";
Teksty[159] ="DISTANCE:";
	
	}
	
	/// <summary>
	/// Polish table, with the same index layout as Text_0. It is chosen when Lang is 1 and uses the
	/// font texture shared by languages 0 to 4.
	/// </summary>
	void Text_1(){
Teksty[0] ="ZEBRANE MONETY";
Teksty[1] ="DRAGON HILLS";

Teksty[5] ="LEVEL";
Teksty[6] ="REKORD";
Teksty[7] ="OSIĄGNIĘTY DYSTANS";
Teksty[9] ="WSZYSTKIE MONETY";
Teksty[10] ="JAK GRAĆ";
Teksty[11] ="DOTKNIJ EKRANU I PRZYTRZYMAJ, ŻEBY ZANURKOWAĆ POD ZIEMIĘ";
Teksty[12] ="PUŚĆ ŻEBY WYSKOCZYĆ NA POWIERZCHNIĘ";
Teksty[13] ="OCEŃ GRĘ";
Teksty[14] ="JĘZYK";
Teksty[15] ="WYCZYŚĆ DANE";
Teksty[16] ="TA AKCJA SPOWODUJE USUNIĘCIE WSZYSTKICH ZAPISANYCH WYNIKÓW I ZEBRANYCH MONET. NIE BĘDZIE MOŻNA ICH PRZYWRÓCIĆ";
Teksty[17] ="WYBIERZ";
Teksty[18] ="WYBIERZ JĘZYK";
Teksty[19] ="KUP";
Teksty[20] ="NA PEWNO?";
Teksty[21] ="ANULUJ";
Teksty[22] ="NA PEWNO CHCESZ WYJŚĆ?";
Teksty[23] ="TAK";
Teksty[24] ="NIE";
Teksty[25] ="DARMOWE MONETY";
Teksty[26] ="ODBIERZ KASĘ";
Teksty[28] ="I ZGARNIJ KASĘ";
Teksty[29] ="POLUB NAS";
Teksty[30] ="ŚLEDŹ NAS";
Teksty[31] ="SUBSKRYBUJ";
Teksty[32] ="MAŁY\n PAKIET MONET";
Teksty[33] ="DUŻY\n PAKIET MONET";
Teksty[34] ="WIELKA FURA\n MONET";
Teksty[35] ="DODATKOWE 6000 MONET";
Teksty[36] ="DODATKOWE 15000 MONET";
Teksty[37] ="DODATKOWE 80000 MONET";

Teksty[39] ="!";
Teksty[40] ="OK";

Teksty[45] ="JEDNORAZOWE";
Teksty[46] ="DO ODBLOKOWANIA";


	
	Teksty[50] ="MENU";Teksty[51] ="WZNÓW";
	
Teksty[52] ="ZATRZYMANO";
Teksty[53] ="PRESS CONTINUE WHEN READY";
	
Teksty[54] ="BOSS";Teksty[55] ="FIGHT";
Teksty[56] ="MIECZ";Teksty[57] ="ULEPSZ SWÓJ MIECZ, ŻEBY UDERZAĆ Z WIĘKSZĄ MOCĄ";
	
Teksty[58] ="UZBROJENIE";Teksty[59] ="ULEPSZ SWOJEGO SMOKA, ŻEBY ZWIĘKSZYĆ MU DŁUGOŚĆ ŻYCIA";
	
Teksty[60] ="DODATKOWE ŻYCIE";Teksty[61] ="LOSOWO POJAWIA SIĘ W TRAKCIE GRY";
Teksty[62] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ DODATKOWEGO ŻYCIA";
	
	Teksty[63] ="MROŹNY POCAŁUNEK";Teksty[64] ="FALA ZIMNA ZMIENIAJĄCA W SOPEL LODU WROGÓW ORAZ LAWY";
	
Teksty[65] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ MROŹNEGO POCAŁUNKU";
	
	Teksty[66] ="DESZCZ KOMET";Teksty[67] ="UŻYJ DESZCZU KOMET ABY SZYBKO I SKUTECZNIE POKONAĆ WIELU WROGÓW JEDNYM UDERZENIEM";
	
Teksty[68] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ DESZCZU KOMET";
	
	Teksty[69] ="MAGNES";
Teksty[70] ="TEN POMOCNY GADŻET PRZYCIĄGA WSZYSTKIE POBLISKIE MONETY BEZ NAJMNIEJSZEGO WYSIŁKU";
	
Teksty[71] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ MAGNESU";
	
	Teksty[72] ="ODRODZENIE";
Teksty[73] ="KOLEJNA SZANSA NA ZWYCIĘSTWO";
Teksty[74] ="BOMBOWE ZŁOTO";

Teksty[75] ="TA BOMBA ZMIENI W MONETY WSZYSTKIE PRZESZKODY W POBLIŻU";
	
Teksty[76] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ BOMBOWEGO ZŁOTA";
	
	Teksty[77] ="CZARNY MŚCICIEL";
	
Teksty[78] ="ZMIEŃ SIĘ W POTĘŻNEGO I NIEŚMIERTELNEGO SMOKA";
Teksty[79] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ CZARNEGO MŚCICIELA";

Teksty[80] ="WŁADCA PRZESTWORZY";Teksty[81] ="TEN DZIKI SMOK POTRAFI SZYBOWAĆ WYSOKO PONAD PRZESZKODAMI";
	
Teksty[82] ="ZWIĘKSZ CZĘSTOTLIWOŚĆ POJAWIANIA SIĘ WŁADCY PRZESTWORZY";
	
	Teksty[95] ="ZOBACZ INTRO";
	Teksty[104] ="MEGA";
	Teksty[96] ="DEMOLKA";Teksty[100] ="POMOCY";Teksty[102] ="COMBO";Teksty[103] ="+ŻYCIE";
	
Teksty[106] ="SŁODKA";
Teksty[97] ="ZEMSTA";

	Teksty[107] ="GENIALNY";Teksty[108] ="SKOK";
Teksty[129] ="$1.99";Teksty[130] ="$4.99";Teksty[131] ="$19.99";

Teksty[132] ="PODWAJACZ MONET";
Teksty[133] ="LICZBA ZBIERANYCH MONET BĘDZIE PODWOJONA";

Teksty[135] ="ZA MAŁO MONET";Teksty[136] ="CHCESZ DOKUPIĆ WIĘCEJ?";
Teksty[137] ="Podoba Ci się nasza gra?";
Teksty[138] ="Jeśli tak, daj nam o tym znać oceniając ją. Stale pracujemy nad jej ulepszaniem.";
	
Teksty[139] ="Monety zostały dodane";
Teksty[140] ="Reklamy zostały wyłączone";
	
Teksty[141] ="Gratulacje! Właśnie włączono Podwajacz monet";

Teksty[142] ="KUP PEŁNĄ WERSJĘ";

Teksty[148] ="WYBIERZ DANE";
Teksty[149] ="ZNALEŹLIŚMY ZAPISANE DANE W CHMURZE, KTÓRE RÓŻNIĄ SIĘ OD TYCH LOKALNYCH";
Teksty[150] ="LOKALNE";
Teksty[151] ="CHMURA";
Teksty[152] ="Na pewno chcesz te zapisane lokalnie? Dane w chmurze zostaną nadpisane.";
Teksty[153] ="Na pewno chcesz te zapisane w chmurze? Dane lokalne zostaną nadpisane.";
Teksty[154] ="Dane zapisane pomyślnie";

Teksty[156] ="TA AKCJA SPOWODUJE USUNIĘCIE WSZYSTKICH ZAPISANYCH WYNIKÓW, ZAKUPIONYCH I ZEBRANYCH MONET. NIE BĘDZIE MOŻNA ICH PRZYWRÓCIĆ";
Teksty[157] ="Wczytaj lokalne";
Teksty[158] ="Wczytaj z chmury";
Teksty[159] ="DYSTANS:";

	
	}
	/// <summary>
	/// German table, chosen when Lang is 2. It has the same index layout and shares the font
	/// texture of languages 0 to 4.
	/// </summary>
	void Text_2(){

Teksty[0] ="GESAMMELTE MÜNZEN";
Teksty[1] ="DRAGON HILLS";
Teksty[5] ="LEVEL";
Teksty[6] ="REKORD";
Teksty[7] ="ZURÜCKGELEGTE STRECKE";
Teksty[9] ="MÜNZEN GESAMT";
Teksty[10] ="SO GEHT'S";
Teksty[11] ="FINGER HALTEN, UM NACH UNTEN ZU KOMMEN";
Teksty[12] ="LASS LOS, UM NACH OBEN ZU KOMMEN";
Teksty[13] ="BEWERTEN";
Teksty[14] ="SPRACHE";
Teksty[15] ="ZURÜCKSETZEN";
Teksty[16] ="ZURÜCKSETZEN LÖSCHT DEINEN FORTSCHRITT, DU KANNST KEINE MÜNZEN WIEDERHERSTELLEN";
Teksty[17] ="AUSRÜSTEN";
Teksty[18] ="SPRACHE WÄHLEN";
Teksty[19] ="KAUFEN";
Teksty[20] ="SICHER?";
Teksty[21] ="ABBRECHEN";
Teksty[22] ="WIRKLICH AUFHÖREN?";
Teksty[23] ="JA";
Teksty[24] ="NEIN";
Teksty[25] ="GRATIS MÜNZEN";
Teksty[26] ="KAUFE MÜNZEN";
Teksty[29] ="LIKE UNS";
Teksty[28] ="UND BEKOMME";
Teksty[30] ="FOLGE UNS";
Teksty[31] ="FOLGE UNS";
Teksty[32] ="KLEINES MÜNZPAKET";
Teksty[33] ="GROSSES MÜNZPAKET";
Teksty[34] ="MEGA MÜNZPAKET";
Teksty[35] ="6.000 MÜNZEN";
Teksty[36] ="15.000 MÜNZEN";
Teksty[37] ="80.000 MÜNZEN";
	
Teksty[39] ="!";Teksty[40] ="OK";

Teksty[45] ="NUR EINMAL ZU VERWENDEN";
Teksty[46] ="FREISCHALTEN";
	
	Teksty[50] ="MENÜ";Teksty[51] ="WEITER";
	Teksty[52] ="PAUSE";
	Teksty[53] ="DRÜCKE 'WEITER' WENN DU BEREIT BIST";
	Teksty[54] ="BOSS";Teksty[55] ="KAMPF";
	Teksty[56] ="SCHWERT";Teksty[57] ="VERBESSERE DEIN SCHWERT, UM HÄRTER ZUZUSCHLAGEN";
	
Teksty[58] ="DRACHEN RÜSTUNG";Teksty[59] ="MIT DIESER RÜSTUNG WIRD DEIN DRACHE WIDERSTANDFÄHIGER";

Teksty[60] ="EXTRA LEBEN";Teksty[61] ="TAUCHT ZUFÄLLIG HIER UND DA IM SPIEL AUF";
Teksty[62] ="ERHÖHE DIE CHANCE AUF EIN EXTRA LEBEN";
	
Teksty[63] ="FROST\u00ADSCHLAG";Teksty[64] ="FRIERT MEHRERE GEGNER UND SELBST LAVA EIN";
Teksty[65] ="ERHÖHE DIE CHANCE AUF EINEN FROST\u00ADSCHLAG";
Teksty[66] ="KOMETEN\u00ADREGEN";
Teksty[67] ="ZERSTÖRT SCHNELL UND EFFIZIENT VIELE GEGNER";
Teksty[68] ="ERHÖHE DIE CHANCE AUF EINEN KOMETEN\u00ADREGEN";
	
Teksty[69] ="MÜNZ\u00ADMAGNET";Teksty[70] ="WIRKT ANZIEHEND AUF ALLE MÜNZEN IN DER UMGEBUNG";
Teksty[71] ="ERHÖHE DIE CHANCE AUF EINEN MÜNZ\u00ADMAGNET";
	
Teksty[72] ="WIEDERBELEBUNG";Teksty[73] ="KAUF DIR EINE WEITERE CHANCE ZU GEWINNEN";
Teksty[74] ="MÜNZ\u00ADBOMBE";Teksty[75] ="VERWANDELT ALLE NAHEN HINDERNISSE IN MÜNZEN";
Teksty[76] ="ERHÖHE DIE CHANCE AUF EINE MÜNZ\u00ADBOMBE";
	
Teksty[77] ="RIESIGER SCHWARZER DRACHEN";Teksty[78] ="VERWANDLE DICH IN EINEN MÄCHTIGEN UND UNSTERBLICHEN GIGANT";
Teksty[79] ="ERHÖHE DIE CHANCE EIN RIESIGER SCHWARZER DRACHEN ZU WERDEN";
	
Teksty[80] ="HERR DES HIMMELS";Teksty[81] ="WILDE DRACHEN FLIEGT MIT UNGLAUBLICHER AUSDAUER";
Teksty[82] ="ERHÖHE DIE CHANCE EIN HERR DES HIMMELS ZU WERDEN";
	
Teksty[95] ="INTRO";Teksty[104] ="MEGA";Teksty[96] ="ZERSTÖRUNG";Teksty[100] ="ZU HÜÜÜLFE!";Teksty[102] ="COMBO";
Teksty[103] ="EXTRA\u00ADLEBEN";
Teksty[106] ="RACHE IST";Teksty[97] ="BLUTWURST";Teksty[107] ="PERFEKTER";Teksty[108] ="SPRUNG";
Teksty[129] ="$1.99";Teksty[130] ="$4.99";Teksty[131] ="$19.99";
	
Teksty[132] ="MÜNZ VERDOPPLER";
Teksty[133] ="MÜNZEN SIND DOPPELT SO VIEL WERT";
	
Teksty[135] ="NICHT GENUG MÜNZEN";Teksty[136] ="WILLST DU MEHR MÜNZEN KAUFEN?";
Teksty[137] ="Gefällt dir dieses Spiel?";
Teksty[138] ="Wenn ja, dann bewerte uns für weitere kostenlose Updates.";
	
Teksty[139] ="Münzen wurden hinzugefügt!";
Teksty[140] ="Werbung wurde entfernt!";
Teksty[141] ="Glückwunsch, Du besitzt nun einen Münz\u00ADVerdoppler!";
	Teksty[142] ="KOMPLETTES SPIEL KAUFEN";
	
Teksty[148] ="CLOUD\u00ADSPIELSTAND KONFLIKT";
Teksty[149] ="DEIN CLOUD\u00ADSPIELSTAND UNTERSCHEIDET SICH VOM LOKALEN SPIELSTAND";
Teksty[150] ="LOKAL";
Teksty[151] ="CLOUD";
Teksty[152] ="Wirklich lokalen Spielstand verwenden? (Der Cloud\u00ADSpielstand wird überschrieben!)";
Teksty[153] ="Wirklich Cloud\u00ADSpielstand verwenden? (Der lokale Spielstand wird überschrieben!)";
Teksty[154] ="Spielstand erfolgreich aktualisiert!";

Teksty[156] ="ZURÜCKSETZEN LÖSCHT DEINEN FORTSCHRITT UND DIE IN\u00ADAPP\u00ADKÄUFE. DU KANNST AUCH KEINE MÜNZEN ZURÜCKSETZEN!";
Teksty[157] ="Lade lokalen Spielstand";
Teksty[158] ="Lade Cloud\u00ADSpielstand";
	Teksty[159] ="STRECKE";
	}
	
	
	/// <summary>
	/// Spanish table, chosen when Lang is 3. It has the same index layout as the other tables.
	/// </summary>
	void Text_3(){
Teksty[0] ="MONEDAS CONSEGUIDAS";
Teksty[1] ="DRAGON HILLS";
Teksty[5] ="NIVEL";
Teksty[6] ="MEJOR PUNTUACIÓN";
Teksty[7] ="DISTANCIA RECORRIDA";
Teksty[9] ="TOTAL MONEDAS";
Teksty[10] ="CÓMO JUGAR";
Teksty[11] ="MANTÉN PULSADO PARA EXCAVAR";
Teksty[12] ="SUELTA PARA SALTAR DESDE EL SUELO";
Teksty[13] ="VALORA LA APLICACIÓN";
Teksty[14] ="IDIOMA";
Teksty[15] ="BORRAR DATOS";
Teksty[16] ="SE BORRARÁ TODO TU PROGRESO Y NO PODRÁS RECUPERAR LAS MONEDAS";
Teksty[17] ="EQUIPAR";
Teksty[18] ="ELEGIR IDIOMA";
Teksty[19] ="COMPRAR";
Teksty[20] ="¿ESTÁS SEGURO?";
Teksty[21] ="CANCELAR";
Teksty[22] ="¿SEGURO QUE QUIERES SALIR?";
Teksty[23] ="SÍ";
Teksty[24] ="NO";
Teksty[25] ="MONEDAS GRATIS";
Teksty[26] ="CONSEGUIR MONEDAS";
Teksty[29] ="¡ME GUSTA!";
Teksty[28] ="CONSEGUIR";
Teksty[30] ="SÍGUENOS";
Teksty[31] ="SUSCRÍBETE";
Teksty[32] ="PACK PEQUEÑO\n DE MONEDAS";
Teksty[33] ="PACK GRANDE\n DE MONEDAS";
Teksty[34] ="PACK GIGANTE\n DE MONEDAS";
Teksty[35] ="TE DA 6.000 MONEDAS";
Teksty[36] ="TE DA 15.000 MONEDAS";
Teksty[37] ="TE DA 80.000 MONEDAS";

Teksty[39] ="!";Teksty[40] ="OK";

Teksty[45] ="DE UN SOLO USO ";
Teksty[46] ="DESBLOQUEABLE";
	
	Teksty[50] ="MENÚ";Teksty[51] ="CONTINUAR";
	Teksty[52] ="PAUSA";Teksty[53] ="PULSA CONTINUAR CUANDO ESTÉS PREPARADO";
	Teksty[54] ="JEFE";Teksty[55] ="LUCHA";
	Teksty[56] ="ESPADA";Teksty[57] ="MEJORA TU ESPADA PARA REPARTIR MÁS LEÑA ";
	
Teksty[58] ="PROTECCIÓN";Teksty[59] ="MEJORA TU DRAGÓN PARA CONSEGUIR UNA VIDA EXTRA";
	
Teksty[60] ="VIDA EXTRA";Teksty[61] ="APARECE DE FORMA ALEATORIA EN DIFERENTES LUGARES DEL JUEGO";
Teksty[62] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR VIDA EXTRA DURANTE LA PARTIDA";
	
Teksty[63] ="RÁFAGA DE HIELO";Teksty[64] ="EFICAZ CONTRA MÚLTIPLES ENEMIGOS Y LAGOS DE LAVA";
Teksty[65] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR LA RÁFAGA DE HIELO DURANTE LA PARTIDA";
	
Teksty[66] ="LLUVIA DE COMETAS";
Teksty[67] ="USA LA LLUVIA DE COMENTAS PARA ACABAR CON VARIOS ENEMIGOS DE FORMA RÁPIDA Y EFICAZ";
Teksty[68] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR LA LLUVIA DE COMENTAS DURANTE LA PARTIDA";
	
Teksty[69] ="IMÁN PARA EL DINERO";Teksty[70] ="ATRAE TODAS LAS MONEDAS QUE HAY ALREDEDOR DE FORMA FÁCIL Y SENCILLA";
Teksty[71] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR EL IMÁN PARA EL DINERO DURANTE LA PARTIDA";
	
Teksty[72] ="REVIVIR";Teksty[73] ="TE DA UNA SEGUNDA OPORTUNIDAD PARA GANAR";
	
Teksty[74] ="BOMBA DE DINERO";Teksty[75] ="CONVIERTE TODOS LOS OBSTÁCULOS CERCANOS EN MONEDAS";
Teksty[76] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR LA BOMBA DE DINERO DURANTE LA PARTIDA";
	
Teksty[77] ="DRAGÓN NEGRO INMORTAL";
Teksty[78] ="TRANSFÓRMATE EN UN PODEROSO DRAGÓN INMORTAL";
Teksty[79] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR EL DRAGÓN NEGRO INMORTAL DURANTE LA PARTIDA";

Teksty[80] ="SEÑOR DE LOS CIELOS";Teksty[81] ="ESTE DRAGÓN SALVAJE PUEDE SURCAR LOS CIELOS DURANTE MÁS TIEMPO";
Teksty[82] ="AUMENTA LA PROBABILIDAD DE CONSEGUIR EL SEÑOR DE LOS CIELOS DURANTE UNA PARTIDA ";
	
	Teksty[95] ="INTRODUCCIÓN";Teksty[104] ="MEGA";Teksty[96] ="DESTRUCCIÓN";Teksty[100] ="¡UNA AYUDITA!";
	
Teksty[102] ="COMBO";
Teksty[103] ="MÁS VIDA";

Teksty[106] ="DULCE VENGANZA";
	
	Teksty[107] ="PERFECTO";Teksty[108] ="SALTO";
	
	
// Unlike the English table, these prices put the currency sign after the amount and use a comma as
// the decimal mark.
Teksty[129] ="1,99 $";Teksty[130] ="4,99 $";Teksty[131] ="19,99 $";

Teksty[132] ="DOBLAMONEDAS";
Teksty[133] ="DUPLICA TUS MONEDAS PARA SIEMRPE.";

Teksty[135] ="NO TIENES SUFICIENTES MONEDAS";Teksty[136] ="¿QUIERES COMPRAR MÁS?";
Teksty[137] ="¿Te gusta el juego?";
Teksty[138] ="Si es así, valora la aplicación para que podamos ofrecerte actualizaciones gratuitas";
	
Teksty[139] ="Se han añadido monedas";
Teksty[140] ="Se han eliminado los anuncios";
Teksty[141] ="¡Enhorabuena! Acabas de conseguir el Doblamonedas";

Teksty[142] ="COMPRAR JUEGO COMPLETO";
	
	
Teksty[148] ="ERROR AL GUARDAR DESDE LA NUBE";
Teksty[149] ="SE HAN ENCONTRADO DATOS GUARDADOS DIFERENTES A LOS DATOS LOCALES";
Teksty[150] ="LOCAL";
Teksty[151] ="NUBE";
Teksty[152] ="¿Seguro que quieres elegir los datos locales? Se reemplazarán los datos de la nube.";
Teksty[153] =" ¿Seguro que quieres elegir los datos en la nube? Se reemplazarán los datos locales.";
Teksty[154] ="Datos actualizados";

Teksty[156] ="SI REINICIAS LOS DATOS SE BORRARÁ TODO TU PROGRESO, INCLUIDAS LAS COMPRAS DESDE LA APP Y NO PODRÁS RECUPERAR LAS MONEDAS";
Teksty[157] ="Cargar datos locales";
Teksty[158] ="Cargar datos de la nube";
	Teksty[159] ="DISTANCIA";
}
	/// <summary>
	/// French table, chosen when Lang is 4. It is the last language that shares the font texture
	/// with 0 to 3 and that has SacingY set to -50.
	/// </summary>
	void Text_4(){
Teksty[0] ="MONNAIES RAMASSÉES";
Teksty[1] ="DRAGON HILLS";
Teksty[5] ="NIVEAU";
Teksty[6] ="RECORD";
Teksty[7] ="DISTANCE PARCOURUE";
Teksty[9] ="TOTAL DE PIÈCES";
Teksty[10] ="COMMENT JOUER";
Teksty[11] ="APPUYER ET MAINTENIR ENFONCÉ POUR CREUSER PROFOND";
Teksty[12] ="PUIS REL CHER POUR DÉCOLLER DU SOL";
Teksty[13] ="NOTER L'APPLI";
Teksty[14] ="LANGUE";
Teksty[15] ="RÉINITIALISER LES DONNÉES";
Teksty[16] ="LA RÉINITIALISATION SUPPRIMERA VOTRE PROGRESSION ET VOUS PERDREZ VOS PIÈCES";
Teksty[17] ="ÉQUIP";
Teksty[18] ="CHOIX DE LA LANGUE";
Teksty[19] ="ACHETER";
Teksty[20] ="ÊTES-VOUS SÛR ?";
Teksty[21] ="ANNULER";
Teksty[22] ="VOULEZ-VOUS VRAIMENT QUITTER";
Teksty[23] ="OUI";
Teksty[24] ="NON";
Teksty[25] ="PIÈCES GRATUITES";
Teksty[26] ="OBTENIR DES PIÈCES";
Teksty[29] ="AIMEZ-NOUS";
Teksty[28] ="POUR EN RECEVOIR";
Teksty[30] ="SUIVEZ-NOUS";
Teksty[31] ="INSCRIVEZ-VOUS";
Teksty[32] ="PETIT PACK DE PIÈCES";
Teksty[33] ="GRAND PACK DE PIÈCES";
Teksty[34] ="MÉGA PACK DE PIÈCES";
Teksty[35] ="VOUS RECEVEZ 6 000 PIÈCES";
Teksty[36] ="VOUS RECEVEZ 15 000 PIÈCES";
Teksty[37] ="VOUS RECEVEZ 80 000 PIÈCES";

Teksty[39] ="!";
Teksty[40] ="D’ACCORD";

Teksty[45] ="UTILISATION UNIQUE";
Teksty[46] ="DÉVERROUILLABLE";
	
	Teksty[50] ="MENU";Teksty[51] ="CONTINUER";
	Teksty[52] ="SUR PAUSE";
	Teksty[53] ="APPUYEZ SUR CONTINUER QUAND VOUS ÊTES PRÊT";
	Teksty[54] ="COMBAT";Teksty[55] ="DE BOSS";
	
	Teksty[56] ="ÉPÉE";Teksty[57] ="METTEZ VOTRE ÉPÉE À NIVEAU POUR FRAPPER PLUS FORT ";
	
Teksty[58] ="BLINDÉ";Teksty[59] ="METTEZ VOTRE DRAGON À NIVEAU POUR OBTENIR UNE VIE SUPPLÉMENTAIRE";
	
Teksty[60] ="VIE SUPPLÉMENTAIRE";Teksty[61] ="APPARAIT AU HASARD DANS DIFFÉRENTS ENDROITS DU JEU";
Teksty[62] ="AMÉLIORE LES CHANCES D'OBTENIR UNE VIE SUPPLÉMENTAIRE DURANT LA PARTIE";
	
Teksty[63] ="EXPLOSION GLACIALE";Teksty[64] ="VAGUE GLACÉE POUR ÉLIMINER EN MÊME TEMPS PLUSIEURS ENNEMIS ET DES LACS DE LAVE";
Teksty[65] ="AMÉLIORE LES CHANCES D'OBTENIR UNE EXPLOSION GLACIALE DURANT LA PARTIE";
	
Teksty[66] ="PLUIE DE COMÈTES";
Teksty[67] ="UTILISEZ PLUIE DE COMÈTES POUR BATTRE FACILEMENT ET RAPIDEMENT PLUSIEURS ENNEMIS";
Teksty[68] ="AMÉLIORE LES CHANCES D'OBTENIR UNE PLUIE DE COMÈTES DURANT LA PARTIE";

Teksty[69] ="AIMANT À PIÈCES";Teksty[70] ="CE GADGET PRATIQUE ATTIRE TOUTES LES PIÈCES AUX ALENTOURS, FACILEMENT ET SANS EFFORT";
Teksty[71] ="AMÉLIORE LES CHANCES D'OBTENIR UN AIMANT À PIÈCES DURANT LA PARTIE";

Teksty[72] ="RESSUSCITER";Teksty[73] ="VOUS DONNE UNE NOUVELLE CHANCE DE GAGNER";
Teksty[74] ="BOMBE À PIÈCES";
Teksty[75] ="CETTE BOMBE TRANSFORME EN PIÈCES TOUS LES OBSTACLES AUX ALENTOURS";
Teksty[76] ="AMÉLIORE LES CHANCES D'OBTENIR UNE BOMBE À PIÈCES DURANT LA PARTIE";
	
Teksty[77] ="DRAGON NOIR GÉANT";Teksty[78] ="VOUS TRANSFORME EN UN DRAGON PUISSANT ET IMMORTEL";
Teksty[79] ="AMÉLIORE LES CHANCES D'OBTENIR UN DRAGON NOIR DURANT LA PARTIE";
	
Teksty[80] ="SEIGNEUR DES CIEUX";Teksty[81] ="CE DRAGON DÉCHAINÉ PEUT VOLER BEAUCOUP PLUS LONGTEMPS DANS LE CIEL";
Teksty[82] ="AMÉLIORE LES CHANCES D'OBTENIR UN SEIGNEUR DES CIEUX DURANT LA PARTIE";
	
Teksty[95] ="JOUE L’INTRO";Teksty[104] ="MÉGA";Teksty[96] ="DESTRUCTION";Teksty[100] ="AIDEZ-MOI !";Teksty[102] ="COMBO";
Teksty[103] ="NOUVELLE VIE";

	Teksty[106] ="DOUCE";Teksty[97] ="VENGEANCE";Teksty[107] ="SAUT";Teksty[108] ="PARFAIT";

Teksty[129] ="1,99 $";Teksty[130] ="4,99 $";Teksty[131] ="19,99 $";
	
Teksty[132] ="DUPLIQUEUR DE PIÈCES";
Teksty[133] ="TOUTES LES PIÈCES VAUDRONT LE DOUBLE.";
	
Teksty[135] ="PAS ASSEZ DE PIÈCES";Teksty[136] ="VOULEZ-VOUS EN ACHETER ?";
	
Teksty[137] ="Aimez-vous ce jeu ?";
Teksty[138] ="Si oui, veuillez nous noter pour que nous puissions continuer de vous proposer des mises à jour gratuites";
	
Teksty[139] ="Des pièces ont été ajoutées";
Teksty[140] ="Les pubs ont été supprimées";
	
Teksty[141] ="Félicitations ! Vous venez de recevoir un Dupliqueur de pièces";
	Teksty[142] ="ACHETER LE JEU COMPLET";
	
	
Teksty[148] ="PROBLÈME D'ENREGISTREMENT CLOUD";
Teksty[149] ="NOUS AVONS TROUVÉ DES DONNÉES SAUVEGARDÉES SUR UN SERVEUR DIFFÉRENT DES DONNÉES LOCALES.";
Teksty[150] ="LOCAL";
Teksty[151] ="CLOUD";
Teksty[152] ="Êtes-vous sûr de vouloir choisir les données locales ? Les données issues du Cloud seront écrasées.";
Teksty[153] ="Êtes-vous sûr de vouloir choisir les données Cloud ? Les données issues du serveur local seront écrasées.";
Teksty[154] ="Mise à jour des données réussie";

Teksty[156] ="LA RÉINITIALISATION DE VOS DONNÉES SUPPRIMERA TOUTE VOTRE PROGRESSION Y COMPRIS LES ACHATS DANS L'APPLI ET VOUS PERDREZ VOS PIÈCES";
Teksty[157] ="Chargement local";
Teksty[158] ="Chargement Cloud";
	Teksty[159] ="DISTANCE";
	}
	
	/// <summary>
	/// Traditional Chinese table, chosen when Lang is 5. For this language, SetupLanguage loads a
	/// separate font texture instead of the one shared by 0 to 4.
	/// </summary>
	void Text_5(){
Teksty[0] ="搜集到的金幣";
Teksty[1] ="潛龍山丘";
Teksty[5] ="關卡";
Teksty[6] ="記錄";
Teksty[7] ="完成距離";
Teksty[9] ="金幣總額";
Teksty[10] ="玩法";
Teksty[11] ="按住，往下潛";
Teksty[12] ="再放開來，跳出地表";
Teksty[13] ="評分此 APP";
Teksty[14] ="語言";
Teksty[15] ="重設資料";
Teksty[16] ="重設資料會移除所有進度，也不能將金幣復原";
Teksty[17] ="裝備";
Teksty[18] ="選擇語言";
Teksty[19] ="購買";
Teksty[20] ="您確定嗎？";
Teksty[21] ="取消";
Teksty[22] ="您確定要結束嗎？";
Teksty[23] ="是";
Teksty[24] ="否";
Teksty[25] ="免費金幣";
Teksty[26] ="取得金幣";
Teksty[29] ="喜歡我們";
Teksty[28] ="來取得";
Teksty[30] ="關注我們";
Teksty[31] ="訂閱";
Teksty[32] ="小金幣組";
Teksty[33] ="大金幣組";
Teksty[34] ="超大金幣組";
Teksty[35] ="給您 6000 枚金幣";
Teksty[36] ="給您 15000 枚金幣";
Teksty[37] ="給您 80000 枚金幣";

Teksty[39] ="!";
Teksty[40] ="好的";

Teksty[45] ="單獨使用";
Teksty[46] ="可解開使用";

	Teksty[50] ="選單";Teksty[51] ="繼續";
	Teksty[52] ="暫停";Teksty[53] ="準備好時按下繼續";
	Teksty[54] ="頭目";Teksty[55] ="戰鬥";
	Teksty[56] ="劍";Teksty[57] ="將劍升級來加強攻擊力";
	Teksty[58] ="武裝";Teksty[59] ="將龍升級來延長壽命";
	Teksty[60] ="延長壽命";Teksty[61] ="在遊戲內不同的地方隨機出現";
	Teksty[62] ="在遊戲過程中提高延長壽命的頻率";
	Teksty[63] ="冷凍彈";Teksty[64] ="用冷凍波一次對付多組敵人和熔岩湖";
	Teksty[65] ="在遊戲過程中提高得到冷凍彈的頻率";
	Teksty[66] ="流星雨";Teksty[67] ="用流星雨快速有效打敗許多敵人";
	Teksty[68] ="在遊戲過程中提高得到流星雨的頻率";
	Teksty[69] ="吸金磁鐵";Teksty[70] ="這個方便的小道具可以輕易吸走附近的金幣";
	Teksty[71] ="在遊戲過程中提高得到吸金磁鐵的頻率";
	Teksty[72] ="復活";Teksty[73] ="再給一次機會爭取勝利";
	Teksty[74] ="金幣炸彈";Teksty[75] ="這種炸彈會把附近所有的障礙物變成金幣";
	Teksty[76] ="在遊戲過程中提高得到金幣炸彈的頻率";
	Teksty[77] ="黑巨龍";Teksty[78] ="變身雄壯不朽的巨龍";
	Teksty[79] ="在遊戲過程中提高得到黑巨龍的頻率";
	Teksty[80] ="天空之王";Teksty[81] ="這隻野龍可長途飛越天際";
	Teksty[82] ="在遊戲過程中提高得到天空之王的頻率";
	Teksty[95] ="播放遊戲介紹";Teksty[100] ="救命！";Teksty[102] ="連續攻擊";
	Teksty[104] ="大";Teksty[96] ="破壞";Teksty[106] ="甜蜜";Teksty[97] ="復仇";Teksty[103] ="加命";Teksty[107] ="完美";
	Teksty[108] ="跳";
Teksty[129] ="$1.99";Teksty[130] ="$4.99";Teksty[131] ="$19.99";
	
Teksty[132] ="金幣加倍";
Teksty[133] ="所有金幣的價值都會變雙倍。";
	
Teksty[135] ="金幣不足";Teksty[136] ="您想多買一點嗎？";
Teksty[137] ="您喜歡這款遊戲嗎？";
Teksty[138] ="如果喜歡，請替我們評分，我們會繼續免費更新";
	
Teksty[139] ="已新增金幣";
Teksty[140] ="已移除廣告";
	
Teksty[141] ="恭喜！您剛收到「金幣加倍」";
	Teksty[142] ="購買完整版遊戲";
	
	
Teksty[148] ="雲端儲存衝突";
Teksty[149] ="我們發現伺服器中雲端儲存的資料與本機上的不同。";
Teksty[150] ="本機";
Teksty[151] ="雲端";
Teksty[152] ="您確定要選擇本機資料嗎？這會覆寫雲端資料。";
Teksty[153] ="您確定要選擇雲端資料嗎？這會覆寫本機資料。";
Teksty[154] ="已成功更新資料";

Teksty[156] ="重設資料會移除所有進度，包含在 APP 內所購買的東西，也不能將金幣復原";
Teksty[157] ="載入本機";
Teksty[158] ="載入雲端";
	Teksty[159] ="距離";
	
		}
	/// <summary>
	/// Simplified Chinese table, chosen when Lang is 6. SetupLanguage pairs it with its own font
	/// texture and with FONTY[6].
	/// </summary>
	void Text_6(){
Teksty[0] ="收集到的金币";
Teksty[1] ="龙之丘";
Teksty[5] ="等级";
Teksty[6] ="记录";
Teksty[7] ="已达到的距离";
Teksty[9] ="总金币";
Teksty[10] ="游戏说明";
Teksty[11] ="点击并按住以挖得更深";
Teksty[12] ="然后放开从地面跳出";
Teksty[13] ="评价此应用";
Teksty[14] ="语言";
Teksty[15] ="重置数据";
Teksty[16] ="重置您的数据会删除所有保存的进度，并且金币无法恢复";
Teksty[17] ="装备";
Teksty[18] ="选择语言";
Teksty[19] ="购买";
Teksty[20] ="您确定吗？";
Teksty[21] ="取消";
Teksty[22] ="您确定要退出吗";
Teksty[23] ="是";
Teksty[24] ="否";
Teksty[25] ="免费金币";
Teksty[26] ="获取金币";
Teksty[29] ="喜欢我们";
Teksty[28] ="并获取它";
Teksty[30] ="关注我们";
Teksty[31] ="订阅";
Teksty[32] ="小袋\n金币";
Teksty[33] ="大袋\n金币";
Teksty[34] ="特大袋\n金币";
Teksty[35] ="给您 6000 枚金币";
Teksty[36] ="给您 15000 枚金币";
Teksty[37] ="给您 80000 枚金币";

// Uses the full-width exclamation mark, whereas the other tables store the ASCII "!" at this
// index.
Teksty[39] ="！";
Teksty[40] ="好的";

Teksty[45] ="单独使用";
Teksty[46] ="可解锁";

	Teksty[50] ="菜单";Teksty[51] ="继续";
	Teksty[52] ="暂停";Teksty[53] ="准备好请点击继续";
	Teksty[54] ="终极敌人";Teksty[55] ="战斗";
	Teksty[56] ="宝剑";Teksty[57] ="升级您的宝剑来攻击敌人";
	Teksty[58] ="身披装甲";Teksty[59] ="升级您的龙来获取额外生命";
	Teksty[60] ="额外生命";Teksty[61] ="在游戏中的不同地点随机出现";
	Teksty[62] ="提高在游戏中获得额外生命的频率";
	Teksty[63] ="冰冻攻击";Teksty[64] ="使用冰冻波来同时对付多个敌人和岩浆之湖";
	Teksty[65] ="提高在游戏中获得冰冻攻击的频率";
	Teksty[66] ="彗星雨";Teksty[67] ="用彗星雨来迅速有效的解决多个敌人";
	Teksty[68] ="提高在游戏中获得彗星雨的频率";
	Teksty[69] ="金币磁铁";Teksty[70] ="这个道具可以毫不费力的吸来周围的所有金币";
	Teksty[71] ="提高在游戏中获得金币磁铁的频率";
	Teksty[72] ="复活";Teksty[73] ="重新给您一次获胜的机会";
	Teksty[74] ="点金炸弹";Teksty[75] ="这个炸弹能把附近的障碍全部变成金币";
	Teksty[76] ="提高在游戏中获得点金炸弹的频率";
	Teksty[77] ="巨型黑龙";Teksty[78] ="变身成为强大而永生的黑龙";
	Teksty[79] ="提高在游戏中获得巨型黑龙的频率";
	Teksty[80] ="天空之主";Teksty[81] ="这种野生巨龙可以在空中飞的更远";
	Teksty[82] ="提高在游戏中获得天空之主的频率";
	Teksty[95] ="剧情介绍";Teksty[100] ="救命！";
	Teksty[104] ="大型";Teksty[96] ="杀伤";Teksty[106] ="甜蜜的复仇 ";Teksty[97] ="复仇";Teksty[102] ="组合";
	Teksty[103] ="复活";Teksty[107] ="完美";
	Teksty[108] ="跳跃";
// The price slots follow the same 129 to 131 indices as the other tables, here with the currency
// written after the amount.
Teksty[129] ="1.99美元";Teksty[130] ="4.99美元";Teksty[131] ="19.99美元";
	
Teksty[132] ="金币加倍";
Teksty[133] ="所有的金币价值加倍。";
	
Teksty[135] ="金币不足";Teksty[136] ="您需要购买更多金币吗？";
Teksty[137] ="您喜欢这款游戏吗？";
Teksty[138] ="如果喜欢，敬请您前往评价，我们会不断提供免费更新。";
	
Teksty[139] ="金币已添加";
Teksty[140] ="广告已移除";
	
Teksty[141] ="恭喜！您刚刚获得了一次金币加倍";
	Teksty[142] ="购买完整游戏";
	
	
Teksty[148] ="云端存储冲突";
Teksty[149] ="我们在服务器找到与本地数据不同的存档";
Teksty[150] ="本地";
Teksty[151] ="云端";
Teksty[152] ="您确定要选择本地数据吗？云端数据将会被覆盖。";
Teksty[153] ="您确定要选择云端数据吗？本地数据将会被覆盖。";
Teksty[154] ="数据更新成功";

Teksty[156] ="重置数据将会删除您保存的所有进度，包括游戏内购产品。金币也无法恢复。";
Teksty[157] ="载入本地";
Teksty[158] ="载入云端";
	Teksty[159] ="距离";
	
		}
	
}
