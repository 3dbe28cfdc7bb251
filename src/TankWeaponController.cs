/*
 * On Space, plays the attached animation and spawns ProjectilePrefab at Nozzle. Presses are
 * ignored while that animation is still playing.
 */
using UnityEngine;

public class TankWeaponController : MonoBehaviour {
	public TankProjectile ProjectilePrefab;
	public Transform Nozzle;
	void Update () {
		if (animation.isPlaying == false && Input.GetKeyDown(KeyCode.Space))
		{
			animation.Play();
			Instantiate(ProjectilePrefab, Nozzle.position, Nozzle.rotation);
		}
	}
}
