/*
 * A collectible that gets a random velocity when it spawns, slows down each frame, and once picked
 * up slides toward the "pomponLogo" object. Picking it up by click, hover or rammassageAuto plays
 * a sound and animation and shows a "+value" text taken from BunnyKiller's text pool. After short
 * delays it triggers the counter animation, adds its value through BunnyKiller.addPompon and
 * deactivates itself. The pickedUp flag is shared by every path and stops a second pickup. Start
 * must run before any handler, because it is what sets main.
 */
using UnityEngine;
using UnityEngine.UI;

public class pompon : MonoBehaviour {
	
	private bool pickedUp;

	private float startTime;
	private float journeyLength;
	public Transform startMarker;
	public Transform endMarker;
	public float speed = 1.0F;

	public double valeur;

	public int enemyNumber;


	private BunnyKiller main;

	// Use this for initialization
	public void Start () {
		pickedUp = false;
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		startMarker = transform;
		endMarker = GameObject.Find ("pomponLogo").transform;

		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);

		GetComponent<Rigidbody2D>().velocity = new Vector3(Random.Range(-5f,5f),Random.Range(-6f,6f),0);
	}
	
	// Update is called once per frame
	void Update () {
		if (pickedUp) {
			// Lerp clamps to 0..1, so a 15-unit distance gives 0.5 and the object moves halfway to
			// the logo each frame, while 30 units or more snaps it onto the logo. startMarker is
			// this transform, so each frame starts from the current position.
			float fracJourney = journeyLength /30; 
			
			// Set our position as a fraction of the distance between the markers.
			transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
		
		} else {

			// This subtracts 2·v·dt from the velocity; at 60 fps (dt ≈ 0.0167) that removes about
			// 3.3% of the velocity each frame.
			float decelerate = GetComponent<Rigidbody2D> ().velocity.x/0.5f*Time.deltaTime;
			float decelerateY = GetComponent<Rigidbody2D> ().velocity.y/0.5f*Time.deltaTime;
			GetComponent<Rigidbody2D> ().velocity-= new Vector2(decelerate,decelerateY);

		}

	}

	void OnMouseDown(){
	
		main.toucherEcran ();

		// toucherEcran runs on every click, but the pickup runs only once and only while no menu
		// is open.
		if (!pickedUp && !main.isMenuOpen) {
			
			pickedUp=true;

			AudioSource s = GameObject.Find ("PomponSound").GetComponent<AudioSource>();
			GetComponent<Animator>().SetTrigger("Take");

			if(!main.isSoundMuted){
				s.PlayOneShot(s.clip, 1.0F);
			}

			// addCarotte fires at 0.2 s and delete at 0.3 s, so the counter animates before the
			// value is added and the object disappears.
			Invoke("addCarotte",0.2f);
			
			Invoke ("delete", 0.3f);

			bool isAssigned = false;

			// index ends at the first null slot. For a pool [active A, null], it reaches 0 after A
			// and 1 at the null, then the loop breaks and slot 1 is filled below.
			int index = -1;
			foreach (GameObject poolText in main.poolPomponsTexts){


				if(poolText!=null){

					if (!poolText.active) {
					
						poolText.active = true;
						poolText.GetComponentInChildren<Text> ().text = "+"+main.convertDouble(valeur);
						poolText.transform.localPosition = this.transform.localPosition;
						poolText.GetComponentInChildren<DamageText>().progDelete();
						isAssigned = true;
						break;
					}

				}
				index++;
				if(poolText==null){
					break;
				}
			}


			if(!isAssigned && !main.poolPomponsTexts[index]){
				main.poolPomponsTexts[index] = Instantiate(Resources.Load("CarotsAddText", typeof(GameObject))) as GameObject;
				main.poolPomponsTexts[index].transform.SetParent(GameObject.Find("PomponAddText").transform);
				main.poolPomponsTexts[index].GetComponentInChildren<Text> ().text = "+"+main.convertDouble(valeur);
				main.poolPomponsTexts[index].transform.localPosition = this.transform.localPosition;
				main.poolPomponsTexts[index].GetComponentInChildren<DamageText>().progDelete();

			}
			

		}
	}

	/// <summary>
	/// This repeats the OnMouseDown pickup without calling toucherEcran, and deletes at 0.4 s.
	/// rammassageAuto also calls it.
	/// </summary>
	void OnMouseOver(){
		if (!pickedUp && !main.isMenuOpen) {
			
			pickedUp=true;
			AudioSource s = GameObject.Find ("PomponSound").GetComponent<AudioSource>();
			GetComponent<Animator>().SetTrigger("Take");

			if(!main.isSoundMuted){
				s.PlayOneShot(s.clip, 1.0F);
			}

			
			Invoke("addCarotte",0.2f);
			
			Invoke ("delete", 0.4f);

			bool isAssigned = false;
			int index = -1;
			foreach (GameObject poolText in main.poolPomponsTexts){

				if(poolText!=null){
					
					if (!poolText.active) {
						poolText.active = true;
						poolText.GetComponentInChildren<Text> ().text = "+"+main.convertDouble(valeur);
						poolText.transform.localPosition = this.transform.localPosition;
						poolText.GetComponentInChildren<DamageText>().progDelete();
						isAssigned = true;
						break;
					}

				}
				index++;
				if(poolText==null){
					break;
				}
			}

			
			if(!isAssigned && !main.poolPomponsTexts[index]){
				main.poolPomponsTexts[index] = Instantiate(Resources.Load("CarotsAddText", typeof(GameObject))) as GameObject;
				main.poolPomponsTexts[index].transform.SetParent(GameObject.Find("PomponAddText").transform);
				main.poolPomponsTexts[index].GetComponentInChildren<Text> ().text = "+"+main.convertDouble(valeur);
				main.poolPomponsTexts[index].transform.localPosition = this.transform.localPosition;
				main.poolPomponsTexts[index].GetComponentInChildren<DamageText>().progDelete();
				
			}
			
			
			
		}
	}



	void addCarotte(){

		GameObject.Find("PomponNombre").GetComponent<Animator>().SetTrigger("Up");


	}
	void delete (){

		main.addPompon (valeur);
		// The object is deactivated rather than destroyed.
		this.gameObject.active = false;

	}

	public void cancelRamassage(){
		// This cancels any pending Invoke of rammassageAuto by name.
		CancelInvoke ("rammassageAuto");
	}

	void rammassageAuto(){
		if(!pickedUp){
			OnMouseOver();
		}
	}

	public void pickUp(){
		valeur = 0; //le total est ajoute par ramasserPompons
		Invoke ("delete",0.3f);
		// Setting pickedUp blocks both mouse handlers and switches Update to moving toward the
		// logo.
		pickedUp = true;
	}
}
