// Teren's own spawners on the host's stretch, and what they load by path: the sheep (Food), the
// bird and its rider (Ptak) with the shot it drops, the archer cart (Armia, AtakZaloga), the
// carriage (Car, Demage) and the prince its kill frees (Ksiaze on a tail segment's saddle), with
// the rope (Lina) that takes him off. The dragons get the collector (Zbieracz) that draws them to
// sheep and birds. Sizes, speeds and places are guesses, like the other prefabs' values.
using UnityEngine;

public static partial class Scene
{
	// every spawner of a stretch; Teren.Spamowanie decides by level and counts what each brings
	static void Spamery(Teren te)
	{
		Transform t = te.transform;
		te.OwcaSpamer = Obj("OwcaSpamer", t, 600, 10).transform;
		te.WozSpamer = Obj("WozSpamer", t, 800, 10).transform;
		te.KonRyc1Spam = Obj("KonRyc1Spam", t, 900, 10).transform;
		te.WozLucz = Obj("WozLucz", t, 1000, 10).transform;
		te.TarczownikSpamer = Obj("TarczownikSpamer", t, 1100, 10).transform;
		te.CarSpamer = Obj("CarSpamer", t, 1200, 10).transform;
		te.LucznikSpamer = Obj("LucznikSpamer", t, 1300, 10).transform;
		te.PtakiSpamer = Obj("PtakiSpamer", t, 1700, 120).transform;
	}

	static void RegisterSpamery()
	{
		Owca();
		Ptaki();
		Armia a = Add<Armia>(Woz(Asset("WozLucz"), false));
		WozLucznikow(a);
		Karoca();
		Ksiaze ks = KsiazeNaSmoku();
		// the dragons: a saddle on each tail segment, the prince to seat there, and the collector
		KulaOgon segment = kulka.GetComponent<Kulka>().Wagon[0].GetComponent<KulaOgon>();
		segment.Siodlo = true;
		segment.Zaczep = Obj("Zaczep", segment.Kontener, 0, 6).transform;
		foreach (GameObject smok in new[] { kulka, Resources.Load<GameObject>("Prefab/Kulka_2"), Resources.Load<GameObject>("Prefab/Kulka_3") })
		{
			smok.GetComponent<Kulka>().KsiazeNaSmoku = ks.transform;
			// its own body, so that what it touches is not also the dragon's own contact
			GameObject z = Obj("Zbieracz", smok.transform);
			z.layer = 2;
			Rb(z, 0, true);
			Circle(z, 60, true);
			Add<Zbieracz>(z);
		}
		GameObject lina = Asset("Lina");
		Box(lina, 6, 400, true);
		Add<Lina>(lina);
		Prefabs.AddRange(new[] { "Owca", "Ptak", "WozLucz", "Car_1", "Lina" });
		Pooled.AddRange(new[] { "Owca", "Ptak", "WozLucz", "Car_1" });
	}

	// Prefab/Owca: grazes, flees from the dragon, freezes in a freeze blast, burns in lava
	static void Owca()
	{
		GameObject o = Asset("Owca");
		o.layer = 25;	// Kulka and Zbieracz eat layer 25
		Rb(o, Gravity, false);
		Box(o, 20, 14, false, 0, 7);
		Food f = Add<Food>(o);
		f.Anim = Add<Animation>(Obj("Anim", o.transform));
		f.Ice = Off(Obj("Ice", o.transform));
		f.Speed = 200;
		f.PodlozeMAska = GroundMask;
	}

	// Prefab/Ptak: a bird and its rider hovering over the ground; its detector sets it flying
	// ahead of the dragon, and the rider drops shots (Prefab/PocikKula)
	static void Ptaki()
	{
		GameObject p = Asset("Ptak");
		p.layer = 31;	// Kulka and Zbieracz go for layer 31
		Transform t = p.transform;
		Rb(p, 0, true);
		Circle(p, 15, true);
		Ptak pt = Add<Ptak>(p);
		pt.trans = t;
		pt.GroundLayer = GroundMask;
		pt.DlugoscMin = 80;
		pt.DlugoscMax = 160;
		pt.MojKolor = new Color(0.5f, 0.5f, 0.5f);
		pt.AnimPtak = Add<Animation>(Obj("Ptak", t));
		pt.AnimLudek = Add<Animation>(Obj("Ludek", t, 0, 12));
		pt.Lufa = Obj("Lufa", t, 5, 5).transform;
		pt.Ice = new[] { Off(Obj("Ice0", t)), Off(Obj("Ice1", t)) };
		GameObject wykr = Obj("Wykrywacz", t);
		Add<Wykrywacz>(wykr).PtakSkr = pt;
		pt.Wykrywacz = wykr.transform;

		// the shot falls and leaves a mine on the ground that hurts the dragon, or goes up in a blast
		GameObject kula = Asset("PocikKula");
		Rb(kula, Gravity, false);
		Circle(kula, 5, true);
		Add<PociskKula>(kula);
		GameObject mina = Asset("Mina");
		Rb(mina, 0, true);
		Circle(mina, 6, true);
		Add<Zabijacz>(mina).IamStone = true;
		DoPuli(mina, "P", 6, 8);
		Effect(Asset("Expl"), "P");
	}

	// Prefab/WozLucz: a cart with seats of pooled archers (Armia) that shoot when the dragon is near
	static void WozLucznikow(Armia a)
	{
		Transform car = a.GetComponentInChildren<Car_>().transform;
		a.Konterey = new[] { Obj("Siedzenie0", car, -15, 25).transform, Obj("Siedzenie1", car, 15, 25).transform };
		a.Srodek = Obj("Srodek", car, 0, 10).transform;
		AtakZaloga z = Add<AtakZaloga>(a.gameObject);
		z.ArmiaSkr = a;
		z.CarSkr = car.GetComponent<Car_>();
	}

	// Prefab/Car_1: the carriage, driven off by its detector; blasts break its parts off (Demage)
	// and its kill throws the pieces (Prefab/Skr_...) and frees the prince
	static void Karoca()
	{
		GameObject c = Asset("Car_1");
		c.layer = Enemy;
		Transform t = c.transform;
		Rb(c, Gravity, false);
		Box(c, 80, 40, false, 0, 15);
		Car car = Add<Car>(c);
		car.KonAudio = Add<AudioSource>(c);
		car.Anim = Add<Animator>(Obj("Anim", t));
		Transform karoca = Obj("Karoca", t, 0, 20).transform;
		car.Obiekty = new[] { karoca, Obj("Kon", t, 50, 10).transform };
		car.Kola = new[] { Obj("Kolo0", t, -25, 8).transform, Obj("Kolo1", t, 20, 8).transform };
		car.Sprawdzacz = Obj("Sprawdzacz", t, 90, 10).transform;
		car.PodlozeMAska = car.whatIsGround = GroundMask;
		car.PrelSkr = Add<Prel>(Off(Obj("Prel", t, 0, 60)));
		// a guess: blasts alone hurt it (2 each), so one blast breaks it (the parts Demage knocks off
		// show only on a blast it survives)
		car.LifeSetup = 2;
		GameObject wykr = Obj("Wykrywacz", t);
		Add<Wykrywacz>(wykr).CarSkr = car;
		car.Wykrywacz = wykr;
		car.DemageSkr = Add<Demage>(c);
		car.DemageSkr.Czesci = new[] { Obj("Dach", karoca), Obj("Drzwi", karoca), Obj("Kufer", karoca) };
		foreach (string s in new[] { "Skr_", "Skr_1", "Skr_2" }) Debris(Asset(s));
	}

	// Kulka.KsiazeNaSmoku: the rescued prince on a saddle, ducking in the ground with the dragon;
	// on the rope he shows Prefab/StPart
	static Ksiaze KsiazeNaSmoku()
	{
		GameObject k = Engine.NewAsset("KsiazeNaSmoku");
		Circle(k, 5, true);
		Ksiaze ks = Add<Ksiaze>(k);
		ks.Anim = Add<Animator>(k);
		ks.Wlosy = new[] { Add<tk2dSprite>(Obj("Wlosy0", k.transform)), Add<tk2dSprite>(Obj("Wlosy1", k.transform)) };
		ks.Kolory = Kolory(2);
		ks.DzwiekCheckpont = Clip("Checkpoint");
		Add<ParticleSystem>(Asset("StPart"));
		return ks;
	}
}
