// What the terrain scenes hold and no script spawns: water with its
// boats and their wrecks, the cannon, the ice structure, the snow prop, the small monster, the
// castle tower's trigger, the lava ball, the revive's lightning, the warning markers and the
// swinging decorations, with the small helpers that sit on them. Sizes, times and names are
// guesses, as in Scene.
using UnityEngine;
using MeltaRa.Effects.Trails;

public static partial class Scene
{
	const int Water = 19;

	// assets the scene refers to by field (Master.PartikleSnow, Master.Lawa, ObiektyManager.Partikle_blood)
	static GameObject snieg, kulaLawy, krewPotwora;

	// RegisterPrefabs calls it, after the dragons, the castle and the princess
	static void Tresc()
	{
		snieg = Effect(Engine.NewAsset("PartikleSnow"), "P");
		krewPotwora = Effect(Engine.NewAsset("Partikle_blood"), "P");
		Lodzie();
		Dzialo();
		Lod();
		Stworek();
		Ogien();
		Znaki();

		// the drill: a layer-1 trigger ahead of each dragon's head; a boat it leaves while the
		// dragon has just been under ground is drilled through (Ludka)
		foreach (GameObject smok in new[] { kulka, Zarejestrowany("Kulka_2"), Zarejestrowany("Kulka_3") })
		{
			GameObject w = Obj("Wiertlo", smok.transform.Find("Srodek/Glowa"), 12);
			w.layer = 1;
			Circle(w, 6, true);
		}

		// the castle's tower: with rescued princes on board the camera turns to it
		GameObject gw = Obj("GdyWieza", Zarejestrowany("Zamek0").transform.Find("Wieza"), 0, 20);
		Box(gw, 200, 240, true);
		Add<GdyWieza>(gw);

		// the princess's face follows her clips: calm, calling for help, crying, cheering
		GameObject pr = Zarejestrowany("PrincesAnim");
		Twarz tw = Add<Twarz>(pr);
		tw.UstaZestaw = new[] { Obj("Usta0", pr.transform), Obj("Usta1", pr.transform), Obj("Usta2", pr.transform) };
		tw.OczyZestaw = new[] { Obj("Oczy0", pr.transform), Obj("Oczy1", pr.transform) };
		Animator an = pr.GetComponent<Animator>();
		Zdarzenie(an.events, "Stoi", 0, "MinaUsta", "0");
		Zdarzenie(an.events, "Stoi", 0, "MinaOczy", "0");
		Zdarzenie(an.events, "Help", 0.1f, "MinaUsta", "1");
		Zdarzenie(an.events, "Deth1", 0.1f, "MinaOczy", "1");
		Zdarzenie(an.events, "Stoi2", 0.1f, "MinaUsta", "2");

		Prefabs.AddRange(new[] { "Woda", "Armata", "Lud", "Punkty", "Potwor", "LawaKula", "GuiPunkt", "Woring", "Bujak", "BujakT" });
	}

	// Build calls it: the scene's fields these objects use
	static void TrescSceny(Master m, ObiektyManager om, AudioKontener ak)
	{
		m.PartikleSnow = snieg.transform;
		m.Lawa = kulaLawy.transform;
		om.Partikle_blood = krewPotwora.transform;
		om.CoinPhysics = Zarejestrowany("CoinLata").transform;
		ak.PotworGinie = "PotworGinie";
		ak.Deth = Names("Deth", 4);
	}

	// ---------------------------------------------------------------- water and boats

	// Woda: a lake, a layer-19 trigger with its surface (Poziom) at the root, level with the ground
	// and 40 deep into it, that splashes and floats what falls in; it spawns a boat at each point
	// by the player's level: an archer boat (SamperArm) from level 3, a pirate boat (SamperLucz)
	// from level 5, else a plain one
	static void Lodzie()
	{
		GameObject w = Asset("Woda");
		w.layer = Water;
		Box(w, 600, 40, true, 0, -20);
		Add<MeshRenderer>(w);
		Woda wo = Add<Woda>(w);
		wo.Poziom = Obj("Poziom", w.transform).transform;
		wo.SamperLucz = new[] { Obj("SamperLucz", w.transform, -100).transform };
		wo.SamperArm = new[] { Obj("SamperArm", w.transform, 150).transform };
		GameObject plusk = Effect(Asset("Plusk"), "P");
		tk2dSpriteAnimator pa = Add<tk2dSpriteAnimator>(plusk);
		Add<PlayAnim>(plusk).Anim = pa;

		Lodka("Ludka_0");

		// the archer boat: pooled archers (Prefab/Lucznik) on its two seats
		GameObject arm = Lodka("Ludka_Arm0");
		Armia a = Add<Armia>(arm);
		a.Ludka = true;
		a.Srodek = Obj("Srodek", arm.transform, 0, 8).transform;
		a.Konterey = new[] { Obj("Siedzisko0", arm.transform, -20, 8).transform, Obj("Siedzisko1", arm.transform, 20, 8).transform };
		arm.GetComponent<Ludka>().ArmiaSkr = a;

		// the pirate boat: two pirates on deck, whose arrows (Prefab/Strzala, the foot archers') its
		// looping clip shoots (AtakLucznik); the stand-in plays a clip once, so its events are laid
		// out over half a minute
		GameObject lucz = Lodka("Ludka_Lucz_0");
		Ludka lu = lucz.GetComponent<Ludka>();
		for (int i = 0; i < 2; i++)
		{
			GameObject p = Obj("Pirat" + i, lucz.transform, i * 36 - 18, 8);
			p.layer = Enemy;
			Box(p, 16, 28, true, 0, 14);
			Pirat pi = Add<Pirat>(p);
			pi.Anim = Add<Animator>(p);
			pi.LudkaSkr = lu;
			SetHair h = Add<SetHair>(p);
			h.Wlosy = new[] { Add<tk2dSprite>(Obj("Wlosy0", p.transform, 0, 26)), Add<tk2dSprite>(Obj("Wlosy1", p.transform, 0, 26)) };
			h.Kolory = Kolory(3);
			lu.Ludki.Add(p.transform);
			lu.LudkiAnim.Add(pi.Anim);
		}
		Animation klip = Add<Animation>(lucz);
		klip.AddClip(null, "w");
		Add<AnimStart>(lucz).Anim = klip;
		for (float t = 2; t < 30; t += 3)
		{
			Zdarzenie(klip.events, "w", t, "AtakLucznik", "0");
			Zdarzenie(klip.events, "w", t + 0.4f, "AtakLucznik", "1");
		}

		// the wreck a boat leaves: hull, bow and stern thrown up, sounding where they land
		foreach (string c in new[] { "CZ_Ludka", "CZ_LudkaP", "CZ_LudkaK" })
		{
			GameObject cz = Asset(c);
			Debris(cz);
			Add<CollisionSound>(cz).Dzwieki = new[] { "Wood1", "Wood2" };
		}
	}

	// a boat (pool P) that floats at the height it was spawned: a solid hull on the surface, on a
	// layer of the host's that the dragon passes through (to drill it from below) and the host's flat
	// lake bed too (a terrain scene's lake is a dip in the ground)
	static GameObject Lodka(string name)
	{
		GameObject l = Asset(name);
		l.layer = Lodz;
		Rb(l, Gravity, false);
		Box(l, 80, 16, false);
		Add<MeshRenderer>(l);
		Add<Ludka>(l);
		return l;
	}

	// ---------------------------------------------------------------- the cannon

	// Armata fires a ball to its left at the dragon coming from there; its barrel's clip
	// (Dzialo_Bum) rolls it back with a sound of its own
	static void Dzialo()
	{
		GameObject ar = Asset("Armata");
		Add<MeshRenderer>(ar);
		GameObject lufa = Obj("Lufa", ar.transform, 0, 10);
		Armata a = Add<Armata>(ar);
		a.Anim = Add<Animator>(lufa);
		a.Wyrzutnia = Obj("Wyrzutnia", lufa.transform, -25, 0).transform;
		Add<AudioSource>(lufa).playOnAwake = false;
		Add<SoundAnim>(lufa).Klipy = Clips("ArmataLufa", 2);
		Zdarzenie(a.Anim.events, "Dzialo_Bum", 0.3f, "PlaySound");

		// the ball: it hurts the dragon it hits (Zabijacz) and spins as it flies
		GameObject ball = Asset("PociskArm");
		Rb(ball, 5, false);
		Circle(ball, 6, true);
		Zabijacz z = Add<Zabijacz>(ball);
		z.IamStone = true;
		z.MojKolor = new Color(0.4f, 0.4f, 0.4f);
		Add<Sword>(ball).speed = 720;
		DoPuli(ball, "P", 3, 3);
	}

	// ---------------------------------------------------------------- ice and snow

	// Lud: an ice block (solid, with a trigger around it) under a roof of ice parts (Budowla);
	// touched by the dragon it bursts into pieces and the roof falls
	static void Lod()
	{
		GameObject kawalek = Engine.NewAsset("KawalekLodu");
		Debris(kawalek);

		GameObject root = Asset("Lud");
		Budowla b = Add<Budowla>(root);
		GameObject bryla = Obj("Bryla", root.transform);
		Add<MeshRenderer>(bryla);
		Add<PolygonCollider2D>(bryla).points = new[] { new Vector2(-30, 0), new Vector2(30, 0), new Vector2(20, 80), new Vector2(-20, 80) };
		Box(bryla, 80, 100, true, 0, 45);
		Lud l = Add<Lud>(bryla);
		l.BudowlaSkr = b;
		l.DoSpamowania = kawalek.transform;
		l.Poz = new[] { Obj("Poz0", bryla.transform, -15, 20).transform, Obj("Poz1", bryla.transform, 15, 20).transform, Obj("Poz2", bryla.transform, 0, 60).transform };
		b.Czesci = new Rigidbody2D[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject c = Obj("Czesc" + i, root.transform, i * 30 - 30, 85);
			Add<MeshRenderer>(c);
			b.Czesci[i] = Rb(c, Gravity, true);
			Box(c, 30, 10, false);
		}

		// the snow prop: a drift at rest (asleep) that bursts into snow at the dragon's touch
		GameObject pk = Asset("Punkty");
		Rb(pk, Gravity, false);
		Box(pk, 30, 20, true, 0, 10);
		Add<Punkty>(pk);
		Add<Aslep>(pk);
	}

	// the small monster, in one of its looks, squashed by the dragon
	static void Stworek()
	{
		GameObject po = Asset("Potwor");
		Box(po, 24, 24, true, 0, 12);
		Add<Potwor>(po);
		GameObject[] wyglad = { Obj("Wyglad0", po.transform), Obj("Wyglad1", po.transform) };
		foreach (GameObject g in wyglad) Add<MeshRenderer>(g);
		Add<Losowanie>(po).Obiekty = wyglad;
	}

	// ---------------------------------------------------------------- lava ball and lightning

	// the lava ball: Lawa moves high over the dragon and the ball rolls on the ground under it,
	// its trail burning when it comes close; it burns what it touches (layer 30), the dragon
	// for half a life
	static void Ogien()
	{
		kulaLawy = Asset("LawaKula");
		GameObject l = Obj("Lawa", kulaLawy.transform);
		Lawa la = Add<Lawa>(l);
		la.LayerTrasa = GroundMask;
		GameObject kula = Obj("KulaLawowa", kulaLawy.transform);
		kula.layer = Lava;
		Add<MeshRenderer>(kula);
		Circle(kula, 15, true);
		Killer k = Add<Killer>(kula);
		k.lawa = true;
		k.MalaLawa = true;
		k.Moc = 0.25f;
		Add<Rot>(kula).Speed = -180;
		la.KulaLawowa = kula.transform;
		la.TrailLAwa = Smuga<SmoothTrail>("Trail", kula.transform, false);
		la.KoniecRaycasta = Obj("KoniecRaycasta", kulaLawy.transform).transform;

		// Master.Odrodzenie's lightning, its flash played as it appears
		Add<MeshRenderer>(Blysk(Asset("Blyskawica")));
	}

	static GameObject Blysk(GameObject go)
	{
		Animation a = Add<Animation>(go);
		a.AddClip(null, "w");
		Add<AnimStart>(go).Anim = a;
		return go;
	}

	// ---------------------------------------------------------------- markers and decorations

	static void Znaki()
	{
		// the exclamation mark: GuiPunkt keeps one (pool GUI) on screen over its place; Woring
		// holds one above itself
		GameObject wy = Blysk(Asset("Wykrzyknik"));
		wy.layer = 5;
		Add<UISprite>(wy);
		Add<GuiPunkt>(Asset("GuiPunkt"));
		GameObject wr = Asset("Woring");
		GameObject znak = Obj("Wykrzyknik", wr.transform);
		Add<MeshRenderer>(znak);
		Add<Woring>(wr).Wykrzyki = znak.transform;

		// a swinging decoration, and one that whirls round when something flies into it
		GameObject bu = Asset("Bujak");
		Add<MeshRenderer>(bu);
		Bujak b = Add<Bujak>(bu);
		b.MinAngle = -15;
		b.MaxAngle = 15;
		b.speed = 1.5f;
		GameObject bt = Asset("BujakT");
		Add<MeshRenderer>(bt);
		Box(bt, 20, 60, true, 0, 30);
		Add<BujakT>(bt);
	}
}
