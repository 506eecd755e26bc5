/*
 * Tracks a mission's enemies, counted as the objects tagged cub, and shows how many remain against
 * the largest count seen. When none remain and the game is not over, it completes the mission
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionCompleteController : MonoBehaviour
{
	public GameObject[] Enemies;
	public int TotalEnemies;
	public int CurrentEnemies;
	public Text Targetcounter;
	private bool chk;
	public static bool PlayRateChk=false;

	// Use this for initialization
	void Start ()
	{
		// Static flag raised as soon as a mission scene starts.
		PlayRateChk = true;
		Enemies = GameObject.FindGameObjectsWithTag ("cub");
		TotalEnemies = Enemies.Length;
	}

	// Update is called once per frame
	void Update ()
	{
		Enemies = GameObject.FindGameObjectsWithTag ("cub");
		CurrentEnemies = Enemies.Length;

		// The total only grows, so enemies present after Start raise it; with 2 at Start and then
		// 3 present, the counter reads 3/3.
		if (CurrentEnemies > TotalEnemies) {
			TotalEnemies = CurrentEnemies;
		}

		Targetcounter.text = CurrentEnemies + "/" + TotalEnemies;

		// chk makes this block run once per scene. It needs a Pause component on this same object,
		// plus a Player-tagged object carrying DamageManager and RadarSystem.
		if (!Pause.Gameover && CurrentEnemies == 0 && !chk) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<DamageManager> ().HP = 500;
			gameObject.GetComponent<Pause> ().Missioncomplete ();
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ().enabled = false;
			
			// Raises Unlockedmissions to the next mission number but never lowers it; finishing
			// ChaseIt with 3 stored leaves 3.
			if (Application.loadedLevelName == "ChaseIt" && PlayerPrefs.GetInt("Unlockedmissions") < 2) {
				PlayerPrefs.SetInt ("Unlockedmissions", 2);
			} else if (Application.loadedLevelName == "ChaseIt Two Enemies" && PlayerPrefs.GetInt("Unlockedmissions") < 3) {
				PlayerPrefs.SetInt ("Unlockedmissions", 3);
			} else if (Application.loadedLevelName == "ChaseIt Single Enemy Fast Motion" && PlayerPrefs.GetInt("Unlockedmissions") < 4) {
				PlayerPrefs.SetInt ("Unlockedmissions", 4);
			}
			chk = true;
			HeliController._auto = false;
		}

	}
}
