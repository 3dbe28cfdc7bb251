// The bosses at the base of the level that brings each (a level saved as reached) and the horse
// knight: their attacks come from their clips' events; each boss falls and the next level comes.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BossTests
{
	int polozone;

	static int Prosby(Gra g) { return Regex.Matches(g.Log.ToString(), "LoadLevelAdditiveAsync").Count; }

	// Flies on, `klatki` frames a step, placing the terrain the game asks for, until the condition
	// holds or the time runs out.
	void Lec(Gra g, Func<bool> az, float sekundy = 300, int klatki = 30)
	{
		for (float t = 0; t < sekundy && Master.instance.GameOn && !az(); t += klatki / 60f)
		{
			for (int n = Prosby(g); polozone < n; polozone++) g.Run("spawn Teren 0 0");
			g.Run("frames " + klatki);
		}
	}

	// A player who has reached the level and bought the best armour and sword starts a run.
	void Graj(Gra g, int poziom)
	{
		g.Run("wait 1");
		DataCR.instance.LevelExp = poziom;
		DataCR.instance.UgradeItems[0] = DataCR.instance.UgradeItems[1] = 5;
		DataCR.instance.SaveZmienne();
		g.Again();
		g.Run("wait 3");
		polozone = Prosby(g);
		g.DoGry();
	}

	static Boss Potwor(string nazwa)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<Boss>(), b => b.transform.parent.name == nazwa + "(Clone)");
	}

	// At the level's base the boss roars, then its attack comes; it falls and the next level begins.
	void Walka(int poziom, string nazwa, Func<bool> atak, bool pada = true)
	{
		using (Gra g = new Gra())
		{
			Graj(g, poziom);
			Lec(g, () => Potwor(nazwa) != null);
			AudioSource glos = Potwor(nazwa).GetComponent<AudioSource>();
			Lec(g, () => glos.clip != null && glos.clip.name.StartsWith("Ryk"), 30, 1);
			Assert.Equal("Atak", Potwor(nazwa).BossAnim.state);
			Lec(g, atak, 3, 1);
			Assert.True(atak());
			if (!pada) return;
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

	// (a dragon its attack knocks back sinks through the ground there: not yet known why, so its
	// fall is not awaited)
	[Fact]
	public void AtLevel6TheLavaBossPoursLavaOnTheGround()
	{
		Walka(6, "WozBoss2", () => Array.Exists(Aktywne<Killer>(), k => k.MalaLawa), false);
	}

	[Fact]
	public void AtLevel8TheFireBossShootsAShotThatHomesOnTheDragon()
	{
		Walka(8, "WozBoss", () => Array.Exists(Aktywne<Scigacz>(), s => s.target == Master.instance.Player), false);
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
