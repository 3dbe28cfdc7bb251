// Stand-in for GoKit's BaseDemoGUI, the base of the demo scripts SimpleTween and PathTweenGUI:
// only the tween field they set.
using UnityEngine;

public class BaseDemoGUI : MonoBehaviour
{
	protected AbstractGoTween _tween;
}
