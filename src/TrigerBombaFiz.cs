/*
 * Pushes 2D bodies entering this trigger away from a point 100 units below it, with an impulse of
 * 170.
 */
using UnityEngine;

public class TrigerBombaFiz : MonoBehaviour 
{
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.layer != 12 && other.gameObject.layer != 10 && other.gameObject.layer != 11 && other.gameObject.layer != 31 && other.gameObject.layer != 19 && other.gameObject.layer != 1) 
		{
			// Only non-kinematic bodies heavier than 0.1 outside six excluded layers are pushed. A
			// body at the trigger's own x is pushed straight up along (0,1).
			if(other.rigidbody2D != null && !other.rigidbody2D.isKinematic && other.rigidbody2D.mass > 0.1f) 
			{
				Vector2 uu = new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y) - 
				new Vector2(transform.position.x, transform.position.y - 100f);
				uu = uu.normalized;
				other.gameObject.rigidbody2D.AddForce(uu * 170f, ForceMode2D.Impulse);
			}
		}
	}
}
