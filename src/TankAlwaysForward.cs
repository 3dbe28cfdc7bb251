/*
 * Every physics step, moves the object Speed units forward and shifts the assigned material's
 * texture offset along X by TrailSpeed.
 */
using UnityEngine;

public class TankAlwaysForward : MonoBehaviour {

public Material TrailMaterial;
public float Speed;
public float TrailSpeed;

void FixedUpdate()
{
	transform.position = transform.position + transform.forward*Speed;
	TrailMaterial.mainTextureOffset = new Vector2(TrailMaterial.mainTextureOffset.x + TrailSpeed, TrailMaterial.mainTextureOffset.y);
}
}
