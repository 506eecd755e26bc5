/*
 * Shows and hides two purchase dialogs and freezes play while one is open. Showing a dialog turns
 * off HeliController._auto, sets Pause.p, disables the player's RadarSystem, pauses audio, and
 * hides the Pause component's TopBar, playControls and crossiar objects. Hiding reverses each step
 * and restores time scale 1. The Pause component comes from the object named Plane in Start, so no
 * dialog may be shown or hidden before then.
 */
using UnityEngine;

public class PurchaseDialogs : MonoBehaviour {

  private Pause pause;

  public GameObject boostPurchaseDialog;
  public GameObject missilePurchaseDialog;

  public static bool purchaseDialogIsActive = false;

	void Start () 
  {
    pause = GameObject.Find ("Plane").GetComponent<Pause>();
	}

  void Update()
  {
    // When the boost dialog is inactive, the missile dialog is taken to be the open one.
    if (Input.GetKeyDown(KeyCode.Escape) && purchaseDialogIsActive) {
      if (boostPurchaseDialog.activeSelf) {
        hideBoostPurchase();
      }
      else {
        hideMissilePurchase();
      }
    }
  }

  public void showBoostPurchase()
  {
    HeliController._auto = false;
    purchaseDialogIsActive = true;
    boostPurchaseDialog.SetActive(true);
    // The zero-delay Invoke sets time scale 0 after this call returns, not inside it.
    Invoke("Timing", 0f);
    Pause.p = true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
    AudioListener.pause= true;
    pause.TopBar.SetActive(false);
    pause.playControls.SetActive(false);
    pause.crossiar.SetActive(false);
  }

  public void hideBoostPurchase()
  {
    HeliController._auto = true;
    purchaseDialogIsActive = false;
    boostPurchaseDialog.SetActive(false);
    Time.timeScale = 1;
    Pause.p = false;
		GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
    AudioListener.pause= false;
    pause.TopBar.SetActive(true);
    pause.playControls.SetActive(true);
    pause.crossiar.SetActive(true);
  }

  public void showMissilePurchase()
  {
    HeliController._auto = false;
    purchaseDialogIsActive = true;
    missilePurchaseDialog.SetActive(true);
    Invoke("Timing", 0f);
    Pause.p = true;
    GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
    AudioListener.pause= true;
    pause.TopBar.SetActive(false);
    pause.playControls.SetActive(false);
    pause.crossiar.SetActive(false);
  }

  public void hideMissilePurchase()
  {
    HeliController._auto = true;
    purchaseDialogIsActive = false;
    missilePurchaseDialog.SetActive(false);
    Time.timeScale = 1;
    Pause.p = false;
    GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
    AudioListener.pause= false;
    pause.TopBar.SetActive(true);
    pause.playControls.SetActive(true);
    pause.crossiar.SetActive(true);
  }

  public void Timing() 
  {
    Time.timeScale = 0f;
  }
}
