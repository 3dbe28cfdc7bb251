/*
 * Drives the game through the Gra harness (menu, game start and console commands such as spawn,
 * wait, frames, touch) and checks how terrain objects react to the dragon. Each test starts its
 * own run, either through Bieg or with a Gra it builds itself, and the using block disposes it. A
 * test spawns a prefab at an x offset, usually at the ground height that Ziemia measures, and
 * advances time. It then inspects scene objects, transforms, the log text or the screen labels.
 */
using System;
using UnityEngine;
using Xunit;

// What the terrain scenes hold, placed by the spawn command beside the dragon.
public class TrescTests
{
	/// <summary>
	/// Both are getters, so each use reads whatever singleton the current run has set up.
	/// </summary>
	static Kulka K { get { return Kulka.instance; } }
	static Master M { get { return Master.instance; } }

	// A run at the given player level (it picks the boats) with a stretch of terrain ahead.
	static Gra Bieg(int poziom = 1)
	{
		Gra g = new Gra();
		g.DoMenu();
		// LevelExp is set after the menu and before DoGry, so the run starts at that level.
		DataCR.instance.LevelExp = poziom;
		g.DoGry();
		g.Run("spawn Teren 0 0");
		return g;
	}

	// The DY that sets a spawned object on the ground under the dragon.
	static float Ziemia()
	{
		Vector2 p = K.transform.position;
		// Casts a ray from 500 above the dragon down 1000 units, hitting only the Ground layer
		// mask, and returns the hit height minus the dragon's height. For example, a dragon at y
		// 20 over ground at -30 gives -50.
		return Physics2D.Raycast(p + Vector2.up * 500, -Vector2.up, 1000, 1 << Scene.Ground).point.y - p.y;
	}

	/// <summary>
	/// Advances one frame at a time for at most sekundy*60 frames (2 s gives 120), stopping once az
	/// is true. az is checked before each frame, so if it is already true no frame runs.
	/// </summary>
	static void Lec(Gra g, float sekundy, Func<bool> az)
	{
		for (int i = 0; i < sekundy * 60 && !az(); i++) g.Run("frames 1");
	}

	// A dive, and as the dragon climbs back a lake ahead, with the boat that stands `lodka` from
	// its middle right over the dragon's way up.
	static void NadNurkiem(Gra g, float lodka)
	{
		// A half-second touch makes the dive, then up to 2 s pass until the dragon is rising above
		// -120. The lake is placed at 80 - lodka, so lodka -100 puts it at 180.
		g.Run("touch", "wait 0.5", "release");
		Lec(g, 2, () => K.rigidbody2D.velocity.y > 0 && K.transform.position.y > -120);
		g.Host.Spawn("Woda", 80 - lodka, Ziemia());
		g.Run("wait 0.3");
	}

	[Fact]
	public void TheDragonSplashesIntoTheLakeWhoseBoatsFloatAndWhosePiratesShoot()
	{
		using (Gra g = Bieg(5))
		{
			// The water level is kept so that, 2.5 s later, each boat can be checked to float
			// within 2 units of it.
			float poziom = g.Host.Spawn("Woda", 500, Ziemia()).transform.position.y;
			g.Run("wait 2.5");
			Ludka[] lodzie = UnityEngine.Object.FindObjectsOfType<Ludka>();
			// At level 5 the lake holds exactly two boats.
			Assert.Equal(2, lodzie.Length);
			foreach (Ludka l in lodzie) Assert.InRange(l.transform.position.y, poziom - 2, poziom + 2);
			Assert.NotNull(GameObject.Find("Strzala(Clone)"));
			// the boats' own splashes are over: this one is the dragon's
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<Zabij>(), z => z.name == "Plusk(Clone)" && Mathf.Abs(z.transform.position.x - K.transform.position.x) < 60);
		}
	}

	[Fact]
	public void ABoatDrilledFromBelowBlowsUpAndItsPiratesGiveCoinsAndScore()
	{
		using (Gra g = Bieg(5))
		{
			NadNurkiem(g, -100);
			// IleStatkow must reach exactly one within a second of the climb.
			Lec(g, 1, () => M.IleStatkow > 0);
			Assert.Equal(1, M.IleStatkow);
			Assert.NotNull(GameObject.Find("CZ_Ludka(Clone)"));
			string s = g.Screen();
			// The screen shows both a +5 and a +10 bonus label, and two coins are counted a second
			// later.
			Assert.Contains("LabelBonus: +5\n", s);
			Assert.Contains("LabelBonus: +10\n", s);
			g.Run("wait 1");
			Assert.Equal(2, PlayerManager.instance.CoinCollected);
		}
	}

	[Fact]
	public void TheArchersBoatTakesItsCrewDownWithIt()
	{
		using (Gra g = Bieg(3))
		{
			NadNurkiem(g, 150);
			Armia armia = UnityEngine.Object.FindObjectOfType<Armia>();
			Wrog[] zaloga = armia.GetComponentsInChildren<Wrog>();
			// The level 3 boat carries two Wrog children under its Armia. None of them is still
			// active in the hierarchy once the boat is destroyed.
			Assert.Equal(2, zaloga.Length);
			Lec(g, 1, () => M.IleStatkow > 0);
			Assert.Equal(1, M.IleStatkow);
			Assert.DoesNotContain(zaloga, w => w.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void TheCannonFiresAtTheDragonComing()
	{
		using (Gra g = Bieg())
		{
			GameObject armata = g.Host.Spawn("Armata", 600, Ziemia());
			// Waits up to 6 s for the first hit, and the life must be exactly 0.5 after it.
			Lec(g, 6, () => PlayerManager.instance.Life < 1);
			Assert.Equal(0.5f, PlayerManager.instance.Life);
			// the barrel's clip sounds as it rolls back
			Assert.NotNull(armata.transform.Find("Lufa").GetComponent<AudioSource>().clip);
		}
	}

	[Fact]
	public void TheIceStructureAndTheSnowDriftBurstAtTheDragonsTouch()
	{
		using (Gra g = Bieg())
		{
			GameObject lud = g.Host.Spawn("Lud", 150, Ziemia()), punkty = g.Host.Spawn("Punkty", 300, Ziemia());
			g.Run("wait 3");
			// The ice block is switched off, every part turns non-kinematic, and an ice shard
			// appears. The drift is deactivated and leaves snow particles.
			Assert.False(lud.transform.Find("Bryla").gameObject.activeSelf);
			Assert.All(lud.GetComponent<Budowla>().Czesci, c => Assert.False(c.isKinematic));
			Assert.NotNull(GameObject.Find("KawalekLodu(Clone)"));
			Assert.False(punkty.activeSelf);
			Assert.NotNull(GameObject.Find("PartikleSnow(Clone)"));
		}
	}

	[Fact]
	public void TheMonsterIsSquashed()
	{
		using (Gra g = Bieg())
		{
			// Placed at y 0 rather than on the ground.
			GameObject potwor = g.Host.Spawn("Potwor", 40, 0);
			g.Run("wait 1");
			Assert.False(potwor.activeSelf);
			Assert.NotNull(GameObject.Find("Partikle_blood(Clone)"));
		}
	}

	[Fact]
	public void TheLavaBallFollowsTheDragonOnTheGround()
	{
		using (Gra g = Bieg())
		{
			Transform kula = g.Host.Spawn("LawaKula", -300, Ziemia()).transform.Find("KulaLawowa");
			float ziemia = kula.position.y;
			g.Run("wait 4");
			// After 4 s the ball stays within 350 of the dragon horizontally and within 2 of its
			// starting ground height.
			Assert.InRange(kula.position.x - K.transform.position.x, -350, 350);
			Assert.InRange(kula.position.y, ziemia - 2, ziemia + 2);
		}
	}

	[Fact]
	public void TheCastleTowerDrawsTheCameraWhenTheDragonBringsPrinces()
	{
		using (Gra g = Bieg())
		{
			// a prince rescued on the way (the carriage that brings one is another part's)
			K.zebrKsiazeta.Add(null);
			// Each half second, spawns terrain pieces until polozone catches up with g.Prosby().
			// The loop stops at the log line or after 240 steps (120 s).
			int polozone = 1;
			for (float t = 0; t < 120 && !g.Log.ToString().Contains("WIEZA Widzi"); t += 0.5f)
			{
				for (int n = g.Prosby(); polozone < n; polozone++) g.Run("spawn Teren 0 0");
				g.Run("wait 0.5");
			}
			Assert.Equal("GdyWieza", Camera_T.instance.target.name);
			Assert.Equal(40, Camera_T.instance.ZoomInG);
		}
	}

	[Fact]
	public void AWarningMarkerKeepsItsExclamationMarkOnScreenOverIt()
	{
		using (Gra g = Bieg())
		{
			GameObject punkt = g.Host.Spawn("GuiPunkt", 200, 50);
			g.Run("frames 2");
			Transform znak = GameObject.Find("Wykrzyknik(Clone)").transform;
			// Both positions are turned into viewport space, one through the 2D camera and one
			// through the GUI camera, so they can be compared within 0.01.
			Vector3 w = M.Kamera2d.WorldToViewportPoint(punkt.transform.position), s = M.KameraGui.WorldToViewportPoint(znak.position);
			Assert.InRange(s.x - w.x, -0.01f, 0.01f);
			Assert.InRange(s.y - w.y, -0.01f, 0.01f);
		}
	}

	[Fact]
	public void TheTornadoWhirlsRoundWhenTheDragonFliesIntoIt()
	{
		using (Gra g = Bieg())
		{
			GameObject bujak = g.Host.Spawn("BujakT", 40, Ziemia());
			g.Run("wait 2.5");
			// DeltaAngle gives the signed shortest turn from upright, and Abs lets either
			// direction count. The precision argument compares to one decimal place.
			Assert.Equal(90, Mathf.Abs(Mathf.DeltaAngle(bujak.transform.eulerAngles.z, 0)), 1);
		}
	}

	[Fact]
	public void TheReviveStrikesALightningThatFlashesAndGoes()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// The first single-use item is enabled before DoGry, so the run starts with it.
			DataCR.instance.SingleUseItems[0] = true;
			g.DoGry();
			g.Run("spawn Lawa 0 0", "wait 1");
			GameObject blysk = GameObject.Find("Blyskawica(Clone)");
			Assert.Equal("w", blysk.GetComponent<Animation>().current);
			// six seconds of game time, slowed down for a while
			g.Run("wait 8");
			Assert.Null(GameObject.Find("Blyskawica(Clone)"));
		}
	}

	[Fact]
	public void ThePrincessCallsForHelpWithHerMouthOpen()
	{
		using (Gra g = new Gra())
		{
			// No game is started here; 20 s on the menu must log the mouth-open line.
			g.Run("wait 20");
			Assert.Contains("MinaUsta1Usta1", g.Log.ToString());
		}
	}
}
