using UnityEngine;

/// <summary>
/// One per scene. Each frame it raises an event for every touch, and for mouse button 0 as finger 0 while
/// stimulateMouseTouches is set and no finger is down. Positions are in GUI coordinates, y from the top.
/// </summary>
public class TouchHandler : MonoBehaviour {

	public delegate void TouchEvent (int fid, Vector2 pos);

	public event TouchEvent onTouchesBegin;
	public event TouchEvent onTouchesMoved;
	public event TouchEvent onTouchesStationary;
	public event TouchEvent onTouchesEnded;
	public event TouchEvent onTouchesCancelled;

	public static bool stimulateMouseTouches;
	static TouchHandler shared;
	Vector3 lastMouse;

	public static TouchHandler SharedHandler () {
		if (!shared) {
			shared = new GameObject ("TouchHandler").AddComponent<TouchHandler> ();
		}
		return shared;
	}

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			Raise (touch.phase, touch.fingerId, touch.position);
		}
		if (stimulateMouseTouches && Input.touchCount == 0) {
			if (Input.GetMouseButtonDown (0)) {
				Raise (TouchPhase.Began, 0, Input.mousePosition);
			} else if (Input.GetMouseButton (0)) {
				Raise (Input.mousePosition == lastMouse ? TouchPhase.Stationary : TouchPhase.Moved, 0, Input.mousePosition);
			} else if (Input.GetMouseButtonUp (0)) {
				Raise (TouchPhase.Ended, 0, Input.mousePosition);
			}
			lastMouse = Input.mousePosition;
		}
	}

	void Raise (TouchPhase phase, int fid, Vector2 screenPos) {
		TouchEvent handler = onTouchesCancelled;
		if (phase == TouchPhase.Began) {
			handler = onTouchesBegin;
		} else if (phase == TouchPhase.Moved) {
			handler = onTouchesMoved;
		} else if (phase == TouchPhase.Stationary) {
			handler = onTouchesStationary;
		} else if (phase == TouchPhase.Ended) {
			handler = onTouchesEnded;
		}
		if (handler != null) {
			handler (fid, new Vector2 (screenPos.x, Screen.height - screenPos.y));
		}
	}
}
