/*
 * Component with empty Start and Update; it adds no behaviour.
 */
using UnityEngine;

public class FrozeTriger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
