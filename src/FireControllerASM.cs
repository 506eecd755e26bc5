/*
 * Drives a gun and a missile launcher from touch input and UI button calls. Start builds the
 * screen hit rectangles and subscribes five handlers to TouchHandler, and OnDestroy removes them.
 * Each frame, Update aims this transform and both launchers at Crosshair, raycasts to set
 * bulletDirection and computes angle, which gates every gun shot. Touch handlers and rocketFireBtn
 * spawn bullet clones, alternate launchers and keep shots at least 0.4 seconds apart through t.
 * Missile presses call mesileLauncher.Shoot, and a pressed hit rectangle swaps to a larger variant
 * until the touch leaves, ends or is cancelled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireControllerASM : MonoBehaviour {

	public bool showLifeBaar;
	public GameObject enemyLifeBar;
	public Text amoText;
	public WeaponLauncher mesileLauncher;
	private int mesileFID =-1;
	public Transform Crosshair;
	public GameObject bullet;
	/// <summary>
	/// Time.time of the last gun shot; Start seeds it, so no gun shot can happen in the first 0.4
	/// seconds.
	/// </summary>
	private float t;
	/// <summary>
	/// RectFire and RectFireM are the live gun and missile hit areas; each holds its N rectangle
	/// while idle and its larger P rectangle while pressed.
	/// </summary>
	private Rect RectFire;
	private Rect RectFireN;
	private Rect RectFireP;
	private Rect RectFireM;
	private Rect RectFireMN;
	private Rect RectFireMP;
	public Texture Fire;
	public Texture FireRocket;
	private Vector3 bulletDirection;
	public Transform Rightlauncher;
	public Transform Leftlauncher;
	public Transform launcher;
	private float angle;
	public float FireForce;
	/// <summary>
	/// Shot counter whose parity picks which launcher the next shot switches to.
	/// </summary>
	private int chk;
	public GUISkin guiSkin;
	
	void OnDestroy()
	{
		// Removes exactly the delegates Start added, so TouchHandler stops calling into this
		// destroyed component.
		TouchHandler.SharedHandler().onTouchesBegin -= Begin;
		TouchHandler.SharedHandler().onTouchesEnded -= Ended;
		TouchHandler.SharedHandler().onTouchesCancelled -= Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved -= Moved;
		TouchHandler.SharedHandler().onTouchesStationary -= Stationary;
	}
	void Start(){
		launcher = Leftlauncher;
		t = Time.time;
		// Screen.height sets both width and height so the buttons stay square; the P variant sits
		// slightly up and left and is larger. On 1920x1080, MN is 216 px wide at x 1334.4 and MP
		// is 243 px wide at x 1311.4.
		RectFireMN = new Rect(Screen.width*0.695f,Screen.height*0.75f, Screen.height*0.2f, Screen.height*0.2f);
		RectFireMP = new Rect(Screen.width*0.683f,Screen.height*0.743f, Screen.height*0.225f, Screen.height*0.225f);

		RectFireM = RectFireMN;
		
		RectFireN = new Rect(Screen.width*0.85f,Screen.height*0.505f, Screen.height*0.2f, Screen.height*0.2f);
		RectFireP = new Rect(Screen.width*0.838f,Screen.height*0.493f, Screen.height*0.22f, Screen.height*0.22f);
		RectFire = RectFireN;

		//------touch Controll----------
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += Begin;
		TouchHandler.SharedHandler().onTouchesEnded += Ended;
		TouchHandler.SharedHandler().onTouchesCancelled += Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved += Moved;
		TouchHandler.SharedHandler().onTouchesStationary += Stationary;
	}
	void Begin(int fid,Vector2 pos){
		// The missile and gun checks are separate ifs here, unlike in Moved and Stationary, so one
		// touch-down can hit both if the rectangles overlap.
		if (RectFireM.Contains(pos) && !Pause.p) {
			if(!HeliController._auto){
			mesileLauncher.Shoot ();
			}
			RectFireM = RectFireMP;
		}
		if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			// Cooldown: with the last shot at t = 10.0, a touch at 10.3 returns here, while one at
			// 10.4 fires.
			if(t+0.4f> Time.time){
				return;
			}
			
			// Both branches fire from the current launcher; the branch only chooses the next one.
			// Starting from Leftlauncher with chk 0, shots go left, right, left and so on.
			if (chk%2==0) {
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				GameObject mesileClone;
				
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					// bulletDirection is not normalized, so force grows with distance to the hit
					// point: a point 50 units away with FireForce 10 gives a force of 500. With no
					// raycast hit, a fixed forward push of 100 is used.
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Rightlauncher;
			}
			else{
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				
				GameObject mesileClone;
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Leftlauncher;
			}
		}
	}
	/// <summary>
	/// Fires a missile on a UI button press without checking HeliController._auto, unlike the touch
	/// paths.
	/// </summary>
	public void messileShootbtn(){
		if (!Pause.p) {
			RectFireM = RectFireMP;
			mesileLauncher.Shoot ();
		}
	}

	/// <summary>
	/// Runs the same gun sequence as the touch handlers, triggered by a UI button; the 0.4-second
	/// spacing still applies.
	/// </summary>
	public void rocketFireBtn(){
		if (angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			if(t+0.4f> Time.time){
				return;
			}
			
			if (chk%2==0) {
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				GameObject mesileClone;
				
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Rightlauncher;
			}
			else{
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				
				GameObject mesileClone;
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Leftlauncher;
			}
		}
	
	}
	

	/// <summary>
	/// Keeps firing while a finger rests on a button, limited by the cooldown; a resting touch
	/// outside both buttons restores both idle rectangles.
	/// </summary>
	void Stationary(int fid,Vector2 pos){
		if (RectFireM.Contains (pos) && !Pause.p) {
			RectFireM = RectFireMP;
			if(!HeliController._auto){
			mesileLauncher.Shoot ();
			}
		} else if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			if(t+0.4f> Time.time){
				return;
			}
			
			if (chk%2==0) {
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				GameObject mesileClone;
				
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Rightlauncher;
			}
			else{
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				
				GameObject mesileClone;
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Leftlauncher;
			}
		} else {
			RectFireM = RectFireMN;
			RectFire = RectFireN;
		}
	}
	/// <summary>
	/// Resets both buttons for any finger that lifts, whatever its fid.
	/// </summary>
	void Ended(int fid,Vector2 pos){
		RectFireM = RectFireMN;
		RectFire = RectFireN;
	}
	void Cancelled(int fid,Vector2 pos){
		RectFireM = RectFireMN;
		RectFire = RectFireN;
	}
	/// <summary>
	/// Sliding onto a button fires just as resting does, and sliding off restores the idle
	/// rectangles.
	/// </summary>
	void Moved(int fid,Vector2 pos){
		if (RectFireM.Contains (pos) && !Pause.p) {
			RectFireM = RectFireMP;
			if(!HeliController._auto){
			mesileLauncher.Shoot ();
			}
		} else if (RectFire.Contains (pos) && angle >= 0f && angle <= 22f && !Pause.p) {
			RectFire = RectFireP;
			
			if(t+0.4f> Time.time){
				return;
			}
			
			if (chk%2==0) {
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				GameObject mesileClone;
				
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Rightlauncher;
			}
			else{
				if(PlayerPrefs.GetInt("sound",1)==1){
					GetComponent<AudioSource>().Play ();
				}
				
				GameObject mesileClone;
				mesileClone = (GameObject)Instantiate (bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero) {
					mesileClone.GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
				} else {
					mesileClone.GetComponent<Rigidbody> ().AddForce (bulletDirection * FireForce);
				}
				
				t=Time.time;
				chk+=1;
				
				launcher = Leftlauncher;
			}
		} else {
			RectFireM = RectFireMN;
			RectFire = RectFireN;
		}
	}
	// Update is called once per frame
	void Update () {
		 

		if (HeliController._auto) {
			// Reads the ammo count from PlayerPrefs under the key held in
			// SetHeliSpecs.heliModelName, showing 4 when no value is stored.
			amoText.text = PlayerPrefs.GetInt(SetHeliSpecs.heliModelName, 4) + "";
		}
	
		
		transform.LookAt (Crosshair);
		Rightlauncher.LookAt (Crosshair);
		Leftlauncher.LookAt (Crosshair);
		RaycastHit hit;
		// The ray starts at the crosshair and runs backward along its forward axis; its hit point
		// becomes the aim target for the next shot.
		if (Physics.Raycast (Crosshair.position, -(Crosshair.forward), out hit)) {
			
			Debug.DrawLine (Crosshair.position, hit.point, Color.red);
			if(showLifeBaar){
				// When the ray misses, the life bar keeps whatever state it had.
				if(hit.collider.tag.Equals("EnemyLifeBar")) {
					enemyLifeBar.GetComponent<followMouse>().enemy = (hit.collider.gameObject.transform);
					enemyLifeBar.SetActive(true);
				}
				else{
					enemyLifeBar.SetActive(false);
				}
			}
			// Measured from whichever launcher is current, so it is recomputed every frame after
			// the launchers swap.
			bulletDirection = hit.point - launcher.position;
		} else {
			bulletDirection = new Vector3 (0, 0, 0);
		}
		// Angle between this transform's forward and its parent's forward. Acos returns 0 to pi,
		// so angle lies between 0 and 180 degrees, and the gun fires only within 22 degrees of
		// straight ahead. This needs a parent transform.
		float dotProduct = Vector3.Dot (transform.forward, transform.parent.forward);
		dotProduct /= transform.forward.magnitude * transform.parent.forward.magnitude; // Get angle
		float ara = Mathf.Acos (dotProduct);
		angle = ara * 180f / Mathf.PI;
		if (angle >= 0f && angle <= 22f) {
			Crosshair.gameObject.GetComponent<Renderer> ().enabled = true;
		} else {
			Crosshair.gameObject.GetComponent<Renderer> ().enabled = false;
		}
	}
	void OnGUI()
	{
		// Font size scales with screen width using integer division: 1280 / 35 gives 36.
		if (!HeliController._auto) {
			GUI.skin=guiSkin;
			guiSkin.customStyles [0].fontSize = Screen.width / 35;
		}
	}
}
