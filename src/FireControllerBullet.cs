/*
 * Fires a single gun from this transform at the crosshair, driven by touches or a held UI button.
 * Update aims at Crosshair, raycasts to set bulletDirection and computes the angle gate. While
 * gunTrue is set (by gunShootTrue, cleared by gunShootFalse), Update also calls gunShoot every
 * frame. Touch handlers are subscribed in Start only when HeliController._auto is false. Repeat
 * shots from moves, rests and the held button stay at least 0.2 seconds apart through t.
 */
using UnityEngine;

public class FireControllerBullet : MonoBehaviour {
	private bool gunTrue;
	public Transform Crosshair;
	public GameObject bullet;
	private float t;
	private Rect RectFire;
	private Rect RectFireN;
	private Rect RectFireP;
	public Texture Fire;
	private Vector3 bulletDirection;
	private float angle;
	public float FireForce;
	// Use this for initialization
	void Start () {
		t = Time.time;
		RectFireN = new Rect(Screen.width*0.85f,Screen.height*0.75f, Screen.height*0.2f, Screen.height*0.2f);
		RectFireP = new Rect(Screen.width*0.838f,Screen.height*0.743f, Screen.height*0.22f, Screen.height*0.22f);
		RectFire = RectFireN;
		
		
		// When HeliController._auto is true, no handler is added, and the removals in OnDestroy
		// then remove nothing, which C# treats as a no-op.
		if (!HeliController._auto) {
			//------touch Controll----------
			TouchHandler.stimulateMouseTouches = true;
			TouchHandler.SharedHandler ().onTouchesBegin += Begin1;
			TouchHandler.SharedHandler ().onTouchesEnded += Ended1;
			TouchHandler.SharedHandler ().onTouchesCancelled += Cancelled1;
			TouchHandler.SharedHandler ().onTouchesMoved += Moved1;
			TouchHandler.SharedHandler ().onTouchesStationary += Stationary1;
		}
	}
	void Begin1(int fid,Vector2 pos){

		// A touch-down fires at once: this path neither checks nor updates t, so only later moves,
		// rests and gunShoot apply the 0.2-second spacing.
		if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			if(PlayerPrefs.GetInt("sound",1)==1){
				GetComponent<AudioSource>().Play ();
			}
			GameObject mesileClone;
			mesileClone = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
			if (bulletDirection == Vector3.zero) {
				// Without a raycast hit, the clone gets a fixed push of 15000 along this
				// transform's forward.
				mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 15000);
			} else {
				mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
			}
			
		}
	}
	void Ended1(int fid,Vector2 pos){
		RectFire = RectFireN;
	}
	void Cancelled1(int fid,Vector2 pos){
		RectFire = RectFireN;
	}
	void Moved1(int fid,Vector2 pos){
		if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			// For example, with the last shot at 5.0, a resting touch at 5.1 returns, while one at
			// 5.2 fires and moves t to 5.2.
			if(t+0.2f> Time.time){
				return;
			}
			if(PlayerPrefs.GetInt("sound",1)==1){
				GetComponent<AudioSource>().Play ();
			}
			GameObject mesileClone;
			mesileClone = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
			if (bulletDirection == Vector3.zero) {
				mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 15000);
			} else {
				mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
			}
			
			t=Time.time;
			
		} else {
			RectFire = RectFireN;
		}
	}
	void Stationary1(int fid,Vector2 pos){
		if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			if(t+0.2f> Time.time){
				return;
			}
			if(PlayerPrefs.GetInt("sound",1)==1){
				GetComponent<AudioSource>().Play ();
			}
			GameObject mesileClone;
			mesileClone = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
			if (bulletDirection == Vector3.zero) {
				mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 15000);
			} else {
				mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
			}
			
			t=Time.time;
			
		} else {
			RectFire = RectFireN;
		}
	}
	void OnDestroy()
	{
		TouchHandler.SharedHandler ().onTouchesBegin -= Begin1;
		TouchHandler.SharedHandler ().onTouchesEnded -= Ended1;
		TouchHandler.SharedHandler ().onTouchesCancelled -= Cancelled1;
		TouchHandler.SharedHandler ().onTouchesMoved -= Moved1;
		TouchHandler.SharedHandler ().onTouchesStationary -= Stationary1;
	}
	// Update is called once per frame
	void Update () {

		transform.LookAt (Crosshair);
		RaycastHit hit;
		if (Physics.Raycast (Crosshair.position, -(Crosshair.forward), out hit)) {
			
			Debug.DrawLine (Crosshair.position, hit.point, Color.red);

			bulletDirection = hit.point - transform.position;
		} else {
			bulletDirection =  new Vector3(0,0,0);
		}
		// The gun fires only when this transform points within 22 degrees of its parent's forward;
		// a parent transform is required.
		float dotProduct = Vector3.Dot (transform.forward, transform.parent.forward);
		dotProduct /= transform.forward.magnitude*transform.parent.forward.magnitude;  // Get angle
		float ara = Mathf.Acos (dotProduct);
		angle = ara * 180f / Mathf.PI;
		if (angle>=0f &&angle<=22f) {
			Crosshair.gameObject.GetComponent<Renderer>().enabled=true;
		}else{
			Crosshair.gameObject.GetComponent<Renderer>().enabled=false;
		}

		// Held-button fire: gunShoot runs once per frame, so its 0.2-second check sets the rate at
		// about five shots per second.
		if (gunTrue) {
			gunShoot ();
		}

	}
	/// <summary>
	/// Unlike the touch paths, this needs no hit rectangle, only the angle gate and Pause.p being
	/// false; outside those, it restores the idle rectangle.
	/// </summary>
	void gunShoot(){
		if(angle>=0f && angle<=22f && !Pause.p)
		{
			RectFire = RectFireP;
			
			if(t+0.2f> Time.time){
				return;
			}

			if(PlayerPrefs.GetInt("sound",1)==1){
				GetComponent<AudioSource>().Play ();
			}
			GameObject mesileClone;
			mesileClone = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
			if (bulletDirection == Vector3.zero) {
				mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 15000);
			} else {
				mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
			}
			
			t=Time.time;
			
		}else{
			RectFire = RectFireN;
		}
	}
	public void gunShootTrue(){
				gunTrue = true;	
		}

	public void gunShootFalse(){
		gunTrue = false;	
	}

	void OnGUI(){
	}
}
