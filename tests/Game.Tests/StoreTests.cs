/*
 * Tests of the shop, in-app products, language choice, cloud saves, sound settings and sky
 * colours, each on a fresh Gra with its own save folder. Zarobek earns coins by setting the run's
 * count and ending the run through pause. Posiada fakes a billing report. NowszaChmura edits the
 * cloud snapshot file on disk and restarts, so the game meets a conflict. Restarts through Again
 * then check what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StoreTests
{
	// A run ended through pause and menu; the results page adds its coins to the total. The coins
	// are set by the test: the host's terrain yields a handful a stretch.
	static void Zarobek(Gra g, int monety)
	{
		g.DoMenu();
		g.DoGry();
		PlayerManager.instance.CoinCollected = monety;
		// Pause, then the menu button; eight seconds give the results page time to add the coins
		// to TotalCoin.
		g.Run("click BtnPauza", "click BtnMenuZgry", "wait 8");
		Assert.Equal(monety, DataCR.instance.TotalCoin);
	}

	/// <summary>
	/// The cloud copy is a JSON file under the save folder, so tests read, edit and check it
	/// directly.
	/// </summary>
	static string Chmura(Gra g) { return Path.Combine(g.Folder, "PlayGamesSnapshots", "snappy2"); }

	// What the billing side reports owned; only a test may say so.
	static void Posiada(string sku)
	{
		// The event's backing field is null until the game subscribes, so this needs a started
		// game.
		FieldInfo f = typeof(GoogleIABManager).GetField("queryInventorySucceededEvent", BindingFlags.NonPublic | BindingFlags.Static);
		((Action<List<GooglePurchase>, List<GoogleSkuInfo>>)f.GetValue(null))(new List<GooglePurchase> { new GooglePurchase { productId = sku } }, new List<GoogleSkuInfo>());
	}

	[Fact]
	public void RunCoinsBuyAnUpgradeThatIsSavedAndSentToTheCloud()
	{
		using (Gra g = new Gra())
		{
			Zarobek(g, 700);
			g.Run("click BtnEndStore", "wait 3");
			string s = g.Screen();
			Assert.Contains("Title: SWORD", s);
			Assert.Contains("PriceLabel: 300", s);
			Assert.Contains("LabelAvailable: 8", s);
			g.Run("click BtnBuy", "wait 1");
			// 700 earned minus the sword's 300 leaves 400; the next level costs 1000.
			Assert.Equal(400, DataCR.instance.TotalCoin);
			Assert.Equal(1, DataCR.instance.UgradeItems[1]);
			s = g.Screen();
			Assert.Contains("PriceLabel: 1000", s);
			Assert.Contains("LabelAvailable: 6", s);
			Assert.True(GameObject.Find("Upgrade0") != null && GameObject.Find("Upgrade1") == null);
			// The purchase is already in the cloud file, before any restart.
			Assert.Contains("\"TotalCoin\":400,", File.ReadAllText(Chmura(g)));
			g.Again();
			g.Run("wait 1");
			Assert.Equal(400, DataCR.instance.TotalCoin);
			Assert.Equal(1, PlayerManager.instance.KtoryMiecz);
		}
	}

	[Fact]
	public void TheShopPagesThroughCardsLocksByLevelAndRefusesWithoutCoins()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.Run("click BtnShop", "wait 3", "click BtnNextL");
			Strona strona = Store.instance.StonySkr[0];
			Assert.Equal(1, Master.instance.intManagerSkr.Podstrona);
			Assert.Equal(0, strona.idStr);
			// On the first card BtnNextL does nothing, and the left arrow is dimmed to alpha 0.2.
			Assert.Equal(0.2f, Store.instance.ButonL.Sprajt.color.a);
			g.Run("click BtnNextR", "click BtnNextR", "click BtnNextR", "click BtnNextR", "click BtnNextR", "swipe right", "wait 1");
			Assert.Equal(4, strona.idStr);
			string s = g.Screen();
			Assert.Contains("Title: FREEZE BLAST", s);
			Assert.Contains("LabelRequiredLevel: LEVEL 2", s);
			// FREEZE BLAST needs level 2, which a first start lacks, so the card shows no buy
			// button.
			Assert.Null(GameObject.Find("BtnBuy"));
			// Four steps left return to card 0, the sword, and buying it fails with 0 coins.
			g.Run("click BtnNextL", "click BtnNextL", "click BtnNextL", "click BtnNextL", "wait 1", "click BtnBuy");
			s = g.Screen();
			Assert.Contains("NOT ENOUGH COINS", s);
			Assert.Contains("window: OknoBrakKasy", s);
			Assert.DoesNotContain("LabelAvailable", s);
			Assert.Equal(0, DataCR.instance.UgradeItems[1]);
		}
	}

	[Fact]
	public void AnUpgradeClimbsItsFivePricesThenIsMaxed()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// Exactly the five prices, 20300 in all, so after five buys nothing is left and no buy
			// button remains.
			DataCR.instance.TotalCoin = 300 + 1000 + 3000 + 6000 + 10000;
			g.Run("click BtnShop", "wait 3");
			for (int i = 0; i < 5; i++) g.Run("click BtnBuy");
			Assert.Equal(0, DataCR.instance.TotalCoin);
			Assert.Equal(5, DataCR.instance.UgradeItems[1]);
			Assert.Null(GameObject.Find("BtnBuy"));
			Assert.NotNull(GameObject.Find("Fistaszek1"));
			Assert.NotNull(GameObject.Find("Upgrade4"));
		}
	}

	// The last three cards: an equip pair (EquipItems 0 and 1) and an upgradable one (UpgradeEquipItem 0).
	[Fact]
	public void BuyingAnEquipItemEquipsItAloneAndEquipSwitchesBack()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			DataCR.instance.TotalCoin = 600;
			g.Run("click BtnShop", "wait 3");
			// Ten steps right from the first card reach DESTRUCTION, the first of the last three
			// cards.
			for (int i = 0; i < 10; i++) g.Run("click BtnNextR");
			Assert.Contains("Title: DESTRUCTION", g.Screen());
			// Buys the first equip item, then the second, and steps back to the first.
			g.Run("click BtnBuy", "click BtnNextR", "click BtnBuy", "click BtnNextL", "wait 1");
			Assert.True(DataCR.instance.EquipItemsBool[1] && !DataCR.instance.EquipItemsBool[0]);
			Assert.Contains("LabelEquip: EQUIP", g.Screen());
			g.Run("click BtnEquip");
			Assert.True(DataCR.instance.EquipItemsBool[0] && !DataCR.instance.EquipItemsBool[1]);
			Assert.NotNull(GameObject.Find("Fistaszek1"));
			g.Run("click BtnNextR", "click BtnNextR", "click BtnBuy", "wait 1");
			Assert.Equal(0, DataCR.instance.TotalCoin);
			// The three purchases together used all 600 coins; the upgradable item is at level 1
			// and switched on, and its next price shows 600.
			Assert.True(DataCR.instance.UpgradeEquipItem[0] == 1 && DataCR.instance.UpgradeEquipItemBool[0]);
			Assert.Contains("PriceLabel: 600", g.Screen());
		}
	}

	[Fact]
	public void InAppButtonsBuyNothingUnpaidAndOwnedProductsAreGranted()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// With nothing reported owned, both buttons only log an unpaid request and set no
			// flag.
			g.Run("click BtnShop", "wait 3", "click BtnCoinDubbler", "click BtnRemoveAds", "wait 1");
			Assert.Contains("unpaid: coin_dubler", g.Log.ToString());
			Assert.Contains("unpaid: remove_ads", g.Log.ToString());
			Assert.False(DataCR.instance.CoinDubler || DataCR.instance.RemoveAdds);
			Posiada("remove_ads");
			Assert.True(DataCR.instance.RemoveAdds && btnRemovAdds.instance.Kupiony);
			Assert.False(DataCR.instance.CoinDubler);
			Posiada("coin_dubler");
			Assert.True(DataCR.instance.CoinDubler && btnCoinDubbler.instance.Kupiony);
			Assert.Contains("Toast: Congratulations! You've just received Coin Doubler", g.Log.ToString());
			g.Again();
			// Only the log written after the restart is checked, from this offset on.
			int n = g.Log.Length;
			g.Run("wait 3", "click BtnShop", "wait 3", "click BtnCoinDubbler", "wait 1");
			Assert.True(btnCoinDubbler.instance.Kupiony && btnRemovAdds.instance.Kupiony);
			// Owned products stay marked after the restart, and pressing the doubler button asks
			// for no payment.
			Assert.DoesNotContain("unpaid", g.Log.ToString(n, g.Log.Length - n));
		}
	}

	[Fact]
	public void TheLanguageWindowSwitchesEveryTextAndFontAndIsSaved()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.Run("click BtnShop", "wait 3", "click BtnLanguage");
			Assert.Contains("window: OknoLanguage", g.Screen());
			g.Run("click Jezyk2", "wait 1");
			string s = g.Screen();
			Assert.Contains("LabelLanguage: SPRACHE", s);
			Assert.Contains("Title: SCHWERT", s);
			Assert.Contains("window: none", s);
			Assert.Equal(2, DataCR.instance.JakiJezyk);
			// Language 2 puts FONTY[2] on the title; font material 2 has a texture, while material
			// 0 has none.
			Assert.Same(ObiektyManager.instance.FONTY[2], Store.instance.Title.bitmapFont);
			Assert.NotNull(ObiektyManager.instance.F_Material[2].mainTexture);
			Assert.Null(ObiektyManager.instance.F_Material[0].mainTexture);
			Assert.True(GameObject.Find("Flaga2") != null && GameObject.Find("Flaga0") == null);
			g.Run("click BtnLanguage", "click BtnLanguage");
			Assert.Contains("window: none", g.Screen());
			g.Again();
			g.Run("wait 1");
			Assert.Contains("LabelLanguage: SPRACHE", g.Screen());
		}
	}

	// Another device played on: the cloud copy has more coins earned (ExtToalCoin) than this one.
	static void NowszaChmura(Gra g)
	{
		DataCR.PlayerData inna = Prime31.Json.decode<DataCR.PlayerData>(File.ReadAllText(Chmura(g)));
		inna.TotalCoin = 900;
		// ExtToalCoin follows the coins earned (50 after earning 50), so adding 900 makes the
		// cloud copy the one with more coins earned.
		inna.ExtToalCoin += 900;
		inna.LevelExp = 3;
		File.WriteAllText(Chmura(g), Prime31.Json.encode(inna));
		g.Again();
		g.Run("wait 1");
		string s = g.Screen();
		Assert.Contains("window: OknoCloud", s);
		Assert.Contains("CLOUD SAVE CONFLICT", s);
		Assert.Contains("[Load Cloud] [Load Local]", s);
	}

	[Fact]
	public void ANewerCloudCopyAsksAndLoadCloudLoadsIt()
	{
		using (Gra g = new Gra())
		{
			Zarobek(g, 50);
			Assert.Contains("\"ExtToalCoin\":50,", File.ReadAllText(Chmura(g)));
			NowszaChmura(g);
			g.Run("alert Load Cloud", "wait 1");
			Assert.Equal(900, DataCR.instance.TotalCoin);
			Assert.Equal(3, DataCR.instance.LevelExp);
			Assert.Contains("LabelTotalCoins: 900", g.Screen());
			g.Again();
			g.Run("wait 1");
			Assert.Equal(900, DataCR.instance.TotalCoin);
		}
	}

	[Fact]
	public void AnEqualCloudCopyIsQuietAndLoadLocalKeepsTheLocalOne()
	{
		using (Gra g = new Gra())
		{
			Zarobek(g, 50);
			g.Again();
			g.Run("wait 1");
			// After a plain restart the cloud and local copies agree, so no alert opens.
			Assert.Null(EtceteraAndroidManager.openAlert);
			NowszaChmura(g);
			g.Run("alert Load Local", "wait 1");
			Assert.Equal(50, DataCR.instance.TotalCoin);
			Assert.Contains("window: none", g.Screen());
			Assert.False(File.Exists(Chmura(g)));
		}
	}

	// No script of the game calls DataCR.Delete or switches sound or music: the test does, as the
	// game's settings would.
	[Fact]
	public void SoundSwitchesAreSavedAndAResetClearsProgressButKeepsPurchases()
	{
		using (Gra g = new Gra())
		{
			Zarobek(g, 300);
			Posiada("coin_dubler");
			// The flags are set in memory and saved by SaveZmienne; the restart then applies them.
			DataCR.instance.AudioOff = true;
			DataCR.instance.MusicOff = true;
			DataCR.instance.SaveZmienne();
			g.Again();
			g.Run("wait 1");
			// Sound off sets the listener volume to 0, and music off disables the music source.
			Assert.Equal(0f, AudioListener.volume);
			Assert.False(AudioManager.instance.MusicSource.enabled);
			g.Run("send DataCR Delete", "wait 1");
			Assert.Equal(0, DataCR.instance.TotalCoin);
			Assert.Equal(0, DataCR.instance.CoinsRecord);
			// The reset returns the save to a first start, so the intro page comes up again.
			Assert.Equal(-2, Master.instance.intManagerSkr.Podstrona);
			// Only coin_dubler was reported owned, yet RemoveAdds is expected to be set as well.
			Assert.True(DataCR.instance.CoinDubler && DataCR.instance.RemoveAdds);
			Assert.Equal(1f, AudioListener.volume);
			Assert.True(AudioManager.instance.MusicSource.enabled);
			Assert.False(File.Exists(Chmura(g)));
		}
	}

	/// <summary>
	/// Checks every scenery colour against the entry for the current sky id in GradientBackground's
	/// tables: mesh corners 0 and 3, the shadow colour, the cloud, the tower's build and glow, and
	/// the ColorTest material.
	/// </summary>
	static void ZgodneZNiebem(GradientBackground gb)
	{
		int id = gb.WybraneTloId;
		Color[] niebo = gb.NiebaLista[id];
		Assert.Equal(niebo[0], gb.mesh.colors[0]);
		Assert.Equal(niebo[3], gb.mesh.colors[3]);
		Assert.Equal(gb.Plan1_Fill[id], Master.instance.CienKolor);
		Assert.Equal(gb.KolChmury[id], UnityEngine.Object.FindObjectOfType<ChmKolor>().Sprajty[0].color);
		BuilColor wieza = UnityEngine.Object.FindObjectOfType<BuilColor>();
		Assert.Equal(gb.KolBuilds[id], wieza.SprajtyBuild[0].color);
		Assert.Equal(gb.KolGlow[id], wieza.SprajtyGlow[0].color);
		Assert.Equal(gb.KolorPlan_Ost[id], UnityEngine.Object.FindObjectOfType<ColorTest>().MatFill.color);
	}

	static int NastepneNiebo(Gra g, GradientBackground gb)
	{
		int id = gb.WybraneTloId;
		// Waits up to 600 frames for the sky id to change, then 2.5 seconds more before checking,
		// so the scenery has taken the new colours.
		for (int i = 0; i < 600 && gb.WybraneTloId == id; i++) g.Run("frames 1");
		g.Run("wait 2.5");
		ZgodneZNiebem(gb);
		return gb.WybraneTloId;
	}

	[Fact]
	public void TheSkyCyclesThroughItsLevelsColoursAndTheSceneryFollows()
	{
		using (Gra g = new Gra())
		{
			g.Run("wait 1");
			GradientBackground gb = GradientBackground.instance;
			Assert.Equal(new List<int> { 2, 0, 1 }, gb.Zestaw);
			g.DoMenu();
			Assert.Equal(new List<int> { 0, 2 }, gb.Zestaw);
			int a = NastepneNiebo(g, gb), b = NastepneNiebo(g, gb);
			// Two changes from the menu must visit both 0 and 2; sorting makes the check pass
			// whichever came first.
			Assert.Equal(new[] { 0, 2 }, new[] { Math.Min(a, b), Math.Max(a, b) });
			// A saved LevelExp of 4 changes the sky set to 5 and 6 after a restart.
			DataCR.instance.LevelExp = 4;
			DataCR.instance.SaveZmienne();
			g.Again();
			g.Run("wait 3");
			gb = GradientBackground.instance;
			Assert.Equal(new List<int> { 5, 6 }, gb.Zestaw);
			NastepneNiebo(g, gb);
		}
	}
}
