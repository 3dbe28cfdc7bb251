// What the terrain's own spawners bring, level by level: sheep, foot soldiers, carts, archer carts,
// birds and the carriage with its prince, met and killed as a player meets them.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpameryTests
{
	static Master M { get { return Master.instance; } }

	// A run at a level reached before (the saved level), with the armour's lives, the best sword
	// (a cart takes three blows) and, if asked, the revive item bought; `los` seeds the game's chance.
	static Gra Bieg(int poziom, bool odrodzenie = false, int los = 7)
	{
		Gra g = new Gra(los: los);
		g.DoMenu();
		DataCR.instance.LevelExp = poziom;
		DataCR.instance.UgradeItems[0] = 5;
		DataCR.instance.UgradeItems[1] = 6;
		DataCR.instance.SingleUseItems[0] = odrodzenie;
		DataCR.instance.SaveZmienne();
		g.Again();
		g.Run("wait 3");
		g.DoGry();
		return g;
	}

	// Flies on for up to the given seconds, or until the condition holds, laying terrain as the game
	// asks for it; dives and leaps at a power-up or a bird up ahead.
	static void Lec(Gra g, float sekundy, Func<bool> az)
	{
		for (int i = 0, skok = 0; i < sekundy * 4 && M.GameOn && !az(); i++)
		{
			if (M.PozKoniec.x - M.Player.position.x < 1500) g.Run("spawn Teren 0 0");
			List<Transform> cele = M.PowerUpy.ConvertAll(p => p.transform);
			foreach (Ptak p in UnityEngine.Object.FindObjectsOfType<Ptak>()) cele.Add(p.transform);
			foreach (Transform c in cele)
			{
				Vector3 d = c.position - M.Player.position;
				if (d.x > 0 && d.x < 250 && d.y > 10 && i >= skok) { g.Run("touch", "wait 0.5", "release"); i += 2; skok = i + 8; }
			}
			for (int f = 0; f < 15 && !az(); f++) g.Run("frames 1");
		}
	}

	// Whether one of the terrain's `kto` (a soldier, bird or cart) has been killed for score: gone,
	// where the last score was counted (a cart goes a frame after)
	static Func<bool> Zabity(string kto)
	{
		HashSet<Transform> widziane = new HashSet<Transform>();
		return () =>
		{
			List<Component> teraz = new List<Component>(UnityEngine.Object.FindObjectsOfType<Wrog>());
			teraz.AddRange(UnityEngine.Object.FindObjectsOfType<Ptak>());
			foreach (Car_ c in UnityEngine.Object.FindObjectsOfType<Car_>()) if (c.transform.parent.name == kto + "(Clone)") widziane.Add(c.transform);
			foreach (Component c in teraz) if (c.name == kto + "(Clone)") widziane.Add(c.transform);
			return widziane.Count > 0 && new List<Transform>(widziane).Exists(t => !t.gameObject.activeInHierarchy && (t.position - M.ScorePoz).magnitude < 30);
		};
	}

	[Fact]
	public void AtLevelOneTheDragonEatsASheepAndTheLevelIsNoLongerOneWithoutASheep()
	{
		using (Gra g = Bieg(1))
		{
			Lec(g, 60, () => M.ileOwiec > 0);
			Assert.NotEqual(0, M.ileOwiec);
			Lec(g, 300, () => M.TempLewelExp == 2);
			Assert.Equal(2, M.TempLewelExp);
			Assert.DoesNotContain("ACHIEVEMENT_ID_09", g.Log.ToString());
		}
	}

	[Theory]
	[InlineData(1, "Woz")]
	[InlineData(2, "Tarczownik")]
	[InlineData(3, "Lucznik")]
	[InlineData(4, "Ptak")]
	public void FromItsLevelTheTerrainBringsItAndTheDragonKillsItForScore(int poziom, string kto)
	{
		using (Gra g = Bieg(poziom))
		{
			Func<bool> zabity = Zabity(kto);
			Lec(g, 120, zabity);
			Assert.True(zabity());
			Assert.Contains("LabelBonus: +5", g.Screen());
		}
	}

	[Fact]
	public void ABlastBreaksTheCarriageItsPrinceRidesTheTailAndARopeTakesHimOff()
	{
		using (Gra g = Bieg(1, true))
		{
			Lec(g, 5, () => false);
			// the blast of the revive item
			g.Run("spawn Lawa 0 0");
			for (int i = 0; i < 300 && GameObject.Find("BombaNuke(Clone)") == null; i++) g.Run("frames 1");
			GameObject karoca = g.Host.Spawn("Car_1", 20, 0);
			g.Run("frames 2");
			Assert.False(karoca.activeSelf);
			Assert.NotNull(GameObject.Find("Skr_1(Clone)"));
			Ksiaze ksiaze = Assert.Single(Kulka.instance.zebrKsiazeta);
			Assert.Same(ksiaze.KulaOgon.Zaczep, ksiaze.transform.parent);
			GameObject lina = g.Host.Spawn("Lina", 60, 0);
			Lec(g, 3, () => ksiaze.transform.parent == lina.transform);
			Assert.Same(lina.transform, ksiaze.transform.parent);
			Assert.False(ksiaze.KulaOgon.Zajete);
		}
	}

	[Fact]
	public void FromLevelSixArcherCartsComeTheirArchersShootFromTheSeatsAndTheCartFallsWithThem()
	{
		using (Gra g = Bieg(6, los: 1))
		{
			Func<Armia> strzela = () => Array.Find(UnityEngine.Object.FindObjectsOfType<Armia>(),
				a => Array.Exists(a.WrogSkr, w => w != null && w.Anim.state == "Atack_GdyStoi"));
			Lec(g, 60, () => strzela() != null);
			Assert.NotNull(strzela());
			Func<bool> zabity = Zabity("WozLucz");
			Armia woz = strzela();
			Wrog lucznik = woz.WrogSkr[0];
			Lec(g, 60, zabity);
			Assert.True(zabity());
			Assert.False(lucznik.gameObject.activeSelf);
		}
	}
}
