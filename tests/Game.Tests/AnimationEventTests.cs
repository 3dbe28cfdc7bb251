/*
 * Checks that the score pop-up of a killed knight ends through its clip's Koniec event only when
 * the clip reaches that time, and that playing another clip drops the event. Also checks that a
 * typed send command reaches only public methods. Zabity leaves the pop-up playing for each test.
 */
using UnityEngine;
using Xunit;

public class AnimationEventTests
{
	// A run in which a knight is killed: its score pop-up (Bonus_1) plays.
	static Bonus__ Zabity(Gra g)
	{
		g.DoMenu();
		g.DoGry();
		g.Run("spawn Teren 0 0", "spawn Rycerz 15 0", "frames 2");
		return Object.FindObjectOfType<Bonus__>();
	}

	[Fact]
	public void AKnightsScorePopupEndsThroughItsClipsKoniecEventAtItsTime()
	{
		using (Gra g = new Gra())
		{
			Bonus__ popup = Zabity(g);
			g.Run("wait 0.8");
			Assert.True(popup.gameObject.activeSelf);
			// After 0.8 seconds the event has not fired yet, so no coin motion exists; 0.3 seconds
			// later it has fired.
			Assert.Null(GameObject.Find("CoinMotio(Clone)"));
			g.Run("wait 0.3");
			Assert.False(popup.gameObject.activeSelf);
			Assert.Equal(5, Master.instance.NagrPrzek);
			Assert.NotNull(GameObject.Find("CoinMotio(Clone)"));
		}
	}

	[Fact]
	public void AClipsEventIsNotSentOnceAnotherClipPlays()
	{
		using (Gra g = new Gra())
		{
			Bonus__ popup = Zabity(g);
			g.Run("wait 0.5");
			// Switching to another clip halfway through means the Koniec time never comes, so
			// NagrPrzek stays 0.
			popup.Anim.Play("Inny");
			g.Run("wait 1");
			Assert.True(popup.gameObject.activeSelf);
			Assert.Equal(0, Master.instance.NagrPrzek);
		}
	}

	[Fact]
	public void ATypedSendReachesNoPrivateMethodSoItRemovesNoAds()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			System.IO.StringWriter w = new System.IO.StringWriter();
			// Console output is captured so that the host's message can be read, then pointed back
			// at standard output for the later tests.
			System.Console.SetOut(w);
			g.Run("send Android UsuniecieReklam");
			System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
			Assert.Contains("Android has no public method UsuniecieReklam", w.ToString());
			Assert.False(DataCR.instance.RemoveAdds);
		}
	}
}
