// The bosses at a level's base (Master.Bossy, MiniBossy) and the horse knight that Teren's
// KonRyc1Spam spawns: a cart (Woz) carrying a monster (Boss) or a knight (Rycerz). Their attacks
// come from their clips' events, sent to the animated body that holds the attack script.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	static void Bossowie()
	{
		string[] nazwy = { "WozBoss", "WozBoss2", "WozBoss3", "KonRyc1" };
		Prefabs.AddRange(nazwy);
		Pooled.AddRange(nazwy);

		// a homing shot (Scigacz) and a stone that rolls on along the ground (StonePocisk): both hurt
		// the dragon they touch (Zabijacz) and go back to the pool in time
		GameObject kula = Engine.NewAsset("Scigacz");
		Rb(kula, 0, true);
		Circle(kula, 8, true);
		Add<Scigacz>(kula).Speed = 120;
		Add<Zabijacz>(kula).IamStone = true;
		DoPuli(kula, "P", 5, 6);
		GameObject kamien = Engine.NewAsset("StonePocisk");
		Rb(kamien, Gravity, false);
		Circle(kamien, 10, false);
		StonePocisk sp = Add<StonePocisk>(kamien);
		sp.SpeedX = -150;
		sp.SpeedRot = 400;
		Add<Zabijacz>(kamien).IamStone = true;
		DoPuli(kamien, "P", 5, 6);
		// a lava patch on the ground (MalaLawa: it burns at each touch) for a few seconds
		GameObject lawa = Engine.NewAsset("LawaZiemia");
		lawa.layer = Lava;
		Box(lawa, 60, 10, true);
		Killer k = Add<Killer>(lawa);
		k.lawa = k.MalaLawa = true;
		k.SprajtyLaw = new[] { Add<tk2dSprite>(lawa) };
		k.DoWyl = new[] { Obj("Ogien", lawa.transform) };
		DoPuli(lawa, "P", 6, 8);

		Potwor("WozBoss", kula.transform, false);
		Potwor("WozBoss2", lawa.transform, true);
		Potwor("WozBoss3", kamien.transform, false);

		// the knights' thrown axe (Wlucznia with Topur): it spins under gravity
		GameObject topor = Engine.NewAsset("Topor");
		Rb(topor, Gravity, false);
		Box(topor, 12, 12, true);
		Wlucznia w = Add<Wlucznia>(topor);
		w.Topur = true;
		w.Czas = 2;
		w.WluczniaAnim = Engine.NewAsset("ToporWbity").transform;
		w.TopurMina = Effect(Engine.NewAsset("ToporMina"), "P").transform;
		KonRyc(Asset("KonRyc_B"), true, topor.transform);
		KonRyc(Asset("KonRyc1"), false, topor.transform);
	}

	// a boss: a monster (Boss) on a boss cart, dying slowly (MegaBoss); it roars and shoots Pocisk at
	// Celownik (BossFire) or pours a lava patch on the ground under it (BossLawa), and laughs off a hit
	static void Potwor(string name, Transform pocisk, bool lawa)
	{
		Car_ c = Woz(Asset(name), true).GetComponentInChildren<Car_>();
		c.MegaBoss = true;
		GameObject body = Obj("Potwor", c.KonSkr.transform, 0, 40);
		Boss b = Add<Boss>(body);
		b.CarSkr = c;
		b.BosObj = body.transform;
		b.BossAnim = Add<Animator>(body);
		// the lava boss's hurt sound comes from its Hit clip (BossLawa.Hurt)
		AudioSource a = Add<AudioSource>(body);
		if (!lawa) b.Audio = a;
		b.HurthSound = Clips(name + "/Hurt", 2);
		b.DethDZweik = Clip(name + "/Deth");
		GameObject czesc = Engine.NewAsset(name + "Czesc");
		Debris(czesc);
		b.Skwaki = new[] { czesc.transform };
		b.Explozja = Effect(Engine.NewAsset(name + "Explo"), "P").transform;
		List<AnimationEvent> ev = b.BossAnim.events;
		Zdarzenie(ev, "Atak", 0.2f, "Ryk");
		Zdarzenie(ev, "Atak", 0.8f, lawa ? "LawaSpam" : "PociskSpam");
		if (lawa) Zdarzenie(ev, "Hit", 0.05f, "Hurt");
		Zdarzenie(ev, "Hit", 0.6f, "Smiech");
		Transform cel = Obj("Celownik", body.transform, lawa ? -120 : -25, 30).transform;
		AudioClip[] ryk = Clips(name + "/Ryk", 2), atak = Clips(name + "/Atak", 2), smiech = Clips(name + "/Smiech", 2);
		if (lawa)
		{
			BossLawa l = Add<BossLawa>(body);
			l.MaskaZiemi = GroundMask;
			l.Celownik = cel;
			l.LawaZiemia = pocisk;
			l.BossAnim = b.BossAnim;
			l.RykDzwiek = ryk;
			l.Atak = atak;
			l.SmiechDzwi = smiech;
			l.HurthSound = b.HurthSound;
			return;
		}
		BossFire f = Add<BossFire>(body);
		f.Celownik = cel;
		f.Pocisk = pocisk;
		f.BossAnim = b.BossAnim;
		f.RykDzwiek = ryk;
		f.Atak = atak;
		f.SmiechDzwi = smiech;
	}

	// a knight (Rycerz) on a horse cart: the mini boss (MiniBossy) or the terrain's horse knight
	// (Teren.KonRyc1Spam, listed in Master.WrogNaKoniu); his Atak clip throws the axe
	static void KonRyc(GameObject root, bool boss, Transform topor)
	{
		Car_ c = Woz(root, boss).GetComponentInChildren<Car_>();
		c.CanBeFreez = true;
		c.WrogNaKonu = !boss;
		GameObject ryc = Obj("Rycerz", root.transform, 0, 45);
		Rycerz r = Add<Rycerz>(ryc);
		r.CarSkr = c;
		r.KonSkr = c.KonSkr;
		r.Anim = Add<Animator>(ryc);
		Add<AudioSource>(ryc);
		r.Skwaki = new[] { Resources.Load<GameObject>("Prefab/RycerzDeth").transform };
		r.Spamownik = Obj("Spamownik", ryc.transform, -5, 15).transform;
		r.Pocisk = topor;
		r.Ryc_Hurt = Clip("Rycerz/Hurt");
		r.Ryc_AtakLong = Clips("Rycerz/AtakLong", 2);
		r.Ryc_AtakShort = Clips("Rycerz/AtakShort", 2);
		r.Ryc_AtakTalk = Clip("Rycerz/AtakTalk");
		r.SprajkLud = Obj("Lod", ryc.transform);
		Zdarzenie(r.Anim.events, "Atak", 0.5f, "SpamPocisk");
	}
}
