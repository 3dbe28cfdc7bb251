using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndTests
{
	// terrain the game asked for that the player has placed (spawn Teren, what a terrain scene adds)
	int polozone;

	static int Ile(Gra g, string tekst) { return Regex.Matches(g.Log.ToString(), Regex.Escape(tekst)).Count; }

	// Into a run from the main page; the terrain asked for before it is not placed.
	void Graj(Gra g)
	{
		polozone = g.Prosby();
		g.DoGry();
	}

	// Flies on while the run lasts, until the condition holds or the time runs out, placing a
	// stretch of terrain each time the game asks for one.
	void Lec(Gra g, Func<bool> az, float sekundy = 300)
	{
		for (float t = 0; t < sekundy && Master.instance.GameOn && !az(); t += 0.5f)
		{
			for (int n = g.Prosby(); polozone < n; polozone++) g.Run("spawn Teren 0 0");
			g.Run("wait 0.5");
		}
	}

	// Pause, then leave the run: the results page counts up.
	static void Wyjdz(Gra g) { g.Run("key escape", "key escape", "wait 15"); }

	// Google Play reports the product as bought (only a test may do this).
	static void Kupione(string sku)
	{
		FieldInfo f = typeof(GoogleIABManager).GetField("queryInventorySucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
		((Action<List<GooglePurchase>, List<GoogleSkuInfo>>)f.GetValue(null))(new List<GooglePurchase> { new GooglePurchase { productId = sku } }, new List<GoogleSkuInfo>());
	}

	// From the main page: the store card `karta` (0 sword, 1 armour, 9 revive) bought `razy` times.
	static void Kup(Gra g, int karta, int razy)
	{
		g.Run("click BtnShop", "wait 3");
		for (int i = 0; i < karta; i++) g.Run("click BtnNextR", "wait 0.5");
		for (int i = 0; i < razy; i++) g.Run("click BtnBuy", "wait 0.5");
		g.Run("click BtnStoreExit", "wait 3");
	}

	[Fact]
	public void DeathWithoutCoinsForTheReviveEndsOnTheResultsThatAddAndSaveTheCoins()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			Graj(g);
			Lec(g, () => false, 15);
			int monety = PlayerManager.instance.CoinCollected;
			Assert.True(monety > 0);
			g.Run("spawn Lawa 0 0", "wait 1");
			Assert.Contains("Prel: fill 0.7\n", g.Screen());
			g.Run("click ReviveBtn(Clone)");
			Assert.Equal("OknoBrakKasy", Master.instance.OknoSkr.OknoTemp.name);
			g.Run("wait 15");
			Assert.Equal(2, Master.instance.intManagerSkr.Podstrona);
			int dystans = PlayerManager.instance.Distance;
			Assert.Contains("LabelEndCoins: " + monety + "\n", g.Screen());
			Assert.Contains("LabelEndDistance: " + dystans + "\n", g.Screen());
			Assert.Equal(monety, DataCR.instance.TotalCoin);
			Assert.Equal(monety, DataCR.instance.CoinsRecord);
			Assert.Equal(dystans, DataCR.instance.DistanceRecord);
			Assert.Contains("submitScore LEADERBOARD_ID_DISTANCE " + dystans, g.Log.ToString());
			Assert.Contains("CustomEvent End {TotalCoin=" + monety, g.Log.ToString());
			// the first end asks for an ad (after the one asked for at the start)
			Assert.Equal(2, Ile(g, "interstitialFailedToReceiveAdEvent"));
			g.Again();
			Assert.Equal(monety, DataCR.instance.TotalCoin);
		}
	}

	[Fact]
	public void TheReviveItemThenOneReviveFor500CoinsAThirdDeathEndsTheRun()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			Kupione("small_coin_pack");
			Kup(g, 9, 1);
			Assert.True(DataCR.instance.SingleUseItems[0]);
			Graj(g);
			Lec(g, () => false, 3);
			// the item revives at once, without the button, and is used up
			g.Run("spawn Lawa 0 0", "wait 1");
			Assert.Null(GameObject.Find("ReviveBtn(Clone)"));
			g.Run("wait 3");
			Assert.True(Master.instance.GameOn);
			Assert.Equal(PlayerManager.instance.StartLife, PlayerManager.instance.Life);
			Assert.False(DataCR.instance.SingleUseItems[0]);
			Lec(g, () => false, 3);
			g.Run("spawn Lawa 0 0", "wait 1", "click ReviveBtn(Clone)", "wait 4");
			Assert.Equal(5000, DataCR.instance.TotalCoin);
			Assert.True(Master.instance.GameOn);
			Assert.Equal(7, Master.instance.intManagerSkr.Podstrona);
			// one revive button a run
			Lec(g, () => false, 3);
			g.Run("spawn Lawa 0 0", "wait 1");
			Assert.Null(GameObject.Find("ReviveBtn(Clone)"));
			g.Run("wait 15");
			Assert.Equal(2, Master.instance.intManagerSkr.Podstrona);
			g.Again();
			Assert.False(DataCR.instance.SingleUseItems[0]);
		}
	}

	[Fact]
	public void AnAdIsAskedForAtTheFirstEndAndEveryFourthAfter()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			for (int i = 1; i <= 5; i++)
			{
				Graj(g);
				Wyjdz(g);
				Assert.Equal(i, DataCR.instance.IleRazyEnd);
				Assert.Equal(i < 5 ? 2 : 3, Ile(g, "interstitialFailedToReceiveAdEvent"));
				g.Run("click BtnEndExit", "wait 3");
			}
		}
	}

	[Fact]
	public void TheBossAtTheBaseFallsToABoughtSwordLevelsRiseAndTheReviewIsAskedOnceAtLevel4()
	{
		using (Gra g = new Gra(los: 3))
		{
			g.DoMenu();
			Kupione("mega_coin_pack");
			Kup(g, 0, 5);
			Kup(g, 1, 5);
			Assert.Equal(5, DataCR.instance.UgradeItems[1]);
			Graj(g);
			Lec(g, () => Master.instance.JestBossFight);
			Assert.Contains("Napis1: BOSS\nNapis2: FIGHT\n", g.Screen());
			Lec(g, () => Master.instance.TempLewelExp == 2, 60);
			Assert.Equal(2, Master.instance.TempLewelExp);
			Assert.Equal(new List<int> { 1 }, Master.instance.ListZdobLewExp);
			Lec(g, () => g.Screen().Contains("Napis1: LEVEL 2\n"), 5);
			Assert.Contains("Napis1: LEVEL 2\n", g.Screen());
			Wyjdz(g);
			Assert.Equal(2, DataCR.instance.LevelExp);
			Assert.Contains("LabelLevel: 2\n", g.Screen());
			g.Run("click BtnEndExit", "wait 3");
			Graj(g);
			Lec(g, () => Master.instance.TempLewelExp == 3);
			Wyjdz(g);
			Assert.Equal(3, DataCR.instance.LevelExp);
			Assert.Equal(0, Ile(g, "Alert: Do you like this game?"));
			// level 4 as a saved level: the level-3 boss's stone can knock the dragon back to sink
			// through the ground, so a straight flight does not always pass it
			DataCR.instance.LevelExp = 4;
			g.Run("click BtnEndExit", "wait 3");
			Graj(g);
			Wyjdz(g);
			Assert.Equal(1, Ile(g, "Alert: Do you like this game?"));
			g.Run("alert Later", "click BtnEndExit", "wait 3");
			Graj(g);
			Wyjdz(g);
			Assert.True(DataCR.instance.AskReview);
			Assert.Equal(1, Ile(g, "Alert: Do you like this game?"));
		}
	}

	[Fact]
	public void AchievementsUnlockOnceAndStaySaved()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			Kupione("small_coin_pack");
			g.Run("wait 1");
			Assert.True(DataCR.instance.AchivBool[10] && DataCR.instance.AchivBool[11]);
			Assert.Contains("unlockAchievement ACHIEVEMENT_ID_11", g.Log.ToString());
			Assert.False(DataCR.instance.AchivBool[9]);
			int odblokowane = Ile(g, "unlockAchievement");
			g.Again();
			g.Run("wait 3");
			Assert.True(DataCR.instance.AchivBool[10] && DataCR.instance.AchivBool[11]);
			Assert.Equal(odblokowane, Ile(g, "unlockAchievement"));
		}
	}

	[Fact]
	public void TerrainStretchesChainAtTheEndOldOnesGoKnightsComeAndTheBaseIsACastle()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			Graj(g);
			GameObject zamek = Master.instance.Tereny[0];
			for (int i = 0; i < 4; i++)
			{
				Lec(g, () => g.Prosby() > polozone);
				Vector3 koniec = Master.instance.PozKoniec;
				Lec(g, () => g.Prosby() == polozone);
				Assert.Equal(koniec, Master.instance.Tereny[Master.instance.Tereny.Count - 1].transform.position);
				Assert.Equal(koniec.x + 2000, Master.instance.PozKoniec.x);
			}
			Assert.True(zamek == null);
			Assert.Equal(3, Master.instance.Tereny.Count);
			Assert.NotEmpty(Master.instance.Wrogowie);
			Lec(g, () => Master.instance.Tereny.Exists(t => t.GetComponent<Teren>().BossFight));
			Teren baza = Master.instance.Tereny.Find(t => t.GetComponent<Teren>().BossFight).GetComponent<Teren>();
			Assert.StartsWith("Zamek", baza.name);
			Assert.True(baza.WykrBaza.activeSelf);
		}
	}
}
