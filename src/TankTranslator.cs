/*
 * On a single press of A or D, shifts the object by TranslateDistance along its right axis, A
 * positive and D negative. When TrailTranslationEnabled is set, every child trail is moved by the
 * same vector.
 */
using UnityEngine;
using MeltaRa.Effects.Trails;

public class TankTranslator : MonoBehaviour {
	public float TranslateDistance;
	public bool TrailTranslationEnabled;
	
	void Update () {
		Vector3 translation = Vector3.zero;
		if (Input.GetKeyDown(KeyCode.A))
		{
			translation = transform.right*TranslateDistance;
		} else if (Input.GetKeyDown(KeyCode.D))
		{
			translation = -transform.right*TranslateDistance;
		}
		// A zero vector means neither key went down this frame, so nothing is moved.
		if (translation != Vector3.zero)
		{
			transform.Translate(translation, Space.World);
			if (TrailTranslationEnabled)
			{
				foreach (var trail in GetComponentsInChildren<TrailRenderer_Base>())
				{
					trail.Translate(translation);
				}
			} 
		}
	}
}
