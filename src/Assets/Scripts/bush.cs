/*
 * Makes a bush that periodically reveals a clickable reward, showing a notification, and gives
 * three times the current enemy's carrots three seconds after a click. Update runs the timer and
 * keeps the notification box hidden in scene 0 while the bush is shown.
 */
using UnityEngine;

public class bush : MonoBehaviour {
	private BunnyKiller main;
	
	private bool isShown;

	private float lastTime;
	
	// Use this for initialization
	void Start () {
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		// Starting lastTime between now minus the interval plus 50 and now makes the first reveal
		// come between 50 seconds and a full interval: with an interval of 300, 50 to 300 seconds.
		lastTime = Random.Range (Time.time - main.laprinchoneEvery + 50, Time.time);
	}
	
	// Update is called once per frame
	void Update () {
		// bonusLapinFarceur shortens the interval by that percentage: 300 with 20 gives 240
		// seconds. The timer restarts here even if the previous reveal wasn't clicked.
		if (Time.time - lastTime > main.laprinchoneEvery - (main.laprinchoneEvery * main.bonusLapinFarceur / 100)) {
			GetComponent<Animator>().SetTrigger("Show");
			Invoke("bushMoves",0.7f);
			GameObject.Find("LaprechoneNotif").GetComponent<Animator>().ResetTrigger("Hide");
			GameObject.Find("LaprechoneNotif").GetComponent<Animator>().SetTrigger("Show");
			isShown = true;
			lastTime = Time.time;
		}

		if (isShown) {
			if(main.currentScene == 0){
				GameObject.Find("LaprechoneNotifBox").transform.localScale = new Vector3 (0, 0, 0);
			}else{
				GameObject.Find("LaprechoneNotifBox").transform.localScale = new Vector3 (1, 1, 1);
			}
		}

	}

	void bushMoves(){
		main.playAudio ("Bush");
	}

	void OnMouseDown()
	{
		main.toucherEcran ();
		if (isShown) {
			isShown = false;
			GetComponent<Animator> ().SetTrigger ("Click");
			main.playAudio ("Bush");
			Invoke ("recompense", 3f);
			GameObject.Find ("LaprechoneNotif").GetComponent<Animator> ().SetTrigger ("Hide");
		}
	}

	/// <summary>
	/// Reached 3 seconds after a click; the reward is computed from the enemy current at that
	/// moment.
	/// </summary>
	void recompense(){
		main.playAudio ("Magic");
		main.createCarottes(main.currentEnemyCarottes*3);
		GetComponent<Animator> ().SetTrigger ("Hide");
	}
}
