/*
 * Runs level transitions, the menu and wishes for the game's main behaviour. checkLevel compounds
 * the base enemy life once per level passed and advances pourcentMaladie. It then shows exactly
 * one bunny box, picking boss, isGourmet, isMaudit, sick or plain, and derives currentMaxEnemyLife
 * from the base kept in realMaxEnemyLife. makeWish spends a coin, rolls against wishChance,
 * applies or reverses the selected wish, plays feedback, then resets the wish UI through
 * cancelWish and quitPuit. The pompon branches and createCarottesPuit fill shared object pools and
 * then start a collecting coroutine for currentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class BunnyKiller : MonoBehaviour {

	/// <summary>
	/// realMaxEnemyLife is the persistent base life, and currentMaxEnemyLife is the life of the
	/// enemy actually shown, derived from that base after each level check.
	/// </summary>
	void checkLevel () {
		
		// Stops any scheduled burn calls so burning doesn't carry over to the new enemy.
		isBurning = false;
		CancelInvoke ("burn");

		if (!isTravelling) {
			if (!isAuto) {
				// Compounds life once per level since the last check. For example, lastLevelCheck
				// 5 and currentLevel 7 give 8 - 5 = 3 iterations.
				if (lastLevelCheck < currentLevel + 1) {
					for (int i = 0; i < currentLevel + 1 - lastLevelCheck; i ++) {
						// Both factors compound. With life 10 and augmentation 1.2 the life
						// becomes 1 + floor(12) = 13, and an augmentation factor of 1.01 makes the
						// next step use 1.212.
						realMaxEnemyLife = 1 + System.Math.Floor (realMaxEnemyLife * enemyLifeAugmentation);
						enemyLifeAugmentation = enemyLifeAugmentation * enemyLifeAugmentationAugmentation;
						// The disease only grows once it has started above 0, and it is capped at
						// 99.
						if (pourcentMaladie > 0) {
							pourcentMaladie = pourcentMaladie + evolutionMaladie;
							if (pourcentMaladie >= 99) {
								pourcentMaladie = 99f;
							}
							jardin.checkCarotsWon ();
							
							PlayerPrefs.SetFloat ("PourcentMaladie", pourcentMaladie);
							// lastPourcentageMaladieCheck holds the upper edge of the band whose
							// sprite is shown, so the sprite swaps only on entering a new band. At
							// 30% with the edge at 25 it shows Maladie2 and stores 50; 40% then
							// changes nothing, and 55% swaps to Maladie3.
							if (lastPourcentageMaladieCheck < pourcentMaladie) {
								if (pourcentMaladie < 25) {
									GameObject.Find ("LapinMalade").GetComponent<SpriteRenderer> ().sprite = 
										GameObject.Find ("Maladie1").GetComponent<SpriteRenderer> ().sprite;
									lastPourcentageMaladieCheck = 25;
								}
								if (pourcentMaladie < 50 && pourcentMaladie >= 25) {
									GameObject.Find ("LapinMalade").GetComponent<SpriteRenderer> ().sprite = 
										GameObject.Find ("Maladie2").GetComponent<SpriteRenderer> ().sprite;
									lastPourcentageMaladieCheck = 50;
								}
								if (pourcentMaladie < 75 && pourcentMaladie >= 50) {
									GameObject.Find ("LapinMalade").GetComponent<SpriteRenderer> ().sprite = 
										GameObject.Find ("Maladie3").GetComponent<SpriteRenderer> ().sprite;
									lastPourcentageMaladieCheck = 75;
								}
								if (pourcentMaladie >= 75) {
									GameObject.Find ("LapinMalade").GetComponent<SpriteRenderer> ().sprite = 
										GameObject.Find ("Maladie4").GetComponent<SpriteRenderer> ().sprite;
									lastPourcentageMaladieCheck = 100;
								}
							}
						}
					}
					// Every path records currentLevel + 1, so later calls count only new levels.
					// In isAuto mode no growth is applied.
					lastLevelCheck = currentLevel + 1;
				} else {
					lastLevelCheck = currentLevel + 1;
				}
			} else {
				lastLevelCheck = currentLevel + 1;
			}
		
			if (realMaxEnemyLife != currentMaxEnemyLife) {
				currentMaxEnemyLife = realMaxEnemyLife;
			}
			
			if (!isAuto) {
				// The "R" round-trip format lets the double be parsed back to the same value.
				PlayerPrefs.SetString ("RealMaxEnemyLife", realMaxEnemyLife.ToString ("R"));
			}
			
			// nombre is the 1-based level used for sizing and boss spacing.
			int nombre = currentLevel + 1;
			
			//Pour faire varier la taille des monstres
			float maxSizeLevel = 500f;
			float scaleMin = 0.3f;
			float scaleMax = 1.5f;
			float yMin = 0.422f;
			float yMax = 2.22f;
			
			// Size and height are interpolated linearly up to level 500 and then held. Level 100
			// gives 0.2, so scale = 0.3 + 1.2 * 0.2 = 0.54 and y = 0.422 + 1.798 * 0.2 = 0.7816.
			float scale = nombre / maxSizeLevel;
			if (scale > 1) {
				scale = 1f;
			}
			scale = scaleMin + (scaleMax-scaleMin) * scale;
			
			float y = nombre / maxSizeLevel;
			if (y > 1) {
				y = 1f;
			}
			y = yMin + (yMax-yMin) * y;
		
			// Both flags are cleared and are set again only by their own branch below.
			isGourmet = false;
			isMaudit = false;
			if (nombre % bossEvery == 0) {
				GameObject.Find ("BossText").GetComponent<Animator>().SetTrigger ("Show");

				// pourcentMaladie chooses between the healthy box LapinBox and the sick box
				// LapinBox4. Boxes are hidden by scaling them to zero.
				if (pourcentMaladie == 0) {
					GameObject.Find ("LapinBox").transform.localScale = new Vector3 (scale, scale, 1);
					GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, y, 0);

					GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (0, 0, 1);
					GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, 0, 0);
					currentEnemy = GameObject.Find ("Lapin");
				
					// The boss gets 3.5 times the base life. realMaxEnemyLife keeps the base, so
					// the next level does not compound the boss bonus.
					realMaxEnemyLife = currentMaxEnemyLife;
					currentMaxEnemyLife = currentMaxEnemyLife * 3.5;

					GameObject.Find ("LapinBox").transform.localScale = new Vector3 (scale*2, scale*2, 1);
					// The boss is drawn at double size, with y taken from scale*2/scaleMax and no
					// clamp. Scale 0.54 gives 1.08 / 1.5 = 0.72, so y = 0.422 + 1.798 * 0.72 ≈
					// 1.717.
					y = scale*2 / scaleMax;
					y = yMin + (yMax-yMin) * y;
					GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, y, 0);
				}
				else {
					GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (scale, scale, 1);
					GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, y, 0);
					
					GameObject.Find ("LapinBox").transform.localScale = new Vector3 (0, 0, 1);
					GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, 0, 0);
					currentEnemy = GameObject.Find ("LapinMalade");
					
					realMaxEnemyLife = currentMaxEnemyLife;
					// A sick boss loses pourcentMaladie percent of its 3.5× life. Base 100 at 20%
					// gives floor(350 - 70) = 280.
					currentMaxEnemyLife = System.Math.Floor(currentMaxEnemyLife * 3.5 - currentMaxEnemyLife * 3.5 * pourcentMaladie/100);
					
					GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (scale*2, scale*2, 1);
					y = scale*2 / scaleMax;
					y = yMin + (yMax-yMin) * y;
					GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, y, 0);
				}
				
				// The isGourmet and isMaudit boxes are never shown on a boss level.
				GameObject.Find ("LapinBox2").transform.localScale = new Vector3 (0, 0, 1);
				GameObject.Find ("LapinBox2").transform.localPosition = new Vector3 (0, 0, 0);

				GameObject.Find ("LapinBox3").transform.localScale = new Vector3 (0, 0, 1);
				GameObject.Find ("LapinBox3").transform.localPosition = new Vector3 (0, 0, 0);

				currentEnemy.GetComponent<Animator> ().SetTrigger ("Appear");
			}
			else {
				// The int overload returns 0..10000, and dividing by 100 gives a roll from 0.00 to
				// 100.00 in hundredths. The bonus is a percent of the chance itself, so chance 5
				// with bonus 20 succeeds when the roll is below 6.
				float nomberToCheck = Mathf.Floor (UnityEngine.Random.Range(0, 10001));
				nomberToCheck = nomberToCheck / 100;
				if (chanceLapinGourmet + chanceLapinGourmet * bonusChanceLapinGourmet/100 > nomberToCheck) {
					isGourmet = true;
					currentEnemy = GameObject.Find ("Lapin2");
					currentEnemy.GetComponent<Animator> ().SetTrigger ("Appear");
					
					GameObject.Find ("LapinBox").transform.localScale = new Vector3 (0, 0, 1);
					GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, 0, 0);
					
					GameObject.Find ("LapinBox2").transform.localScale = new Vector3 (scale, scale, 1);
					GameObject.Find ("LapinBox2").transform.localPosition = new Vector3 (0, y, 0);

					GameObject.Find ("LapinBox3").transform.localScale = new Vector3 (0, 0, 1);
					GameObject.Find ("LapinBox3").transform.localPosition = new Vector3 (0, 0, 0);

					GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (0, 0, 1);
					GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, 0, 0);

					// The box is first placed at the normal scale, then overwritten at 1.3×, with
					// y recomputed the same way as for the boss. Its life stays at the base.
					GameObject.Find ("LapinBox2").transform.localScale = new Vector3 (scale*1.3f, scale*1.3f, 1);
					y = scale*1.3f / scaleMax;
					y = yMin + (yMax-yMin) * y;
					GameObject.Find ("LapinBox2").transform.localPosition = new Vector3 (0, y, 0);
				}
				else {
					realMaxEnemyLife = currentMaxEnemyLife;
					isGourmet = false;
					float nomberToCheck2 = Mathf.Floor (UnityEngine.Random.Range(0, 10001));
					nomberToCheck2 = nomberToCheck2 / 100;
					// This second roll happens only when the isGourmet roll failed, so its real
					// odds are (1 - gourmet chance) × maudit chance.
					if (chanceLapinCursed + chanceLapinCursed * bonusChanceLapinMaudit/100 > nomberToCheck2) {
						isMaudit = true;
						currentEnemy = GameObject.Find ("Lapin3");
						currentEnemy.GetComponent<Animator> ().SetTrigger ("Appear");
				
						realMaxEnemyLife = currentMaxEnemyLife;
						// The isMaudit bunny has a tenth of the base life, floored and kept at
						// least 1. Base 7 gives floor(0.7) = 0, which becomes 1.
						currentMaxEnemyLife = System.Math.Floor(currentMaxEnemyLife / 10);
				
						if (currentMaxEnemyLife < 1) {
							currentMaxEnemyLife = 1;
						}
					
						
						GameObject.Find ("LapinBox3").transform.localScale = new Vector3 (scale, scale, 1);
						GameObject.Find ("LapinBox3").transform.localPosition = new Vector3 (0, y, 0);
						
						GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (0, 0, 1);
						GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, 0, 0);

						GameObject.Find ("LapinBox2").transform.localScale = new Vector3 (0, 0, 1);
						GameObject.Find ("LapinBox2").transform.localPosition = new Vector3 (0, 0, 0);

						GameObject.Find ("LapinBox").transform.localScale = new Vector3 (0, 0, 1);
						GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, 0, 0);
					}
					else {
						isMaudit = false;
						if (pourcentMaladie > 0) {
							GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (scale, scale, 1);
							GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, y, 0);
							
							GameObject.Find ("LapinBox").transform.localScale = new Vector3 (0, 0, 1);
							GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, 0, 0);
							// A sick plain bunny loses pourcentMaladie percent of its life. 1000
							// at 30% gives 700.
							currentMaxEnemyLife = System.Math.Floor(currentMaxEnemyLife - currentMaxEnemyLife * pourcentMaladie/100);
							currentEnemy = GameObject.Find ("LapinMalade");
							currentEnemy.GetComponent<Animator> ().SetTrigger ("Appear");
						}
						else {
							GameObject.Find ("LapinBox").transform.localScale = new Vector3 (scale, scale, 1);
							GameObject.Find ("LapinBox").transform.localPosition = new Vector3 (0, y, 0);

							GameObject.Find ("LapinBox4").transform.localScale = new Vector3 (0, 0, 1);
							GameObject.Find ("LapinBox4").transform.localPosition = new Vector3 (0, 0, 0);
							currentEnemy = GameObject.Find ("Lapin");
							currentEnemy.GetComponent<Animator> ().SetTrigger ("Appear");
						}
						GameObject.Find ("LapinBox2").transform.localScale = new Vector3 (0, 0, 1);
						GameObject.Find ("LapinBox2").transform.localPosition = new Vector3 (0, 0, 0);

						GameObject.Find ("LapinBox3").transform.localScale = new Vector3 (0, 0, 1);
						GameObject.Find ("LapinBox3").transform.localPosition = new Vector3 (0, 0, 0);
					}
				}
			}
			// bonusLapinLife is applied after every branch, bosses included, and never drops life
			// below 1. 350 with 10 gives floor(315) = 315.
			if (bonusLapinLife > 0) {
				currentMaxEnemyLife = System.Math.Max (1, System.Math.Floor (currentMaxEnemyLife - currentMaxEnemyLife * bonusLapinLife / 100));
			}
			
		}
	}

	public void showMenu () {
		playAudio ("Click");
		// The reborn and well buttons unlock once currentMaxLevel reaches 101. Their labels come
		// from langue entries 63–66.
		if (currentMaxLevel >= 101) {
			GameObject.Find ("ButtonReborn").GetComponent<Button> ().interactable = true;
			GameObject.Find ("RebornButtonText").GetComponent<Text> ().text = langue [63];
			GameObject.Find ("PuitButton").GetComponent<Button> ().interactable = true;
			GameObject.Find ("PuitButton").GetComponentInChildren<Text> ().text = langue [64];
		}
		else {
			GameObject.Find ("ButtonReborn").GetComponent<Button> ().interactable = false;
			GameObject.Find ("RebornButtonText").GetComponent<Text> ().text = langue [65];
			GameObject.Find ("PuitButton").GetComponent<Button> ().interactable = false;
			GameObject.Find ("PuitButton").GetComponentInChildren<Text> ().text = langue [66];
		}
		isMenuOpen = true;
		GameObject.Find ("CanvasUI4").transform.localScale = new Vector3 (1, 1, 1);
		// Disabling the collider keeps the main object from being clicked while the menu is open.
		// closeMenu turns it back on.
		GameObject.Find ("BunnyKiller").GetComponent<BoxCollider2D> ().enabled = false;
	}

	public void closeMenu () {
		playAudio ("Click");
		isMenuOpen = false;
		GameObject.Find ("CanvasUI4").transform.localScale = new Vector3 (0, 0, 1);
		// CanvasUI7 is hidden as well, whether or not it was open.
		GameObject.Find ("CanvasUI7").transform.localScale = new Vector3 (0, 0, 1);
		GameObject.Find ("BunnyKiller").GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// succeed 0 uses the random roll and succeed 1 forces success. Any other value, such as 2,
	/// takes the failure branch.
	/// </summary>
	public void makeWish (int succeed) {
		if (!isAuto) {
			addCursedCoin (-1);
		}
		// The int overload yields 0..99, so a total chance of 30 succeeds on 30 of the 100 values.
		float nomberToCheck = UnityEngine.Random.Range(0, 100);
		isWishSelected = false;
		
		bool reussite = false;
		bool isSureWish = false;
		
		if (wishSelected != 8) {
			// Hides the marker named "100" + (wishSelected - 1); wish 3, for example, hides
			// "1002". Wish 8 has no marker.
			GameObject.Find ("100"+(wishSelected-1)).transform.localScale = new Vector3 (0, 0, 1);
		}
		
		// A stored voeuPuitBonus forces the roll to 0, so a rolled wish succeeds whenever the
		// total chance is above 0. It is consumed and saved as 0 and sets isSureWish, which
		// triples the pompons for wish 8.
		if (voeuPuitBonus == 1) {
			nomberToCheck = 0;
			voeuPuitBonus = 0;
			isSureWish = true;
			PlayerPrefs.SetInt ("VoeuPuitBonus", 0);
			GameObject.Find ("VoeuSur").transform.localScale = new Vector3 (0, 0, 1);
			if (!isForKongregate) {
				GameObject.Find ("LuckPuitButton").transform.localScale = new Vector3 (0.0200f, 0.0200f, 1);
			}
		}
		
		if ((nomberToCheck < wishChance + (float)bonusWishChance && succeed == 0) || (succeed != 2 && succeed == 1)) {
			reussite = true;
			if (!isAuto) {
				if (wishSelected != 8) {
					// The outcome is saved per wish: 1 for success, 2 for failure. Wish 8 is not
					// recorded.
					PlayerPrefs.SetInt ("Wish" + wishSelected, 1);
				}
			}
			
			if (wishSelected == 1) {
				// The first success sets the damage bonus to 300. Later ones scale it, so 300 with
				// no well effect becomes 100 + 300 * 2 = 700.
				if (bonusDegat == 0) {
					bonusDegat = 300;
				}
				else {
					bonusDegat = 100 + bonusDegat * (2 + 2 * bonusPuitEffect/100);
				}
			}
			
			else if (wishSelected == 2) {
				realValeurCarottes = realValeurCarottes * (3 + 3 * bonusPuitEffect/100);
			}
			
			else if (wishSelected == 3) {
				// Each cooldown is divided by 2 × (1 + effect%). A 60 s cooldown with effect 50
				// becomes 60 / 3 = 20 s.
				power1CoolDown = power1CoolDown / (2f * (1+(float)bonusPuitEffect/100));
				power2CoolDown = power2CoolDown / (2f * (1+(float)bonusPuitEffect/100));
				power3CoolDown = power3CoolDown / (2f * (1+(float)bonusPuitEffect/100));
				power4CoolDown = power4CoolDown / (2f * (1+(float)bonusPuitEffect/100));
				power5CoolDown = power5CoolDown / (2f * (1+(float)bonusPuitEffect/100));
				power6CoolDown = power6CoolDown / (2f * (1+(float)bonusPuitEffect/100));
			}
			
			else if (wishSelected == 4) {
				
			}
			
			else if (wishSelected == 5) {
				if (!isAuto) {
					jardin.addBonusPuit(5 + 5*bonusPuitEffect/100);
				}
			}
			
			else if (wishSelected == 6) {
				// Wish 6 shows failure feedback even on success. Both branches set pourcentMaladie
				// to 1, which starts the per-level growth in checkLevel.
				reussite = false;
				if (!isAuto) {
					pourcentMaladie = 1;
					jardin.checkCarotsWon ();
					PlayerPrefs.SetFloat ("PourcentMaladie", pourcentMaladie);
				}
			}
			
			else if (wishSelected == 7) {
				// The flag is set after the call, alongside the speed change; failure uses
				// slowDownPet and isSlowDown instead.
				chosePet.speedUpPets ();
				chosePet.isSpeedUp = true;
			}
			
			else if (wishSelected == 8) {
				double nombrePompon = 1 + (int)bonusNombrePompon;
				// The pompon count is floor(count * 3 * 25 / (pomponEvery - bonusPomponEvery)).
				// With one pompon and an interval of 25 that gives 3, or 9 for a sure wish.
				double pomponsToLaunch = System.Math.Floor(nombrePompon * 3 * (25f/(pomponEvery-(int)bonusPomponEvery)));
				if (isSureWish) {
					pomponsToLaunch = pomponsToLaunch * 3;
				}
				double nombrePomponRestant = pomponsToLaunch;
				double valuePomponToUse = 1;
				double valuePomponToAdd = 0;
				
				// Counts above 10 are packed into 10 objects. Nine carry floor(n/10) each and the
				// last carries the rest, so n = 27 gives 9 × 2 + 9 = 27.
				if (pomponsToLaunch > 10) {
					valuePomponToUse = System.Math.Floor(nombrePomponRestant / 10);
					valuePomponToAdd = nombrePomponRestant - valuePomponToUse * 9;	
					pomponsToLaunch = 10;
				}
				
				for (int i = 0; i < pomponsToLaunch; i ++) {
					// No pompons are launched while pourcentMaladie is 75 or more.
					if (pourcentMaladie < 75) {
						double valueTemp = valuePomponToUse;
						if (i + 1 == pomponsToLaunch && valuePomponToAdd != 0) {
							valueTemp = valuePomponToAdd;
						}
				
						bool poolCheck = false;
						int z = -1;
						// The first inactive pooled object is reused. z tracks the index reached,
						// and the loop stops at the first null slot, which is then filled below.
						foreach (GameObject g in poolPompons) {
							if (g && !g.activeSelf) {
								g.SetActive (true);
								g.transform.localPosition = new Vector3 (0, 0.2f, -2f);
								// A small random depth offset gives overlapping items distinct z
								// values.
								g.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
								g.GetComponentInChildren<pompon> ().enemyNumber = currentLevel;
								g.GetComponentInChildren<pompon> ().valeur = valueTemp;
								g.GetComponentInChildren<pompon> ().Start ();
								poolCheck = true;
								break;
							}
							z++;
							if (!g) {
								break;
							}
						}
				
						if (!poolCheck) {
							// A new instance is loaded from Resources and parented under
							// PoolPompons. It starts lower (y -0.45) than a reused one (y 0.2).
							poolPompons [z] = Instantiate (Resources.Load ("Pompon", typeof(GameObject))) as GameObject;
							poolPompons [z].transform.SetParent (GameObject.Find ("PoolPompons").transform);
					
							poolPompons [z].transform.localPosition = new Vector3 (0, -0.45f, -2f);
							poolPompons [z].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
					
							poolPompons [z].GetComponentInChildren<pompon> ().enemyNumber = currentLevel;
							poolPompons [z].GetComponentInChildren<pompon> ().valeur = valueTemp;
							poolPompons [z].GetComponentInChildren<pompon> ().Start ();
							pomponsCreated = pomponsCreated + 1;
						}
					}
				}
				
				// The coroutine is handed the level the pompons were spawned for.
				StartCoroutine (ramasserPompons (currentLevel));
			}
		}
		else{
			if (!isAuto) {
				if (wishSelected != 8) {
					PlayerPrefs.SetInt ("Wish" + wishSelected, 2);
				}
			}
			
			if (wishSelected == 1) {
				if (bonusDegat == 0) {
					// Without a damage bonus, the failure halves base damage (or more with the
					// well effect) instead; 100 damage with no effect becomes 50.
					damage = System.Math.Floor (damage / (2 + 2 * bonusPuitEffect / 100));
				} else {
					bonusDegat = System.Math.Floor (bonusDegat / (2 + 2 * bonusPuitEffect / 100));
				}
			}
			
			if (wishSelected == 2) {
				realValeurCarottes = System.Math.Floor (realValeurCarottes / (3 + 3 * bonusPuitEffect / 100));
			}
			
			if (wishSelected == 3) {
				// The cooldown term cancels out, so temps is the whole seconds elapsed since
				// activation. Moving the activation back by 2 × temps keeps the elapsed fraction.
				// For example, at time 100 with activation 90 and a cooldown of 20 that becomes
				// 40, activation moves to 80, and 10/20 becomes 20/40.
				power1CoolDown = power1CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power1ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power1CoolDown - (power1ActivationTime + power1CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power1ActivationTime = Time.time - (temps * 2);
				}
				power2CoolDown = power2CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power2ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power2CoolDown - (power2ActivationTime + power2CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power2ActivationTime = Time.time - (temps * 2);
				}
				power3CoolDown = power3CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power3ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power3CoolDown - (power3ActivationTime + power3CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power3ActivationTime = Time.time - (temps * 2);
				}
				power4CoolDown = power4CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power4ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power4CoolDown - (power4ActivationTime + power4CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power4ActivationTime = Time.time - (temps * 2);
				}
				power5CoolDown = power5CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power5ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power5CoolDown - (power5ActivationTime + power5CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power5ActivationTime = Time.time - (temps * 2);
				}
				power6CoolDown = power6CoolDown * 2 * (1 + (float)bonusPuitEffect / 100);
				if (power6ActivationTime != 0f) {
					int temps = Mathf.FloorToInt (power6CoolDown - (power6ActivationTime + power6CoolDown - 
						Mathf.FloorToInt (Time.time)));
					power6ActivationTime = Time.time - (temps * 2);
				}
			}
			
			else if (wishSelected == 4) {
				
			}
			
			else if (wishSelected == 5) {
				if (!isAuto) {
					// This removes the same amount that a successful wish 5 adds.
					jardin.addBonusPuit (-(5 + 5*bonusPuitEffect/100));
				}
			}
			
			else if (wishSelected == 6) {
				if (!isAuto) {
					pourcentMaladie = 1;
				
					jardin.checkCarotsWon ();
				
					PlayerPrefs.SetFloat ("PourcentMaladie", pourcentMaladie);
				}
			}
			
			else if (wishSelected == 7) {
				chosePet.slowDownPet ();
				chosePet.isSlowDown = true;
			}
			
			else if (wishSelected == 8) {
				// Wish 8 counts as a success here and launches the same pompons as the success
				// branch, so its outcome does not depend on the roll.
				reussite = true;
				double nombrePompon = 1 + (int)bonusNombrePompon;
				double pomponsToLaunch = System.Math.Floor(nombrePompon * 3 * (25f/(pomponEvery-(int)bonusPomponEvery)));
				if (isSureWish) {
					pomponsToLaunch = pomponsToLaunch * 3;
				}
				double nombrePomponRestant = pomponsToLaunch;
				double valuePomponToUse = 1;
				double valuePomponToAdd = 0;
				
				if (pomponsToLaunch > 10) {
					valuePomponToUse = System.Math.Floor(nombrePomponRestant / 10);
					valuePomponToAdd = nombrePomponRestant - valuePomponToUse * 9;	
					pomponsToLaunch = 10;
				}
				
				for (int i = 0; i < pomponsToLaunch; i ++) {
					if (pourcentMaladie < 75) {
						double valueTemp = valuePomponToUse;
						if (i + 1 == pomponsToLaunch && valuePomponToAdd != 0) {
							valueTemp = valuePomponToAdd;
						}
				
						bool poolCheck = false;
						int z = -1;
						foreach (GameObject g in poolPompons) {
							if (g && !g.activeSelf) {
								g.SetActive (true);
								g.transform.localPosition = new Vector3 (0, 0.2f, -2f);
								g.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
								g.GetComponentInChildren<pompon> ().enemyNumber = currentLevel;
								g.GetComponentInChildren<pompon> ().valeur = valueTemp;
								g.GetComponentInChildren<pompon> ().Start ();
								poolCheck = true;
								break;
							}
							z++;
							if (!g) {
								break;
							}
						}
				
						if (!poolCheck) {
							poolPompons [z] = Instantiate (Resources.Load ("Pompon", typeof(GameObject))) as GameObject;
							poolPompons [z].transform.SetParent (GameObject.Find ("PoolPompons").transform);
					
							poolPompons [z].transform.localPosition = new Vector3 (0, -0.45f, -2f);
							poolPompons [z].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
					
							poolPompons [z].GetComponentInChildren<pompon> ().enemyNumber = currentLevel;
							poolPompons [z].GetComponentInChildren<pompon> ().valeur = valueTemp;
							poolPompons [z].GetComponentInChildren<pompon> ().Start ();
							pomponsCreated = pomponsCreated + 1;
						}
					}
				}
				
				StartCoroutine (ramasserPompons (currentLevel));
			}
		}
		
		if (!isAuto) {
			if (reussite) {
				if (wishSelected != 8) {
					// A successful wish 8 plays the gong without the success animation. Neither
					// sound plays when isSoundMuted is set.
					GameObject.Find ("FondBlancWish").GetComponent<Animator> ().SetTrigger ("Succeed");
				}
				AudioSource gong = GameObject.Find ("Gong").GetComponent<AudioSource> ();
				if (!isSoundMuted) {
					gong.PlayOneShot (gong.clip, 1f);
				}
			}
		}
		if(!isAuto) {
			if (!reussite) {
				GameObject.Find ("FondBlancWish").GetComponent<Animator> ().SetTrigger ("Fail");
				AudioSource gongFail = GameObject.Find ("GongFail").GetComponent<AudioSource> ();
				if (!isSoundMuted) {
					gongFail.PlayOneShot (gongFail.clip, 1f);
				}
			}
		}
		
		// wishSelected is cleared before the UI reset, which runs after every wish.
		wishSelected = 0;
		
		cancelWish ();
		quitPuit ();
	}

	public void createCarottesPuit () {
		
		// The loop spawns ten carrots per enemy carrot, scaled by the well effect; 3 carrots with
		// no effect bonus spawn 30. The bound is re-evaluated on every iteration.
		for (double i = 0; i < currentEnemyCarottes * 10 * (1 + bonusPuitEffect/100); i++) {
			bool poolCheck = false;
			int z = -1;
			double extraValue = 0;
		
			// Missing keys read as an empty string and are skipped. Present ones are parsed and
			// added to the base carrot value on every iteration.
			if (PlayerPrefs.GetString ("101Effect") != string.Empty) {
				extraValue += (double.Parse (PlayerPrefs.GetString ("101Effect")));
			}
			if (PlayerPrefs.GetString ("3Effect") != string.Empty) {
				extraValue += (double.Parse (PlayerPrefs.GetString ("3Effect")));
			}
		
			if (PlayerPrefs.GetString ("ValeurFromPuit") != string.Empty) {
				extraValue += (double.Parse (PlayerPrefs.GetString ("ValeurFromPuit")));
			}
		
			currentValeurCarottes = realValeurCarottes + extraValue;
			// Truncates to two decimals for positive values, so 12.349 becomes 12.34. The result
			// is kept at least 1.
			currentValeurCarottes = System.Math.Floor (currentValeurCarottes * 100) / 100;
		
			if (currentValeurCarottes <= 0) {
				currentValeurCarottes = 1;
			}

			double valeur = currentValeurCarottes;
			foreach (GameObject g in poolCarrots) {
				if (g && !g.activeSelf) {
					g.SetActive (true);
					g.transform.localPosition = new Vector3 (0, 0.2f, -2f);
					g.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
					g.GetComponentInChildren<Carotte> ().valeur = valeur;
					g.GetComponentInChildren<Carotte> ().enemyNumber = currentLevel;
					// Carrots from the well are flagged isNotAffectedByMaladie.
					g.GetComponentInChildren<Carotte> ().isNotAffectedByMaladie = true;
					g.GetComponentInChildren<Carotte> ().Start ();
					poolCheck = true;
					break;
				}
				z++;
				if (!g) {
					break;
				}
			}
		
			// As with pompons, z is the first null slot, which a new instance loaded from
			// Resources fills under PoolCarrots.
			if (!poolCheck) {
				poolCarrots [z] = Instantiate (Resources.Load ("Carotte", typeof(GameObject))) as GameObject;
				poolCarrots [z].transform.SetParent (GameObject.Find ("PoolCarrots").transform);
			
				poolCarrots [z].transform.localPosition = new Vector3 (0, -0.45f, -2f);
				poolCarrots [z].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
			
				poolCarrots [z].GetComponentInChildren<Carotte> ().valeur = valeur;
				poolCarrots [z].GetComponentInChildren<Carotte> ().enemyNumber = currentLevel;
				poolCarrots [z].GetComponentInChildren<Carotte> ().isNotAffectedByMaladie = true;
				poolCarrots [z].GetComponentInChildren<Carotte> ().Start ();
				carrotsCreated = carrotsCreated + 1;
			}
		}
	
		StartCoroutine (ramasserCarottes (currentLevel));
	}

	public void cancelWish () {
		// Hides the cancel and make buttons and shows the return button at the 0.02 scale used for
		// well buttons.
		GameObject.Find ("CancelPuit").transform.localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("MakePuit").transform.localScale = new Vector3 (0, 0, 0);
		GameObject.Find ("ReturnPuit").transform.localScale = new Vector3 (0.0200f, 0.0200f, 0);
		isWishSelected = false;
		Button[] buttons = GameObject.Find ("Voeux").GetComponentsInChildren <Button> ();
		foreach (Button b in buttons) {
			b.interactable = true;
		}
		Text[] textes = GameObject.Find ("Voeux").GetComponentsInChildren <Text> ();
		foreach (Text t in textes) {
			// Texts tagged "Price" are hidden and all others are shown. majDescription then
			// refreshes the descriptions for currentBuyMultiplicator.
			if (t.tag != "Price") {
				t.enabled = true;
			}
			else {
				t.enabled = false;
			}
		}
		Image[] images = GameObject.Find ("Voeux").GetComponentsInChildren <Image> ();
		foreach (Image i in images) {
			i.enabled = true;
		}
		majDescription (currentBuyMultiplicator);
	}
}
