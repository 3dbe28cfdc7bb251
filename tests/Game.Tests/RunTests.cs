/*
 * Tests of play inside a run: coins, the coin doubler, the magnet, kill and destruction combos,
 * carts, lives, hazards and the power-ups that upgrades bring. Bieg builds the run with the chosen
 * upgrade slots set to 1. Lec flies it forward in quarter-second steps, laying terrain and jumping
 * at power-ups, until a condition holds. M and Pm read the game's singletons afresh on each use.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class RunTests
{
	// A run past the tutorial with the given shop upgrades bought (DataCR.UgradeItems slots: 0
	// armour, 3..9 power-up frequencies) and a stretch of terrain ahead.
	static Gra Bieg(params int[] kupione)
	{
		Gra g = new Gra();
		g.DoMenu();
		// The slots are set in memory after the menu is up and before DoGry, without being saved.
		foreach (int i in kupione) DataCR.instance.UgradeItems[i] = 1;
		g.DoGry();
		g.Run("spawn Teren 0 0");
		return g;
	}

	// Flies on for up to the given seconds, or until the condition holds, laying terrain ahead as
	// the terrain scenes would; dives and leaps for a power-up up in the air ahead.
	static void Lec(Gra g, float sekundy, Func<bool> az)
	{
		// Each step is a quarter second, so there are sekundy * 4 steps: 60 seconds gives at most
		// 240. The condition is checked before every step.
		for (int i = 0, skok = 0; i < sekundy * 4 && !az(); i++)
		{
			// Keeps at least 1500 units of terrain laid ahead of the player.
			if (M.PozKoniec.x - M.Player.position.x < 1500) g.Run("spawn Teren 0 0");
			Vector3 p = M.PowerUpy.Count > 0 ? M.PowerUpy[0].transform.position - M.Player.position : Vector3.zero;
			// A jump starts when the first power-up is 0 to 250 ahead and more than 10 above. The
			// half-second press counts as two steps (i += 2), and skok blocks another jump for the
			// next 8 steps, about two seconds.
			if (p.x > 0 && p.x < 250 && p.y > 10 && i >= skok) { g.Run("touch", "wait 0.5", "release"); i += 2; skok = i + 8; }
			g.Run("wait 0.25");
		}
	}

	static Master M { get { return Master.instance; } }
	static PlayerManager Pm { get { return PlayerManager.instance; } }

	[Fact]
	public void CoinsFlyIntoTheCounterAndAWholeGroupCountsAPerfectJump()
	{
		using (Gra g = Bieg())
		{
			g.Run("spawn Coin 30 0", "spawn Cpack1 80 0", "wait 2");
			Assert.Equal(6, Pm.CoinCollected);
			Assert.Contains("LabelCoins: 6", g.Screen());
			Assert.Equal(1, M.IlePrefectJump);
		}
	}

	[Fact]
	public void TheCoinDoublerDoublesEachCoinAndANewRunStartsFromNothing()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// Reflection reads GoogleIABManager's private static event field and invokes its
			// delegate, as a billing report of coin_dubler owned would. The field is null until
			// something subscribes, so this must come after the game has started.
			FieldInfo f = typeof(GoogleIABManager).GetField("queryInventorySucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
			((Action<List<GooglePurchase>, List<GoogleSkuInfo>>)f.GetValue(null))(
				new List<GooglePurchase> { new GooglePurchase { productId = "coin_dubler" } }, new List<GoogleSkuInfo>());
			g.DoGry();
			g.Run("spawn Coin 20 0", "spawn Coin 40 0", "wait 2");
			// Two coins, each doubled: 2 × 2 = 4.
			Assert.Equal(4, Pm.CoinCollected);
			// Pause, leave to results, exit to the menu and play again; the new run's count starts
			// at 0.
			g.Run("click BtnPauza", "click BtnMenuZgry", "wait 5", "click BtnEndExit", "wait 5", "click BtnPlay", "wait 5");
			Assert.True(M.GameOn);
			Assert.Equal(0, Pm.CoinCollected);
			Assert.Contains("LabelCoins: 0", g.Screen());
		}
	}

	[Fact]
	public void TheMagnetWidensTheCollectorForTenSecondsAndGroupsTakenByItAreNoPerfectJump()
	{
		using (Gra g = Bieg(4))
		{
			Lec(g, 60, () => M.MamMagnez);
			Assert.Equal(150, ZbieraczMonet.instance.Kolider.radius);
			int skoki = M.IlePrefectJump;
			// The lone coin 100 above the player and the group both fall inside the widened
			// radius. The group taken this way adds no perfect jump, unlike the group in the first
			// test.
			GameObject moneta = g.Host.Spawn("Coin", 0, 100), grupa = g.Host.Spawn("Cpack1", 60, 60);
			g.Run("wait 2");
			Assert.False(moneta.activeSelf);
			Assert.Empty(grupa.GetComponentsInChildren<CoinSet>());
			Assert.Equal(skoki, M.IlePrefectJump);
			// Ten more seconds of flying with no stop condition outlast the magnet.
			Lec(g, 10, () => false);
			Assert.False(M.MamMagnez);
			Assert.Equal(25, ZbieraczMonet.instance.Kolider.radius);
		}
	}

	[Fact]
	public void KnightsScoreAndCountAComboAndSmashedHousesAndRocksADestructionCombo()
	{
		using (Gra g = Bieg())
		{
			// One frame lets the hit land before the screen is read.
			g.Run("spawn Rycerz 15 0", "frames 1");
			Assert.Contains("LabelBonus: +5", g.Screen());
			g.Run("spawn Rycerz 15 0", "frames 1");
			Assert.Contains("LabelCombo: 2", g.Screen());
			g.Run("wait 2", "spawn Domek 15 0", "spawn Kamien 30 0", "spawn Domek 45 0", "wait 0.5");
			Assert.Contains("LabelDestruction: 3", g.Screen());
		}
	}

	[Fact]
	public void ACartTakesBlowsUnderItsHealthBarLandsBetweenThemAndBreaks()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			DataCR.instance.UgradeItems[1] = 6;
			g.DoGry();
			g.Run("spawn Teren 0 0");
			GameObject woz = g.Host.Spawn("Woz", 30, 0);
			Car_ car = woz.GetComponentInChildren<Car_>();
			g.Run("wait 0.5");
			// the best sword (40) of the cart's 100
			Assert.Equal(60, car.Life);
			Assert.Contains("PrelMin(Clone): fill 0.6\n", g.Screen());
			// thrown up, it lands before the next blow
			Assert.True(woz.rigidbody2D.velocity.y > 0);
			// Stops as soon as the cart's vertical speed is 0, meaning it has landed. Its life is
			// still 60, so no second blow came while it was in the air.
			Lec(g, 5, () => woz.rigidbody2D.velocity.y == 0);
			Assert.Equal(0, woz.rigidbody2D.velocity.y);
			Assert.Equal(60, car.Life);
			Lec(g, 60, () => !woz.activeSelf);
			Assert.True(car.Life <= 0);
			Assert.Contains("LabelBonus: +5", g.Screen());
		}
	}

	[Fact]
	public void AHundredKillsLightTheFireThatFreezesLavaInsteadOfBurning()
	{
		using (Gra g = Bieg())
		{
			for (int i = 0; i < 100; i++) g.Run("spawn Rycerz 15 0", "frames 1");
			Assert.True(Kulka.instance.BoostOn);
			g.Run("spawn Lawa 40 0", "wait 1");
			// With no armour bought, lives start at 1, and lava during the fire leaves them at 1.
			Assert.Equal(1, Pm.Life);
			Assert.True(M.GameOn);
			// a patch the lava boss pours (from pool P, as BossLawa does) freezes too, and burns
			// again, once, when the pool hands it out after the fire is out
			Transform plama = ((GameObject)Resources.Load("Prefab/WozBoss2")).GetComponentInChildren<BossLawa>().LawaZiemia;
			Transform p = PoolManager.Pools["P"].Spawn(plama, M.Player.position + new Vector3(40, 0, 0), Quaternion.identity);
			g.Run("wait 1");
			Assert.Equal(Scene.Ground, p.gameObject.layer);
			// Despawned while the fire burns, the patch stays in pool P, so Assert.Same below
			// proves that the later spawn reuses this very instance.
			PoolManager.Pools["P"].Despawn(p);
			Lec(g, 15, () => !Kulka.instance.BoostOn);
			float zycie = Pm.Life;
			Assert.Same(p, PoolManager.Pools["P"].Spawn(plama, M.Player.position + new Vector3(40, 0, 0), Quaternion.identity));
			g.Run("wait 1");
			Assert.Equal(zycie - 0.5f, Pm.Life);
		}
	}

	[Fact]
	public void SpikesStonesAndSpearsTakeHalfALifeAndLavaAllOfIt()
	{
		using (Gra g = Bieg(0))
		{
			// Slot 0, armour at level 1, starts the run with 2 lives.
			Assert.Equal(2, Pm.Life);
			g.Run("spawn Kolce 15 0", "frames 2", "spawn Glaz 15 5", "frames 2", "spawn Wlucznia 15 5", "frames 2");
			// Three hits of half a life each: 2 − 1.5 = 0.5.
			Assert.Equal(0.5f, Pm.Life);
			Assert.Contains("LifeSprite: fill 0.05\n", g.Screen());
			// Lava then takes the remaining half, leaving 0, and five seconds later the run is
			// over.
			g.Run("wait 1", "spawn Lawa 40 0", "wait 1");
			Assert.Equal(0, Pm.Life);
			Assert.True(Kulka.instance.Zabity);
			g.Run("wait 5");
			Assert.False(M.GameOn);
		}
	}

	[Fact]
	public void NoPowerUpComesWithoutABoughtUpgrade()
	{
		using (Gra g = Bieg())
		{
			Lec(g, 40, () => GameObject.Find("PowerUp(Clone)") != null);
			Assert.Null(GameObject.Find("PowerUp(Clone)"));
		}
	}

	[Fact]
	public void AnExtraLifeGoesNoHigherThanTheStartingLives()
	{
		using (Gra g = Bieg(3))
		{
			g.Run("spawn Kolce 15 0", "frames 2");
			Assert.Equal(0.5f, Pm.Life);
			// Flies until a power-up raises lives above 0.5. They stop at 1, the starting count
			// without armour.
			Lec(g, 60, () => Pm.Life > 0.5f);
			Assert.Equal(1, Pm.Life);
		}
	}

	[Fact]
	public void TheGiantBlackDragonTakesNoHarm()
	{
		using (Gra g = Bieg(7))
		{
			Lec(g, 60, () => M.PlayerSkr.RodzajSmoka == 2);
			g.Run("wait 1", "spawn Kolce 15 0", "spawn Lawa 40 0", "wait 1");
			Assert.Equal(1, Pm.Life);
			Assert.True(M.GameOn);
		}
	}

	// the blasts, the meteors and the lord of the skies: the upgrade that brings each and what
	// taking it leaves in the scene
	[Theory]
	[InlineData(5, "BombaFroz(Clone)")]
	[InlineData(6, "Meteor(Clone)")]
	[InlineData(8, "BombaGold(Clone)")]
	[InlineData(9, "Kulka_3(Clone)")]
	public void APowerUpTakenSetsOffItsEffect(int upgrade, string skutek)
	{
		using (Gra g = Bieg(upgrade))
		{
			// Stops once the named effect object appears; an empty PowerUpy shows that the
			// power-up was taken.
			Lec(g, 60, () => GameObject.Find(skutek) != null);
			Assert.NotNull(GameObject.Find(skutek));
			Assert.Empty(M.PowerUpy);
		}
	}
}
