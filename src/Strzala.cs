/*
 * Eases an object up toward 200 units above its start height. Once it passes 190 above, its target
 * drops to 800 below the start and it smooth-damps downward, with a 2 s smoothing time.
 */
using UnityEngine;

public class Strzala : MonoBehaviour {
	public float Skala;
	public float StartY;
	public float StartY_;
	public float SmothDampp;
	public float Vel;
	public Transform trans;

	// Use this for initialization
	void Start () {
		trans = transform;
		StartY = trans.position.y;
			StartY_ = StartY;
		SmothDampp = StartY + 200;
		Vel = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (StartY < StartY_ || trans.position.y + 10 > StartY + 200) {
						StartY = StartY_ - 800;
						print ("Tim" + Time.time);
					SmothDampp = Mathf.SmoothDamp (SmothDampp, StartY, ref Vel, 2);
						trans.position = new Vector3 (trans.position.x, SmothDampp, trans.position.z);


				} else {
						trans.position = Vector3.Lerp(trans.position, new Vector3 (trans.position.x,StartY + 200,trans.position.z), 3 * Time.deltaTime);
				}
		}

}
