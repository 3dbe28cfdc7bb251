/*
 * Destroys its own game object lifetime seconds after Start runs.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

	public float lifetime = 0;
	// Use this for initialization
	void Start () {
		Invoke("DestroyMe", lifetime);
	}

	private void DestroyMe()
	{
		GameObject.Destroy(gameObject);
	}

}
