/*
 * Awake stores this component in a static field, giving global access to Ksiezniczka.
 */
using UnityEngine;

public class TerStart : MonoBehaviour {
	public static TerStart instance;
	
	public GameObject Ksiezniczka;
	
	void Awake () {
		instance = this;
	}
}
