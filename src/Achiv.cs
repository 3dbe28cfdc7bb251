/*
 * Keeps fifteen display strings for numbered goals and, when CheckIfIsDone is called, compares
 * game counters from Master and saved values from DataCR against each goal's threshold. A goal
 * whose flag in DataCR.AchivBool is still false gets that flag set and saved by AchivmentZdobyty.
 * One frame later, and only when signed in to Play Games, that coroutine unlocks the Play Games
 * achievement for every set flag from 0 to 14. Index n in AchievS, in AchivBool and in the unlock
 * IDs refers to the same goal.
 */
using UnityEngine;
using System.Collections;

public class Achiv : MonoBehaviour {

	public string[]AchievS;

	// Use this for initialization
	void Awake () {
	
		// Twenty slots are allocated but only 0 to 14 are filled, so reading 15 to 19 gives null.
		AchievS=new string[20];

		AchievS[0]="Zamróź 10 Rycerzy w jednej Grze";
		AchievS[1]="Odblokuj Zieloną Krainę";
		AchievS[2]="Odblokuj Mroczną Krainę";
		AchievS[3]="Zdobądź 3 lewele pod rząd ";
		AchievS[4]="Zatop 7 Statkow w jednej Grze";
		AchievS[5]="Pokonaj 4 Mega Bossow w jednej grze";
		AchievS[6]="Zdobądź 3 PERFECT JUMP w jednej grze ";
		AchievS[7]="Zdobądź 7 PERFECT JUMP w jednej grze";
		AchievS[8]="Graj 3 minuty bez przerwy";
		AchievS[9]=" Przejdz lewel nie zjadajac żadnej owcy";
		AchievS[10]="Uzbieraj 1000 monet ";
		AchievS[11]="Uzbieraj 2000 monet";
		AchievS[12]="Wykup najlepszy pancerz dla twojego smoka";
		AchievS[13]="Pokonaj 4 Mega Bosów najlepszym mieczem w jedenj grze";
		AchievS[14]="Zniszcz 8 Budynkow w jednej grze, bedac Lord of the Skies";
}


	/// <summary>
	/// Each check runs on its own, so one call can start several coroutines. For example,
	/// IlePrefectJump of 7 with flags 6 and 7 both unset starts both 6 and 7, and TotalCoin of 2500
	/// starts both 10 and 11. AchivmentZdobyty sets its flag before its first yield, so the flag is
	/// already true when the next check or a repeated call reads it.
	/// </summary>
	public void CheckIfIsDone () {
		if (Master.instance.IloscZamrozonych >= 10 && !DataCR.instance.AchivBool[0]) {
			StartCoroutine (AchivmentZdobyty (0));
		}
	
		// Exact equality: only a KtorySwiat result of 1 sets flag 1 and only 2 sets flag 2, so a
		// result of 2 never sets flag 1 by itself.
		if (Master.instance.KtorySwiat(Master.instance.TempLewelExp)==1 && !DataCR.instance.AchivBool[1]) {
			StartCoroutine (AchivmentZdobyty (1));
		}
	
		if (Master.instance.KtorySwiat(Master.instance.TempLewelExp)==2 && !DataCR.instance.AchivBool[2]) {
			StartCoroutine (AchivmentZdobyty (2));
		}

		if (Master.instance.ListZdobLewExp != null && Master.instance.ListZdobLewExp.Count >= 3 && !DataCR.instance.AchivBool[3]) {
			StartCoroutine (AchivmentZdobyty (3));
		}
	
		if (Master.instance.IleStatkow >= 7 && !DataCR.instance.AchivBool[4]) {
			StartCoroutine (AchivmentZdobyty (4));
		}
	
		if (Master.instance.IleMegaBossow >= 4 && !DataCR.instance.AchivBool[5]) {
			StartCoroutine (AchivmentZdobyty (5));
		}
	
		if (Master.instance.IlePrefectJump >= 3 && !DataCR.instance.AchivBool[6]) {
			StartCoroutine (AchivmentZdobyty (6));
		}
	
		if (Master.instance.IlePrefectJump >= 7 && !DataCR.instance.AchivBool[7]) {
			StartCoroutine (AchivmentZdobyty (7));
		}
	
		// Dividing by 60 means IleGram must reach 180 or more; 179 gives 2.98 and fails.
		if (Master.instance.IleGram/60f >= 3 && !DataCR.instance.AchivBool[8]) {
			StartCoroutine (AchivmentZdobyty (8));
		}
	
		// Needs at least one entry in ListZdobLewExp and ileOwiec exactly 0.
		if (Master.instance.ListZdobLewExp.Count>0 && Master.instance.ileOwiec==0 && !DataCR.instance.AchivBool[9]) {
			StartCoroutine (AchivmentZdobyty (9));
		}
	
		if (DataCR.instance.TotalCoin >= 1000 && !DataCR.instance.AchivBool[10]) {
			StartCoroutine (AchivmentZdobyty (10));
		}
	
		if (DataCR.instance.TotalCoin >= 2000 && !DataCR.instance.AchivBool[11]) {
			StartCoroutine (AchivmentZdobyty (11));
		}
	
		// Matches only when slot 0 of UgradeItems equals 5 exactly.
		if (DataCR.instance.UgradeItems [0] == 5 && !DataCR.instance.AchivBool[12]) {
			StartCoroutine (AchivmentZdobyty (12));
		}
	
		if (Master.instance.IleMegaBosPokNajlMiecz >= 4 && !DataCR.instance.AchivBool[13]) {
			StartCoroutine (AchivmentZdobyty (13));
		}
	
		if (Master.instance.IleDomRozLatajacym>=8 && !DataCR.instance.AchivBool[14]) {
			StartCoroutine (AchivmentZdobyty (14));
		}
	}

	/// <summary>
	/// Marks and saves flag Ktory at once. After one frame it walks the whole AchivBool collection
	/// and sends an unlock for each true flag at indices 0 to 14, re-sending ones already unlocked;
	/// indices above 14 match no branch. When signed out nothing is sent but the flags stay saved,
	/// so the next coroutine started by a new goal sends them.
	/// </summary>
	IEnumerator AchivmentZdobyty (int Ktory) {
		DataCR.instance.AchivBool [Ktory] = true;
		DataCR.instance.SaveZmienne ();

		yield return null;

		for (int x=0;x<DataCR.instance.AchivBool.Count;x++) {
			if (DataCR.instance.AchivBool[x] && PlayGameServices.isSignedIn() ) {
				if (x == 0) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_00", true);
				} else if (x == 1) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_01", true);
				} else if (x == 2) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_02", true);
				} else if (x == 3) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_03", true);
				} else if (x == 4) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_04", true);
				} else if (x == 5) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_05", true);
				} else if (x == 6) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_06", true);
				} else if (x == 7) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_07", true);
				} else if (x == 8) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_08", true);
				} else if (x == 9) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_09", true);
				} else if (x == 10) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_10", true);
				} else if (x == 11) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_11", true);
				} else if (x == 12) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_12", true);
				} else if (x == 13) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_13", true);
				} else if (x == 14) {
					PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_14", true);
				}
			}
		}

	}

}
