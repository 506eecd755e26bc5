/*
 * Flies a helicopter from on-screen touch buttons plus tilt or axis input. Start stores the
 * starting rotation, lays out normal and pressed button rectangles, and subscribes five handlers
 * to the shared TouchHandler, which OnDestroy removes again. Held touches translate the helicopter
 * and show the pressed rectangles. Update eases the stored rotation toward input and clamps
 * altitude. It writes that rotation to the transform only in auto mode with menu rotation off.
 */
using UnityEngine;
using System;

public class HeliController : MonoBehaviour
{
	public bool auto;
	public static bool _auto;
	/// <summary>
	/// Target Euler angles, changed by input and the touch handlers and applied in Update.
	/// </summary>
	Vector3 rot;
	public bool MenuRotate;
	public float rotSpeedeForMenu;

	bool rotResetTrue;
	Vector3 input;

	public Vector3 rotValues ()
	{
		return rot;
	}

	public void resetRot ()
	{
		rotResetTrue = true;
	}

	void Start ()
	{
		_auto = auto;
		rot = transform.localEulerAngles;
		// Both sides use Screen.height so the buttons stay square; the pressed (P) variants are
		// larger and shifted up-left, so swapping them makes a button appear to grow.
		RectForwardN = new Rect (Screen.width * 0.025f, Screen.height * 0.73f, Screen.height * 0.225f, Screen.height * 0.225f);
		RectForwardP = new Rect (Screen.width * 0.013f, Screen.height * 0.718f, Screen.height * 0.25f, Screen.height * 0.25f);
		RectForward = RectForwardN;
		RectBackN = new Rect (Screen.width * 0.19f, Screen.height * 0.75f, Screen.height * 0.2f, Screen.height * 0.2f);
		RectBackP = new Rect (Screen.width * 0.178f, Screen.height * 0.738f, Screen.height * 0.225f, Screen.height * 0.225f);
		RectBack = RectBackN;
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler ().onTouchesBegin += Begin2;
		TouchHandler.SharedHandler ().onTouchesEnded += Ended2;
		TouchHandler.SharedHandler ().onTouchesCancelled += Cancelled2;
		TouchHandler.SharedHandler ().onTouchesMoved += Moved2;
		TouchHandler.SharedHandler ().onTouchesStationary += Stationary2;
	}

	void Begin2 (int fid, Vector2 pos)
	{
	}

	void Ended2 (int fid, Vector2 pos)
	{
		RectForward = RectForwardN;
		RectBack = RectBackN;
	}

	void Cancelled2 (int fid, Vector2 pos)
	{
		RectForward = RectForwardN;
		RectBack = RectBackN;
	}

	void Moved2 (int fid, Vector2 pos)
	{
		// Parsed as (inside forward button and not paused) OR _auto, so with _auto set any moving
		// touch drives forward, even while paused.
		if (RectForward.Contains (pos) && !Pause.p || _auto) {
			RectForward = RectForwardP;
			RectBack = RectBackN;
			rot.x = Mathf.LerpAngle (rot.x, rot.x + 1, Time.deltaTime * 2);
			// The Lerp factor is small, so speed stays near speedmin: at 60 fps t ≈ 0.0167 × 3 ≈
			// 0.05, giving speedmin plus 5% of the range.
			transform.Translate (Vector3.forward * Time.deltaTime * Mathf.Lerp (speedmin, speedmax, Time.deltaTime * 3));
		} else if (RectBack.Contains (pos) && !Pause.p) {
			RectBack = RectBackP;
			RectForward = RectForwardN;
			rot.x = Mathf.LerpAngle (rot.x, rot.x - 1, Time.deltaTime * 2);
			// Reverse speed works the same way: at 60 fps t ≈ 0.025, so Lerp(15, 30, t) is about
			// 15.4.
			transform.Translate (Vector3.back * Time.deltaTime * Mathf.Lerp (15, 30, Time.deltaTime * 1.5f));
		} else {
			RectForward = RectForwardN;
			RectBack = RectBackN;
		}
	}

	void Stationary2 (int fid, Vector2 pos)
	{
		if (RectForward.Contains (pos) && !Pause.p || _auto) {
			RectForward = RectForwardP;
			RectBack = RectBackN;
			rot.x = Mathf.LerpAngle (rot.x, rot.x + 1, Time.deltaTime * 2);
			transform.Translate (Vector3.forward * Time.deltaTime * Mathf.Lerp (speedmin, speedmax, Time.deltaTime * 3));
		} else if (RectBack.Contains (pos) && !Pause.p) {
			RectBack = RectBackP;
			RectForward = RectForwardN;
			rot.x = Mathf.LerpAngle (rot.x, rot.x - 1, Time.deltaTime * 2);
			transform.Translate (Vector3.back * Time.deltaTime * Mathf.Lerp (15, 30, Time.deltaTime * 1.5f));
		} else {
			RectForward = RectForwardN;
			RectBack = RectBackN;
		}

	}

	void OnDestroy ()
	{
		TouchHandler.SharedHandler ().onTouchesBegin -= Begin2;
		TouchHandler.SharedHandler ().onTouchesEnded -= Ended2;
		TouchHandler.SharedHandler ().onTouchesCancelled -= Cancelled2;
		TouchHandler.SharedHandler ().onTouchesMoved -= Moved2;
		TouchHandler.SharedHandler ().onTouchesStationary -= Stationary2;
	}

	Rect RectForward;
	Rect RectForwardN;
	Rect RectForwardP;

	Rect RectBack;
	Rect RectBackN;
	Rect RectBackP;


	void Update ()
	{
		// After resetRot, yaw eases toward zero until it is within 0.1 degrees, then the flag
		// clears.
		if (rotResetTrue) {
			if (rot.y > 0.1f) {
				rot.y = Mathf.LerpAngle (rot.y, 0, Time.deltaTime * 4);
			} else if (rot.y < -0.1f) {
				rot.y = Mathf.LerpAngle (rot.y, 0, Time.deltaTime * 4);
			} else {
				rotResetTrue = false;
			}
		}
		// Velocity is zeroed every frame, so motion comes only from Translate and the position
		// clamps.
		GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

		if (transform.position.y <= LowerY) {
			// Moving 0.1 inside the band keeps the next frame from matching the boundary test
			// again.
			transform.position = new Vector3 (transform.position.x, LowerY + 0.1f, transform.position.z);
		} else if (transform.position.y >= UpperY) {
			transform.position = new Vector3 (transform.position.x, UpperY - 0.1f, transform.position.z);
		}
		input = Application.platform == RuntimePlatform.Android ? AccelerometerCalibrator.CalliberatedInput : new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);
		rot.x = Mathf.LerpAngle (rot.x, input.y * 30, Time.deltaTime * 1);
		rot.z = Mathf.LerpAngle (rot.z, input.x * -35, Time.deltaTime * 2);
		if (input.x != 0) {


			// Inside 38–41 degrees only negative input changes yaw, and inside 318–321 only
			// positive input does.
			if (transform.localEulerAngles.y > 38 && transform.localEulerAngles.y < 41) {
				if (input.x < 0)
					rot.y = input.x * 1 + rot.y;
			} else if (transform.localEulerAngles.y > 318 && transform.localEulerAngles.y < 321) {
				if (input.x > 0)
					rot.y = input.x * 1 + rot.y;
			} else {
				rot.y = input.x * 1 + rot.y;
			}
		}
		if (!MenuRotate) {
			if (_auto) {
				transform.localEulerAngles = rot;
			}
		} else {
			// Menu mode spins the model by rotSpeedeForMenu degrees per frame and ignores rot.
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y + rotSpeedeForMenu, transform.localEulerAngles.z);
		}
	}

	public float UpperY;
	public float LowerY;
	public float speedmin;
	public float speedmax;


	bool bound;
	Vector2 hitPoint;

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Barrier") {
			bound = true;
			foreach (ContactPoint point in col.contacts) {
				// Each contact overwrites hitPoint, so only the last contact's screen position is
				// kept.
				hitPoint = Camera.main.WorldToScreenPoint (point.point);

			}
		}

	}

	void OnCollisionExit ()
	{
		bound = false;
	}

	public Texture Forward;
	public Texture Back;
	public Texture Blockage;



	void OnGUI ()
	{
		if (!Pause.p && !Pause.Gameover) {
			if (bound) {
				GUI.DrawTexture (new Rect (Screen.width * .35f, Screen.height * .375f, Screen.width * .3f, Screen.width * .3f), Blockage);
			}
		}
	}


}
