// Stand-in for EasyTouch: a component placed in the scene that reads the touch (UnityEngine.Input's
// mouse button 0 and position, fed by the host) each frame and raises its static events. The touch
// going down raises On_TouchStart; going up raises On_TouchUp, first On_Swipe when the pointer moved
// more than 5% of the screen width since it went down, with the dominant direction.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public enum SwipeType { Left, Right, Up, Down }

	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);

	public static event TouchStartHandler On_TouchStart;
	public static event TouchUpHandler On_TouchUp;
	public static event SwipeHandler On_Swipe;

	bool down;
	Vector3 start;

	void Update()
	{
		bool pressed = Input.GetMouseButton(0);
		if (pressed == down) return;
		down = pressed;
		if (pressed)
		{
			start = Input.mousePosition;
			if (On_TouchStart != null) On_TouchStart(new Gesture());
			return;
		}
		Vector2 d = Input.mousePosition - start;
		if (d.magnitude > 0.05f * Screen.width && On_Swipe != null)
			On_Swipe(new Gesture { swipe = Mathf.Abs(d.x) >= Mathf.Abs(d.y) ? (d.x > 0 ? SwipeType.Right : SwipeType.Left) : (d.y > 0 ? SwipeType.Up : SwipeType.Down) });
		if (On_TouchUp != null) On_TouchUp(new Gesture());
	}
}

// What EasyTouch hands its listeners: the swipe's direction (None for a touch going down or up).
public class Gesture
{
	public EasyTouch.SwipeType swipe;
}
