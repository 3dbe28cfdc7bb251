/*
 * Plays the clips named in Dzwiek1 on this object's AudioSource, loading one from Resources each
 * second. liczba wraps to 0 after the last entry, and unused assets are unloaded after every Play.
 */
using UnityEngine;
using System.Collections;

public class TestSoundContener : MonoBehaviour {
	public string[] Dzwiek1;
	
	public AudioClip KontenerAudio;
	public int liczba;

	// Use this for initialization
	IEnumerator Start () {
		
			while(true)
			{
			yield return new WaitForSeconds(1);
				Object KontenerAudioTemp = Resources.Load(Dzwiek1[liczba], typeof(AudioClip));
				KontenerAudio = KontenerAudioTemp as AudioClip;

				audio.clip = KontenerAudio;
				audio.Play();
				Resources.UnloadUnusedAssets();
				if(liczba < Dzwiek1.Length - 1) liczba++;
				else liczba = 0;
			}
			
	}
	
	// Update is called once per frame
	void Update () {
	}
}
