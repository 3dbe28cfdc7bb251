/*
 * Moves a particle system into a named sorting layer and order in Awake, so it draws in order with
 * the 2D sprites.
 */
using UnityEngine;

public class SetParticleLayer : MonoBehaviour {
	public ParticleSystem Partikle;
	public string sortingLayerName;    // The name of the Sorting Layer the particle system will be drawn in.
	public int Layer;                  // The Order in Layer the particle system will be drawn in. 
	
	void Awake() {
		Partikle.renderer.sortingLayerName = sortingLayerName;
		Partikle.renderer.sortingOrder = Layer;
	}
}
