/*
 * Moves the camera onto this object, zoomed in and with slower damping, when a layer 10 or 12
 * collider enters while Kulka holds collected items, and hands the camera back to the player on
 * exit.
 */
using UnityEngine;

public class GdyWieza : MonoBehaviour
{
	private float DAmpTemp;
	// Use this for initialization
	void Start ()
	{
		// This is saved only once, so exit restores the original damping after any number of
		// entries.
		DAmpTemp = Camera_T.instance.dampTime;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.layer == 12 || other.gameObject.layer == 10) {
			if (Kulka.instance.zebrKsiazeta.Count > 0) {
				print ("WIEZA Widzi");
				Camera_T.instance.wycentrujKAm = true;
				Camera_T.instance.target = gameObject.transform;
				Camera_T.instance.ZoomInG = 40;
				Camera_T.instance.dampTime = 0.8f;
			}
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.gameObject.layer == 12 || other.gameObject.layer == 10) {

			if (Camera_T.instance.target != Master.instance.Player.transform) {
				print ("WIEZA NieWidzi");
				Camera_T.instance.wycentrujKAm = false;
				Camera_T.instance.target = Master.instance.Player.transform;
				Camera_T.instance.ZoomInG = 0;
				Camera_T.instance.dampTime = DAmpTemp;
			}
		}
	}
}
