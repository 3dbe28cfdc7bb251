// The bosses at the base of the level that brings each (a level saved as reached) and the horse
// knight: their attacks come from their clips' events; each boss falls and the next level comes.
using System;
using UnityEngine;
using Xunit;

public class BossTests
{
	int polozone;

	// frames of the run flown so far, and whether the player dives: a third of a second's touch in
	// every 115 frames, so that the dragon dives under what lies on the ground and leaps out
	int klatka;
	bool nurkuje;
	const int Cykl = 115, Dotyk = 20;

	// Flies on, `klatki` frames a step, placing the terrain the game asks for and taking the revive
	// the game offers, until the condition holds or the time runs out.
	void Lec(Gra g, Func<bool> az, float sekundy = 300, int klatki = 5)
	{
		for (float t = 0; t < sekundy && Master.instance.GameOn && !az(); )
		{
			for (int n = g.Prosby(); polozone < n; polozone++) g.Run("spawn Teren 0 0");
			if (GameObject.Find("ReviveBtn(Clone)") != null) g.Run("click ReviveBtn(Clone)");
			int f = klatka % Cykl, ile = klatki;
			if (nurkuje)
			{
				if (f == Cykl - Dotyk) g.Run("touch");
				if (f == 0 && klatka > 0) g.Run("release");
				ile = Math.Min(klatki, f < Cykl - Dotyk ? Cykl - Dotyk - f : Cykl - f);
			}
			g.Run("frames " + ile);
			klatka += ile;
			t += ile / 60f;
		}
	}

	// A player who has reached the level and bought everything in the shop (the best armour and
	// sword, every power-up at its best, the revive item) and kept the coins of one more revive
	// starts a run.
	void Graj(Gra g, int poziom)
	{
		g.Run("wait 1");
		DataCR.instance.LevelExp = poziom;
		for (int i = 0; i < 10; i++) DataCR.instance.UgradeItems[i] = 5;
		DataCR.instance.SingleUseItems[0] = true;
		DataCR.instance.TotalCoin = 500;
		DataCR.instance.SaveZmienne();
		g.Again();
		g.Run("wait 3");
		polozone = g.Prosby();
		g.DoGry();
	}

	static Boss Potwor(string nazwa)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<Boss>(), b => b.transform.parent.name == nazwa + "(Clone)");
	}

	// At the level's base the boss roars, then its attack comes, while the dragon flies alive above
	// the ground, the boss ahead of it; the boss falls and the next level begins.
	void Walka(int poziom, string nazwa, Func<bool> atak, int los = 7)
	{
		using (Gra g = new Gra(los: los))
		{
			Graj(g, poziom);
			nurkuje = true;
			Lec(g, () => Potwor(nazwa) != null);
			AudioSource glos = Potwor(nazwa).GetComponent<AudioSource>();
			Lec(g, () => glos.clip != null && glos.clip.name.StartsWith("Ryk"), 30, 1);
			Assert.Equal("Atak", Potwor(nazwa).BossAnim.state);
			Lec(g, () => atak() && Master.instance.Player.position.y > 0, 5, 1);
			Assert.True(atak() && PlayerManager.instance.Life > 0);
			Assert.True(Master.instance.Player.position.y > 0);
			Assert.InRange(Potwor(nazwa).transform.position.x - Master.instance.Player.position.x, 0, 2000);
			Lec(g, () => g.Screen().Contains("Napis1: LEVEL " + (poziom + 1)));
			Assert.Equal(poziom + 1, Master.instance.TempLewelExp);
		}
	}

	static T[] Aktywne<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(); }

	[Fact]
	public void AtLevel3TheStoneBossThrowsAStoneThatHitsTheGroundAndFalls()
	{
		Walka(3, "WozBoss3", () => Array.Exists(Aktywne<StonePocisk>(), s => s.PierwszaKol));
	}

	[Fact]
	public void AtLevel6TheLavaBossPoursLavaOnTheGround()
	{
		Walka(6, "WozBoss2", () => Array.Exists(Aktywne<Killer>(), k => k.MalaLawa));
	}

	[Fact]
	public void AtLevel8TheFireBossShootsAShotThatHomesOnTheDragon()
	{
		Walka(8, "WozBoss", () => Array.Exists(Aktywne<Scigacz>(), s => s.target == Master.instance.Player), 1);
	}

	[Fact]
	public void TheHorseKnightThrowsAnAxeAtTheDragonAhead()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			g.Run("spawn Teren 0 0", "spawn KonRyc1 350 0");
			Lec(g, () => Aktywne<Wlucznia>().Length > 0, 2, 1);
			Wlucznia topor = Aktywne<Wlucznia>()[0];
			Assert.True(topor.Topur && topor.rigidbody2D.velocity.x < 0);
		}
	}
}
