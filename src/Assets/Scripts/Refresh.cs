using UnityEngine;

public class Refresh : MonoBehaviour {
	private BunnyKiller main;
	// Use this for initialization
	void Start () {
		// Needs a scene object named "BunnyKiller" carrying the BunnyKiller component.
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		GetComponent<Animator> ().SetTrigger ("Hit");
		main.refreshLevel ();
	}
}
