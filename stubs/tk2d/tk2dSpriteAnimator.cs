// Stand-in for 2D Toolkit's tk2dSpriteAnimator: holds whether its clip plays and from what time;
// no frames are shown.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	bool playing;
	float startTime;

	public void PlayFrom(float clipStartTime) { playing = true; startTime = clipStartTime; }
	public void Stop() { playing = false; }
}
