/*
 * Makes a clickable egg that loses life on each click, shows a timed life bar and red damage
 * numbers, and opens the pet-choice screen when its life runs out. OnMouseDown drives everything:
 * it subtracts the player's bonused damage, reuses or fills a slot in BunnyKiller's damage-text
 * pool, plays hit sounds and advances a crack stage kept in damage. The life bar is shared with
 * Pet's stats panel, and each one collapses the other when shown.
 */
using UnityEngine;
using System;

public class Oeuf : MonoBehaviour {
	public double life;
	public double maxLife;
	public int damage;
	public int idOeuf;

	private BunnyKiller main;

	// Use this for initialization
	void Start () {
		// Any life value set before Start is overwritten by maxLife.
		life = maxLife;

		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();

		// Animation speed by egg id: 1 normal, 2 faster, 3 slower; any other id leaves the
		// Animator's speed unchanged.
		if (idOeuf == 1) {
			GetComponent<Animator>().speed = 1;
		}
		if (idOeuf == 2) {
			GetComponent<Animator>().speed = 1.5f;
		}
		if (idOeuf == 3) {
			GetComponent<Animator>().speed = 0.5f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		// Clicks are ignored once life is spent or while the pet-choice screen is shown, so the
		// hatch sequence below runs once.
		if (life > 0 && !main.chosePet.isShown) {
			// The player's click damage is scaled by bonusDegat as a percentage and rounded down;
			// this same value is subtracted and displayed.
			var valeur = Math.Floor(main.damage * (1+(main.bonusDegat/100)));
			life -= valeur;

			showLife ();
			
			// Cancels the hideLife scheduled by an earlier hit, so the bar stays up a full 3
			// seconds after this one.
			CancelInvoke("hideLife");


			//création du texte dégat
			bool added = false;
			// i ends on the first null slot because it increments before the null check: slots
			// [active, null] give i = 1. If every slot holds an active object, i ends on the last
			// slot, which isn't null, so no text is made.
			int i = -1;
			foreach (var co in main.poolDamageTexts)
			{
				
				if (co && !co.activeSelf)
				{
					co.SetActive(true);
					co.GetComponentInChildren<UnityEngine.UI.Text>().text = main.convertDouble(valeur, 1);
					
					co.GetComponentInChildren<DamageText>().progDelete();
					
					co.transform.localPosition = new Vector3(transform.position.x+39.7f, transform.position.y, -2);
					co.GetComponentInChildren<UnityEngine.UI.Text>().color = new Color(1,0,0);
					added = true;
					break;
				}
				i ++;
				if (!co)
				{
					break;
				}

			}
			
			
			// Fills the first empty slot with a new DamageText instance, so the pool grows only
			// when no inactive entry exists.
			if (!added && !main.poolDamageTexts[i])
			{
				main.poolDamageTexts[i] = Instantiate(Resources.Load("DamageText", typeof(GameObject))) as GameObject;
				main.poolDamageTexts[i].transform.SetParent(GameObject.Find("DamageTexts").transform);
				
				main.poolDamageTexts[i].SetActive(true);
				main.poolDamageTexts[i].GetComponentInChildren<UnityEngine.UI.Text>().text = main.convertDouble(valeur, 1);
				
				main.poolDamageTexts[i].GetComponentInChildren<DamageText>().progDelete();
				
				main.poolDamageTexts[i].transform.localPosition = new Vector3(transform.position.x+39.7f, transform.position.y, -2);
				
				
				main.poolDamageTexts[i].GetComponentInChildren<UnityEngine.UI.Text>().color = new Color(1,0,0);
			}

			GetComponent<Animator>().SetTrigger("Hit");
			
			main.playAudio ("CrackSmall");

			// CeilToInt over 0 to 3 gives 1, 2 or 3 for nearly every draw, choosing a punch clip;
			// a draw of exactly 0 plays none.
			int rand = Mathf.CeilToInt(UnityEngine.Random.Range (0f,3f));
			if (rand == 1) {
				if(!main.isSoundMuted){
					main.punch1.PlayOneShot(main.punch1.clip,1f);
				}
			}
			else if (rand == 2) {
				if(!main.isSoundMuted){
					main.punch2.PlayOneShot(main.punch2.clip,1f);
				}
			}
			else if (rand == 3) {
				if(!main.isSoundMuted){
					main.punch3.PlayOneShot(main.punch3.clip,1f);
				}
			}
		
			// damage is used here as a crack stage from 0 to 4. Each quarter of life lost shows
			// that stage's crack sprite and lowers the crack pitch, and Crack plays only when the
			// stage changes. Example: maxLife 100 and life 60 give 0.6, stage 1; a later hit to 40
			// gives stage 2.
			if (life/maxLife < 0.75 && life/maxLife >= 0.5){
				GameObject.Find("CrackSound").GetComponent<AudioSource>().pitch = 1f;
				if(damage != 1){
					main.playAudio ("Crack");
				}
				damage = 1;
				GameObject.Find("Oeuf"+idOeuf+"Fissure"+damage).GetComponent<SpriteRenderer>().enabled = true;
			}
			else if (life/maxLife < 0.5 && life/maxLife >= 0.25){
				GameObject.Find("CrackSound").GetComponent<AudioSource>().pitch = 0.75f;
				if(damage != 2){
					main.playAudio ("Crack");
				}
				damage = 2;
				GameObject.Find("Oeuf"+idOeuf+"Fissure"+damage).GetComponent<SpriteRenderer>().enabled = true;
			}
			else if (life/maxLife < 0.25){
				GameObject.Find("CrackSound").GetComponent<AudioSource>().pitch = 0.5f;
				if(damage != 3){
					main.playAudio ("Crack");
				}
				damage = 3;
				GameObject.Find("Oeuf"+idOeuf+"Fissure"+damage).GetComponent<SpriteRenderer>().enabled = true;
			}

			// Rescheduled on every hit; hideLife later clears the bar only if it still shows this
			// egg's life.
			Invoke("hideLife",3f);
			
			// At zero the stage-3 branch above has already run, and stage 4 replaces it. The
			// pet-choice screen opens with this egg's id, the input canvas appears after 1 second
			// and the egg is destroyed after 2.
			if (life <= 0) {
				damage = 4;
				GameObject.Find("CrackSound").GetComponent<AudioSource>().pitch = 0.25f;
				main.playAudio ("Crack");
				main.playAudio ("Pet");
				GameObject.Find("Oeuf"+idOeuf+"Fissure"+damage).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("OeufEclo").GetComponent<Animator>().SetTrigger("Show");
				main.chosePet.idOeufBroken = idOeuf;
				main.chosePet.showChosePet();
				Invoke("showCanvas",1f);
				Invoke("delete",2f);
				hideLife();
			}
		}
	}

	void showLife(){
		// Collapses the pet stats panel if open, mirroring Pet.showStats, which collapses this
		// bar.
		if (GameObject.Find ("StatsFond").transform.localScale.x > 0) {
			GameObject.Find ("StatsFond").transform.localScale = new Vector3 (0, 0, 1);
		}
		GameObject.Find ("OeufLife").transform.localScale = new Vector3 (1, 1, 1);
		// Bar width is 5 units times the remaining share of life: 50 of 100 gives 2.5.
		GameObject.Find ("OeufLife").GetComponent<RectTransform> ().sizeDelta = new Vector2 (5 * (float)(life / maxLife), 0.5f);
		GameObject.Find ("OeufLifeText").GetComponent<UnityEngine.UI.Text> ().text = main.convertDouble(life, 10);
	}

	void hideLife(){
		// Compares the shown text with this egg's current life, so a display changed since, such
		// as one cleared by Pet.showStats, is left alone.
		if (GameObject.Find ("OeufLifeText").GetComponent<UnityEngine.UI.Text> ().text == main.convertDouble(life, 10)) {
			GameObject.Find ("OeufLife").transform.localScale = new Vector3 (0, 0, 1);
			GameObject.Find ("OeufLifeText").GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
		}
	}

	void showCanvas(){
		GameObject.Find ("CanvasInputPet").GetComponent<Animator>().SetTrigger("Show");
	}

	/// <summary>
	/// Public, and also run by Invoke two seconds after hatching.
	/// </summary>
	public void delete(){
		Destroy (gameObject);
	}
}
