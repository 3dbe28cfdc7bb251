using UnityEngine;

/// <summary>
/// Plays a random Klipy clip at a random pitch from 0.89 to 1.11.
/// </summary>
public class SoundAnim : MonoBehaviour {
	
	public AudioClip [] Klipy;

	void PlaySound(){
		audio.clip = Klipy[UnityEngine.Random.Range(0,Klipy.Length)];
		audio.pitch = UnityEngine.Random.Range (0.89f, 1.11f);
		audio.Play();
	}
}
