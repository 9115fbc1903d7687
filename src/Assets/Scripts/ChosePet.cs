/*
 * Runs the pet slots: it shows a picker to choose or change a pet's type, writes the chosen type's
 * stats into one of five slots, saves the name and type to PlayerPrefs, and totals the pets'
 * damage per second. A pick starts with showChosePet or showModifPet, moves through change and
 * checkInputValue, and ends in validateChoice. validateChoice then schedules hideChoice five
 * seconds later, and hideChoice schedules finishChoice one second after that to restart attacks
 * and close the canvas. The methods share pets, currentPet and idOeufBroken, and oldLevelPet
 * carries the old level from showModifPet into validateChoice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChosePet : MonoBehaviour
{

	//Proprietes du Joueur

	private BunnyKiller main;
	/// <summary>
	/// Base damage that each type multiplies: 3x for type 1, 5x for type 2, 1x for type 3. Start
	/// sets it to 30 after its first affichageDPS call, when the check on main returns true.
	/// </summary>
	private double damageBasePet = 10;

	//Var pour la mechanique de choix parmi les pets

	public int petsGet;
	/// <summary>
	/// One-based type index used in the "TypePet" object names; 0 means no type chosen yet, and the
	/// show methods turn it into 1.
	/// </summary>
	public int currentPet;
	public int maxChoice;
	/// <summary>
	/// Upper bound for cycling types in change and for the hide loop in changeCurrentImage; the
	/// show methods set it to 3 when it is 0.
	/// </summary>
	public int choicesUnlocked;
	/// <summary>
	/// Indexed by slot id, so idOeufBroken and the id given to resetPet must be 0 to 4. A slot
	/// stays null until validateChoice or resetPet fills it, so every loop checks for null.
	/// </summary>
	public Pet[] pets;
	public bool isShown;
	/// <summary>
	/// Slot written by validateChoice and read by finishChoice; it is also the number in the "Pet",
	/// "DamagePet" and PlayerPrefs keys.
	/// </summary>
	public int idOeufBroken;
	public double dpsTotal;
	public bool areAttacking;
	/// <summary>
	/// 0 for a fresh hatch; showModifPet sets it to the existing pet's level, and validateChoice
	/// replays that many levels and then clears it.
	/// </summary>
	private int oldLevelPet;
	/// <summary>
	/// Checked together with isSlowDown in validateChoice so a newly validated pet gets the same
	/// speed factor the spells give the others.
	/// </summary>
	public bool isSpeedUp;
	public bool isSlowDown;

	/// <summary>
	/// Slot that showModifPet reads the existing pet from.
	/// </summary>
	public int currentPetChangeDNA;

	// Use this for initialization
	void Start()
	{

		main = GameObject.Find("BunnyKiller").GetComponent<BunnyKiller>();

		pets = new Pet[5];

		// Runs at startup so the Validate button starts disabled when the name field is empty.
		checkInputValue();
		affichageDPS();

		if (main.IsItForKongregate())
		{
			damageBasePet = 30;
		}

	}

	/// <summary>
	/// Per pet, damage / (1 / (attaqueSpeed / 4)) equals damage * attaqueSpeed / 4. For example,
	/// damage 30 at speed 2 gives 15. The sum is then scaled by bonusDegat percent and floored:
	/// with 50, floor(15 * 1.5) = 22.
	/// </summary>
	public void affichageDPS()
	{
		dpsTotal = 0;

		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					dpsTotal = dpsTotal + (pet.damage / (1 / (pet.attaqueSpeed / 4)));
				}
			}
		}

		double dpsTotalWithBonus = System.Math.Floor(dpsTotal * (1 + (main.bonusDegat / 100)));



		// The label is only written once the language table is loaded, but dpsTotal is updated
		// either way.
		if(main.langue.Length > 0)
		GameObject.Find("DPSParc").GetComponent<Text>().text = main.langue[349] + main.convertDouble(dpsTotalWithBonus, 10);

		dpsTotal = dpsTotalWithBonus;

	}

	// Update is called once per frame
	void Update()
	{

	}

	//Une fois qu'on a casse l'oeuf pour lui donner un pet, on montre le choix d'avoir un chat,
	//un perroquet ou un panda
	public void showChosePet()
	{
		// Zero tells validateChoice this is a new pet, so it skips the level replay.
		oldLevelPet = 0;

		isShown = true;

		if(choicesUnlocked == 0)
		{
			choicesUnlocked = 3;
		}

		if (currentPet == 0)
		{
			currentPet = 1;

		}

		GameObject.Find("TypePet" + currentPet).GetComponent<Animator>().SetTrigger("Show");

		changeCurrentImage();

		// Scale 1 shows the picker canvas, and finishChoice hides it again by scaling it to 0.
		GameObject.Find("CanvasParc2").transform.localScale = new Vector3(1, 1, 1);
	}

	public void showModifPet()
	{
		// Hides the egg life bar and clears its text, since no egg is being broken in this flow.
		GameObject.Find("OeufLife").transform.localScale = new Vector3(0, 0, 1);
		GameObject.Find("OeufLifeText").GetComponent<Text>().text = string.Empty;

		Pet pet = GameObject.Find("Pet"+ currentPetChangeDNA).GetComponentInChildren<Pet>();

		// Kept so validateChoice can rebuild the pet to this level under its new type.
		oldLevelPet = pet.level;

		GameObject.Find("InputNamePet").GetComponent<InputField>().text = pet.petName;
		currentPet = pet.type;

		isShown = true;

		if(choicesUnlocked == 0)
		{
			choicesUnlocked = 3;
		}

		if (currentPet == 0)
		{
			currentPet = 1;

		}

		GameObject.Find("TypePet" + currentPet).GetComponent<Animator>().SetTrigger("Show");

		changeCurrentImage();

		GameObject.Find("CanvasParc2").transform.localScale = new Vector3(1, 1, 1);
	}

	//Fonction relie au bouton style Retour et suivant afin de choisir le pet
	//qu'on veut
	public void change(int direction)
	{
		// Direction 1 steps back and any other value steps forward, wrapping within
		// 1..choicesUnlocked. With 3 unlocked, going back from 1 gives 3 and going forward from 3
		// gives 1.
		if (direction == 1)
		{
			currentPet = currentPet - 1;

			if (currentPet <= 0)
			{
				currentPet = choicesUnlocked;
			}

		}
		else
		{
			currentPet = currentPet + 1;

			if (currentPet > choicesUnlocked)
			{
				currentPet = 1;
			}

		}

		changeCurrentImage();
	}

	//On change l'image en fonction du type de pet
	private void changeCurrentImage()
	{

		// Hides every unlocked type before showing the selected one, so currentPet must lie within
		// 1..choicesUnlocked.
		for (int i = 1; i <= choicesUnlocked; i++)
		{

			GameObject.Find("TypePet" + i).GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("TypePet" + i).GetComponent<Animator>().enabled = false;
		}

		GameObject.Find("TypePet" + currentPet).GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("TypePet" + currentPet).GetComponent<Animator>().enabled = true;

		// The bar widths preview the same ratios validateChoice uses: type 1 has damage 3 and
		// speed 2, type 2 has 5 and 1, type 3 has 1 and 4.
		if (currentPet == 1)
		{
			GameObject.Find("DamagePetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(3, 1);
			GameObject.Find("ASPetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(2, 1);
		}
		if (currentPet == 2)
		{
			GameObject.Find("DamagePetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(5, 1);
			GameObject.Find("ASPetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(1, 1);
		}
		if (currentPet == 3)
		{
			GameObject.Find("DamagePetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(1, 1);
			GameObject.Find("ASPetBar").GetComponent<RectTransform>().sizeDelta = new Vector2(4, 1);
		}

	}

	//Active le bouton Valider si la valeur tapee pour nommer le pet
	//n'est pas vide
	public void checkInputValue()
	{
		// Only an exactly empty string disables Validate, so a name made of spaces is accepted.
		if (GameObject.Find("InputNamePet").GetComponent<InputField>().text != string.Empty)
		{
			GameObject.Find("ValidatePet").GetComponent<Button>().interactable=true;
		}
		else
		{
			GameObject.Find("ValidatePet").GetComponent<Button>().interactable = false;
		}
	}

	//Fonction relie au bouton Valider qui confirme le type de pet qu'on
	//a choisi et la fin de la sequence 
	public void validateChoice()
	{
		main.playAudio("Succeed");

		// The slot takes the Pet component under the matching "Pet" object.
		pets[idOeufBroken] = GameObject.Find("Pet" + idOeufBroken).GetComponentInChildren<Pet>();

		pets[idOeufBroken].petName = GameObject.Find("InputNamePet").GetComponent<InputField>().text;
		pets[idOeufBroken].id = idOeufBroken;
		pets[idOeufBroken].image = GameObject.Find("TypePet" + currentPet).GetComponent<SpriteRenderer>().sprite;

		// Each slot has five damage sprite objects, named slot digit then k from 1 to 5, and all
		// of them get the pet's image.
		for (int k = 1; k < 6; k++) {
			GameObject.Find("DamagePet" + idOeufBroken + k).GetComponentInChildren<SpriteRenderer>().sprite = pets[idOeufBroken].image;
		}

		pets[idOeufBroken].type = currentPet;
		pets[idOeufBroken].unlocked = true;

		// Marks the slot as owned in saved preferences.
		PlayerPrefs.SetInt("Pet" + idOeufBroken, 1);


		// damageReal is the type multiplier times base, and damage adds floor(damageReal *
		// degatBonus). For type 2 with base 10 and degatBonus 0.25, that is 50 + floor(12.5) = 62
		// at speed 1.
		if (pets[idOeufBroken].type == 1)
		{
			pets[idOeufBroken].damageReal = (3 * damageBasePet);
			pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
			pets[idOeufBroken].attaqueSpeed = 2;


		}
		else if (pets[idOeufBroken].type == 2)
		{
			pets[idOeufBroken].damageReal = (5 * damageBasePet);
			pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
			pets[idOeufBroken].attaqueSpeed = 1;

		}
		else if (pets[idOeufBroken].type == 3)
		{
			pets[idOeufBroken].damageReal = (1 * damageBasePet);
			pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
			pets[idOeufBroken].attaqueSpeed = 4;


		}

		// The factor is 2 + 2 * bonusPuitEffect / 100. For example, bonusPuitEffect 50 gives 3, so
		// a speed of 2 becomes 6 under speed up or 2/3 under slow down.
		if (isSlowDown)
		{
			pets[idOeufBroken].attaqueSpeed = pets[idOeufBroken].attaqueSpeed / (2 + 2 * main.bonusPuitEffect / 100);
		}

		if (isSpeedUp)
		{
			pets[idOeufBroken].attaqueSpeed = pets[idOeufBroken].attaqueSpeed * (2 + 2 * main.bonusPuitEffect / 100);
		}

		// Called after the stats are set so Init sees the new values.
		pets[idOeufBroken].Init();



		GameObject.Find("OeufEclo").GetComponent<Animator>().SetTrigger("Hide");

		GameObject.Find("FondPetWon").transform.localScale = new Vector3(1, 1, 1);

		GameObject.Find("TextPetWon").GetComponent<Text>().text = main.langue[285] + pets[idOeufBroken].petName;

		GameObject.Find("FondPetWon").GetComponent<Animator>().SetTrigger("Show");
		GameObject.Find("PetWonRond").GetComponent<Animator>().enabled= true;
		GameObject.Find("CanvasInputPet").GetComponent<Animator>().SetTrigger("Hide");

		// Counts every validation, replacements included.
		petsGet = petsGet + 1;

		//On sauvegarde les petits nouveaux

		PlayerPrefs.SetString("Pet" + idOeufBroken + "Name", pets[idOeufBroken].petName);
		PlayerPrefs.SetInt("Pet" + idOeufBroken + "Type", pets[idOeufBroken].type);

		// Starts the hideChoice then finishChoice chain.
		Invoke("hideChoice", 5);


		// Replacement path: the level goes back to 1, type stats and prices are reset, and then
		// ameliorer runs oldLevelPet - 1 times. With an old level of 4 it is called three times.
		if (oldLevelPet > 0)
		{
			//Il y a demande de remplacement d'un pet
			pets[idOeufBroken].level = 1;

			if (pets[idOeufBroken].type == 1)
			{
				pets[idOeufBroken].damageReal = (3 * damageBasePet);
				pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
				pets[idOeufBroken].attaqueSpeed = 2;


			}
			else if (pets[idOeufBroken].type == 2)
			{
				pets[idOeufBroken].damageReal = (5 * damageBasePet);
				pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
				pets[idOeufBroken].attaqueSpeed = 1;

			}
			else if (pets[idOeufBroken].type == 3)
			{
				pets[idOeufBroken].damageReal = (1 * damageBasePet);
				pets[idOeufBroken].damage = pets[idOeufBroken].damageReal + (System.Math.Floor(pets[idOeufBroken].damageReal * pets[idOeufBroken].degatBonus));
				pets[idOeufBroken].attaqueSpeed = 4;
			}

			pets[idOeufBroken].priceAmelioration = pets[idOeufBroken].firstpriceAmelioration;
			pets[idOeufBroken].priceAugmentation = pets[idOeufBroken].firstpriceAugmentation;

			pets[idOeufBroken].InitFast();

			// isAuto is forced on during the replay and restored afterwards only if it was off
			// before.
			bool isAutoBefore = main.isAuto;

			if (!isAutoBefore)
			{
				main.isAuto = true;
			}

			for (int j = 1; j < oldLevelPet; j++)
			{
				pets[idOeufBroken].ameliorer();
			}

			oldLevelPet = 0;

			if (!isAutoBefore)
			{
				main.isAuto = false;
			}

		}
	}

	//Remet a zero un pet (en cours de jeu)
	public void resetPet(int id, int type, string name)
	{

		// Removes the slot's egg before rebuilding the pet from the saved id, type and name given
		// by the caller.
		GameObject.Find("Oeuf" + id).GetComponentInChildren<Oeuf>().delete();


		pets[id] = GameObject.Find("Pet" + id).GetComponentInChildren<Pet>();

		pets[id].petName = name;
		pets[id].id = id;
		pets[id].image = GameObject.Find("TypePet" + type).GetComponent<SpriteRenderer>().sprite;

		for (int k = 1; k < 6; k++)
		{
			GameObject.Find("DamagePet" + id + k).GetComponentInChildren<SpriteRenderer>().sprite = pets[id].image;
		}

		pets[id].type = type;
		pets[id].unlocked = true;


		if (pets[id].type == 1)
		{
			pets[id].damageReal = (3 * damageBasePet);
			pets[id].damage = pets[id].damageReal + (System.Math.Floor(pets[id].damageReal * pets[id].degatBonus));
			pets[id].attaqueSpeed = 2;


		}
		else if (pets[id].type == 2)
		{
			pets[id].damageReal = (5 * damageBasePet);
			pets[id].damage = pets[id].damageReal + (System.Math.Floor(pets[id].damageReal * pets[id].degatBonus));
			pets[id].attaqueSpeed = 1;

		}
		else if (pets[id].type == 3)
		{
			pets[id].damageReal = (1 * damageBasePet);
			pets[id].damage = pets[id].damageReal + (System.Math.Floor(pets[id].damageReal * pets[id].degatBonus));
			pets[id].attaqueSpeed = 4;


		}

		// Uses InitFast and then turns attacking on directly, without the picker UI sequence.
		pets[id].InitFast();



		petsGet = petsGet + 1;

		affichageDPS();

		areAttacking = true;
		GameObject.Find("ButtonAttaquePet").transform.localScale = new Vector3(1, 1, 1);



	}

	//Remet a zero les stats des pets (en cours de jeu)
	public void reborn()
	{
		// Returns each unlocked pet to level 1, its type's base stats and its first prices and
		// augment values, and saves level 1.
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{

				if (pet.unlocked)
				{


					pet.level = 1;


					if (pet.type == 1)
					{
						pet.damageReal = (3 * damageBasePet);
						pet.damage = pet.damageReal + (System.Math.Floor(pet.damageReal * pet.degatBonus));
						pet.attaqueSpeed = 2;


					}
					else if (pet.type == 2)
					{
						pet.damageReal = (5 * damageBasePet);
						pet.damage = pet.damageReal + (System.Math.Floor(pet.damageReal * pet.degatBonus));
						pet.attaqueSpeed = 1;

					}
					else if (pet.type == 3)
					{
						pet.damageReal = (1 * damageBasePet);
						pet.damage = pet.damageReal + (System.Math.Floor(pet.damageReal * pet.degatBonus));
						pet.attaqueSpeed = 4;


					}

					pet.priceAmelioration = pet.firstpriceAmelioration;
					pet.priceAugmentation = pet.firstpriceAugmentation;
					pet.degatAugmentation = pet.firstdegatAugmentation;
					pet.degatEffectAugmentation = pet.firstdegatEffectAugmentation;

					PlayerPrefs.SetInt("PetLevel" + pet.id, 1);
				}
			}
		}

		affichageDPS();

	
	}

	//fonction pour cacher le choix de pet
	public void hideChoice()
	{
		GameObject.Find("FondPetWon").GetComponent<Animator>().SetTrigger("Hide");
		// Hides the type sprite that was shown during the pick.
		GameObject.Find("TypePet" + currentPet).GetComponent<Animator>().SetTrigger("Hide");

		Invoke("finishChoice", 1);

		affichageDPS();
	}

	//fonction pour accelerer tous les pets avec le sort correspondant
	public void speedUpPets()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{

				if (pet.unlocked)
				{
					// resetSpeed is called after changing attaqueSpeed so the new speed takes
					// effect. slowDownPet divides by the same factor, so applying one after the
					// other returns the original speed.
					pet.attaqueSpeed = pet.attaqueSpeed * (2 + 2 * main.bonusPuitEffect / 100);
					pet.resetSpeed();
				}
			}
		}

		affichageDPS();
	}

	//fonction pour ralentir tous les pets avec le sort correspondant
	public void slowDownPet()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{

				if (pet.unlocked)
				{
					pet.attaqueSpeed = pet.attaqueSpeed / (2 + 2 * main.bonusPuitEffect / 100);
					pet.resetSpeed();

				}
			}
		}

		affichageDPS();
	}

	//fonction pour mettre a jour les stats de tous les pets à la fois
	public void actualiserAllStats()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					// Only pets whose stat bubbles are open are refreshed.
					if (pet.statsShown)
					{
						pet.actualiserStats();
					}
				}
			}
		}
	}

	//on cache les boulles de stats de tous les pets
	public void hideAllStats()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					if (pet.statsShown)
					{
						// The flag is cleared before hideStats is called.
						pet.statsShown = false;
						pet.hideStats();
					}
				}
			}
		}
	}

	//fin du choix des pets
	public void finishChoice()
	{

		// Stopping then starting restarts every unlocked pet, including the one just validated.
		stopAttackAll();
		startAttackAll();

		areAttacking = true;
		GameObject.Find("ButtonAttaquePet").transform.localScale = new Vector3(1, 1, 1);

		isShown = false;

		GameObject.Find("InputNamePet").GetComponent<InputField>().text= string.Empty;

		GameObject.Find("FondPetWon").transform.localScale = new Vector3(0, 0, 1);
		GameObject.Find("PetWonRond").GetComponent<Animator>().enabled = false;

		GameObject.Find("CanvasParc2").transform.localScale = new Vector3(0, 0, 1);

		affichageDPS();

		// Relies on validateChoice having filled this slot. Other bubbles are closed so only the
		// new pet's stats are shown.
		if (!pets[idOeufBroken].statsShown)
		{
			hideAllStats();
			pets[idOeufBroken].showStats();
		}

	}

	//On arrete tous les pets d'attaquer
	public void stopAttackAll()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					pet.stopAttack();

				}
			}
		}

		areAttacking = false;

		// The two buttons swap: ButtonAttaquePet is visible while pets attack, and
		// ButtonAttaquePet2 while they are stopped.
		GameObject.Find("ButtonAttaquePet").transform.localScale = new Vector3(0, 0, 0);
		GameObject.Find("ButtonAttaquePet2").transform.localScale = new Vector3(1, 1, 1);
	}

	//Inverse, on les redemarre
	public void startAttackAll()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					pet.attack();

				}
			}
		}

		areAttacking = true;

		GameObject.Find("ButtonAttaquePet").transform.localScale = new Vector3(1, 1, 1);
		GameObject.Find("ButtonAttaquePet2").transform.localScale = new Vector3(0, 0, 0);
	}

	//Fonction pour desactiver le collider du Pet (en mode quand on defonce un oeuf)
	public void disableColliders()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					// Only the first BoxCollider2D found under the pet is changed; enableColliders
					// turns it back on.
					pet.GetComponentInChildren<BoxCollider2D>().enabled = false;
				}
			}
		}
	}

	//Fonction pour reactiver le collider du Pet
	public void enableColliders()
	{
		foreach (Pet pet in pets)
		{
			if (pet != null)
			{
				if (pet.unlocked)
				{
					pet.GetComponentInChildren<BoxCollider2D>().enabled = true;
				}
			}
		}
	}

}
