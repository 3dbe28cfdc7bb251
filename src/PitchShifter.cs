/*
 * At Start, picks a random pitch between pitchRange.Min and pitchRange.Max and gives it to src.
 * src must be assigned before Start runs.
 */
using UnityEngine;
using MeltaRa.Utillities;

/* 
This component is used to change the "Pitch" property of an AudioSource
to a random value between a specified range.  You must add an AudioSource
to the same game object as this component.
*/
public class PitchShifter : MonoBehaviour 
{
public Range pitchRange;
public AudioSource src;
void Start()
{
	//now shift the pitch by a random amount and play the sound
	src.pitch = Random.Range(pitchRange.Min, pitchRange.Max);
}

}
