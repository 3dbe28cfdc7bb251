using UnityEngine;

/// <summary>
/// Scales the sprite evenly to Master.instance.SizePlamka each time it is enabled.
/// </summary>
public class SizeOfPlamka : MonoBehaviour {
	public tk2dSprite Spritee;

	void OnEnable(){
		float size = Master.instance.SizePlamka;
		Spritee.scale = new Vector3(size,size,size);

	}
}
