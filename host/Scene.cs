// Builds in code what the game's main scene and its Resources prefabs hold, as the scripts need
// them: the scene objects with the game's own components, and the prefabs the scripts load by
// path. Art and sound are left to Resources' blank placeholders. RegisterPrefabs runs once,
// before Build: ObiektyManager.Awake loads prefabs, and a path loaded before it is registered
// stays blank.
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using MeltaRa.Effects.Trails;

public static partial class Scene
{
	// layers the scripts compare or mask with; Pieces is the host's own for loose pieces that fly
	public const int Ground = 8, Pieces = 9, HeadDive = 10, Body = 11, HeadFly = 12, Lodz = 13, Enemy = 14, Blast = 24, Collector = 26, Lava = 30;
	const int GroundMask = 1 << Ground;
	// ground top is at local y 0 of a castle or segment; a castle or segment is this long
	const float Length = 2000f;
	// a guess: the project's gravity settings are not part of the project
	const float Gravity = 50f;

	// prefabs the host's spawn command may place (loaded as "Prefab/" + name); the pooled ones
	// (Pooled) rely on OnSpawned, so they are spawned through PoolManager.Pools["P"]
	public static readonly List<string> Prefabs = new List<string> { "Teren", "Coin", "Cpack1", "Lawa", "Kolce", "Rycerz", "PowerUp", "KonRyc_B", "Woz",
		"Glaz", "Wlucznia", "Domek", "Kamien" };
	public static readonly List<string> Pooled = new List<string> { "Rycerz", "PowerUp", "KonRyc_B", "Woz", "Glaz", "Wlucznia" };

	// assets the scene refers to by field, not by path
	static GameObject kulka, audioObj, puff, chmura;

	static readonly List<GameObject> roots = new List<GameObject>();

	// ================================================================ helpers

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	// a scene root, kept inactive until Activate so that Awake finds its fields set
	static GameObject Root(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Obj(name, null, x, y, z);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	static void Activate()
	{
		foreach (GameObject go in roots) go.SetActive(true);
		roots.Clear();
	}

	// a prefab registered under Prefab/<path>
	static GameObject Asset(string path)
	{
		GameObject go = Engine.NewAsset(path);
		Resources.Add("Prefab/" + path, go);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// an animation clip's event, as the clip asset holds it: at time s into the state (Animator) or
	// clip (Animation; "" the default clip), SendMessage(method[, parameter]). The clips are not
	// part of the project: every time here is a guess, like the prefabs' other values.
	static void Zdarzenie(List<AnimationEvent> events, string state, float time, string method, string parameter = "")
	{
		events.Add(new AnimationEvent { state = state, time = time, functionName = method, parameter = parameter });
	}

	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel l = Add<UILabel>(Obj(name, parent));
		l.text = text;
		return l;
	}

	// a label whose text is ObiektyManager.Teksty[id] in the chosen language
	static UILabel Tekst(string name, Transform parent, int id)
	{
		UILabel l = Label(name, parent);
		FontSetup f = Add<FontSetup>(l.gameObject);
		f.Label = l;
		f.id = id;
		return l;
	}

	static UISprite Sprajt(string name, Transform parent) { return Add<UISprite>(Obj(name, parent)); }

	// a bar or ring drawn as far as its fillAmount
	static UISprite Filled(UISprite s) { s.type = UISprite.Type.Filled; return s; }

	static Btn_Id BtnId(string name, Transform parent, int id, float x = 0)
	{
		Btn_Id b = Add<Btn_Id>(Obj(name, parent, x));
		b.Id = id;
		return b;
	}

	static Rigidbody2D Rb(GameObject go, float gravity, bool kinematic)
	{
		Rigidbody2D rb = Add<Rigidbody2D>(go);
		rb.gravityScale = gravity;
		rb.isKinematic = kinematic;
		return rb;
	}

	static BoxCollider2D Box(GameObject go, float w, float h, bool trigger, float cx = 0, float cy = 0)
	{
		BoxCollider2D c = Add<BoxCollider2D>(go);
		c.size = new Vector2(w, h);
		c.center = new Vector2(cx, cy);
		c.isTrigger = trigger;
		return c;
	}

	static CircleCollider2D Circle(GameObject go, float r, bool trigger)
	{
		CircleCollider2D c = Add<CircleCollider2D>(go);
		c.radius = r;
		c.isTrigger = trigger;
		return c;
	}

	static ParticleSystem Particles(string name, Transform parent) { return Add<ParticleSystem>(Obj(name, parent)); }

	static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Audio/" + name); }

	static AudioClip[] Clips(string name, int n)
	{
		AudioClip[] c = new AudioClip[n];
		for (int i = 0; i < n; i++) c[i] = Clip(name + i);
		return c;
	}

	static string[] Names(string name, int n)
	{
		string[] s = new string[n];
		for (int i = 0; i < n; i++) s[i] = name + i;
		return s;
	}

	// n colours, apart from each other and from another set's (od)
	static Color[] Kolory(int n, int od = 0)
	{
		Color[] c = new Color[n];
		for (int i = 0; i < n; i++) c[i] = new Color(0.3f + 0.05f * i, 0.6f - 0.05f * od, 0.9f - 0.05f * i);
		return c;
	}

	// ground the dragon digs in: layer 8, top at local y 0, a little longer than the piece, deep
	// enough that a long dive stays in it (the oxygen runs out first), and that a dragon a mine or
	// lava knocks back, whose lift underground then comes slowly, stays in it: thrown back at 300 it
	// sinks some 40000 before its air runs out, thrown back at 1000 some 120000
	static void Ziemia(Transform parent)
	{
		GameObject g = Obj("Ziemia", parent, Length / 2, -100000);
		g.layer = Ground;
		Box(g, Length + 40, 200000, false);
	}

	// ================================================================ the main scene

	public static void Build()
	{
		// managers, in the order they wake (Activate)
		DataCR dataCr = Add<DataCR>(Root("DataCR"));

		ObiektyManager om = Add<ObiektyManager>(Root("ObiektyManager"));
		om.FONTY = new UIFont[7];
		om.F_Material = new Material[7];
		for (int i = 0; i < 7; i++) { om.FONTY[i] = new UIFont { name = "Font" + i }; om.F_Material[i] = new Material("Font" + i); }
		om.Partikle_puff = puff.transform;

		AudioKontener ak = Add<AudioKontener>(Root("AudioKontener"));
		ak.IceChrup = Clips("IceChrup", 4);
		ak.SnowHit = Clips("SnowHit", 3);
		ak.SnowImpact = Clip("SnowImpact");
		ak.PrincesArack = Names("Princes/Atak", 3);
		ak.RykSmoka = Names("Ryk", 2);
		ak.Destruct = Names("Destruct", 2);
		ak.AAA = Names("AAA", 2);
		ak.TarczownikAtak = Names("Tarczownik", 2);
		ak.ChargeA = Names("Charge", 2);
		ak.KsPlacz = Names("Cry/Placz", 3);
		ak.Criters = Names("Criter", 3);
		ak.LudekLapie = Names("Lapie", 2);

		GameObject amGo = Root("AudioManager");
		AudioManager am = Add<AudioManager>(amGo);
		am.MusicSource = Add<AudioSource>(amGo);
		am.Prefab = audioObj;

		PlayerManager pm = Add<PlayerManager>(Root("PlayerManager"));
		pm.DataCrSkr = dataCr;

		GameObject masterGo = Root("Master", 280, 18);
		Master m = Add<Master>(masterGo);
		IntManager im = Add<IntManager>(Root("IntManager"));
		m.intManagerSkr = im;
		m.AchivSkr = Add<Achiv>(Root("Achiv"));
		Add<Android>(Root("Android"));
		Add<EasyTouch>(Root("EasyTouch"));
		m.SinglePlayer = kulka;
		m.CelKam = Root("CelKam").transform;
		m.Plany = new Transform[] { Root("Plany0").transform };
		m.Brazowy = new Color(0.55f, 0.35f, 0.17f);
		m.World0_Zamek = new[] { "Zamek0", "Zamek1", "Zamek2" };
		m.World1_Zamek = new[] { "Zamek3", "Zamek4", "Zamek5" };
		m.World2_Zamek = new[] { "Zamek6", "Zamek7", "Zamek8" };
		m.World0_BazaLoop = Names("W0_B_Z0_L", 4);
		m.World1_BazaLoop = Names("W1_B_Z0_L", 4);
		m.World2_BazaLoop = Names("W2_B_Z0_L", 4);
		TrescSceny(m, om, ak);

		// cameras: Camera_T moves the root; Kam is the 2D camera, Kam2 the background one
		GameObject camRoot = Root("Camera_T", 280, 18, -600);
		Camera_T ct = Add<Camera_T>(camRoot);
		GameObject kamGo = Obj("Kam", camRoot.transform);
		kamGo.tag = "MainCamera";
		ct.Kam = Add<Camera>(kamGo);
		ct.Kam.orthographicSize = 180;
		ct.Kam.cullingMask = ~(1 << 5);
		m.Kamera2d = ct.Kam;
		m.CamAudioListener = Add<AudioListener>(kamGo);
		GameObject kam2Go = Obj("Kam2", camRoot.transform, 0, 0, -140);
		ct.Kam2 = Add<Camera>(kam2Go);
		ct.Kam2.orthographic = false;
		ct.LayerCelWidzi = GroundMask;
		im.KameraWint = Off(Obj("KameraWint", camRoot.transform));
		GradientBackground gb = Add<GradientBackground>(kam2Go);
		gb.NieboGrad_0 = Kolory(4, 0); gb.NieboGrad_1 = Kolory(4, 1); gb.NieboGrad_2 = Kolory(4, 2); gb.NieboGrad_3 = Kolory(4, 3);
		gb.NieboGrad_4 = Kolory(4, 4); gb.NieboGrad_5 = Kolory(4, 5); gb.NieboGrad_6 = Kolory(4, 6); gb.NieboGrad_7 = Kolory(4, 7);
		gb.NieboGrad_8 = Kolory(4, 8); gb.NieboGrad_9 = Kolory(4, 9); gb.NieboGrad_10 = Kolory(4, 10);
		gb.Plan1_Fill = Kolory(11);
		// the scenery's tints per sky: clouds (ChmKolor), the castle (BuilColor), the far plane (ColorTest)
		gb.KolChmury = Kolory(11, 1); gb.KolBuilds = Kolory(11, 2); gb.KolOkien = Kolory(11, 3); gb.KolGlow = Kolory(11, 4);
		gb.KolorPlan_Ost = Kolory(11, 5);

		// world pieces the menus move
		GameObject plan = Root("ZEstawPlanOst", -1502, 66, 60);
		im.ZEstawPlanOst = plan.transform;
		ColorTest planKolor = Add<ColorTest>(plan);
		planKolor.Rodzaj = 3;
		Add<MeshRenderer>(plan).materials = new[] { new Material("PlanOst") };
		im.KoniecPlanOst = Obj("KoniecPlanOst", plan.transform, -2000).transform;
		TerStart ts = Add<TerStart>(Root("TerStart"));
		ts.Ksiezniczka = Obj("Ksiezniczka", ts.transform);

		// one cloud layer with its own pool (pool "P" is destroyed and made again)
		SpawnPool chmury = Add<SpawnPool>(Root("PoolChmury"));
		chmury.poolName = "Chmury";
		GameObject nieboGo = Root("Niebo", 0, 150, 80);
		GameObject koniecChmur = Obj("KoniecChmur", nieboGo.transform, -600);
		Niebo niebo = Add<Niebo>(nieboGo);
		niebo.PoolName = "Chmury";
		niebo.KoniecChmur = koniecChmur.transform;
		niebo.Chmury = new[] { chmura.transform };
		m.Nieba = new[] { niebo };

		// NGUI: the GUI camera and its anchors, at pixel scale
		GameObject ui = Root("UI Root");
		ui.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject kamGui = Obj("KameraGui", ui.transform);
		m.KameraGui = Add<Camera>(kamGui);
		m.KameraGui.orthographicSize = 1;
		m.KameraGui.cullingMask = (1 << 5) | (1 << 4);
		Transform gui = kamGui.transform;
		m.AnchorTopLeft = Obj("AnchorTopLeft", gui, -640, 360).transform;
		m.AnchorTopRight = Obj("AnchorTopRight", gui, 640, 360).transform;
		m.AnchorTopCenter = Obj("AnchorTopCenter", gui, 0, 360).transform;
		m.AnchorCenter = Obj("AnchorCenter", gui).transform;
		m.AnchorRight = Obj("AnchorRight", gui, 640).transform;
		m.AnchorLeft = Obj("AnchorLeft", gui, -640).transform;

		// HUD: life and oxygen top left, coins and distance top centre, totals and pause top right
		GameObject topL = Obj("TopLinGame", m.AnchorTopLeft);
		im.TopLinGame = topL.transform;
		pm.LifeSprite = Filled(Sprajt("LifeSprite", topL.transform));
		m.PrelTlen = Filled(Sprajt("PrelTlen", topL.transform));
		Off(m.PrelTlen.gameObject);
		GameObject topIn = Obj("TopInGame", m.AnchorTopCenter);
		im.TopInGame = topIn.transform;
		GameObject coinsIn = Obj("CoinsInGame", topIn.transform);
		im.CoinsInGame = coinsIn.transform;
		pm.CoinLabelInGame = Label("LabelCoins", coinsIn.transform, "0");
		m.VelLabel = Label("LabelDistance", topIn.transform, "0");
		m.DystLabel = Label("LabelSpeed", topIn.transform, "0");
		GameObject total = Obj("TotalCoinsObj", m.AnchorTopRight);
		im.TotalCoinsObj = total.transform;
		pm.TotalCoinLabel = Label("LabelTotalCoins", total.transform, "0");
		im.ButtonPauza = Add<BtnPauza>(Obj("BtnPauza", m.AnchorTopRight)).transform;
		pm.FlagaObj = Obj("Flaga", m.AnchorTopRight).transform;
		pm.LewelExpLabel = Label("LabelLevel", pm.FlagaObj, "1");
		GameObject lang = Obj("BtnLanguage", m.AnchorTopRight);
		BtnLanguage bl = Add<BtnLanguage>(lang);
		bl.Flagi = new GameObject[7];
		for (int i = 0; i < 7; i++) bl.Flagi[i] = Obj("Flaga" + i, lang.transform);
		Tekst("LabelLanguage", lang.transform, 14);

		// centre: the curtain, windows, banners, combo captions and the tower's pages
		im.Zaslepka = Sprajt("Zaslepka", m.AnchorCenter);
		m.OknoSkr = Add<Okna>(Obj("Okna", m.AnchorCenter));
		GameObject tabGo = Obj("TabliceInfo", m.AnchorCenter);
		TabliceInfo tab = Add<TabliceInfo>(tabGo);
		tab.Tablica = Off(Obj("Tablica", tabGo.transform));
		tab.Napis1 = Label("Napis1", tab.Tablica.transform);
		tab.Napis2 = Label("Napis2", tab.Tablica.transform);
		m.TabliceSkr = tab;
		GameObject kombo = Off(Obj("KomboKill", m.AnchorCenter));
		m.ObjKomboKill = kombo.transform;
		m.KomboLabel = Label("LabelCombo", kombo.transform);
		m.IleMamDoOgniaLabel = Label("LabelFire", kombo.transform);
		m.BonusDestrNapis = Off(Obj("BonusDestr", m.AnchorCenter)).transform;
		m.DestrNumberLebel = Label("LabelDestruction", m.BonusDestrNapis);
		m.BonusRevanNapis = Off(Obj("BonusRevan", m.AnchorCenter)).transform;
		GameObject tower = Obj("InTower", m.AnchorCenter);
		Add<KamPoz>(tower);
		im.InTower = tower.transform;
		im.RamaOkna = Obj("RamaOkna", tower.transform).transform;
		im.StronyWwiezy = Obj("StronyWwiezy", tower.transform).transform;
		CzesciSceny(m, im, om);

		Activate();
	}

	// a CoinKont with n coins in an arc (terrain coins and the Cpack prefabs)
	static void Monety(GameObject kont, int n)
	{
		CoinKont ck = Add<CoinKont>(kont);
		for (int i = 0; i < n; i++)
		{
			float x = (i - (n - 1) / 2f) * 25;
			Coin(Obj("Coin" + i, kont.transform, x, 10 - x * x / 1000)).CoinKontSkr = ck;
		}
	}

	static CoinSet Coin(GameObject go)
	{
		Circle(go, 8, true);
		Add<MeshRenderer>(go);
		CoinSet c = Add<CoinSet>(go);
		c.Anim = Add<tk2dSpriteAnimator>(go);
		return c;
	}

	// ================================================================ prefabs

	public static void RegisterPrefabs()
	{
		// the project's layer collision matrix: the dragon's body (its root switches between the two
		// head layers) digs through the ground and passes through the enemies, the loose pieces
		// and the sheep (25, eaten by its triggers);
		// the rest touches (rests on the ground, and the ground triggers of riders hear it)
		foreach (int glowa in new[] { HeadDive, HeadFly })
			foreach (int l in new[] { Ground, Enemy, Pieces, 25 }) Physics2D.IgnoreLayerCollision(glowa, l, true);
		foreach (int l in new[] { HeadDive, HeadFly, Ground, Enemy }) Physics2D.IgnoreLayerCollision(Lodz, l, true);

		// pools: "P" for the world, "GUI" for screen pop-ups; Pools.Destroy("P") takes both
		GameObject poolP = Asset("Pool_P");
		Add<SpawnPool>(poolP).poolName = "P";
		Add<SpawnPool>(Obj("GUI", poolP.transform)).poolName = "GUI";

		// assets the scene refers to by field
		audioObj = Engine.NewAsset("AudioObj");
		Add<AudioSource>(audioObj).playOnAwake = false;
		puff = Effect(Engine.NewAsset("Partikle_puff"), "P");
		chmura = Engine.NewAsset("Chmura");
		Add<ChmKolor>(chmura).Sprajty = new[] { Add<tk2dSprite>(chmura) };

		// the player and its power-up forms
		GameObject wagon = Wagon();
		kulka = Smok(Engine.NewAsset("Kulka"), wagon, 0);
		Smok(Asset("Kulka_2"), wagon, 2);
		Smok(Asset("Kulka_3"), wagon, 3);
		Princess();

		// pieces thrown with a velocity (rigidbody2D dereferenced by the spawner), before the
		// soldiers, whose RycerzDeth field holds one of them; all but the bones despawn themselves
		foreach (string d in new[] { "RycerzDeth", "Kosc0", "Kosc1", "Kosc2", "CZ_dom" }) Debris(Asset(d), d.StartsWith("Kosc"));

		// castles (Master.KtoryZamek) and what they spawn
		GameObject zamek = Zamek();
		for (int i = 0; i < 9; i++) Resources.Add("Prefab/Zamek" + i, zamek);
		// what a terrain scene adds (placed by the spawn command; Teren.Start moves it to the end
		// of the chain): a stretch of terrain with a row of coins
		Monety(Obj("Monety", Odcinek(Asset("Teren")).transform, Length * 0.4f, 10), 6);
		Piechur(Asset("Rycerz"), 3);
		Piechur(Asset("Tarczownik"), 5);
		Piechur(Asset("Lucznik"), 6);
		Bossowie();
		// a plain cart (terrain WozSpamer)
		Woz(Asset("Woz"), false);

		// coins
		Coin(Asset("Coin"));
		GameObject lata = Asset("CoinLata");
		lata.layer = Pieces;
		Rb(lata, Gravity, false);
		Circle(lata, 5, false);
		Add<CoinPhysics>(lata);
		foreach (string c in new[] { "Cpack0", "Cpack1", "Cpack2", "Cpack3" }) Monety(Asset(c), 5);

		// power-ups and blasts
		Bonus();
		Bomba("BombaFroz", "F");
		Bomba("BombaNuke", "Untagged");
		Add<TrigerGold>(Bomba("BombaGold", "Untagged"));
		GameObject meteor = Asset("Meteor");
		meteor.layer = Blast;
		Rb(meteor, 0, true);
		Circle(meteor, 15, true);
		Add<Rocket>(meteor);
		DoPuli(meteor, "P", 3, 4);

		// hazards (host spawn command; a terrain scene would hold them)
		GameObject lawa = Asset("Lawa");
		lawa.layer = Lava;
		Box(lawa, 200, 40, true);
		Add<Killer>(lawa).lawa = true;
		GameObject kolce = Asset("Kolce");
		Box(kolce, 40, 20, true);
		Add<Kolce>(kolce);
		// a thrown stone and a spear (pool P; who throws them does it from animation events)
		GameObject glaz = Asset("Glaz");
		Rb(glaz, 0, true);
		Circle(glaz, 8, true);
		Add<Zabijacz>(glaz).IamStone = true;
		GameObject wlucznia = Asset("Wlucznia");
		Rb(wlucznia, 0, true);
		Box(wlucznia, 30, 4, true);
		Add<Wlucznia>(wlucznia).WluczniaAnim = Engine.NewAsset("WluczniaAnim").transform;

		// terrain the dragon smashes: a house (layer 23, tag Domek) and a rock (Kamien)
		GameObject domek = Asset("Domek");
		domek.layer = 23;
		domek.tag = "Domek";
		Box(domek, 40, 40, true, 0, 20);
		GameObject kamien = Asset("Kamien");
		Box(kamien, 30, 30, true, 0, 15);
		Add<Kamien>(kamien).DoWylaczenia = Obj("Sprajt", kamien.transform);
		Debris(Asset("KamienFiz"), false);

		// effects: blank but returned to their pool, so pools do not grow
		foreach (string e in new[] { "PartDSmal", "PartDym", "PExplo", "PExplo2", "Partikle1", "Partikle2", "PExploOwca",
			"ExploBlack", "Plamka", "GKrew", "BSpBig", "Bomba", "Zloto", "StPartGuiSmall" }) Effect(Asset(e), "P");
		Popup();
		Filled(Add<UISprite>(Asset("PrelMin")));
		Tresc();

		// screens
		Okienka();
		Przyciski();
		Sklep();
		Wyniki();
		GameObject revive = Asset("ReviveBtn");
		ReviveBtn rb = Add<ReviveBtn>(revive);
		rb.Serce = Obj("Serce", revive.transform).transform;
		rb.prel = Filled(Sprajt("Prel", revive.transform));
		Czesci();
		RegisterSpamery();
	}

	static GameObject Effect(GameObject go, string pool) { DoPuli(go, pool, 1, 1); return go; }

	// Prefab/Bonus_1, Master.Score's "+N" over the place of a kill (pool GUI); its animation's end
	// event (Koniec) sends it back to the pool
	static void Popup()
	{
		GameObject b = Asset("Bonus_1");
		Bonus__ bo = Add<Bonus__>(b);
		bo.Anim = Add<Animation>(b);
		Zdarzenie(bo.Anim.events, "", 1f, "Koniec");
		bo.Text = Label("LabelBonus", b.transform);
		bo.Konterer = Obj("Konterer", b.transform).transform;
		bo.CoinMotio = Effect(Engine.NewAsset("CoinMotio"), "GUI").transform;
	}

	static void DoPuli(GameObject go, string pool, float min, float max)
	{
		Zabij z = Add<Zabij>(go);
		z.NamePool = pool;
		z.TimeDoZabiciaMin = min;
		z.TimeDoZabiciaMax = max;
	}

	static void Debris(GameObject go, bool zabij = true)
	{
		go.layer = Pieces;
		Rb(go, Gravity, false);
		Box(go, 10, 10, false);
		if (zabij) DoPuli(go, "P", 2, 3);
	}

	// ---------------------------------------------------------------- the dragon

	// one tail segment (Kulka.Wagon): a layer-11 trigger that kills, collects and attacks, two
	// levels down, where a rope (Lina) looks up the segment it touched
	static GameObject Wagon()
	{
		GameObject w = Engine.NewAsset("KulaOgon");
		GameObject kont = Obj("Kontener", w.transform);
		GameObject kol = Obj("Kolider", kont.transform);
		kol.layer = Body;
		GameObject spr = Obj("SprajktKont", kont.transform);
		GameObject siedz = Obj("SiedzDlaKsiezni", kont.transform, 0, 8);
		GameObject cien = Obj("Cien", w.transform);
		// the armour of upgrade levels 1 to 5 (Pancerz shows one)
		GameObject pancerz = Obj("KontPancerz", spr.transform);
		for (int i = 1; i <= 5; i++) Off(Obj("Pancerz" + i, pancerz.transform));
		Rb(w, 0, true);
		Circle(kol, 8, true);
		KulaOgon k = Add<KulaOgon>(w);
		k.KontPancerz = pancerz.transform;
		k.Kontener = kont.transform;
		k.SprajktKont = spr.transform;
		k.SiedzDlaKsiezni = siedz.transform;
		k.Cien = cien.transform;
		return w;
	}

	static T Smuga<T>(string name, Transform parent, bool audio) where T : Component
	{
		GameObject go = Obj(name, parent);
		if (audio) Add<AudioSource>(go);
		return Add<T>(go);
	}

	static GameObject Smok(GameObject root, GameObject wagon, int rodzaj)
	{
		root.layer = HeadFly;
		Transform t = root.transform;
		GameObject srodek = Obj("Srodek", t);
		GameObject glowa = Obj("Glowa", srodek.transform, 8);
		GameObject trig = Obj("TrigerDragon", glowa.transform);
		trig.layer = Body;
		GameObject zbieracz = Obj("ZbieraczMonet", t);
		zbieracz.layer = Collector;
		GameObject wings = Obj("Skrzydla", t);
		Rb(root, Gravity, false);
		Circle(root, 10, false);
		Add<AudioSource>(root);
		Circle(trig, 12, true);
		Circle(zbieracz, 25, true);
		Add<ZbieraczMonet>(zbieracz);

		Add<Pancerz>(root);
		Kulka k = Add<Kulka>(root);
		k.RodzajSmoka = rodzaj;
		// the face: 0 calm, 1 attacking
		k.MinySkr = Add<Miny>(glowa);
		k.MinySkr.Twarze = new[] { Obj("Twarz0", glowa.transform), Off(Obj("Twarz1", glowa.transform)) };
		k.TrigerDragonSkr = Add<TrigerDragon>(trig);
		k.Srodek = srodek.transform;
		k.Glowa = glowa.transform;
		k.Czujka16 = Obj("Czujka16", glowa.transform).transform;
		k.OwcaWMordzie = Off(Obj("OwcaWMordzie", glowa.transform));
		k.PartHit = Particles("PartHit", t);
		k.PartEmiter = Particles("PartEmiter", t);
		k.PartikleGround = Particles("PartikleGround", t);
		k.Trail__ = Smuga<Trail>("Trail", t, false);
		k.TrailGrrr = Smuga<SmokeTrail>("TrailGrrr", t, true);
		k.TrailGrrrOgien = Smuga<SmokeTrail>("TrailGrrrOgien", t, true);
		k.Trail__Dym = Smuga<SmokeTrail>("TrailDym", t, false);
		k.myWings = wings.transform;
		k.AnimWings = Add<Animator>(wings);
		k.IleWagonow = 6;
		k.Wagon = new GameObject[] { wagon, wagon, wagon, wagon, wagon, wagon };
		k.Opoznienie = 0.05f;
		k.GdzieKsiezniczka = 1;
		k.whatIsGround = GroundMask;
		k.Layer16 = 1 << 16;
		k.RadiiusKol = 10;
		return root;
	}

	// Prefab/PrincesAnim: rides on tail segment 1, stands at the castle, cheers on the results page
	static void Princess()
	{
		GameObject p = Asset("PrincesAnim");
		Add<Animator>(p);
		Box(p, 10, 20, false).enabled = false;
		Princes pr = Add<Princes>(p);
		pr.enabled = false;
		pr.LayerGround = GroundMask;
	}

	// ---------------------------------------------------------------- castle and enemies

	// the castle (Master.KtoryZamek): start of the menu and of a run, and the boss base
	static GameObject Zamek()
	{
		GameObject z = Engine.NewAsset("Zamek");
		Transform t = z.transform;
		Teren te = Odcinek(z);
		te.Okno = Obj("Okno", t, 1120, 65).transform;
		te.Rozw = Off(Obj("Rozw", t, 1120, 65));
		te.PriincesKont = Obj("PriincesKont", t, 1120, 45).transform;
		te.EndBieg = Obj("EndBieg", t, 920, 45).transform;
		te.WykrNL = Off(Obj("WykrNL", t, Length));
		Add<Wykr_NewL>(te.WykrNL);
		te.WykrBaza = Off(Obj("WykrBaza", t, 200));
		Add<Wykryw_Baza>(te.WykrBaza).TerenSkr = te;
		te.CarBoss = Obj("CarBoss", t, 1700, 0).transform;
		// the tower, tinted to the sky: walls, windows and their glow
		BuilColor wieza = Add<BuilColor>(Obj("Wieza", t, 1120, 100));
		wieza.SprajtyBuild = new[] { Add<tk2dSprite>(Obj("Mury", wieza.transform)) };
		wieza.SprajtyOkno = new[] { Add<tk2dSprite>(Obj("OknaWiezy", wieza.transform)) };
		wieza.SprajtyGlow = new[] { Add<tk2dSprite>(Obj("Blask", wieza.transform)) };

		// the intro's thief: a cart that stops at KonecThief; its rider walks to the tower door
		GameObject box = Off(Obj("WozThief", t, 1300));
		Kon kon = Konik(Obj("Kon", box.transform));
		Car_ car = Wozek(kon);
		Transform kontRyc = Obj("KontRyc", kon.transform, 0, 20).transform;
		GameObject thief = Obj("Zlodziej", kontRyc);
		Wrog w = Add<Wrog>(thief);
		w.Rig = Rb(thief, 0, true);
		w.Anim = Add<Animator>(Obj("Anim", thief.transform));
		RunKonThief r = Add<RunKonThief>(Obj("Run", box.transform));
		r.KonSkr = kon;
		r.CarSkr = car;
		r.WrogThief = w;
		r.KontRyc = kontRyc;
		r.KonecThief = Obj("KonecThief", t, 1450).transform;
		r.KontSkarb = Off(Obj("KontSkarb", t, 1200, 10)).transform;
		r.KontSkarbR = Off(Obj("KontSkarbR", t, 1120, 10)).transform;
		r.DoorOpen = Off(Obj("DoorOpen", t, 1120, 10));
		r.PartHeart = Particles("PartHeart", te.PriincesKont);
		r.Smiechy = Clips("Smiech", 2);
		te.WozThief = r;
		return z;
	}

	// a stretch of terrain (Teren): ground, its end, middle and plane, and a knight spawner
	static Teren Odcinek(GameObject root)
	{
		Transform t = root.transform;
		Teren te = Add<Teren>(root);
		Ziemia(t);
		te.Koniec = Obj("Koniec", t, Length).transform;
		te.Srodek = Obj("Srodek", t, Length / 2).transform;
		GameObject plan0 = Obj("Plan0", t);
		te.Plan0 = plan0.transform;
		te.KoniecPlanu0 = Obj("KoniecPlanu0", plan0.transform, Length).transform;
		te.SpamerRycerz = Obj("SpamerRycerz", t, 1500, 10).transform;
		Spamery(te);
		return te;
	}

	// a horse (Kon) that moves its root, with its own body on the ground (Car_ toggles only its
	// hit box)
	static Kon Konik(GameObject go)
	{
		go.layer = Enemy;
		Rb(go, Gravity, false);
		Box(go, 60, 20, false, 0, 10);
		Kon k = Add<Kon>(go);
		k.KonAudio = Add<AudioSource>(go);
		k.Sprajt = Add<MeshRenderer>(Obj("Sprajt", go.transform));
		k.Anim = Add<Animator>(Obj("Anim", go.transform));
		k.PodlozeMAska = GroundMask;
		return k;
	}

	// the cart's body (Car_) with its health bar (Prel), a child of the horse
	static Car_ Wozek(Kon kon)
	{
		GameObject go = Obj("Car", kon.transform, 0, 20);
		go.layer = Enemy;
		Box(go, 60, 40, true);
		Car_ c = Add<Car_>(go);
		c.KonSkr = kon;
		c.PrelSkr = Add<Prel>(Off(Obj("Prel", kon.transform, 0, 60)));
		return c;
	}

	// a cart enemy; Car_ despawns its parent, the pooled root
	static GameObject Woz(GameObject root, bool boss)
	{
		Kon kon = Konik(root);
		Car_ c = Wozek(kon);
		c.Boss = boss;
		c.PartKont = c.transform;
		GameObject run = Obj("Run", root.transform);
		RigSpawnSetup rs = Add<RigSpawnSetup>(run);
		if (!boss)
		{
			Run_ r = Add<Run_>(run);
			r.KonSkr = kon;
			r.CarSkr = c;
			r.RigSpawnSetupSkr = rs;
			return root;
		}
		Run_Boss rb = Add<Run_Boss>(run);
		rb.KonSkr = kon;
		rb.CarSkr = c;
		rb.RigSpawnSetupSkr = rs;
		rb.Ground = GroundMask;
		return root;
	}

	// a foot soldier (Wrog); AkcjaState is the state its detector starts: 3 spear throw, then 4 run;
	// 5 shield, 6 archer
	static void Piechur(GameObject r, int akcja)
	{
		r.layer = Enemy;
		GameObject anim = Obj("Anim", r.transform);
		GameObject trzymak = Obj("Trzymak", anim.transform, 5, 20);
		GameObject wykr = Obj("Wykrywacz", r.transform);
		Rigidbody2D rb = Rb(r, Gravity, false);
		Box(r, 20, 40, false, 0, 20);
		Wrog w = Add<Wrog>(r);
		w.Rig = rb;
		w.Anim = Add<Animator>(anim);
		w.Trzymak = trzymak.transform;
		w.WluczniaKont = trzymak.transform;
		w.RycerzDeth = Resources.Load<GameObject>("Prefab/RycerzDeth").transform;
		w.SKiled = Clips("Killed", 2);
		w.PodlozeMAska = GroundMask;
		w.whatIsGround = GroundMask;
		Wykrywacz d = Add<Wykrywacz>(wykr);
		d.WrogSkr = w;
		d.AkcjaState = akcja;
		w.WykrSkr = d;
	}

	// ---------------------------------------------------------------- power-ups

	static void Bonus()
	{
		GameObject p = Asset("PowerUp");
		Rb(p, 0, true);
		Circle(p, 15, true);
		PowerUp pu = Add<PowerUp>(p);
		pu.SpeedY = 50;
		pu.GroundLayer = GroundMask;
		pu.Partikle = Particles("Partikle", p.transform);
		pu.Kolory = Kolory(7);
		pu.Paczki = new GameObject[7];
		for (int i = 0; i < 7; i++) pu.Paczki[i] = Obj("Paczka" + i, p.transform);
	}

	// a blast (Bobma) that grows to Master.BSkala: layer 24 kills or hurts enemies, tag F freezes;
	// a body of its own, as a trigger touches static colliders (lava) only through one
	static GameObject Bomba(string name, string tag)
	{
		GameObject b = Asset(name);
		b.layer = Blast;
		b.tag = tag;
		Rb(b, 0, true);
		Circle(b, 0.5f, true);
		Bobma bo = Add<Bobma>(b);
		bo.KolorSprite = Add<tk2dSprite>(b);
		return b;
	}

	// ---------------------------------------------------------------- screens

	static void Okienka()
	{
		GameObject pauza = Asset("PauzaWindow");
		Tekst("LabelPaused", pauza.transform, 52);
		Tekst("LabelReady", pauza.transform, 53);
		Tekst("Label", Add<BtnContinue>(Obj("BtnContinue", pauza.transform)).transform, 51);
		Tekst("Label", Add<Btn_MenuZgry>(Obj("BtnMenuZgry", pauza.transform)).transform, 50);

		GameObject tut = Asset("TutWindow");
		Tekst("LabelHowTo", tut.transform, 10);
		Tekst("LabelHold", tut.transform, 11);
		Tekst("LabelRelease", tut.transform, 12);
		Tekst("Label", Add<BtnContinue>(Obj("BtnContinue", tut.transform)).transform, 51);
	}

	// the main page's buttons (right) and the page to its left (swipe right on the main page)
	static void Przyciski()
	{
		GameObject r = Asset("MenuBtnKontR");
		BtnId("BtnPlay", r.transform, 7);
		BtnId("BtnShop", r.transform, 3, 2);
		BtnId("BtnMore", r.transform, -1, 4);
		GameObject l = Asset("MenuBtnKontL");
		BtnId("BtnBack", l.transform, 0);
		Tekst("Label", BtnId("BtnIntro", l.transform, -3, 2).transform, 95);
	}

	struct Item { public int id, title, opis, opisUp, lewel; public bool single, equip, upEquip; }

	static void Sklep()
	{
		GameObject s = Asset("Store");
		Transform t = s.transform;
		Store st = Add<Store>(s);

		st.OrginRight = Obj("OrginRight", t).transform;
		st.BtnR = Obj("BtnR", st.OrginRight, 400).transform;
		BtnId("BtnStoreResults", st.BtnR, 2);
		st.ButonR = Add<BtnNext>(Obj("BtnNextR", st.BtnR, 0, -2));
		st.ButonR.Sprajt = Add<UISprite>(st.ButonR.gameObject);
		st.OrginLeft = Obj("OrginLeft", t).transform;
		st.BtnL = Obj("BtnL", st.OrginLeft, -400).transform;
		BtnId("BtnStoreExit", st.BtnL, 5);
		st.ButonL = Add<BtnNext>(Obj("BtnNextL", st.BtnL, 0, -2));
		st.ButonL.Sprajt = Add<UISprite>(st.ButonL.gameObject);
		st.ButonL.Lewa = true;

		// the shared detail panel every card draws on
		GameObject tab = Obj("Tablice", t);
		st.Tablice = tab;
		Transform p = tab.transform;
		st.Title = Tekst("Title", p, 1);
		st.Opis = Tekst("Opis", p, 1);
		st.RodzajLabel = Tekst("RodzajLabel", p, 46);
		st.IloscLabel = Label("LabelCount", p);
		// the required level is shown on the lock and the price on the buy button, which
		// ItemStore.WylaczWszystko hides (it leaves the two labels themselves alone)
		st.Klodka = Obj("Klodka", p);
		st.JakiLewelExpWymag = Label("LabelRequiredLevel", st.Klodka.transform);
		st.UpgradeObj = Obj("UpgradeObj", p);
		st.UpgradePrel = new GameObject[5];
		for (int i = 0; i < 5; i++) st.UpgradePrel[i] = Obj("Upgrade" + i, st.UpgradeObj.transform);
		st.Fistaszki = new[] { Obj("Fistaszek0", p), Obj("Fistaszek1", p) };
		st.BtnBuy = Obj("BtnBuy", p);
		st.BtnbtnBuySkr = Add<btnBuy>(st.BtnBuy);
		st.PriceLabel = Label("PriceLabel", st.BtnBuy.transform, "0");
		st.DostepneBuyBtn = Obj("DostepneBuy", st.BtnBuy.transform);
		st.BtnEquip = Obj("BtnEquip", p);
		st.BtnEquipSkr = Add<btn_Equip>(st.BtnEquip);
		Tekst("LabelEquip", st.BtnEquip.transform, 17);
		st.DostepneWKat = new List<UILabel> { Label("LabelAvailable", p) };
		Add<UISprite>(Obj("BtnCoinDubbler", p)).gameObject.AddComponent<btnCoinDubbler>();
		Add<UISprite>(Obj("BtnRemoveAds", p)).gameObject.AddComponent<btnRemovAdds>();

		// one page of cards, 500 apart (the game's category tabs are NGUI toggles, not scripts)
		GameObject pod = Obj("Podstrony", t);
		st.Podstrony = pod;
		GameObject page = Obj("Strona0", pod.transform);
		Strona strona = Add<Strona>(page);
		st.StonySkr = new List<Strona> { strona };
		Item[] items =
		{
			new Item { id = 1, title = 56, opis = 57, opisUp = 57, lewel = 1 },	// sword: UgradeItems[1]
			new Item { id = 0, title = 58, opis = 59, opisUp = 59, lewel = 1 },	// armour: UgradeItems[0], lives
			new Item { id = 3, title = 60, opis = 61, opisUp = 62, lewel = 1 },	// extra life power-up
			new Item { id = 4, title = 69, opis = 70, opisUp = 71, lewel = 1 },	// magnet
			new Item { id = 5, title = 63, opis = 64, opisUp = 65, lewel = 2 },	// freeze blast
			new Item { id = 6, title = 66, opis = 67, opisUp = 68, lewel = 2 },	// comet shower
			new Item { id = 7, title = 77, opis = 78, opisUp = 79, lewel = 3 },	// giant black dragon
			new Item { id = 8, title = 74, opis = 75, opisUp = 76, lewel = 3 },	// coin bomb
			new Item { id = 9, title = 80, opis = 81, opisUp = 82, lewel = 4 },	// lord of the skies
			new Item { id = 0, title = 72, opis = 73, opisUp = 73, lewel = 1, single = true },	// revive: SingleUseItems[0]
			// no text names an equip item, so unused caption words stand in; nothing reads what is equipped
			new Item { id = 0, title = 96, opis = 102, opisUp = 102, lewel = 1, equip = true },	// EquipItems[0]
			new Item { id = 1, title = 107, opis = 108, opisUp = 108, lewel = 1, equip = true },	// EquipItems[1]
			new Item { id = 0, title = 104, opis = 103, opisUp = 103, lewel = 1, upEquip = true },	// UpgradeEquipItem[0]
		};
		for (int i = 0; i < items.Length; i++)
		{
			GameObject card = Obj("Karta" + i, page.transform, i * 500);
			if (i > 0) card.SetActive(false);
			ItemStore it = Add<ItemStore>(card);
			it.id = items[i].id;
			it.TitleId = items[i].title;
			it.Opis_ = items[i].opis;
			it.Opis_po_Upgr = items[i].opisUp;
			it.WymagLewelExp = items[i].lewel;
			it.SingleUseItem = items[i].single;
			it.EquipItem = items[i].equip;
			it.UpgradeEquipItem = items[i].upEquip;
			it.UgradeItem = !items[i].single && !it.EquipItem && !it.UpgradeEquipItem;
			it.RodzajId = items[i].single ? 45 : 46;
			it.Price = it.PriceAndr = it.EquipItem ? 200 : 500;
			it.PriceUpgrade = it.PriceUpgradeAndr = i < 2 ? new[] { 300, 1000, 3000, 6000, 10000 } : new[] { 200, 600, 1500, 3000, 6000 };
			strona.ItemsSkr.Add(it);
		}
	}

	// the results page (IntManager.End_2 and KoniecZycia)
	static void Wyniki()
	{
		GameObject e = Asset("End");
		Transform t = e.transform;
		End en = Add<End>(e);
		en.OrginRight = Obj("OrginRight", t).transform;
		en.Btn_R = Obj("Btn_R", en.OrginRight, 400).transform;
		BtnId("BtnEndStore", en.Btn_R, 1);
		en.OrginLeft = Obj("OrginLeft", t).transform;
		en.Btn_L = Obj("Btn_L", en.OrginLeft, -400).transform;
		BtnId("BtnEndExit", en.Btn_L, 5);
		en.KontPrinc = Obj("KontPrinc", t).transform;

		GameObject nal = Obj("Naliczanie", t);
		en.NaliczanieObj = nal.transform;
		Add<AudioSource>(nal);
		Transform n = nal.transform;
		Tekst("LabelCoinsCollected", n, 0);
		Tekst("LabelDistanceAchieved", n, 7);
		en.CoinLabel = Label("LabelEndCoins", n, "0");
		Add<AudioSource>(en.CoinLabel.gameObject);
		en.DystanceLabel = Label("LabelEndDistance", n, "0");
		en.RecordCoinOpis = Tekst("LabelCoinRecord", n, 6);
		en.CoinRecLabel = Label("LabelCoinRecordValue", n, "0");
		en.RecordDystOpis = Tekst("LabelDistanceRecord", n, 6);
		en.DystRecLabel = Label("LabelDistanceRecordValue", n, "0");
		en.WKolkoObj = Obj("WKolko", n).transform;
		en.ZBokuObj = Obj("ZBoku", n).transform;
		en.PrelTlo = Sprajt("PrelTlo", n);
		en.Prel = Filled(Sprajt("Prel", en.PrelTlo.transform));
		en.KoronaStart = Obj("KoronaStart", n, -224.4f, -10).transform;
		en.KoronaEnd = Obj("KoronaEnd", n, 225, -10).transform;
		en.KoronaRot = Off(Obj("KoronaRot", n)).transform;
		en.Korona = Sprajt("Korona", n);
		Off(en.Korona.gameObject);
		en.KoronaPart = Particles("KoronaPart", n);
		en.Obracacz = Obj("Obracacz", n).transform;
		en.Obracacz2 = Obj("Obracacz2", n).transform;
	}
}
