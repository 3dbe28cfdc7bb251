/*
 * Tests of a first start in Polish and of a second start on the same save.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartPlaysTheIntroSavesAndSpeaksThePhonesLanguage()
	{
		using (Gra g = new Gra("pl-PL"))
		{
			g.Run("wait 1");
			Assert.Equal(-2, Master.instance.intManagerSkr.Podstrona);
			Assert.True(File.Exists(Path.Combine(g.Folder, "D_Game.XML")));
			// pl-PL gives language index 1.
			Assert.Equal(1, DataCR.instance.JakiJezyk);
			Assert.Contains("LabelLanguage: JĘZYK", g.Screen());
			g.DoMenu();
		}
	}

	[Fact]
	public void ASecondStartLoadsTheSaveAndSkipsTheIntro()
	{
		using (Gra g = new Gra())
		{
			g.DoMenu();
			g.Again();
			g.Run("wait 1");
			// DataCR.Intro, set by the first start, sends the restart straight to the main page.
			Assert.True(DataCR.instance.Intro);
			Assert.Equal(0, Master.instance.intManagerSkr.Podstrona);
		}
	}
}
