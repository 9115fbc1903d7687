/*
 * Runs a collectible that flies out with a random velocity, slows down, and is credited to
 * BunnyKiller through addPatte when collected. Collection starts from a click, from hovering, from
 * rammassageAuto five seconds after Start, or from pickUp; pickedUp stops the click, hover and
 * auto paths from running twice. After pickup Update pulls the object toward patteLogo, and delete
 * credits valeur and deactivates it.
 */
using UnityEngine;
using System;

public class Patte : MonoBehaviour {
	private bool pickedUp;
	public float speed = 1.0f;
	private float startTime;
	private float journeyLength;
	public Transform startMarker;
	public Transform endMarker;
	
	public double valeur;
	public int enemyNumber;

	private BunnyKiller main;

	public void Start(){
		pickedUp = false;
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller>();

		startMarker = transform;
		endMarker = GameObject.Find ("patteLogo").transform;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);

		GetComponent<Rigidbody2D> ().velocity = new Vector3(UnityEngine.Random.Range(-5f,5f),UnityEngine.Random.Range(-6f,6f),0);
		Invoke ("rammassageAuto", 5f);
	}


	// Update is called once per frame
	void Update () {

		if(pickedUp)
		{
			// startMarker is this transform, so each frame moves a fixed fraction of the remaining
			// gap toward the logo: journeyLength 15 gives 0.5, halving the gap per frame. Lerp
			// clamps, so a length of 30 or more jumps straight there.
			float step = journeyLength / 30;
			
			// Set our position as a fraction of the distance between the markers.
			transform.position = Vector3.Lerp(startMarker.position, endMarker.position, step);
		}
		else
		{
			// Removes velocity times 2 times deltaTime each frame, an exponential slowdown of
			// about 3.3% per frame at 60 frames per second.
			float decX = GetComponent<Rigidbody2D>().velocity.x / 0.5f * Time.deltaTime;
			float decY = GetComponent<Rigidbody2D>().velocity.y / 0.5f * Time.deltaTime;
			GetComponent<Rigidbody2D>().velocity -= new Vector2(decX,decY);
		}
	}

	void OnMouseDown(){
		main.toucherEcran ();
		if (!pickedUp && !main.isMenuOpen) {
			pickedUp = true;
			AudioSource audio = GameObject.Find("PatteSound").GetComponent<AudioSource>();
			GetComponent<Animator>().SetTrigger("Take");

			if(!main.isSoundMuted){
				audio.PlayOneShot(audio.clip,1f);
			}
			Invoke ("addCarotte", 0.2f);
			Invoke ("delete", 0.3f);

			GameObject co = Instantiate(Resources.Load("PatteAddText", typeof(GameObject))) as GameObject;
			
			co.GetComponentInChildren<UnityEngine.UI.Text>().text = "+"+main.convertDouble(valeur,1);

			co.transform.SetParent(GameObject.Find("CarrotsAddTexts").transform);
			co.transform.localPosition = this.transform.localPosition;

			co.GetComponentInChildren<DamageText>().progDelete();
		}
	}

	/// <summary>
	/// Hover collects like a click, but without toucherEcran, and delete runs at 0.4 seconds
	/// instead of 0.3.
	/// </summary>
	void OnMouseOver(){
		if (!pickedUp && !main.isMenuOpen) {
			pickedUp = true;
			AudioSource audio = GameObject.Find("PatteSound").GetComponent<AudioSource>();
			GetComponent<Animator>().SetTrigger("Take");
			if(!main.isSoundMuted){
				audio.PlayOneShot(audio.clip,1f);
			}
			Invoke ("addCarotte", 0.2f);
			Invoke ("delete", 0.4f);

			GameObject co = Instantiate(Resources.Load("PatteAddText", typeof(GameObject))) as GameObject;
			
			co.GetComponentInChildren<UnityEngine.UI.Text>().text = "+"+main.convertDouble(valeur,1);
			
			co.transform.SetParent(GameObject.Find("CarrotsAddTexts").transform);
			co.transform.localPosition = this.transform.localPosition;
			
			co.GetComponentInChildren<DamageText>().progDelete();
		}
	}

	void addCarotte(){
		GameObject.Find ("PatteNombre").GetComponent<Animator>().SetTrigger("Up");
	}

	/// <summary>
	/// valeur is credited only here, after the take animation, and the object is deactivated rather
	/// than destroyed.
	/// </summary>
	void delete(){
		main.addPatte (valeur);
		gameObject.active = false;
	}

	void rammassageAuto(){
		if (!pickedUp) {
			OnMouseOver();
		}
	}

	/// <summary>
	/// Collects without the take animation or the floating +value text.
	/// </summary>
	public void pickUp(){
		AudioSource audio = GameObject.Find("PatteSound").GetComponent<AudioSource>();
		if(!main.isSoundMuted){
			audio.PlayOneShot(audio.clip,1f);
		}
		Invoke ("delete", 0.3f);
		pickedUp = true;
	}
}
