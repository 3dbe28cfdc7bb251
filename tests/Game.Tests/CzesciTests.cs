using System;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// The parts on the prefabs and captions the host builds (host/Czesci.cs), each at its job.
public class CzesciTests
{
	static Master M { get { return Master.instance; } }

	static Gra Bieg()
	{
		Gra g = new Gra();
		g.DoMenu();
		g.DoGry();
		g.Run("spawn Teren 0 0");
		return g;
	}

	// runs on until the condition holds, for up to the given seconds
	static void Czekaj(Gra g, Func<bool> az, float sekundy)
	{
		for (float t = 0; t < sekundy && !az(); t += 0.05f) g.Run("frames 3");
	}

	// a soldier standing on the ground (its top is at y -5) dx ahead of the dragon
	static GameObject NaZiemi(Gra g, string nazwa, float dx) { return g.Host.Spawn(nazwa, dx, -4 - M.Player.position.y); }

	static bool Gra(string klip, int kanal)
	{
		GameObject[] k = kanal == 1 ? AudioManager.instance.Audio1 : AudioManager.instance.Audio2;
		return k.Any(a => a.audio.clip != null && a.audio.clip.name.StartsWith(klip));
	}

	// how far apart a point of the world and a caption are on the screen
	static float NaEkranie(Vector3 swiat, Transform napis)
	{
		return Vector2.Distance(M.Kamera2d.WorldToViewportPoint(swiat), M.KameraGui.WorldToViewportPoint(napis.position));
	}

	[Fact]
	public void AKnightsBodyThrownUpByANukeCartsBlastLandsUprightThenBurnsInLava()
	{
		using (Gra g = Bieg())
		{
			// the cart goes off in lava, ahead of the dragon (the sword takes several blows)
			NaZiemi(g, "Rycerz", 750);
			g.Run("spawn WozNuke 600 0", "spawn Lawa 600 0");
			Czekaj(g, () => UnityEngine.Object.FindObjectOfType<EnemyDeth>() != null, 2);
			EnemyDeth cialo = UnityEngine.Object.FindObjectOfType<EnemyDeth>();
			Assert.StartsWith("LotDeth", cialo.Anim.current);
			Czekaj(g, () => cialo.OnGround, 3);
			Assert.Equal("Ground", cialo.Anim.current);
			// at rest on the ground, not sinking into it
			Assert.Equal(0, cialo.rigidbody2D.velocity.y);
			Vector3 d = cialo.transform.position - M.Player.position;
			g.Host.Spawn("Lawa", d.x, d.y);
			g.Run("frames 2");
			Assert.False(cialo.gameObject.activeSelf);
			Assert.NotNull(GameObject.Find("PExploOwca(Clone)"));
		}
	}

	[Fact]
	public void TheDeadDragonsBonesKnockAsTheyFall()
	{
		using (Gra g = Bieg())
		{
			// killed by lava at the top of a leap, so that its bones fall from the air
			g.Run("touch", "wait 1.5", "release", "wait 2.75", "spawn Lawa 5 0", "wait 2");
			Assert.True(Kulka.instance.Zabity);
			Assert.True(Gra("Kosc", 2));
		}
	}

	[Fact]
	public void ASmashedHouseThrowsTwoPiecesThatKnockOnTheGroundAndGo()
	{
		using (Gra g = Bieg())
		{
			g.Run("spawn Domek 15 0", "frames 2");
			CzesciD[] czesci = UnityEngine.Object.FindObjectsOfType<CzesciD>();
			Assert.Equal(2, czesci.Length);
			Assert.All(czesci, c => Assert.Single(c.Sprity, s => s.gameObject.activeSelf));
			g.Run("wait 0.5");
			Assert.True(Gra("Wood", 1));
			g.Run("wait 2");
			Assert.All(czesci, c => Assert.False(c.gameObject.activeSelf));
		}
	}

	[Fact]
	public void AThrownRockSmashesTheHouseItFliesInto()
	{
		using (Gra g = Bieg())
		{
			g.Run("spawn Kamien 30 0");
			GameObject dom = g.Host.Spawn("Domek", 60, 0);
			g.Run("frames 10");
			Assert.False(dom.activeSelf);
			Assert.Equal(1, UnityEngine.Object.FindObjectOfType<Stone>().Naliczanie);
			Assert.True(M.Player.position.x < dom.transform.position.x - 30);
		}
	}

	[Fact]
	public void ANukeCartBlowsUpWithDebrisAndLeavesABigScorchMark()
	{
		using (Gra g = Bieg())
		{
			// after the terrain's own carts, which may take this one from the pool once it is back
			g.Run("wait 0.5");
			GameObject woz = g.Host.Spawn("WozNuke", 600, 0);
			g.Run("spawn Lawa 600 0", "wait 0.5");
			Assert.False(woz.activeSelf);
			Assert.NotNull(GameObject.Find("BombaNuke(Clone)"));
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<CzesciD>().Length);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<SizeOfPlamka>(), p => p.Spritee.scale == new Vector3(30, 30, 30));
		}
	}

	[Fact]
	public void ABlastShovesTheBodiesAroundItUp()
	{
		using (Gra g = Bieg())
		{
			g.Run("spawn Rycerz 15 0", "frames 1");
			Rigidbody2D cialo = UnityEngine.Object.FindObjectOfType<EnemyDeth>().rigidbody2D;
			float vy = cialo.velocity.y;
			// as a smashed tower does (TrigerDragon.Rozwalacz): nothing the host places does it
			PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Bomba_, cialo.transform.position, Quaternion.identity);
			g.Run("frames 1");
			Assert.True(cialo.velocity.y > vy + 150);
		}
	}

	[Theory]
	[InlineData("Rycerz", "Wlucznia(Clone)")]
	[InlineData("Lucznik", "Strzala(Clone)")]
	public void ASoldierThrowsHisSpearOrShootsHisArrowAsTheDragonComes(string zolnierz, string pocisk)
	{
		using (Gra g = Bieg())
		{
			Wrog w = NaZiemi(g, zolnierz, 200).GetComponent<Wrog>();
			Czekaj(g, () => GameObject.Find(pocisk) != null, 3);
			Assert.NotNull(GameObject.Find(pocisk));
			Assert.False(w.Trzymak.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheCaptionsStandOverTheDragonAndOverThePlaceOfTheDestruction()
	{
		using (Gra g = Bieg())
		{
			g.Run("spawn Rycerz 15 0", "frames 1", "spawn Rycerz 15 0", "frames 1");
			Assert.True(NaEkranie(M.Player.position + Vector3.up * 50, M.ObjKomboKill) < 0.02f);
			g.Run("spawn Domek 15 0", "spawn Domek 30 0", "spawn Domek 45 0", "wait 0.5");
			Assert.True(M.BonusDestrNapis.gameObject.activeSelf);
			Assert.True(NaEkranie(M.PozSuperJump, M.BonusDestrNapis) < 0.02f);
		}
	}

	[Fact]
	public void ThePrincessCallsForHelpInTheIntroForTwoSeconds()
	{
		using (Gra g = new Gra())
		{
			g.Run("wait 8");
			Assert.Contains("NapisPrincess: HELP ME!", g.Screen());
			Transform napis = M.intManagerSkr.NapisPrincess.transform;
			Assert.True(NaEkranie(GameObject.Find("PrincesAnim(Clone)").transform.position, napis) < 0.02f);
			g.Run("wait 2");
			Assert.DoesNotContain("NapisPrincess", g.Screen());
		}
	}

	[Fact]
	public void InChineseTheCastleShowsTheChineseLogoOfTheChosenScript()
	{
		using (Gra g = new Gra("zh-TW"))
		{
			g.DoMenu();
			Transform logo = UnityEngine.Object.FindObjectsOfType<Teren>().First(t => t.Logo != null).Logo;
			Assert.NotNull(logo.Find("LogoT_P(Clone)"));
			Assert.False(logo.renderer.enabled);
			g.Run("click BtnLanguage", "click Jezyk6", "wait 1");
			Assert.Null(logo.Find("LogoT_P(Clone)"));
			Assert.NotNull(logo.Find("LogoS_P(Clone)"));
			g.Run("click BtnLanguage", "click Jezyk0", "wait 1");
			Assert.Equal(0, logo.childCount);
			Assert.True(logo.renderer.enabled);
		}
	}

	[Fact]
	public void WithTheMagnetUpgradeAStretchOfTerrainMayHoldAMagnetThatStaysPut()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			DataCR.instance.UgradeItems[4] = 5;
			g.DoGry();
			for (int i = 0; i < 6; i++) g.Run("spawn Teren 0 0", "frames 2");
			PowerUp p = UnityEngine.Object.FindObjectsOfType<PowerUp>().First(x => x.Statyczny);
			Assert.Equal(0, p.Rodzaj);
			Vector3 gdzie = p.transform.position;
			g.Run("wait 1");
			Assert.Equal(gdzie, p.transform.position);
		}
	}
}
