/*
 * Drives whole runs through the host's commands and checks them against Master.instance, the
 * screen text and the engine's time and audio state. The runs cover the start of play, the dive
 * and climb with the distance, sinking to the end of a run, pause and leaving, the tutorial, slow
 * motion, the camera, and sound sources. Each test makes its own Gra inside using, so each run
 * starts fresh. DoMenu and DoGry bring a test to the main page and then into a run.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
	static Master M { get { return Master.instance; } }

	/// <summary>
	/// GameObject.Find returns active objects only, so a hidden HUD element counts as absent.
	/// </summary>
	static bool Aktywny(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void PlayStartsARunWithTheHudTheLevelBannerAndItsMusic()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// The clip is registered before the click so that the music Play starts finds it under
			// that path. Its 60-second length keeps it playing through the asserts.
			Resources.Add("M/GodRestYe", new AudioClip { name = "GodRestYe", length = 60 });
			g.Run("click BtnPlay");
			Assert.Equal("GodRestYe", AudioManager.instance.MusicSource.clip.name);
			Assert.True(AudioManager.instance.MusicSource.isPlaying);
			// Right after the click the HUD is not up yet; it appears during the following three
			// seconds.
			Assert.False(Aktywny("BtnPauza"));
			g.Run("wait 3");
			Assert.True(M.GameOn);
			Assert.True(Kulka.instance != null && M.Player == Kulka.instance.transform);
			Assert.True(Aktywny("BtnPauza") && Aktywny("LabelCoins") && Aktywny("LifeSprite"));
			Assert.False(Aktywny("LabelTotalCoins") || Aktywny("BtnPlay"));
			Assert.Equal(Vector3.zero, M.intManagerSkr.TopInGame.localPosition);
			Assert.Contains("Napis1: LEVEL 1", g.Screen());
			g.Run("wait 2", "click BtnContinue", "wait 1.5");
			Assert.DoesNotContain("Napis1", g.Screen());
		}
	}

	[Fact]
	public void TouchDivesReleaseClimbsAndTheDistanceCounts()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			g.Run("spawn Teren 0 0");
			// These are the baselines that the dive, the climb and the distance are measured from.
			float y = M.Player.position.y, x = M.Player.position.x, d = M.Dystans;
			g.Run("touch", "wait 1");
			Assert.True(M.PlayerSkr.underGround);
			Assert.True(M.Player.position.y < y - 100);
			Assert.True(M.Player.rigidbody2D.velocity.y < -100);
			g.Run("release", "wait 1");
			Assert.True(M.Player.rigidbody2D.velocity.y > 100);
			y = M.Player.position.y;
			g.Run("wait 0.5");
			Assert.True(M.Player.position.y > y);
			// a metre for every 50 units forward
			Assert.InRange(M.Dystans - d, (M.Player.position.x - x) / 50 - 1, (M.Player.position.x - x) / 50 + 1);
			Assert.Contains("LabelDistance: " + M.Dystans, g.Screen());
		}
	}

	// Three stones at once throw back a dragon in the best armour, past the castle: under the ground
	// its lift then comes slowly, and it sinks far, but within the ground, where its air runs out
	// and the run ends on the results page.
	[Fact]
	public void ADragonKnockedBackSinksUnderTheGroundUntilItsAirEndsTheRun()
	{
		using (Gra g = new Gra())
		{
			g.Run("wait 1");
			DataCR.instance.UgradeItems[0] = 5;
			DataCR.instance.SaveZmienne();
			// Again restarts from the saved data, so the armour level saved above is in force for
			// this run.
			g.Again();
			g.Run("wait 3");
			// Terrain the game asked for before the run is counted as placed, so only later
			// requests get a Teren.
			int polozone = g.Prosby();
			g.DoGry();
			while (M.Player.position.x < 6000)
			{
				for (int n = g.Prosby(); polozone < n; polozone++) g.Run("spawn Teren 0 0");
				g.Run("wait 0.5");
			}
			// All three stones land at the dragon's spot in the same two frames, and together they
			// throw it backwards faster than 200.
			g.Run("spawn Glaz 0 0", "spawn Glaz 0 0", "spawn Glaz 0 0", "frames 2");
			Assert.True(M.Player.rigidbody2D.velocity.x < -200);
			float y = 0;
			// This waits up to 30 seconds while recording the lowest height reached.
			for (int i = 0; i < 60 && M.GameOn; i++)
			{
				g.Run("wait 0.5");
				y = System.Math.Min(y, M.Player.position.y);
			}
			Assert.False(M.GameOn);
			Assert.True(y < -20000 && M.PlayerSkr.underGround);
			g.Run("wait 10");
			Assert.Equal(2, M.intManagerSkr.Podstrona);
			Assert.Contains("LabelEndDistance: ", g.Screen());
		}
	}

	[Fact]
	public void PauseStopsTheRunContinueResumesItAndMenuLeavesIt()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			g.Run("click BtnPauza");
			Assert.Contains("LabelPaused: PAUSED", g.Screen());
			// Pausing holds both the physics time and the audio.
			Assert.True(Time.timeScale < 0.001f && AudioListener.pause);
			Assert.False(Aktywny("BtnPauza"));
			Vector3 p = M.Player.position;
			g.Run("wait 2");
			Assert.True(Vector3.Distance(p, M.Player.position) < 1);
			g.Run("click BtnContinue", "wait 1");
			Assert.DoesNotContain("PAUSED", g.Screen());
			Assert.True(Time.timeScale == 1 && !AudioListener.pause);
			Assert.True(Aktywny("BtnPauza"));
			Assert.True(M.Player.position.x > p.x + 50);
			g.Run("click BtnPauza", "click BtnMenuZgry");
			Assert.False(M.GameOn);
			// Leaving from the pause menu restores normal time even though the game was paused.
			Assert.Equal(1, Time.timeScale);
			g.Run("wait 3");
			Assert.Equal(2, M.intManagerSkr.Podstrona);
			Assert.True(M.Player == null);
		}
	}

	[Fact]
	public void TheTutorialShowsOnTheFirstRunOnly()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.Run("click BtnPlay", "wait 5");
			Assert.Contains("LabelHold: PRESS AND HOLD TO DIG DEEP", g.Screen());
			Assert.True(M.Pauza);
			// Continue closes the tutorial. The player then leaves the run and presses escape
			// twice, each press followed by a wait, before playing again; the second Play must not
			// pause for the tutorial.
			g.Run("click BtnContinue", "click BtnPauza", "click BtnMenuZgry", "wait 3", "key escape", "wait 1", "key escape", "wait 2");
			g.Run("click BtnPlay", "wait 5");
			Assert.False(M.Pauza);
			// After a restart from saved data the tutorial still stays away, so its having been
			// seen was saved.
			g.Again();
			g.Run("wait 1", "click BtnPlay", "wait 5");
			Assert.True(M.GameOn);
			Assert.False(M.Pauza);
			Assert.DoesNotContain("LabelHold", g.Screen());
		}
	}

	[Fact]
	public void SlowMotionSlowsTimeAndBringsItBackButNotThroughAPause()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			// what the castle's base sends when the dragon reaches it
			g.Run("send Master StartBossF", "wait 0.2");
			Assert.InRange(Time.timeScale, 0.29f, 0.4f);
			Assert.True(M.WSlowMo);
			// Fixed steps shrink with time, e.g. a time scale of 0.3 gives 0.006, and they are
			// compared to 5 decimal places.
			Assert.Equal(0.02f * Time.timeScale, Time.fixedDeltaTime, 5);
			g.Run("wait 3");
			Assert.Equal(1, Time.timeScale);
			Assert.False(M.WSlowMo);
			// When the player pauses during slow motion, time stays near zero until Continue, and
			// two seconds later it is back at 1.
			g.Run("send Master StartBossF", "wait 0.2", "click BtnPauza", "wait 2");
			Assert.True(Time.timeScale < 0.001f);
			g.Run("click BtnContinue", "wait 2");
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void TheCameraFollowsZoomsOutUnderGroundAndShakesWhenTheAirRunsOut()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			g.Run("spawn Teren 0 0");
			Camera kam = Camera_T.instance.Kam;
			float rozmiar = kam.orthographicSize;
			bool trzesie = false;
			g.Run("touch");
			// These are 360 single frames of held touch, checked one frame at a time.
			for (int i = 0; i < 360; i++)
			{
				g.Run("frames 1");
				Vector3 v = kam.WorldToViewportPoint(M.Player.position);
				// The camera must keep the dragon inside the view on every frame of the dive.
				Assert.True(v.x > 0 && v.x < 1 && v.y > 0 && v.y < 1);
				// Any shake shows up as a non-zero local offset of the camera, even if only for
				// one frame.
				trzesie |= kam.transform.localPosition != Vector3.zero;
			}
			Assert.True(trzesie);
			Assert.True(PlayerManager.instance.Life < 1);
			// Under the ground the orthographic size has grown by more than 30.
			Assert.True(kam.orthographicSize > rozmiar + 30);
			g.Run("release", "wait 1.5");
			// Once the player releases and climbs, the shake stops and the camera offset returns
			// to zero.
			Assert.Equal(Vector3.zero, kam.transform.localPosition);
		}
	}

	[Fact]
	public void SoundsByNameGoRoundTheirSources()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			// Two roar clips are registered so that the roars the host asks for by name find a
			// clip.
			for (int i = 0; i < 2; i++) Resources.Add("Audio/Ryk" + i, new AudioClip { name = "Ryk" + i, length = 1 });
			// out of air under ground, the dragon roars again and again (AudioKontener.RykSmoka):
			// each roar on the next source, so the last ones sound together
			g.Run("spawn Teren 0 0", "touch", "wait 7");
			// Each of the first three sources holds a roar clip and is still playing, so the roars
			// went to different sources.
			for (int i = 0; i < 3; i++)
			{
				Assert.StartsWith("Ryk", AudioManager.instance.Audio2[i].audio.clip.name);
				Assert.True(AudioManager.instance.Audio2[i].audio.isPlaying);
			}
		}
	}
}
