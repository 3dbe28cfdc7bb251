/*
 * Rozwalona sets every Rigidbody2D in Czesci to non-kinematic, so physics starts moving the parts.
 */
using UnityEngine;

public class Budowla : MonoBehaviour {

    public Rigidbody2D[] Czesci;

	void Start () {
	
	}

    public void Rozwalona()
    {
        foreach (Rigidbody2D Czesc in Czesci)
        {
            Czesc.isKinematic = false;
        }
    }
}
