/*
 * Revive button that pulses its heart with a punch-scale tween and a heartbeat sound every 0.6 s
 * while enabled, and on click spends 500 coins to set Master.instance.OdrodzilSie.
 */
using UnityEngine;
using System.Collections;

public class ReviveBtn : MonoBehaviour {

	public Transform Serce;
	public UISprite prel;
	GoTween Twen;
	// Use this for initialization
	void OnEnable () {
		StartCoroutine(Anim());
	}


	void OnDisable()
	{
		Twen.destroy(); 	
	}

	void OnClick()
	{

	    // With fewer than 500 coins nothing is spent; an error sound plays, and any open window is
	    // closed before the not-enough-coins window opens.
	    if(DataCR.instance.TotalCoin >= 500) 
	    {
	        DataCR.instance.TotalCoin -= 500;
	        PlayerManager.instance.TotalCoinLabel.text = DataCR.instance.TotalCoin.ToString();

	        AudioManager.instance.Audio2FromString("Cash",  1f, 1f);

	        Master.instance.OdrodzilSie = true;


	        DataCR.instance.SaveZmienne();
	    }else{
			AudioManager.instance.Audio1FromString("Error",  1f, 1f);
			
			if(Master.instance.OknoSkr.OknoTemp != null)
				Master.instance.OknoSkr.SkasujOkno();

			Master.instance.OknoSkr.BrakKasyPodczGry();
	    }

	}

	IEnumerator Anim(){

		while(true)
		{
			Go.defaultEaseType = GoEaseType.Punch;
			Twen = Go.to( Serce, 0.5f, new GoTweenConfig().scale(new Vector3(40,40,40), false));

			AudioManager.instance.Audio1FromString("heartbeat",  1f, 1f);
			yield return new WaitForSeconds(0.6f);
		}

	}
}
