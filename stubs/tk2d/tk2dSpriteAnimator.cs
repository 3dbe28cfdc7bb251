// Stand-in for 2D Toolkit's tk2dSpriteAnimator: no frames are shown.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public void PlayFrom(float clipStartTime) { }
	public void Stop() { }
}
