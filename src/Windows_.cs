/*
 * Provides a public, parameterless SprawdzCzyTrial method for other components to call.
 */
using UnityEngine;

public class Windows_ : MonoBehaviour {
	
	public void SprawdzCzyTrial()
	{
	}
}
