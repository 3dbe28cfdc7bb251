// The game's parts that sit on prefabs and scene objects the host already builds: the
// enemies' death body, the dragon's bones, house debris, the thrown rock and tree trunk with
// their impact sounds, the scorch mark's size, the blast's shove, the carts' cargo and the nuke cart,
// the foot soldiers' throws, the captions that follow the action, the princess's call for help, the
// castle's Chinese logo and the terrain's static power-up. Names and times are guesses, as in Scene.
using UnityEngine;

public static partial class Scene
{
	// assets the scene refers to by field (ObiektyManager.KrewSprite, ChoinkaP)
	static GameObject krew, choinka;

	static GameObject Zarejestrowany(string path) { return Resources.Load<GameObject>("Prefab/" + path); }

	// RegisterPrefabs calls it last: it adds to the prefabs registered before it
	static void Czesci()
	{
		// the enemies' death body: flies, stands up where it lands, burns in lava, despawns itself
		GameObject deth = Zarejestrowany("RycerzDeth");
		EnemyDeth ed = Add<EnemyDeth>(deth);
		ed.Anim = Add<Animation>(deth);
		ed.obiek = Obj("Sprajt", deth.transform);
		Add<MeshRenderer>(ed.obiek);
		ed.AudioStuk = Clip("Stuk");
		ed.Krzyk = Clips("Krzyk", 3);

		// the dragon's bones (Kulka.AnimZabity) and the blood stain they may leave
		for (int i = 0; i < 3; i++) Add<Kosc>(Zarejestrowany("Kosc" + i)).pac = Clip("Kosc");
		krew = Effect(Engine.NewAsset("KrewSprite"), "P");

		// house debris: one of its pieces shows, tinted; it despawns itself
		GameObject cz = Zarejestrowany("CZ_dom");
		CzesciD cd = Add<CzesciD>(cz);
		cd.Sprity = new tk2dSprite[3];
		for (int i = 0; i < 3; i++) cd.Sprity[i] = Add<tk2dSprite>(Obj("Czesc" + i, cz.transform));
		Add<CollisionSound>(cz).Dzwieki = new[] { "Wood1", "Wood2" };

		// the thrown rock (Kamien) and tree trunk (TrigerDragon on a tree) smash what they fly into
		GameObject kamien = Zarejestrowany("KamienFiz");
		Kamienie(kamien, true);
		Add<CollisionSound>(kamien).Dzwieki = new[] { "derbis1", "derbis2" };
		choinka = Engine.NewAsset("ChoinkaP");
		choinka.layer = Pieces;
		Rb(choinka, Gravity, false);
		Box(choinka, 10, 40, false);
		Kamienie(choinka, false);

		// the scorch mark, sized by Master.SizePlamka; the blast that shoves bodies up and away
		GameObject plamka = Zarejestrowany("Plamka");
		Add<SizeOfPlamka>(plamka).Spritee = Add<tk2dSprite>(plamka);
		GameObject bomba = Zarejestrowany("Bomba");
		Rb(bomba, 0, true);
		Circle(bomba, 100, true);
		Add<TrigerBombaFiz>(bomba);

		// carts leave debris; the nuke cart blows up too (Teren.WozSpamer picks one of the two)
		Ladunek(Zarejestrowany("Woz"), false);
		Ladunek(Woz(Asset("WozNuke"), false), true);

		// foot soldiers: the knight throws his spear as the dragon comes, the archer shoots arrows,
		// from their attack clips' events (Przekaznik on the animated child)
		Piechota("Rycerz", "Wlucznia", "Atak", "Atack");
		Piechota("Tarczownik", "", null);	// the shield bearer throws nothing
		Piechota("Lucznik", "Strzala", "AtakLucznik", "Atack", "Atack_GdyStoi");
		GameObject strzala = Asset("Strzala");
		Rb(strzala, 0, true);
		Box(strzala, 30, 2, true);
		Add<Wlucznia>(strzala).WluczniaAnim = Effect(Engine.NewAsset("StrzalaAnim"), "P").transform;
		Add<Strzala>(strzala);
		Prefabs.AddRange(new[] { "WozNuke", "Lucznik" });
		Pooled.AddRange(new[] { "WozNuke", "Lucznik" });

		// the intro's princess calls for help (IntManager plays her "Help")
		Zdarzenie(Zarejestrowany("PrincesAnim").GetComponent<Animator>().events, "Help", 0.5f, "HelpNappis");

		// the castle's logo, swapped for the Chinese one in those languages
		GameObject zamek = Zarejestrowany("Zamek0");
		GameObject logo = Obj("Logo", zamek.transform, 1120, 220);
		Add<MeshRenderer>(logo);
		Add<LogoChin>(logo);
		zamek.GetComponent<Teren>().Logo = logo.transform;
		Add<MeshRenderer>(Asset("LogoT_P"));
		Add<MeshRenderer>(Asset("LogoS_P"));

		// a static magnet power-up along each stretch of terrain (with the magnet upgrade)
		Add<PowerUpSpamSt>(Obj("PowerUpSpamSt", Zarejestrowany("Teren").transform, Length * 0.7f, 80));
	}

	// Build calls it: the scene's fields and captions these parts use
	static void CzesciSceny(Master m, IntManager im, ObiektyManager om)
	{
		om.KrewSprite = krew.transform;
		om.ChoinkaP = choinka.transform;
		Add<WyswietlGui>(m.ObjKomboKill.gameObject);
		Add<WyswietlGui>(m.BonusDestrNapis.gameObject).NieNaSmoku = true;
		Add<WyswietlGui>(m.BonusRevanNapis.gameObject).NieNaSmoku = true;
		im.NapisPrincess = Add<Gui_cr>(Off(Label("NapisPrincess", m.AnchorCenter, "HELP ME!").gameObject));
	}

	// a thrown piece (Stone) with the trigger that smashes houses on its way (TrigerDragon)
	static void Kamienie(GameObject go, bool kamien)
	{
		Add<MeshRenderer>(go);
		GameObject trig = Obj("TrigerDragon", go.transform);
		Circle(trig, 8, true);
		Stone s = Add<Stone>(go);
		s.TrigSkr = Add<TrigerDragon>(trig);
		s.Kamien = kamien;
	}

	static void Ladunek(GameObject woz, bool nuke)
	{
		WozZCzyms w = Add<WozZCzyms>(woz);
		w.CarSkr = woz.GetComponentInChildren<Car_>();
		w.Nuke = nuke;
	}

	// a foot soldier's thrown weapon (Wrog.Nabuj) and the clip states whose event throws it
	static void Piechota(string nazwa, string nabuj, string metoda, params string[] stany)
	{
		Wrog w = Zarejestrowany(nazwa).GetComponent<Wrog>();
		w.NabujNazwa = nabuj;
		Add<Przekaznik>(w.Anim.gameObject).WrogSkr = w;
		foreach (string s in stany) Zdarzenie(w.Anim.events, s, 0.3f, metoda);
	}
}
