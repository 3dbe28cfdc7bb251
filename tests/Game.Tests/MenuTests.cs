/*
 * Tests of the menu pages, the back key and the intro, each on a fresh Gra. They drive swipes,
 * clicks, keys and waits, then check the page index through Strona, the printed screen, the scene
 * and the audio sources. The index reads -2 in the intro, -1 on the PLAY INTRO page, 0 on the main
 * page, 1 in the shop and 2 on results.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Read afresh on each use, so it gives the page after the last Run.
	/// </summary>
	static int Strona { get { return Master.instance.intManagerSkr.Podstrona; } }

	// sounds the game loads by name, with a length, so that a source playing one shows it
	static AudioClip Dzwiek(string path)
	{
		// The clip takes the last path segment as its name, so M/Return_of_the_King-60_sec gives
		// Return_of_the_King-60_sec.
		AudioClip c = new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1), length = 60 };
		// Registered under the full path; the intro test calls this before its first wait, so the
		// clip is there when the music starts.
		Resources.Add(path, c);
		return c;
	}

	[Fact]
	public void SwipesAndTabsMoveBetweenTheMainMoreAndShopPages()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.Run("swipe right", "wait 2");
			Assert.Equal(-1, Strona);
			Assert.Contains("PLAY INTRO", g.Screen());
			g.Run("swipe left", "wait 2");
			Assert.Equal(0, Strona);
			g.Run("click BtnMore", "wait 2");
			Assert.Equal(-1, Strona);
			g.Run("click BtnBack", "wait 2");
			Assert.Equal(0, Strona);
			// None of these swipes leaves the main page; the shop is reached only by its tab.
			g.Run("swipe up", "swipe down", "swipe left", "wait 1");
			Assert.Equal(0, Strona);
			g.Run("click BtnShop", "wait 2");
			Assert.Equal(1, Strona);
			// no results yet: the page above the shop is closed to a swipe, not to its tab
			g.Run("swipe up", "wait 1");
			Assert.Equal(1, Strona);
			g.Run("click BtnStoreResults", "wait 2");
			Assert.Equal(2, Strona);
			g.Run("click BtnEndStore", "wait 2");
			Assert.Equal(1, Strona);
			g.Run("click BtnStoreExit", "wait 2");
			Assert.Equal(0, Strona);
			g.Run("click BtnShop", "wait 2", "key escape", "wait 2");
			Assert.Equal(0, Strona);
			Assert.NotNull(GameObject.Find("BtnPlay"));
		}
	}

	[Fact]
	public void BackOnTheMainPageAsksBeforeQuitting()
	{
		using (Gra g = new Gra())
		{
			// during the intro too
			g.Run("wait 3", "key escape");
			Assert.Contains("Tekst: ARE YOU SURE YOU WANT TO EXIT?", g.Screen());
			g.Run("key escape");
			Assert.Contains("window: none", g.Screen());
			g.DoMenu();
			g.Run("key escape", "click BtnNie");
			Assert.Contains("window: none", g.Screen());
			Assert.False(Engine.QuitRequested);
			// Escape on the PLAY INTRO page goes back to the main page and opens no exit window.
			g.Run("swipe right", "wait 2", "key escape", "wait 2");
			Assert.Equal(0, Strona);
			Assert.Contains("window: none", g.Screen());
			g.Run("key escape", "click BtnTak");
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void BackInARunPausesThenLeavesToTheResultsAndBackToTheMenu()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.DoGry();
			// A swipe during a run does not switch to the PLAY INTRO page; the index reads 7 here.
			g.Run("swipe right", "wait 1");
			Assert.Equal(7, Strona);
			// The first escape pauses and the run stays on; the second ends it, and three seconds
			// later the results page is up.
			g.Run("key escape");
			Assert.True(Master.instance.Pauza);
			Assert.True(Master.instance.GameOn);
			g.Run("key escape", "wait 3");
			Assert.False(Master.instance.GameOn);
			Assert.Equal(2, Strona);
			Assert.Contains("LabelDistanceAchieved: DISTANCE ACHIEVED", g.Screen());
			// with results, the shop lies below them
			g.Run("swipe down", "wait 1");
			Assert.Equal(1, Strona);
			g.Run("swipe up", "wait 1");
			Assert.Equal(2, Strona);
			// Escape walks back one page at a time, from results to the shop and then from the
			// shop to the main page.
			g.Run("key escape", "wait 1");
			Assert.Equal(1, Strona);
			g.Run("key escape", "wait 2");
			Assert.Equal(0, Strona);
			g.Run("click BtnPlay", "wait 3");
			Assert.True(Master.instance.GameOn);
		}
	}

	[Fact]
	public void TheIntroShowsTheThiefTakingThePrincessAndEndsAtTheMenu()
	{
		using (Gra g = new Gra())
		{
			AudioClip muzyka = Dzwiek("M/Return_of_the_King-60_sec");
			g.Run("wait 3");
			Assert.Equal(-2, Strona);
			Assert.True(AudioManager.instance.MusicSource.isPlaying);
			Teren zamek = Teren.instance;
			Assert.True(zamek.Intro);
			Assert.Equal("Stoi", zamek.Anim.state);
			RunKonThief zlodziej = zamek.WozThief;
			// The thief's parent object is inactive at three seconds and active by eight.
			Assert.False(zlodziej.transform.parent.gameObject.activeSelf);
			g.Run("wait 5");
			Assert.True(zlodziej.transform.parent.gameObject.activeSelf);
			Assert.Equal("Help", zamek.Anim.state);
			// the thief rides to the tower, walks in at the door and the music stops
			g.Run("wait 6");
			Assert.True(zlodziej.DoorOpen.activeSelf);
			Assert.Contains(AudioManager.instance.Audio1, z => z.audio.clip != null && z.audio.clip.name == "door");
			Assert.False(AudioManager.instance.MusicSource.isPlaying);
			// The music has stopped, but the source still holds the registered clip, so this clip
			// is the one that played.
			Assert.Equal(muzyka, AudioManager.instance.MusicSource.clip);
			g.Run("wait 7");
			Assert.Equal("Angrry", zamek.Anim.state);
			Assert.True(zlodziej.WrogThief.gameObject.activeSelf);
			g.Run("wait 8");
			Assert.Equal(0, Strona);
			// Unity's overloaded == is true for a destroyed object, so this checks that the thief
			// is gone once the intro has ended.
			Assert.True(zlodziej == null);
			Assert.NotNull(GameObject.Find("BtnPlay"));
		}
	}

	[Fact]
	public void TheIntroPlayedAgainFromTheMorePageEndsAtTheMenu()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			// a player past the first level comes back through the tower, to his level's castle
			DataCR.instance.LevelExp = 4;
			g.Run("swipe right", "wait 2", "click BtnIntro", "wait 1");
			Assert.Equal(-2, Strona);
			Assert.True(Teren.instance.Intro);
			// Only one terrain is loaded for the replayed intro, even with LevelExp at 4.
			Assert.Single(Master.instance.Tereny);
			// 29 seconds, the same total the first-start intro test waits in steps of 3, 5, 6, 7
			// and 8.
			g.Run("wait 29");
			Assert.Equal(0, Strona);
			Assert.False(Teren.instance.Intro);
			Assert.NotNull(GameObject.Find("BtnPlay"));
			g.Run("click BtnPlay", "wait 3");
			Assert.True(Master.instance.GameOn);
		}
	}
}
