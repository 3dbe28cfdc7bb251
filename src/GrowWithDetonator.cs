/*
 * Sets this object's scale each frame to 2.1 times the detonator's range, flattened to a fifth in
 * height, and fades the tint alpha from 0.7 to 0 as range grows toward maxRange.
 */
using UnityEngine;
using PathologicalGames;

[RequireComponent(typeof(Detonator))]
public class GrowWithDetonator : MonoBehaviour {
	private Transform xform;
	public Detonator detonator;
	
	void Awake () {
		xform = transform;
	}
	
	void Update () {
		xform.localScale = detonator.range * 2.1f;
		xform.localScale = new Vector3(xform.localScale.x, xform.localScale.y * 0.2f, xform.localScale.z);
		
		Color col = renderer.material.GetColor("_TintColor");
		col.a = Mathf.Lerp(0.7f, 0.0f, detonator.range.x / detonator.maxRange.x );
		renderer.material.SetColor("_TintColor", col);
	}
}
