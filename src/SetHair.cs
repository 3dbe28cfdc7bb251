/*
 * Shows one random hair sprite in a random colour at start: SetHead activates only the Wlosy entry
 * at index ktoreWlosy, tints it with Kolory[Kolor] and deactivates every other entry.
 */
using UnityEngine;

public class SetHair : MonoBehaviour {
		public tk2dSprite[] Wlosy;
		public Color [] Kolory;
	// Use this for initialization
		void Start () {
				SetHead(UnityEngine.Random.Range(0,Wlosy.Length),UnityEngine.Random.Range(0,Kolory.Length));
	}
		
		void SetHead(int ktoreWlosy, int Kolor){
				int TempIt=0;
				foreach (tk2dSprite glowa in Wlosy) {
						if (TempIt == ktoreWlosy) {
								glowa.gameObject.SetActive (true);
				glowa.color = Kolory[Kolor];
						} else {
								glowa.gameObject.SetActive (false);
						}
						TempIt++;
				}
			}
}
