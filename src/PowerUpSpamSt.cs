/*
 * One frame after start, places a static coin power-up at this object's position. This happens
 * only when upgrade slot 4 is above zero and a chance roll scaled by that slot succeeds.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class PowerUpSpamSt : MonoBehaviour {
	
	public int Rodzaj;
	
	IEnumerator Start () {
		
		yield return null;
		
		if(Rodzaj == 0){
		
			if(DataCR.instance.UgradeItems[4] > 0 && ExtRandom<bool>.Chance((int)(DataCR.instance.UgradeItems[4]*10),90)){
				
				
				
				Transform PowerUpT = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Bonusss,transform.position, Quaternion.identity);
				PowerUp PowerUpTSkr = PowerUpT.gameObject.GetComponent<PowerUp>();
				
				Master.instance.PowerUpy.Add(PowerUpTSkr);
				
				// Once this is set, Update and FixedUpdate stop moving the item, so it stays where
				// it was placed.
				PowerUpTSkr.Statyczny = true;
				PowerUpTSkr.Rodzaj = Rodzaj;
			
				
				
			}
			
			
		}

}
}
