/*
 * Runs the artifact shop and inventory. It draws which unbought artifacts are offered, buys and
 * upgrades them, and lays out the shop and inventory grids by moving and scaling scene objects
 * found by name. tirageArtifacts records its picks in the shared dejaTire array and in PlayerPrefs
 * keys "TirageArtifact"+slot. rearrangerArtifacts and the purchase code later read those picks
 * back. Purchases fill objetBought and artifactsBought at index nbrArtifactsBought before that
 * count is raised, so both arrays stay in purchase order, and checkItemBought redraws the
 * inventory from them. The file also holds small helpers for the reborn reward, time formatting,
 * sounds, scrolling, pets and reset/quit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class BunnyKiller : MonoBehaviour
{
	/// <summary>
	/// Hides every artifact, then exposes a base count plus two bonus counts of distinct, unbought
	/// artifacts in a three-column grid, ending with the mystery slot.
	/// </summary>
	public void tirageArtifacts()
	{
		hideArtifacts();
		int nbrArtiToExpose = nbrArtifactsExposed + (int)bonusArtifactExposed + (int)bonusArtifactExposedPub;
		int y = 1;
		int x = 1;
		// dejaTire is rebuilt all-zero on each call, so only the slots filled during this call
		// block later picks.
		dejaTire = new int[maxArtifacts];
		for (int i = 0; i < nbrArtiToExpose; i++)
		{
			// The integer overload yields 0 to maxArtifacts. A 0 matches an empty dejaTire slot,
			// counts as taken, and steps to 1.
			int artifactTire = Mathf.FloorToInt(UnityEngine.Random.Range(0, maxArtifacts + 1));
			bool estPrisTire = false;
			bool estPris = false;
			int nbrToutPris = 0;
			bool artifactOk = false;
			// GetInt returns 0 when the key is absent, so a nonzero value is an earlier draw for
			// this slot and is reused; the offer stays the same until that key is cleared.
			if (PlayerPrefs.GetInt("TirageArtifact" + i) != 0)
			{
				artifactTire = PlayerPrefs.GetInt("TirageArtifact" + i);
			}
			while (!artifactOk)
			{
				foreach (int k in dejaTire)
				{
					if (artifactTire == k)
					{
						estPrisTire = true;
						break;
					}
				}
				foreach (int l in artifactsBought)
				{
					if (artifactTire == l)
					{
						estPris = true;
						break;
					}
				}
				// On a clash the candidate steps forward, wrapping from maxArtifacts to 1, until
				// it finds a free number. If more than maxArtifacts steps fail, the slot is left
				// unfilled and nothing is shown for it.
				if (estPrisTire || estPris)
				{
					artifactTire++;
					if (artifactTire > maxArtifacts)
					{
						artifactTire = 1;
					}
					nbrToutPris++;
					estPrisTire = false;
					estPris = false;
					if (nbrToutPris > maxArtifacts)
					{
						break;
					}
				}
				else
				{
					artifactOk = true;
				}
			}
			if (artifactOk)
			{
				PlayerPrefs.SetInt("TirageArtifact" + i, artifactTire);
				dejaTire[i] = artifactTire;
				GameObject.Find("artifact" + artifactTire).transform.localScale = new Vector3(60f, 60f, 1f);
				// Grid cells are 73 apart horizontally and 80 vertically from (-33, 95). The
				// fourth item wraps to x=1, y=2 and lands at (-33, 15).
				GameObject.Find("artifact" + artifactTire).transform.localPosition = new Vector3(-33f + (x - 1) * 73f, 95f + (y - 1) * -80f, 1f);
				x++;
				if (x > 3)
				{
					x = 1;
					y++;
				}
			}
		}
		// The mystery slot takes the next free cell while some artifacts remain unbought;
		// otherwise the sold-out label is shown in its place.
		if (nbrArtifactsBought < maxArtifacts)
		{
			GameObject.Find("artifactMystere").transform.localScale = new Vector3(60f, 60f, 1f);
			GameObject.Find("artifactMystere").transform.localPosition = new Vector3(-33f + (x - 1) * 73f, 95f + (y - 1) * -80f, 1f);
			x++;
			if (x > 3)
			{
				x = 1;
				y++;
			}
		}
		else
		{
			GameObject.Find("artifactMystere").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("ToutVendu").transform.localScale = new Vector3(0.005f, 0.005f, 1f);
		}
	}

	/// <summary>
	/// Scale 0 is how artifacts are hidden; the other methods treat localScale.x &gt; 0 as the test
	/// for being shown.
	/// </summary>
	private void hideArtifacts()
	{
		Upgrade[] componentsInChildren = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
		foreach (Upgrade upgrade in componentsInChildren)
		{
			upgrade.transform.localScale = new Vector3(0f, 0f, 1f);
		}
	}

	/// <summary>
	/// Grants artifact num with no sound, animation, saved level or redraw of the shop offer,
	/// unlike acheterArtifact.
	/// </summary>
	public void acheterArtifactNumber(int num)
	{
		Upgrade newUpgrade = GameObject.Find("artifact" + num).GetComponent<Upgrade>();
		newUpgrade.artifactNumber = num;
		newUpgrade.level++;
		// Effect data is set up only while the Upgrade has no name yet.
		if (newUpgrade.artifactName == string.Empty)
		{
			artifactDescription.initEffectArtifact(newUpgrade);
		}
		newUpgrade.isArtifactBought = true;
		// Reparenting under ObjetsBought moves it out of the Artifacts container, so hideArtifacts
		// and the Artifacts scans no longer reach it.
		newUpgrade.transform.SetParent(GameObject.Find("ObjetsBought").transform);
		// The count is raised only after both arrays are written, so index nbrArtifactsBought is
		// the next free slot.
		objetBought[nbrArtifactsBought] = newUpgrade;
		artifactsBought[nbrArtifactsBought] = newUpgrade.artifactNumber;
		newUpgrade.levelArtifact = 1;
		Button button = newUpgrade.GetComponentInChildren<Button>();
		button.enabled = true;
		button.GetComponentInChildren<Text>().text = string.Empty;
		button.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(500f, 500f);
		button.GetComponentInChildren<Text>().enabled = true;
		nbrArtifactsBought++;
		artifactDescription.appliquerEffetArtifact(newUpgrade);
		artifactDescription.majPriceArtifact(false);
		checkItemBought();
	}

	/// <summary>
	/// Buys the artifact whose id is shown in the InfoIdHunter text. The value -3 means the mystery
	/// slot and picks a random unbought artifact.
	/// </summary>
	public void acheterArtifact()
	{
		int artifactNum = int.Parse(GameObject.Find("InfoIdHunter").GetComponent<Text>().text);
		if (artifactNum == -3)
		{
			// Starts from a random id in 1..maxArtifacts and walks forward with wraparound past
			// ids already in artifactsBought, giving up after more than maxArtifacts steps.
			artifactNum = Mathf.FloorToInt(UnityEngine.Random.Range(1, maxArtifacts + 1));
			bool estPris = false;
			int nbrToutPris = 0;
			bool artifactOk = false;
			while (!artifactOk)
			{
				foreach (int artiTestNum in artifactsBought)
				{
					if (artifactNum == artiTestNum)
					{
						estPris = true;
						break;
					}
				}
				if (estPris)
				{
					artifactNum++;
					if (artifactNum > maxArtifacts)
					{
						artifactNum = 1;
					}
					nbrToutPris++;
					estPris = false;
					if (nbrToutPris > maxArtifacts)
					{
						break;
					}
				}
				else
				{
					artifactOk = true;
				}
			}
		}
		Upgrade newUpgrade = GameObject.Find("artifact" + artifactNum).GetComponent<Upgrade>();
		newUpgrade.artifactNumber = artifactNum;
		newUpgrade.levelArtifact++;
		if (!isAuto)
		{
			// Levels are written to PlayerPrefs only outside auto mode.
			PlayerPrefs.SetInt("artifact" + artifactNum, newUpgrade.levelArtifact);
		}
		if (newUpgrade.artifactName == string.Empty)
		{
			artifactDescription.initEffectArtifact(newUpgrade);
		}
		newUpgrade.isArtifactBought = true;
		newUpgrade.transform.SetParent(GameObject.Find("ObjetsBought").transform);
		objetBought[nbrArtifactsBought] = newUpgrade;
		artifactsBought[nbrArtifactsBought] = newUpgrade.artifactNumber;
		newUpgrade.levelArtifact = 1;
		Button button = newUpgrade.GetComponentInChildren<Button>();
		button.enabled = true;
		button.GetComponentInChildren<Text>().text = string.Empty;
		button.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(500f, 500f);
		button.GetComponentInChildren<Text>().enabled = true;
		nbrArtifactsBought++;
		artifactDescription.appliquerEffetArtifact(newUpgrade);
		// Passes true where acheterArtifactNumber passes false.
		artifactDescription.majPriceArtifact(true);
		closeInfoHunter(false);
		rearrangerArtifacts();
		checkItemBought();
		AudioSource audioSource = GameObject.Find("BravoSound").GetComponent<AudioSource>();
		if (!isSoundMuted)
		{
			audioSource.PlayOneShot(audioSource.clip);
		}
		AudioSource audioSource2 = GameObject.Find("SucceedSound").GetComponent<AudioSource>();
		if (!isSoundMuted)
		{
			audioSource2.PlayOneShot(audioSource2.clip);
		}
		Sprite sprite = newUpgrade.GetComponentInChildren<SpriteRenderer>().sprite;
		GameObject.Find("SpriteItemAcquis").GetComponent<SpriteRenderer>().sprite = sprite;
		Animator[] animators = GameObject.Find("ArtifactAcquis").GetComponentsInChildren<Animator>();
		foreach (Animator animator in animators)
		{
			animator.enabled = true;
		}
		GameObject.Find("NameArtifactAcquis").GetComponent<Text>().text = newUpgrade.artifactName;
		GameObject.Find("ArtifactAcquisCover").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("ArtifactAcquis").GetComponent<Animator>().enabled = true;
		GameObject.Find("ArtifactAcquis").GetComponent<Animator>().SetTrigger("Show");
		// Frees the dejaTire slot and its saved key that held the bought artifact. The next
		// tirageArtifacts then draws anew for that slot while keeping the other saved picks.
		for (int i = 0; i < maxArtifacts; i++)
		{
			if (dejaTire[i] == newUpgrade.artifactNumber)
			{
				dejaTire[i] = 0;
				PlayerPrefs.SetInt("TirageArtifact" + i, 0);
				break;
			}
		}
		tirageArtifacts();
		// The rating prompt is scheduled only if not yet rated, and askRateFirstArtefact checks
		// again when it fires 36 seconds later. The acquisition popup closes after 6 seconds.
		if (hasBeenRated == 0)
		{
			Invoke("askRateFirstArtefact", 36f);
		}
		Invoke("closeAcquis", 6f);
	}

	private void askRateFirstArtefact()
	{
		if (hasBeenRated == 0 && !isForKongregate)
		{
			tryShowAskRate();
		}
	}

	/// <summary>
	/// Reverses the popup set up in acheterArtifact: it disables its animators, hides the cover and
	/// plays the inventory "Add" animation.
	/// </summary>
	private void closeAcquis()
	{
		GameObject.Find("MesArtifactsHunter").GetComponent<Animator>().SetTrigger("Add");
		playAudio("Zip");
		Animator[] animators = GameObject.Find("ArtifactAcquis").GetComponentsInChildren<Animator>();
		foreach (Animator animator in animators)
		{
			animator.enabled = false;
		}
		GameObject.Find("ArtifactAcquisCover").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("ArtifactAcquis").GetComponent<Animator>().enabled = false;
	}

	/// <summary>
	/// Clears the selection. Only artifacts currently shown (scale x &gt; 0) get their button
	/// re-enabled and their full-opacity colour back.
	/// </summary>
	public void cancelAchatArtifact()
	{
		isArtifactSelected = false;
		Upgrade[] componentsInChildren = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
		foreach (Upgrade upgrade in componentsInChildren)
		{
			if (upgrade.transform.localScale.x > 0f)
			{
				upgrade.GetComponentInChildren<Button>().enabled = true;
				upgrade.GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			}
		}
		GameObject.Find("CancelHunter").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("BuyHunter").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("ReturnHunter").transform.localScale = new Vector3(0.02f, 0.02f, 1f);
		majDescription(currentBuyMultiplicator);
	}

	/// <summary>
	/// Switches the shop to information mode. The shown artifacts get the info button sprite and
	/// become interactable, and the price label reads "Information".
	/// </summary>
	public void showInfoHunter()
	{
		playAudio("Click");
		isInfoHunter = true;
		cancelAchatArtifact();
		Upgrade[] componentsInChildren = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
		Sprite sprite = GameObject.Find("buttonArtifactInfo").GetComponent<SpriteRenderer>().sprite;
		foreach (Upgrade upgrade in componentsInChildren)
		{
			if (upgrade.transform.localScale.x > 0f)
			{
				upgrade.GetComponentInChildren<Image>().sprite = sprite;
				upgrade.GetComponentInChildren<Button>().interactable = true;
				upgrade.GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			}
		}
		GameObject.Find("Buy2Hunter").transform.localScale = new Vector3(0.02f, 0.02f, 1f);
		GameObject.Find("InfoHunter").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("FondHunter").GetComponent<Animator>().SetTrigger("Change");
		GameObject.Find("PriceArtifact").GetComponent<Text>().text = "Information";
	}

	public void quitInfoHunter()
	{
		playAudio("Click");
		// Sets isInfoHunter to true here as well, the same as showInfoHunter.
		isInfoHunter = true;
		Upgrade[] componentsInChildren = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
		Sprite sprite = GameObject.Find("buttonArtifactBuy").GetComponent<SpriteRenderer>().sprite;
		foreach (Upgrade upgrade in componentsInChildren)
		{
			if (upgrade.transform.localScale.x > 0f)
			{
				upgrade.GetComponentInChildren<Image>().sprite = sprite;
				// Switches shown artifacts back to the buy sprite with non-interactable buttons
				// and restores the Info button.
				upgrade.GetComponentInChildren<Button>().interactable = false;
			}
		}
		GameObject.Find("Buy2Hunter").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("InfoHunter").transform.localScale = new Vector3(0.02f, 0.02f, 1f);
		GameObject.Find("FondHunter").GetComponent<Animator>().SetTrigger("Change");
		majDescription(currentBuyMultiplicator);
	}

	public void closeInfoHunter(bool sound)
	{
		if (sound)
		{
			playAudio("Click");
		}
		GameObject.Find("InfoPackHunter").transform.localScale = new Vector3(0f, 0f, 1f);
	}

	/// <summary>
	/// Formats seconds as h/m/s, zero-padding a field only when a larger unit is present. 3725
	/// gives 1 h, 62-60=2 m and 3725-120-3600=5 s, so "1h02m05s". 65 gives "1m05s" and 5 gives
	/// "5s".
	/// </summary>
	public string convertToTime(double time)
	{
		float totalTime = (float)time;
		float heures = Mathf.Floor(totalTime / 3600f);
		float minutes = Mathf.Floor(totalTime / 60f) - heures * 60f;
		float secondes = Mathf.Floor(totalTime) - minutes * 60f - heures * 3600f;
		string texteHeures = heures.ToString();
		string texteMinutes = string.Empty;
		if (minutes < 10f)
		{
			if (heures > 0f)
			{
				texteMinutes = "0" + minutes.ToString();
			}
			else
			{
				texteMinutes = minutes.ToString();
			}
		}
		else
		{
			texteMinutes = minutes.ToString();
		}
		string text = string.Empty;
		if ((secondes < 10f) & ((minutes > 0f) | (heures > 0f)))
		{
			text = "0" + secondes.ToString();
		}
		else
		{
			text = secondes.ToString();
		}
		string texteSecondes = text + "s";
		if ((minutes > 0f) | (heures > 0f))
		{
			texteSecondes = texteMinutes + "m" + texteSecondes;
		}
		if (heures > 0f)
		{
			texteSecondes = texteHeures + "h" + texteSecondes;
		}
		return texteSecondes;
	}

	/// <summary>
	/// Lays out all bought artifacts four per row, 1.04 apart horizontally and 1.08 vertically. The
	/// fifth item wraps to (0.4, -2.44).
	/// </summary>
	public void checkItemBought()
	{
		int y = 1;
		int x = 1;
		for (int i = 0; i < nbrArtifactsBought; i++)
		{
			objetBought[i].transform.localScale = new Vector3(1f, 1f, 1f);
			objetBought[i].transform.localPosition = new Vector3(0.4f + (x - 1) * 1.04f, -1.36f - (y - 1) * 1.08f, -0.1f);
			x++;
			if (x > 4)
			{
				x = 1;
				y++;
			}
		}
		if (nbrArtifactsBought < maxArtifacts)
		{
			GameObject.Find("artifactMystere").transform.localScale = new Vector3(60f, 60f, 1f);
		}
		else
		{
			GameObject.Find("artifactMystere").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("ToutVendu").transform.localScale = new Vector3(0.005f, 0.005f, 1f);
		}
		if (nbrArtifactsBought > 0)
		{
			GameObject.Find("DegatArtifactInfo").transform.localScale = new Vector3(0.006f, 0.006f, 1f);
			// The damage bonus line appears only once at least one artifact is owned, with a
			// localized suffix from langue[67].
			GameObject.Find("DegatArtifactInfo").GetComponent<Text>().text = "+" + bonusDegat + langue[67];
		}
		else
		{
			GameObject.Find("DegatArtifactInfo").transform.localScale = new Vector3(0f, 0f, 1f);
		}
		GameObject.Find("NbrArtifactInfo").GetComponent<Text>().text = nbrArtifactsBought + " / " + maxArtifacts;
	}

	public void closeInfoInventaire()
	{
		playAudio("Click");
		GameObject.Find("InfoPackInventaire").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("InfoPackInventaireVendre").transform.localScale = new Vector3(0f, 0f, 1f);
		artifactDescription.annulerVente();
	}

	/// <summary>
	/// Upgrades the artifact whose id is shown in the InfoIdArtifact text. maxLevelArtifact 0 means
	/// no cap.
	/// </summary>
	public void upgradeArtifact()
	{
		AudioSource audioSource = GameObject.Find("UpgradeSound").GetComponent<AudioSource>();
		if (!isSoundMuted)
		{
			audioSource.PlayOneShot(audioSource.clip);
		}
		int artifactNum = int.Parse(GameObject.Find("InfoIdArtifact").GetComponent<Text>().text);
		Upgrade artifact = GameObject.Find("artifact" + artifactNum).GetComponent<Upgrade>();
		if (artifact.maxLevelArtifact == 0 || artifact.maxLevelArtifact > artifact.levelArtifact)
		{
			// Deducts the current price and adds it to patteDepensee before raising it. The new
			// price is the ceiling of price times growth, so 15 at a growth of 1.5 becomes 23.
			addPatte(-artifact.priceAmeliorationArtifact);
			artifact.patteDepensee = artifact.patteDepensee + artifact.priceAmeliorationArtifact;
			artifact.levelArtifact++;
			artifact.priceAmeliorationArtifact = Math.Ceiling(artifact.priceAmeliorationArtifact * artifact.priceAugmentationArtifact);
			artifact.effectArtifact = artifact.effectArtifact + artifact.nextEffectArtifact;
			artifactDescription.appliquerEffetArtifact(artifact);
			artifactDescription.showInfoInventaire(artifact, false);
			checkItemBought();
			if (!isAuto)
			{
				PlayerPrefs.SetInt("artifact" + artifact.artifactNumber, artifact.levelArtifact);
			}
			tirageArtifacts();
			artifactDescription.majPriceWithoutMultiplicator();
		}
	}

	/// <summary>
	/// Same level, price and effect steps as upgradeArtifact, without deducting paws, refreshing
	/// the info panel or saving the level.
	/// </summary>
	public void upgradeArtifactNumber(int idArtifact)
	{
		Upgrade artifact = GameObject.Find("artifact" + idArtifact).GetComponent<Upgrade>();
		if (artifact.maxLevelArtifact == 0 || artifact.maxLevelArtifact > artifact.levelArtifact)
		{
			artifact.patteDepensee = artifact.patteDepensee + artifact.priceAmeliorationArtifact;
			artifact.levelArtifact++;
			artifact.priceAmeliorationArtifact = Math.Ceiling(artifact.priceAmeliorationArtifact * artifact.priceAugmentationArtifact);
			artifact.effectArtifact = artifact.effectArtifact + artifact.nextEffectArtifact;
			artifactDescription.appliquerEffetArtifact(artifact);
			checkItemBought();
			tirageArtifacts();
		}
	}

	public void playAudio(string name)
	{
		// Looks up "<name>Sound". Death sounds drop in pitch with pourcentMaladie, from 1 at 0% to
		// 0.5 at 100%.
		AudioSource audio = GameObject.Find(name + "Sound").GetComponent<AudioSource>();
		if ((name == "DeathBoss") || (name == "Death"))
		{
			audio.pitch = 1f - 0.5f * pourcentMaladie / 100f;
		}
		if (!isSoundMuted)
		{
			audio.PlayOneShot(audio.clip);
		}
	}

	/// <summary>
	/// Repositions the unbought drawn artifacts in dejaTire order, skipping empty (0) slots, and
	/// places the mystery slot in the next cell. It does not draw new picks.
	/// </summary>
	public void rearrangerArtifacts()
	{
		int y = 1;
		int x = 1;
		Upgrade[] componentsInChildren = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
		//Position
		foreach (int art in dejaTire)
		{
			if (art > 0)
			{
				Upgrade artifact = GameObject.Find("artifact" + art).GetComponent<Upgrade>();
				if (!artifact.isArtifactBought)
				{
					artifact.transform.localPosition = new Vector3(-33f + (x - 1) * 73f, 95f + (y - 1) * -80f, 1f);
					x++;
					if (x > 3)
					{
						x = 1;
						y++;
					}
				}
			}
		}
		GameObject.Find("artifactMystere").transform.localScale = new Vector3(60f, 60f, 1f);
		GameObject.Find("artifactMystere").transform.localPosition = new Vector3(-33f + (x - 1) * 73f, 95f + (y - 1) * -80f, 1f);
		x++;
		if (x > 3)
		{
			x = 1;
			y++;
		}
	}

	/// <summary>
	/// Maps the scrollbar value to a vertical offset of the inventory: value 1 gives 0 and value 0
	/// gives 4.6.
	/// </summary>
	public void checkSrollInventaire()
	{
		float maxY = 4.6f;
		float sliderValue = GameObject.Find("Scrollbar").GetComponent<Scrollbar>().value;
		float valScrollY = (1f - sliderValue) * maxY;
		GameObject.Find("ObjetsBought").transform.localPosition = new Vector3(0f, valScrollY, 0f);
	}

	/// <summary>
	/// Disables the main collider while the reborn panel is open; closeReborn enables it again.
	/// </summary>
	public void showReborn()
	{
		closeMenu();
		GameObject.Find("BunnyKiller").GetComponent<BoxCollider2D>().enabled = false;
		patteRebornWin = 0.0;
		double couteLevel = 1.0;
		int bonusLevelPatte = 100;
		// Each full 100-level band reached adds couteLevel, which then grows by
		// augmentationPattes, and a partial band adds a floored share. With level 250 and growth
		// 2, the bands give 1, then 2, then floor(4*50/100)=2, so 5 in total.
		while(bonusLevelPatte < currentMaxLevel+100)
		{
			if (currentMaxLevel - bonusLevelPatte >= 0)
			{
				patteRebornWin = patteRebornWin + couteLevel;
				couteLevel = couteLevel * augmentationPattes;
				bonusLevelPatte = bonusLevelPatte + 100;
			}
			else
			{
				if (bonusLevelPatte - currentMaxLevel > 0)
				{
					double tempBonus = 100 - (bonusLevelPatte - currentMaxLevel);
					double tempBonFin = Math.Floor(couteLevel * tempBonus / 100);
					patteRebornWin = patteRebornWin + tempBonFin;
				}
				bonusLevelPatte = bonusLevelPatte + 100;
			}
		}
		// Adds bonusPattesReset as a percentage and floors the result. With 5 and 20 percent this
		// gives 6.
		patteRebornWin = Math.Floor(patteRebornWin+patteRebornWin*bonusPattesReset/100);
		if (!isForKongregate)
		{
			GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin, 10.0);
		}
		else
		{
			GameObject.Find("RebornNowWin").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin, 10.0);
		}
		GameObject.Find("CanvasUI5").transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void closeReborn()   //CanvasUI5
	{
		GameObject.Find("BunnyKiller").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("CanvasUI5").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("CanvasUI6").transform.localScale = new Vector3(0f, 0f, 1f);
	}

	/// <summary>
	/// A nonzero id upgrades that pet directly. Id 0 upgrades the first pet in CanvasParc whose
	/// stats are shown.
	/// </summary>
	public void ameliorerAnimal(int animal)
	{
		if (animal != 0)
		{
			GameObject.Find("Pet" + animal).GetComponentInChildren<Pet>().ameliorer();
			return;
		}
		Pet[] componentsInChildren = GameObject.Find("CanvasParc").GetComponentsInChildren<Pet>();
		foreach (Pet pet in componentsInChildren)
		{
			if (pet.statsShown)
			{
				pet.ameliorer();
				break;
			}
		}
	}

	public void reset()
	{
		// Clears the cooldown disc and text of powers 1 through 5.
		for (int i = 1; i < 6; i++)
		{
			GameObject.Find("Power" + i + "CDDisc").GetComponent<Image>().fillAmount = 0f;
			GameObject.Find("Power" + i + "cdText").GetComponent<Text>().text = string.Empty;
		}
		// The flag is saved to disk before scene 0 is reloaded.
		PlayerPrefs.SetInt("Deleting", 1);
		PlayerPrefs.Save();
		Application.LoadLevel(0);
	}

	public void quitGame()
	{
		// Ends the combo first so its result is included in the saved prefs before quitting.
		endComboNow();
		PlayerPrefs.Save();
		Application.Quit();
	}
}
