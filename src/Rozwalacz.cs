/*
 * Declares a single private Transform field and no behaviour.
 */
using UnityEngine;

public class Rozwalacz : MonoBehaviour {

	Transform Partikle1;
}
