/*
 * Handles three things for BunnyKiller: the level-travel power, the repeated multi-hit routine,
 * and the shop's info mode with its detail popup. travel moves the player back several levels and
 * undoes the enemy-life and carrot-value growth once per level. It then refreshes the enemy and
 * power-4 UI, saves progress unless in auto mode, and schedules finishTravel to clear isTravelling
 * 0.6 s later; coupMultiple skips its hits while that flag is set. showInfoLogos and closeAllInfo
 * switch the shop between buying and info mode. showInfo fills a popup with the gain from buying
 * currentBuyMultiplicator levels of one upgrade, and closeInfo hides only that popup.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;
using System.Linq.Expressions;

public partial class BunnyKiller : MonoBehaviour
{
	/// <summary>
	/// Drops currentLevel by the power-4 amount and recomputes enemy life and carrot value by
	/// reversing the per-level growth that many times. It then resets the enemy to full health,
	/// puts power 4 on cooldown and persists the new state.
	/// </summary>
	void travel ()
	{
	
		// The level count is the integer power4Effect plus the floored artifact share. For
		// example, power4Effect 5 with an artifact term that floors to 1 moves back 6 levels.
		currentLevel -= (int) power4Effect + (int) System.Math.Floor (power4Effect * (power4EffectArtifact / 100));
		// The bound repeats the expression from the subtraction above, so the loop runs once per
		// level removed. It is re-evaluated on each pass, but nothing inside the loop changes it.
		for (int i = 0; i < (int) power4Effect + System.Math.Floor (power4Effect * (power4EffectArtifact / 100)); i++) {
			// The growth factor is stepped back before it is used on the line below. Each
			// iteration therefore divides life by the factor of the level being undone, not the
			// one above it.
			enemyLifeAugmentation = enemyLifeAugmentation / enemyLifeAugmentationAugmentation;
			// Inverse of the life growth: ceiling of life / factor, minus one. With life 100 and
			// factor 1.1, ceil(90.909) - 1 gives 90. Values can fall below 1 between iterations;
			// they are only clamped after the loop.
			realMaxEnemyLife = System.Math.Ceiling (realMaxEnemyLife / enemyLifeAugmentation) - 1;
			// Divides by the value growth and rounds up to hundredths. For example, 2.5 / 1.1 *
			// 100 = 227.27 rounds up to 228, giving 2.28.
			realValeurCarottes = System.Math.Ceiling (realValeurCarottes / augmentationValeurCarottes * 100) / 100;
		}
		// Reapplies the carrot value for the new level; the argument is the inverse of isGourmet.
		checkCurrentValeurCarottes (!isGourmet);
		GameObject.Find ("Level").GetComponent<Text> ().text = "Level " + currentLevel;
		// The single clamp for the whole rollback, so a new enemy never starts with less than 1
		// life.
		if (realMaxEnemyLife < 1) {
			realMaxEnemyLife = 1;
		}
		// Recorded before the temporary decrement below, so lastLevelCheck holds the new level
		// rather than the one checkLevel is run against.
		lastLevelCheck = currentLevel;
		currentMaxEnemyLife = realMaxEnemyLife;
		currentEnemyLife = currentMaxEnemyLife;
		// checkLevel is run as if from the level just below, then the level is restored. Any
		// level-up handling checkLevel does is therefore evaluated against the destination level.
		currentLevel --;
		checkLevel ();
		currentLevel ++;
		// Set again after checkLevel so the enemy starts at full health, even if checkLevel
		// changed currentMaxEnemyLife.
		currentEnemyLife = currentMaxEnemyLife;		
		isEnemyDamaged = false;
		GameObject.Find ("EnemyRegenTimer").transform.localScale = new Vector3 (1, 1, 1);
		enemyHP.text = convertDouble (currentMaxEnemyLife, 1) + langue [92];
		// Current and max life are equal here, so the bar is drawn at full width, a ratio of 1.
		enemyHPBar.transform.localScale = new Vector3 ((float)(currentEnemyLife / currentMaxEnemyLife), 1, 1);
		// Power 4 is consumed. The button stays enabled but not interactable, and its cooldown
		// text and disc are shown.
		power4isAvailable = false;
		power4isActive = false;
		GameObject.Find ("PowerButton4").GetComponent<Button> ().interactable = false;
		GameObject.Find ("PowerButton4").GetComponent<Button> ().enabled = true;
		GameObject.Find ("PowerButton4").GetComponent<Animator> ().SetTrigger ("Desactivate");
		GameObject.Find ("Power4cdText").GetComponent<Text> ().enabled = true;
		GameObject.Find ("Power4CDDisc").GetComponent<Image> ().color = new Color (0, 0, 0, 0.430f);
		GameObject.Find ("Power4CDDisc").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		// isTravelling stays true for 0.6 s, which blocks coupMultiple hits during the transition.
		Invoke ("finishTravel", 0.6f);
		// Auto mode skips every save. The "R" round-trip format stores the double exactly, so it
		// reloads without drift.
		if(!isAuto)
			PlayerPrefs.SetInt ("Level", currentLevel);
		if(!isAuto)
			PlayerPrefs.SetInt ("LevelMax", currentMaxLevel);
		if(!isAuto)
			PlayerPrefs.SetString ("RealMaxEnemyLife", realMaxEnemyLife.ToString ("R"));
		
	}

	/// <summary>
	/// The Invoke target scheduled by travel; it re-enables coupMultiple hits.
	/// </summary>
	void finishTravel ()
	{
		isTravelling = false;

	}

	/// <summary>
	/// One tick of the multi-hit effect. It strikes only while the enemy is alive and no travel is
	/// in progress, then cancels its own scheduling once power 1 is no longer active.
	/// </summary>
	void coupMultiple ()
	{

		if (currentEnemyLife > 0 && !isTravelling) {
			// Below 25, the single base hit and the bonusCoups extra hits go through two separate
			// taper calls with the fourth flag set. From 25 up, one call with that flag cleared
			// carries all bonusCoups + 1 hits.
			if (power1Effect < 25) {
				if (bonusCoups > 0) {
					// The bonus hits are cast to int, so any fractional part of bonusCoups is
					// dropped.
					taper (false, 0, 0, true, false, 1, false);
					taper (false, 0, 0, true, false, (int)bonusCoups, false);
					GameObject.Find ("Weapon2").GetComponent<Animator> ().SetTrigger ("Hit");
				} else {
				
					taper (false, 0, 0, true, false, 1, false);
				}
			} else {
			
				if (bonusCoups > 0) {
					// For example, bonusCoups 2 gives one call with a count of 3.
					taper (false, 0, 0, false, false, (int)(bonusCoups + 1), false);
					GameObject.Find ("Weapon2").GetComponent<Animator> ().SetTrigger ("Hit");
				} else {
					taper (false, 0, 0, false, false, 1, false);
				}
				
			}
			// The isBurning guard keeps repeated ticks from starting several overlapping burn
			// schedules at 0.5 s intervals.
			if (!isBurning && bonusFlame) {
		
				isBurning = true;
				InvokeRepeating ("burn", 0.5f, 0.5f);
		
			}
		}

		// Runs even when the enemy is dead or travel is in progress, so the garden speeds up on
		// every tick. The factor is 1 plus the bonus hits.
		jardin.accelerate (1 + (float)bonusCoups);

		if (!power1isActive) {
		
			// Cancels every pending or repeating invoke of this method, which ends the multi-hit
			// routine when power 1 expires.
			CancelInvoke ("coupMultiple");
		}
	}

	/// <summary>
	/// Enters info mode. The logos swap and the shop background is tinted. On every upgrade, the
	/// info buttons are enabled and moved to x = -1.9 while all other buttons and price texts are
	/// turned off, so a tap opens details instead of buying.
	/// </summary>
	public void showInfoLogos ()
	{
		playAudio ("Click");
		isInfoShown = true;
		GameObject.Find ("BuyLogo").transform.localScale = new Vector3 (1, 1, 1);
		// Hiding by scaling to zero keeps the object active, which GameObject.Find needs in order
		// to locate it again later.
		GameObject.Find ("ShowInfosLogo").transform.localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("FondBlancShop").GetComponent<Image> ().color = new Color (0, (float)100 / 255, 1, (float)100 / 255);
		// GetComponentsInChildren also returns a component on the root object itself, and by
		// default skips inactive children.
		Upgrade[] childButtons = GameObject.Find ("Shop").GetComponentsInChildren<Upgrade> ();
		foreach (Upgrade childButton in childButtons) {
			Button[] grandchildButtons = childButton.GetComponentsInChildren<Button> ();
			foreach (Button grandchildButton in grandchildButtons) {
				// Only the button's horizontal position changes; y and z are kept as they are.
				if (grandchildButton.tag == "InfoButton") {
					grandchildButton.enabled = true;
					grandchildButton.GetComponent<Image> ().enabled = true;
					grandchildButton.transform.localPosition = new Vector3 (-1.9f, grandchildButton.transform.localPosition.y, grandchildButton.transform.localPosition.z);

				} else {
					// Buy buttons stay visible but cannot be clicked while info mode is on.
					grandchildButton.enabled = false;
				}

			}
			Text[] texts = childButton.GetComponentsInChildren<Text> ();
			foreach (Text text in texts) {
				// Both regular and power price labels are hidden.
				if (text.tag == "Price" || text.tag == "PricePower") {
					text.enabled = false;
				}
			}
		}

	}

	/// <summary>
	/// Builds the detail popup for upgrade num (1 to 11). It looks up the Upgrade on the object
	/// named by the number and computes the current value and the gain from buying
	/// currentBuyMultiplicator levels. It then formats both, fills the labels and lays out the box
	/// for stat or power entries. For any other num, every label stays empty and the non-power
	/// layout is used.
	/// </summary>
	public void showInfo (int num)
	{
		playAudio ("Click");
		string name = string.Empty;
		string description = string.Empty;
		string currentStat = string.Empty;
		string unit = string.Empty;
		string currentStatFormatted = string.Empty;
		string upgradeStat = string.Empty;
		string upgradeUnit = string.Empty;
		string upgradeStatFormatted = string.Empty;
		string afterStat = string.Empty;
		string afterStatUnit = string.Empty;
		string finalStat = string.Empty;
		double currentStatValue = 0;
		double currentStatIncrease = 0;
		float coolDown = 0;
		float duration = 0;
		// powerInfo selects the layout with cooldown and duration rows. isTimeStat formats values
		// as times instead of numbers.
		bool powerInfo = false;
		bool isTimeStat = false;
		double newStatIncrease = 0;
		double newStatIncreaseLoop = 0;
		Sprite imageUpgrade = null;
		if (num == 1) {
			// Stat upgrades 1 to 5 share one pattern. The current value includes its percentage
			// bonus, and the raw per-level gain is accumulated over the multiplier.
			currentStatValue = System.Math.Floor (damage * (1 + bonusDegat / 100));
			Upgrade upgrade = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ();
			currentStatIncrease = upgrade.damageAdded;
			newStatIncrease = currentStatIncrease;
			newStatIncreaseLoop = currentStatIncrease;
			// The first level adds the base amount. Each further level scales the previous step by
			// effectAugmentation through floorCentieme and adds it to a floored running total.
			// With a multiplier of 1 the loop does not run and the gain is just the base amount.
			for (int i = 0; i < currentBuyMultiplicator - 1; i++) {
				newStatIncreaseLoop = floorCentieme (newStatIncreaseLoop * upgrade.effectAugmentation);
				newStatIncrease = System.Math.Floor (newStatIncrease + newStatIncreaseLoop);
			}
			currentStatIncrease = newStatIncrease;
			// Converts the raw gain into the change the player sees after the bonus, as the
			// difference of two floored values. With a bonus factor of 1.5, damage 10 and gain 5,
			// this gives floor(22.5) - floor(15) = 7.
			currentStatIncrease = System.Math.Floor ((currentStatIncrease + damage) * (1 + bonusDegat / 100)) - System.Math.Floor (damage * (1 + bonusDegat / 100));
			name = langue [13];
			description = langue [14];
			currentStat = langue [15];
			upgradeStat = langue [16];
			afterStat = langue [17];

		}
		if (num == 2) {
			currentStatValue = currentEnemyCarottes + System.Math.Floor (currentEnemyCarottes * bonusCarottesParLapin / 100);
			Upgrade upgrade = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ();
			currentStatIncrease = upgrade.carotsAdded;
			newStatIncrease = currentStatIncrease;
			newStatIncreaseLoop = currentStatIncrease;
			for (int i = 0; i < currentBuyMultiplicator - 1; i++) {
				newStatIncreaseLoop = floorCentieme (newStatIncreaseLoop * upgrade.effectAugmentation);
				newStatIncrease = System.Math.Floor (newStatIncrease + newStatIncreaseLoop);
			}
			currentStatIncrease = newStatIncrease;
			currentStatIncrease = System.Math.Floor ((currentStatIncrease + currentEnemyCarottes) * (1 + bonusCarottesParLapin / 100)) - System.Math.Floor (currentEnemyCarottes * (1 + bonusCarottesParLapin / 100));
			name = langue [18];
			description = langue [19];
			currentStat = langue [20];
			upgradeStat = langue [21];
			afterStat = langue [22];
		}
		if (num == 3) {
			currentStatValue = currentValeurCarottes + System.Math.Floor (currentValeurCarottes * bonusValeurCarottes / 100);
			Upgrade upgrade = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ();
			currentStatIncrease = upgrade.carotsValue;
			newStatIncrease = currentStatIncrease;
			newStatIncreaseLoop = currentStatIncrease;
			for (int i = 0; i < currentBuyMultiplicator - 1; i++) {
				newStatIncreaseLoop = floorCentieme (newStatIncreaseLoop * upgrade.effectAugmentation);
				newStatIncrease = System.Math.Floor (newStatIncrease + newStatIncreaseLoop);
			}
			currentStatIncrease = newStatIncrease;
			currentStatIncrease = System.Math.Floor ((currentStatIncrease + currentValeurCarottes) * (1 + bonusValeurCarottes / 100)) - System.Math.Floor (currentValeurCarottes * (1 + bonusValeurCarottes / 100));
			// The value upgrade gets an extra floored share from levelValueBonus on top of the
			// bonus-adjusted gain.
			currentStatIncrease += System.Math.Floor (currentStatIncrease * levelValueBonus);
			name = "Valeur des carottes";
			description = "Augmente la valeur des carottes";
			currentStat = "Valeur des carottes actuelle";
			upgradeStat = "Valeur des carottes ajoutée";
			afterStat = "Valeur finale :";
		}
		if (num == 4) {
			// The crit upgrades skip the bonus conversion; crit chance adds its flat bonus only to
			// the current value.
			currentStatValue = currentCritChance + bonusCritChance;
			Upgrade upgrade = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ();
			currentStatIncrease = upgrade.critChance;
			newStatIncrease = currentStatIncrease;
			newStatIncreaseLoop = currentStatIncrease;
			for (int i = 0; i < currentBuyMultiplicator - 1; i++) {
				newStatIncreaseLoop = floorCentieme (newStatIncreaseLoop * upgrade.effectAugmentation);
				newStatIncrease = System.Math.Floor (newStatIncrease + newStatIncreaseLoop);
			}
			currentStatIncrease = newStatIncrease;
			name = langue [23];
			description = langue [24];
			currentStat = langue [25];
			upgradeStat = langue [26];
			afterStat = langue [27];
		}
		if (num == 5) {
			currentStatValue = currentCritDamage;
			Upgrade upgrade = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ();
			currentStatIncrease = upgrade.critDamage;
			newStatIncrease = currentStatIncrease;
			newStatIncreaseLoop = currentStatIncrease;
			for (int i = 0; i < currentBuyMultiplicator - 1; i++) {
				newStatIncreaseLoop = floorCentieme (newStatIncreaseLoop * upgrade.effectAugmentation);
				newStatIncrease = System.Math.Floor (newStatIncrease + newStatIncreaseLoop);
			}
			currentStatIncrease = newStatIncrease;
			name = langue [28];
			description = langue [29];
			currentStat = langue [30];
			upgradeStat = langue [31];
			afterStat = langue [32];
			unit = "%";
			upgradeUnit = "%";
			afterStatUnit = "%";



		}
		if (num == 6) {
			powerInfo = true;
			currentStatValue = power1Effect;
			// Power upgrades 6 to 11 take the gain as the Upgrade's Effect minus the current
			// effect.
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= currentStatValue;
			// On a first purchase of several levels (current value 0), the gain is the first
			// Effect plus effectAugmentation for each extra level. For example, Effect 5 and
			// augmentation 2 at a multiplier of 3 give 5 + 2 * 2 = 9. Otherwise the one-level
			// difference is multiplied, so going from 5 to an Effect of 7 at a multiplier of 3
			// gives 6.
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			// The artifact percentage is floored off the base cooldown. For example, 120 s with a
			// 25 % reduction gives 120 - 30 = 90 s.
			coolDown = power1CoolDown - Mathf.Floor (power1CoolDown * power1CoolDownArtifact / 100);
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration + power1DurationArtifact;
			name = langue [33];
			description = langue [34];
			currentStat = langue [35];
			upgradeStat = langue [36];
			afterStat = langue [37];

		}
		if (num == 7) {
			powerInfo = true;
			currentStatValue = power2Effect + System.Math.Floor (power2Effect * (power2EffectArtifact / 100));
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= power2Effect;
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			// The same bonus-difference conversion as the stat upgrades, here against the power's
			// artifact bonus.
			currentStatIncrease = System.Math.Floor ((currentStatValue + currentStatIncrease) * (1 + power2EffectArtifact / 100)) - System.Math.Floor (currentStatValue * (1 + power2EffectArtifact / 100));
			coolDown = power2CoolDown - Mathf.Floor (power2CoolDown * power2CoolDownArtifact / 100);
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration + power2DurationArtifact;
			name = langue [38];
			description = langue [39];
			currentStat = langue [40];
			upgradeStat = langue [41];
			afterStat = langue [42];
			unit = "%";
			upgradeUnit = "%";
			afterStatUnit = "%";



		}
		if (num == 8) {
			powerInfo = true;
			currentStatValue = power5Effect + System.Math.Floor (power5Effect * (power5EffectArtifact / 100));
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= power5Effect;
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			currentStatIncrease = System.Math.Floor ((currentStatValue + currentStatIncrease) * (1 + power5EffectArtifact / 100)) - System.Math.Floor (currentStatValue * (1 + power5EffectArtifact / 100));
			coolDown = power5CoolDown - Mathf.Floor (power5CoolDown * power5CoolDownArtifact / 100);
			// Powers 8, 9 and 11 use the Upgrade's Duration as is, with no artifact addition.
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration;
			name = langue [43];
			description = langue [44];
			currentStat = langue [45];
			upgradeStat = langue [46];
			afterStat = langue [47];
			// Power 8's values are durations, so all three figures go through convertToTime.
			isTimeStat = true;
		}
		if (num == 9) {
			powerInfo = true;
			currentStatValue = power4Effect + System.Math.Floor (power4Effect * power4EffectArtifact / 100);
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= power4Effect;
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			currentStatIncrease = System.Math.Floor ((currentStatValue + currentStatIncrease) * (1 + power4EffectArtifact / 100)) - System.Math.Floor (currentStatValue * (1 + power4EffectArtifact / 100));
			coolDown = power4CoolDown - Mathf.Floor (power4CoolDown * power4CoolDownArtifact / 100);
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration;
			name = langue [48];
			description = langue [49];
			currentStat = langue [50];
			upgradeStat = langue [51];
			afterStat = langue [52];

		}
		if (num == 10) {
			powerInfo = true;
			currentStatValue = power3Effect;
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= currentStatValue;
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			coolDown = power3CoolDown - Mathf.Floor (power3CoolDown * power3CoolDownArtifact / 100);
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration + power3DurationArtifact;
			name = langue [53];
			description = langue [54];
			// Power 10 has no numeric stat; its labels are blank, and its value texts are hidden
			// in the layout section below.
			currentStat = string.Empty;
			upgradeStat = string.Empty;
			afterStat = string.Empty;

		}
		if (num == 11) {
			powerInfo = true;
			currentStatValue = power6Effect + System.Math.Floor (power6Effect * (power6EffectArtifact / 100));
			currentStatIncrease = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Effect;
			currentStatIncrease -= power6Effect;
			if (currentStatValue == 0 && currentBuyMultiplicator > 1)
				currentStatIncrease += GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().effectAugmentation * (currentBuyMultiplicator - 1);
			else {
				currentStatIncrease *= currentBuyMultiplicator;

			}
			currentStatIncrease = System.Math.Floor ((currentStatValue + currentStatIncrease) * (1 + power6EffectArtifact / 100)) - System.Math.Floor (currentStatValue * (1 + power6EffectArtifact / 100));
			coolDown = power6CoolDown - Mathf.Floor (power6CoolDown * power6CoolDownArtifact / 100);
			duration = GameObject.Find (num.ToString ()).GetComponent<Upgrade> ().Duration;
			name = langue [55];
			description = langue [56];
			currentStat = langue [57];
			upgradeStat = langue [58];
			afterStat = langue [59];
			unit = langue [60];
			upgradeUnit = langue [61];
			afterStatUnit = langue [62];

		}
		// The popup icon is copied from the sprite of the matching "Info" + num object.
		imageUpgrade = GameObject.Find ("Info" + num.ToString ()).GetComponent<Image> ().sprite;

		if (!isTimeStat) {
			currentStatFormatted = convertDouble (currentStatValue, 10);
		} else {
			currentStatFormatted = convertToTime (currentStatValue);
		}
		if (!isTimeStat) {
			upgradeStatFormatted = convertDouble (currentStatIncrease, 10);
		} else {
			upgradeStatFormatted = convertToTime (currentStatIncrease);
		}
		if (!isTimeStat) {
			// The final figure is always current plus gain, formatted the same way as the other
			// two.
			finalStat = convertDouble (currentStatValue + currentStatIncrease, 10);
		} else {
			finalStat = convertToTime (currentStatValue + currentStatIncrease);
		}
		GameObject.Find ("InfoTitre").GetComponent<Text> ().text = name;
		GameObject.Find ("InfoDescription").GetComponent<Text> ().text = description;
		GameObject.Find ("InfoCurrent").GetComponent<Text> ().text = currentStat;
		GameObject.Find ("InfoCurrent2").GetComponent<Text> ().text = currentStatFormatted + unit;
		GameObject.Find ("InfoUpgrade").GetComponent<Text> ().text = upgradeStat;
		GameObject.Find ("InfoUpgrade2").GetComponent<Text> ().text = upgradeStatFormatted + upgradeUnit;
		GameObject.Find ("InfoAfter").GetComponent<Text> ().text = afterStat;
		GameObject.Find ("InfoAfter2").GetComponent<Text> ().text = finalStat + afterStatUnit;
		GameObject.Find ("InfoLogo").GetComponent<SpriteRenderer> ().sprite = imageUpgrade;

		if (powerInfo) {
			// Formats the cooldown as minutes and zero-padded seconds. For example, 75 s gives
			// "1m15s", 45 s gives "45s" and 5 s gives "05s"; the minutes part appears only when it
			// is at least 1.
			int minutes = Mathf.FloorToInt (coolDown / 60F);
			int secondes = Mathf.FloorToInt (coolDown - minutes * 60);
			string formattedSeconds = secondes.ToString ();
			if (secondes < 10)
				formattedSeconds = "0" + formattedSeconds;
			string cooldownFormatted = string.Empty;
			if (minutes > 0) {
				cooldownFormatted = cooldownFormatted + minutes + "m";
			}
			cooldownFormatted = cooldownFormatted + formattedSeconds + "s";
			GameObject.Find ("InfoCoolDown").GetComponent<Text> ().enabled = true;
			GameObject.Find ("InfoCoolDown2").GetComponent<Text> ().enabled = true;
			GameObject.Find ("InfoCoolDown2").GetComponent<Text> ().text = cooldownFormatted;
			GameObject.Find ("InfoDuree").GetComponent<Text> ().enabled = true;
			GameObject.Find ("InfoDuree2").GetComponent<Text> ().enabled = true;
			GameObject.Find ("InfoDuree2").GetComponent<Text> ().text = convertToTime (duration);
			// Power entries use a taller box raised by 0.6 to fit the two extra rows.
			GameObject.Find ("InfoImage").GetComponent<RectTransform> ().sizeDelta = new Vector2 (4, 7);
			GameObject.Find ("InfoBox").transform.localPosition = new Vector3 (0, 0.6f, 0);
			// Power 10 hides the three value texts, shrinks the box to a height of 3.4 and moves
			// the cooldown and duration rows up into the freed space.
			if (num == 10) {
				GameObject.Find ("InfoCurrent2").GetComponent<Text> ().enabled = false;
				GameObject.Find ("InfoUpgrade2").GetComponent<Text> ().enabled = false;
				GameObject.Find ("InfoAfter2").GetComponent<Text> ().enabled = false;
				GameObject.Find ("InfoImage").GetComponent<RectTransform> ().sizeDelta = new Vector2 (4, 3.4f);
				GameObject.Find ("InfoCoolDown").GetComponent<Text> ().transform.localPosition = new Vector3 (-1.6f, 1.5f, 1);
				GameObject.Find ("InfoCoolDown2").GetComponent<Text> ().transform.localPosition = new Vector3 (0, 1.75f, 1);
				GameObject.Find ("InfoDuree").GetComponent<Text> ().transform.localPosition = new Vector3 (-1.6f, 1f, 1);
				GameObject.Find ("InfoDuree2").GetComponent<Text> ().transform.localPosition = new Vector3 (-0.1f, 1, 1);
			} else {
				// Re-enables and repositions what the power-10 branch changed, so a power shown
				// after power 10 gets the full layout back.
				GameObject.Find ("InfoCurrent2").GetComponent<Text> ().enabled = true;
				GameObject.Find ("InfoUpgrade2").GetComponent<Text> ().enabled = true;
				GameObject.Find ("InfoAfter2").GetComponent<Text> ().enabled = true;
				GameObject.Find ("InfoImage").GetComponent<RectTransform> ().sizeDelta = new Vector2 (4, 7);
				GameObject.Find ("InfoCoolDown").GetComponent<Text> ().transform.localPosition = new Vector3 (-1.6f, -2.914f, 1);
				GameObject.Find ("InfoCoolDown2").GetComponent<Text> ().transform.localPosition = new Vector3 (-0.1f, -2.771f, 1);
				GameObject.Find ("InfoDuree").GetComponent<Text> ().transform.localPosition = new Vector3 (-1.6f, -2.168950f, 1);
				GameObject.Find ("InfoDuree2").GetComponent<Text> ().transform.localPosition = new Vector3 (-0.1f, -2.189f, 1);
			}
		} else {
			// Stat entries hide the cooldown and duration rows and use a height of 6 at the
			// unraised position.
			GameObject.Find ("InfoCoolDown").GetComponent<Text> ().enabled = false;
			GameObject.Find ("InfoCoolDown2").GetComponent<Text> ().enabled = false;
			GameObject.Find ("InfoDuree").GetComponent<Text> ().enabled = false;
			GameObject.Find ("InfoDuree2").GetComponent<Text> ().enabled = false;
			GameObject.Find ("InfoImage").GetComponent<RectTransform> ().sizeDelta = new Vector2 (4, 6);
			GameObject.Find ("InfoBox").transform.localPosition = new Vector3 (0, 0f, 0);

		}
		// The cover is enabled along with the box, so the popup sits over the shop while it is
		// open.
		GameObject.Find ("InfoCover").GetComponent<Image> ().enabled = true;
		GameObject.Find ("InfoBox").transform.localScale = new Vector3 (1, 1, 1);

	}

	/// <summary>
	/// Hides only the popup and its cover; the shop stays in info mode. The flag controls whether
	/// the click sound plays.
	/// </summary>
	public void closeInfo (bool sound)
	{
		if (sound)
			playAudio ("Click");
		GameObject.Find ("InfoCover").GetComponent<Image> ().enabled = false;
		GameObject.Find ("InfoBox").transform.localScale = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Leaves info mode and reverses showInfoLogos. The flag controls the click sound. The popup
	/// itself is left as it is.
	/// </summary>
	public void closeAllInfo (bool sound)
	{
		if (sound)
			playAudio ("Click");
		isInfoShown = false;
		GameObject.Find ("BuyLogo").transform.localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("ShowInfosLogo").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("FondBlancShop").GetComponent<Image> ().color = new Color (1f, 1f, 1f, (float)100 / 255);
		Upgrade[] childButtons = GameObject.Find ("Shop").GetComponentsInChildren<Upgrade> ();
		foreach (Upgrade childButton in childButtons) {
			Button[] grandchildButtons = childButton.GetComponentsInChildren<Button> ();
			foreach (Button grandchildButton in grandchildButtons) {
				if (grandchildButton.tag == "InfoButton") {
					grandchildButton.enabled = false;
					// The info button is disabled for every upgrade, but its image stays visible
					// for power upgrades.
					if (!childButton.isPower) {
						grandchildButton.GetComponent<Image> ().enabled = false;
					}
					if (childButton.isPower) {
						// Power upgrades park the info button at x = -2.588 and the others at x =
						// -4, keeping y and z.
						grandchildButton.transform.localPosition = new Vector3 (-2.588f, grandchildButton.transform.localPosition.y, grandchildButton.transform.localPosition.z);
					} else {	
						grandchildButton.transform.localPosition = new Vector3 (-4, grandchildButton.transform.localPosition.y, grandchildButton.transform.localPosition.z);
					}
				} else {
					// Buy buttons become clickable again, and the loop below shows both price
					// label kinds.
					grandchildButton.enabled = true;
				}

			}
			Text[] texts = childButton.GetComponentsInChildren<Text> ();
			foreach (Text text in texts) {
				if (text.tag == "Price" || text.tag == "PricePower") {
					text.enabled = true;
				}
			}
		}
	}
}
