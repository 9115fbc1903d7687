/*
 * Represents one pet that attacks on a repeating timer and can be levelled up with carrots. Init
 * and InitFast reveal its sprite, animator and collider; InitFast and attack start attaquer
 * repeating, which calls BunnyKiller.taper with this pet's id. Clicking toggles a shared stats
 * panel filled from damage, speed and price, and ameliorer raises level, damage and price by their
 * growth factors.
 */
using UnityEngine;
using System;

public class Pet : MonoBehaviour {
	private BunnyKiller main;
	public string petName;
	public int id;
	public int type;
	
	public Sprite image;
	public double damage;
	/// <summary>
	/// damageReal is the base before degatBonus; damage adds floor(damageReal times degatBonus) on
	/// top, as ameliorer computes.
	/// </summary>
	public double damageReal;
	public double attaqueSpeed;
	
	public double firstpriceAmelioration;
	public double firstpriceAugmentation;
	
	public double firstdegatAugmentation;
	public double firstdegatEffectAugmentation;
	
	/// <summary>
	/// Current growth factors, which themselves change each level in ameliorer.
	/// </summary>
	public double priceAmelioration;
	public double priceAugmentation;
	
	public double degatAugmentation;
	public double degatEffectAugmentation;
	
	
	public int attaqueNumber;
	
	public int level;
	public bool statsShown;

	public bool unlocked;
	
	private bool isAttacking;

	/// <summary>
	/// A fraction rather than a percentage: 0.5 adds half of damageReal.
	/// </summary>
	public double degatBonus;


	// Use this for initialization
	public void Start () {
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller>();
	}
	
	public void Init() {
		GetComponentInChildren<SpriteRenderer> ().sprite = image;
		GetComponentInChildren<SpriteRenderer> ().enabled = true;
		GetComponentInChildren<Animator> ().enabled = true;
		GetComponentInChildren<BoxCollider2D> ().enabled = true;
		
		attaqueNumber = 1;
	}
	
	public void InitFast() {
		GetComponentInChildren<SpriteRenderer> ().sprite = image;
		GetComponentInChildren<SpriteRenderer> ().enabled = true;
		GetComponentInChildren<Animator> ().enabled = true;
		GetComponentInChildren<BoxCollider2D> ().enabled = true;
		
		attaqueNumber = 1;
		
		isAttacking = true;
		
		// The first call waits id/3 seconds, staggering pets by id, then repeats every
		// 4/attaqueSpeed seconds: id 3 with attaqueSpeed 2 first attacks at 1 second, then every
		// 2.
		InvokeRepeating("attaquer",0+id/3f, (float) (1f / (attaqueSpeed/4f)));
	}
	
	public void attack(){
		InvokeRepeating("attaquer",0+id/3f, (float) (1f / (attaqueSpeed/4f)));
		isAttacking = true;
	}
	
	public void stopAttack(){
		if (isAttacking) {
			CancelInvoke("attaquer");
		}
		isAttacking = false;
	}
	
	/// <summary>
	/// Restarts the timer with no delay, using the current attaqueSpeed; main is looked up here if
	/// Start hasn't set it yet.
	/// </summary>
	public void resetSpeed(){
		CancelInvoke("attaquer");
		InvokeRepeating("attaquer",0, (float) (1f / (attaqueSpeed/4f)));
		if (main == null) {
			main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller>();
		}
		main.chosePet.affichageDPS ();
	}

	public void OnMouseDown()
	{
		if (!statsShown) {
			showStats ();
			statsShown = true;
		} else {
			hideStats();
			statsShown = false;
		}
	}
	
	public void showStats()
	{
		if (!main.chosePet.isShown) {
			main.chosePet.hideAllStats();
			
			statsShown = true;
			if (GameObject.Find ("OeufLife").transform.localScale.x > 0) {
				GameObject.Find ("OeufLife").transform.localScale = new Vector3 (0, 0, 1);
				GameObject.Find ("OeufLifeText").GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			}
			
			// The upgrade button is enabled only when carrots cover priceAmelioration;
			// actualiserStats repeats this check alone.
			if (main.nombreCarottes >= priceAmelioration) {
				GameObject.Find ("AmeliorerStats").GetComponent<UnityEngine.UI.Button> ().interactable = true;
			} else {
				GameObject.Find ("AmeliorerStats").GetComponent<UnityEngine.UI.Button> ().interactable = false;
			}
			
			GameObject.Find ("PriceStats").GetComponent<UnityEngine.UI.Text> ().text = main.langue[341]+main.convertDouble (priceAmelioration, 10);
			GameObject.Find ("StatsFond").transform.localScale = new Vector3 (1, 1, 1);

			// Shown damage applies bonusDegat as a percentage, then degatBonus as a fraction,
			// rounding down each time: a bonused 10 with degatBonus 0.5 shows 15.
			double damageWithBonus = Math.Floor(damageReal*(1+(main.bonusDegat/100)));

			double degatStats = damageWithBonus+Math.Floor(damageWithBonus*degatBonus);

			GameObject.Find ("DamagePetStats").GetComponent<UnityEngine.UI.Text> ().text = main.convertDouble (degatStats, 10);
			
			// Previews next-level damage as the bonused damage times degatAugmentation, plus its
			// degatBonus share rounded down.
			double nextLevelDamage = (damageWithBonus*degatAugmentation);

		nextLevelDamage += Math.Floor(nextLevelDamage*degatBonus);

			GameObject.Find ("DegatAddedStats").GetComponent<UnityEngine.UI.Text> ().text = main.langue[340]+main.convertDouble (nextLevelDamage, 10);
			
			// Seconds per attack is 4/attaqueSpeed truncated to hundredths: attaqueSpeed 3 shows
			// 1.33sec.
			GameObject.Find ("AttaquePetStats").GetComponent<UnityEngine.UI.Text> ().text = " 1 / " + (Math.Floor ((1f / (float)(attaqueSpeed / 4f))*100)/100) + "sec";
			
			// DPS is damage times attaqueSpeed over 4, using damage, which already includes
			// degatBonus, then scaled by bonusDegat and floored.
			double dpsStats = (damage / ((1d / (attaqueSpeed / 4d))));

			dpsStats = Math.Floor(dpsStats*(1+(main.bonusDegat/100)));

			GameObject.Find ("DPSPetStats").GetComponent<UnityEngine.UI.Text> ().text = main.convertDouble (dpsStats, 10);
			
			GameObject.Find ("StatsName").GetComponent<UnityEngine.UI.Text> ().text = petName;
			GameObject.Find ("StatsLevel").GetComponent<UnityEngine.UI.Text> ().text = main.langue[339]+ level;
			
			// Records which pet the shared panel now describes.
			main.chosePet.currentPetChangeDNA = id;
		}
	}
	
	public void actualiserStats()
	{
		if (main.nombreCarottes >= priceAmelioration) {
			GameObject.Find ("AmeliorerStats").GetComponent<UnityEngine.UI.Button> ().interactable = true;
		} else {
			GameObject.Find ("AmeliorerStats").GetComponent<UnityEngine.UI.Button> ().interactable = false;
		}
	}
	
	public void hideStats()
	{
		statsShown = false;
		main.chosePet.hideAllStats ();
		GameObject.Find ("StatsFond").transform.localScale = new Vector3 (0, 0, 1);
	}
	
	public void ameliorer()
	{
		level ++;
		// When main.isAuto is set, level and stats still grow, but nothing is saved, charged,
		// played or redrawn here.
		if (!main.isAuto) {
			PlayerPrefs.SetInt ("PetLevel" + id, level);
		}
		if (!main.isAuto) {
			main.addCarottes(-priceAmelioration);
		}
		// Damage grows with the current degatAugmentation before that factor itself grows.
		// Example: damageReal 10 with degatAugmentation 1.5 gives 15; price 100 with
		// priceAugmentation 1.2 becomes 120.
		damageReal = Math.Floor(damageReal * degatAugmentation);
		damage = damageReal + Math.Floor(damageReal * degatBonus);
		priceAmelioration = Math.Floor(priceAmelioration * priceAugmentation);
		// The growth factor compounds by degatEffectAugmentation each level, passed through
		// main.floorCentieme.
		degatAugmentation = main.floorCentieme(degatAugmentation*degatEffectAugmentation);
		if (!main.isAuto) {
			main.playAudio ("Upgrade");
		}
		if (statsShown && !main.isAuto) {
			showStats();
		}
		main.chosePet.affichageDPS ();
	}
	
	public void attaquer()
	{	
		main.taper (false, 0, id, true, false, 1, false);
		// attaqueNumber cycles from 1 to 5, one step per attack.
		attaqueNumber ++;
		if(attaqueNumber>5){
			attaqueNumber = 1;
		}
	}
}
