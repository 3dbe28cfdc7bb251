/*
 * Changes the face's expression by enabling one mouth or eye object, chosen by index from the
 * inspector arrays, and disabling all the others.
 */
using UnityEngine;

public class Twarz : MonoBehaviour {
	
	public GameObject[] UstaZestaw;
	public GameObject[]  OczyZestaw;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// An index outside the array, such as -1, leaves every mouth hidden.
	/// </summary>
	void MinaUsta (int Usta)
	{
		
		for (int i=0;i<UstaZestaw.Length;i++)
		{
			
			
			if (i==Usta)
			{
				UstaZestaw[i].SetActive(true);
				
				print ("MinaUsta" + Usta + UstaZestaw[i].name);
				
			}
			else
			{
				UstaZestaw[i].SetActive(false);
			}
		}
	}
	
	void MinaOczy (int Oczy)
	{
		
		for (int i=0;i<OczyZestaw.Length;i++)
		{
			if (i==Oczy)
			{
				OczyZestaw[i].SetActive(true);
			}
			else
			{
				OczyZestaw[i].SetActive(false);
			}
		}
	}
}
