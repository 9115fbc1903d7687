/*
 * Turns each hit on the current bunny into damage, then handles the kill and its drops, and keeps
 * the four currency counts in step with the screen and PlayerPrefs. taper picks one of three
 * damage paths: a normal player or pet hit, a burn tick, or a meteor. It shows the number using
 * pooled text objects, then either takes the damage off the enemy's life or kills it. On a kill it
 * drops pompons, a paw, carrots or a cursed coin into pools and schedules checkLevel and newEnemy.
 * newEnemy then raises the level, updates menu buttons and restores enemy life through a delayed
 * initEnemy. The add* methods change a balance, save it unless isAuto is set, and refresh labels
 * and descriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class BunnyKiller : MonoBehaviour {

	/// <summary>
	/// Applies one hit: isBurn and isMeteor choose the burn or meteor path, and otherwise numPet 0
	/// means the player and any other value means the pet named "Pet"+numPet. coup above 0 marks a
	/// second-weapon hit, and multiplicator only scales player hits.
	/// </summary>
	public void taper (bool isBurn, int coup, int numPet, bool afficherDmg, bool isMeteor, int multiplicator, bool isFromClick) {
		// After a kill, life is set to 0 and stays there until initEnemy runs (0.7s + 0.26s
		// later), so hits in that gap do nothing.
		if (currentEnemyLife > 0) {
			//update value
			double dmg = 0;
			if (!isBurn && !isMeteor) {
				bool dmgCrit = false;

				// Random.Range with int bounds returns 1 to 100, so a total crit chance of 25
				// crits when the roll is 25 or less, about one hit in four.
				if (currentCritChance + bonusCritChance > 0) {
					int critProc = Mathf.FloorToInt (UnityEngine.Random.Range(1, 101));
					if (critProc <= currentCritChance + bonusCritChance) {
						dmgCrit = true;
					}
				}

				string petRealId = string.Empty;

				// Player damage is base damage raised by bonusDegat percent, floored, then
				// multiplied by currentCritDamage/100 on a crit. For example, 100 with a 50 bonus
				// gives 150, and a 200 crit damage makes that 300.
				if (numPet == 0) {
					dmg = damage;
					//APPLY BONUS DAMAGE
					dmg = Math.Floor (damage * (1+ this.bonusDegat / 100));

					if (dmgCrit) {
						dmg = Math.Floor (dmg * (currentCritDamage / 100));
					}

					// The multiplicator is applied after the crit, so it scales the already
					// floored result.
					if (multiplicator > 1) {
						dmg *= multiplicator;
					}
				} else {
					// Pet hits use the pet's own damage with the same percent bonus; they get no
					// crit multiplier and no multiplicator.
					Pet thisPet = GameObject.Find ("Pet" + numPet).GetComponentInChildren<Pet>();
					dmg = thisPet.damage;
					dmg = Math.Floor (dmg * (1+ this.bonusDegat / 100));
					// The label key joins id and attack number as text. For example, id 3 and
					// attack 2 give "32", and the number then shows on "DamagePet32".
					petRealId = thisPet.id.ToString() + thisPet.attaqueNumber.ToString();
				}

				bool isMassInaretable = false;

				// Only plain player hits (coup 0, numPet 0) advance the mass counter; pets and
				// second-weapon hits leave it alone.
				if (massInaretable && coup == 0 && numPet == 0) {
					nombreCoups++;

					// Every tenth counted hit becomes a mass hit: damage is scaled by
					// bonusMassInaretable percent, and the counter returns to 0 for the next
					// cycle.
					if (nombreCoups % 10 == 0) {
						dmg = dmg * this.bonusMassInaretable / 100;
						nombreCoups = 0;
						GameObject.Find ("Weapon1").GetComponentInChildren<Animator> ().SetTrigger ("Hit");

						isMassInaretable = true;
					}

					// The label shows which hit comes next (counter + 1), so after a mass hit it
					// reads 1 again.
					GameObject.Find ("Weapon1").GetComponentInChildren<Text> ().text = (this.nombreCoups + 1).ToString ();

					// When the next hit will be the tenth, the label turns black. Before that it
					// fades from yellow toward red: with a counter of 5 the green channel is 0.5.
					if (this.nombreCoups + 1 == 10) {
						GameObject.Find ("Weapon1").GetComponentInChildren<Text> ().color = new Color(0,0,0);
					} else {
						GameObject.Find ("Weapon1").GetComponentInChildren<Text> ().color = new Color(1,1 - (this.nombreCoups / 10f),0);
					}

				}

				if (coup > 0) {
					GameObject.Find ("Weapon2").GetComponent<Animator> ().SetTrigger ("Hit");
				}

				// Player hits use a pooled floating damage text; pet hits, which have a non-empty
				// petRealId, write to their own fixed label instead.
				if (afficherDmg) {
					if (petRealId == string.Empty) {
						bool isDamageTextFound = false;

						int amountCount = -1;

						// Uses the first inactive text. amountCount ends at the index of the first
						// null slot, where the search also stops.
						foreach (GameObject damageText in poolDamageTexts) {
							if (damageText && !damageText.activeSelf) {
								damageText.SetActive (true);
								damageText.GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);

								if (dmgCrit) {
									damageText.GetComponentInChildren<Text> ().text = "! " + damageText.GetComponentInChildren<Text> ().text + " !";
								}

								damageText.GetComponentInChildren<DamageText> ().progDelete ();
								damageText.transform.localPosition = new Vector3 (-0.3f, 0.83f, -2);
								damageText.GetComponentInChildren<Text> ().color = new Color (1, 0, 0);
								if (isMassInaretable) {
									damageText.GetComponentInChildren<Animator> ().SetTrigger ("Big");
								}
								if (coup > 0 && !isMassInaretable) {
									if (isFromClick) {
										damageText.GetComponentInChildren<Animator> ().SetTrigger (coup.ToString ());
									}
									GameObject.Find ("Weapon2").GetComponent<Animator> ().SetTrigger ("Hit");
								}
								isDamageTextFound = true;
								break;
							}
							amountCount += 1;
							if (!damageText)
								break;
						}

						// If nothing was free, an instance from Resources is placed in the null
						// slot found above. If the pool is full and every text is active, the last
						// slot is not null and no number is shown.
						if (!isDamageTextFound && !poolDamageTexts [amountCount]) {
							poolDamageTexts [amountCount] = Instantiate (Resources.Load ("DamageText", typeof(GameObject))) as GameObject;
							poolDamageTexts [amountCount].transform.SetParent (GameObject.Find ("DamageTexts").transform);
							poolDamageTexts [amountCount].SetActive (true);
							poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
							if (dmgCrit) {
								poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text = "! " + poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text + " !";
							}
							poolDamageTexts [amountCount].GetComponentInChildren<DamageText> ().progDelete ();
							poolDamageTexts [amountCount].transform.localPosition = new Vector3 (-0.3f, 0.83f, -2);
							poolDamageTexts [amountCount].GetComponentInChildren<Text> ().color = new Color (1, 0, 0);
							if (isMassInaretable) {
								poolDamageTexts [amountCount].GetComponentInChildren<Animator> ().SetTrigger ("Big");
							}
							if (coup > 0 && !isMassInaretable) {
								if (isFromClick) {
									poolDamageTexts [amountCount].GetComponentInChildren<Animator> ().SetTrigger (coup.ToString ());
								}
								GameObject.Find ("Weapon2").GetComponent<Animator> ().SetTrigger ("Hit");
							}
						}
					} else {
						// ATTAQUE PET
						if (dmgCrit && numPet == 0) {
							GameObject.Find ("DamagePet" + petRealId).GetComponentInChildren<Text> ().text = "! " + convertDouble (dmg, 1) + " !";
						} else {
							GameObject.Find ("DamagePet" + petRealId).GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
						}
						GameObject.Find ("DamagePet" + petRealId).GetComponentInChildren<Animator> ().SetTrigger ("Show");
					}

				}

				// While power 2 is active, every player hit pays valeurCarottesPower2 carrots,
				// whether or not the damage is displayed.
				if (power2isActive && numPet == 0) {
					addCarottes (valeurCarottesPower2);
					GameObject.Find ("CarotteNombre").GetComponent<Animator> ().SetTrigger ("Up");
					GameObject.Find ("Power2EffectText").GetComponent<Animator> ().SetTrigger ("Hit");

					this.playAudio ("Coin");
				}

				if (!isMassInaretable) {
					// CeilToInt on a range of 0 to 3 gives 1, 2 or 3, and each picks one punch
					// clip; a draw of exactly 0 plays nothing. Mass hits play the "Big" sound
					// instead.
					float randomPunch = Mathf.CeilToInt(UnityEngine.Random.Range (0.0F, 3.0F));

					if (randomPunch == 1) {
						if (!this.isSoundMuted) {
							punch1.PlayOneShot (punch1.clip,1f);
						}
					} else if (randomPunch == 2) {
						if (!this.isSoundMuted) {
							punch2.PlayOneShot (punch2.clip,1f);
						}
					} else if (randomPunch == 3) {
						if (!this.isSoundMuted) {
							punch3.PlayOneShot (punch3.clip,1f);
						}
					}	
				} else {
					this.playAudio ("Big");
				}

			} else {
				
				// A burn tick rolls its own crit with the same odds as a normal hit.
				if (isBurn) {
					
					bool dmgCrit = false;

					if (currentCritChance + bonusCritChance > 0) {
						int critProc = Mathf.FloorToInt (UnityEngine.Random.Range(1, 101));
						if (critProc <= currentCritChance + bonusCritChance) {
							dmgCrit = true;
						}
					}

					GameObject.Find ("Weapon3").GetComponentInChildren<Animator> ().SetTrigger ("Hit");
					this.playAudio ("Fire");
					// Burn damage is the bonused player damage times bonusFlameEffect percent,
					// floored and never below 1. For example, 150 bonused damage at 20 percent
					// gives 30. A crit then multiplies the capped value.
					dmg = Math.Floor(Math.Floor (damage * (1+ this.bonusDegat / 100)) * bonusFlameEffect / 100);
					if (dmg < 1) {
						dmg = 1;
					}

					if (dmgCrit) {
						dmg = Math.Floor (dmg * (currentCritDamage / 100));
					}

					bool isDamageTextFound = false;

					int amountCount = -1;

					foreach (GameObject damageText in poolDamageTexts) {
						if (damageText && !damageText.activeSelf) {
							damageText.SetActive (true);
							if (dmgCrit) {
								damageText.GetComponentInChildren<Text> ().text = "! " + convertDouble (dmg, 1) + " !";
							} else {
								damageText.GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
							}
							damageText.GetComponentInChildren<DamageText> ().progDelete ();
							damageText.GetComponentInChildren<Animator> ().SetTrigger ("Burn");
							isDamageTextFound = true;
							break;
						}
						amountCount += 1;
						if (!damageText)
							break;
					}

					// Same pool fallback as for hits, but the burn text keeps its existing
					// position and color and only plays the "Burn" trigger.
					if (!isDamageTextFound && !poolDamageTexts [amountCount]) {
						poolDamageTexts [amountCount] = Instantiate (Resources.Load ("DamageText", typeof(GameObject))) as GameObject;
						poolDamageTexts [amountCount].transform.SetParent (GameObject.Find ("DamageTexts").transform);
						poolDamageTexts [amountCount].SetActive (true);
						if (dmgCrit) {
							poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text = "! " + convertDouble (dmg, 1) + " !";
						} else {
							poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
						}
						poolDamageTexts [amountCount].GetComponentInChildren<DamageText> ().progDelete ();
						poolDamageTexts [amountCount].GetComponent<Animator> ().SetTrigger ("Burn");
					}
				} else if (isMeteor) {


					// Meteor damage is the bonused player damage times power6Effect, with no crit
					// roll. It always shows a "Big" text.
					this.playAudio ("Big");
					dmg = damage;
					//APPLY BONUS DAMAGE
					dmg = Math.Floor (damage * (1+ this.bonusDegat / 100));
					dmg *= power6Effect;

					bool isDamageTextFound = false;

					int amountCount = -1;

					foreach (GameObject damageText in poolDamageTexts) {
						if (damageText && !damageText.activeSelf) {
							damageText.SetActive (true);
							damageText.GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
							damageText.GetComponentInChildren<DamageText> ().progDelete ();
							damageText.transform.localPosition = new Vector3 (-0.3f, 0.83f, -2);
							damageText.GetComponentInChildren<Text> ().color = new Color (1, 0, 0);

							damageText.GetComponentInChildren<Animator> ().SetTrigger ("Big");
							isDamageTextFound = true;
							break;
						}
						amountCount += 1;
						if (!damageText)
							break;
					}

					if (!isDamageTextFound && !poolDamageTexts [amountCount]) {
						poolDamageTexts [amountCount] = Instantiate (Resources.Load ("DamageText", typeof(GameObject))) as GameObject;
						poolDamageTexts [amountCount].transform.SetParent (GameObject.Find ("DamageTexts").transform);
						poolDamageTexts [amountCount].SetActive (true);
						poolDamageTexts [amountCount].GetComponentInChildren<Text> ().text = convertDouble (dmg, 1);
						poolDamageTexts [amountCount].GetComponentInChildren<DamageText> ().progDelete ();
						poolDamageTexts [amountCount].transform.localPosition = new Vector3 (-0.3f, 0.83f, -2);
						poolDamageTexts [amountCount].GetComponentInChildren<Text> ().color = new Color (1, 0, 0);

						poolDamageTexts [amountCount].GetComponentInChildren<Animator> ().SetTrigger ("Big");
					}
				} 

			}

			// The first hit on a fresh enemy starts its timers; newEnemy sets the flag back to
			// false for the next enemy.
			if (!isEnemyDamaged) {
				isEnemyDamaged = true;
				this.currentEnemyTimeSpawn = Time.time;
				this.currentEnemyTimeAlive = 0;
			}

			//
			// CHECK DAMAGE
			//
			if (currentEnemyLife - dmg <= 0 || this.power3isActive) {

				// While power 3 is active, any hit kills, whatever damage it does.
				currentEnemy.GetComponent<Animator>().ResetTrigger("Damage");
				GameObject.Find ("EnemyRegenTimer").transform.localScale = new Vector3 (0, 1, 1);
				currentEnemyLife = 0;
				currentEnemy.GetComponent<Animator> ().SetTrigger ("Die");
				this.isBurning = false;
				CancelInvoke ("burn");
				// The kill stops any burn and schedules checkLevel at 0.54s and newEnemy at 0.7s,
				// so the death animation plays before the next enemy appears.
				Invoke ("checkLevel", 0.54f);
				if (power3isActive) {
					this.playAudio ("Bell");
				}
				// Only one death sound plays: cursed first, then gourmet, then the boss level,
				// then the normal sound.
				if (isMaudit) {
					this.playAudio ("CursedDeath");
				} else if (isGourmet) {
					this.playAudio ("DeathGourmet");
				} else if (this.currentLevel % bossEvery == 0) {
					this.playAudio ("DeathBoss");
				} else {
					this.playAudio ("Death");
				}

				Invoke ("newEnemy", 0.7f);

				//
				// POMPONS
				//
				if (currentLevel % (pomponEvery - (int)this.bonusPomponEvery) == 0) {
					// Pompons drop when the level is a multiple of pomponEvery minus
					// bonusPomponEvery; one pompon is added to bonusNombrePompon.
					double nombrePomponAGagner = 1;
					nombrePomponAGagner += this.bonusNombrePompon;

					double totalPom = nombrePomponAGagner;

					double imageAAfficher = 1;
					double valeurDernierPompon = 0;

					// Above 10, only 10 objects spawn, each worth floor(total/10), and the last
					// takes the remainder. For a total of 23 that is nine worth 2 and a last worth
					// 23 - 18 = 5.
					if (nombrePomponAGagner > 10) {
						imageAAfficher = Math.Floor(totalPom / 10.0f);
						valeurDernierPompon = totalPom - (imageAAfficher * 9);
						nombrePomponAGagner = 10;
					}

					for (int u = 0; u < nombrePomponAGagner; u++) {

						// At 75 percent sickness or more, no pompon objects spawn, but the pickup
						// coroutine still starts.
						if (this.pourcentMaladie < 75) {
							double imageCorrecte = imageAAfficher;
							if (u+1 == nombrePomponAGagner && valeurDernierPompon != 0) {
								imageCorrecte = valeurDernierPompon;
							}

							bool isPomponFound = false;

							int amountCount = -1;

							foreach (GameObject pompon in poolPompons) {
								if (pompon && !pompon.activeSelf) {
									pompon.SetActive (true);
									pompon.transform.localPosition = new Vector3 (0, 0.2f, -2);
									pompon.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
									pompon.GetComponentInChildren<pompon>().enemyNumber = this.currentLevel;
									pompon.GetComponentInChildren<pompon>().valeur = imageCorrecte;
									pompon.GetComponentInChildren<pompon>().Start();
									isPomponFound = true;
									break;
								}
								amountCount += 1;
								if (!pompon)
									break;
							}

							// A new pompon goes into the slot where the search stopped, and
							// pomponsCreated counts how many were created this way.
							if (!isPomponFound) {
								poolPompons [amountCount] = Instantiate (Resources.Load ("Pompon", typeof(GameObject))) as GameObject;
								poolPompons [amountCount].transform.SetParent (GameObject.Find ("PoolPompons").transform);
								poolPompons [amountCount].transform.localPosition = new Vector3 (0, -0.45f, -2);
								poolPompons [amountCount].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
								poolPompons [amountCount].GetComponentInChildren<pompon>().enemyNumber = this.currentLevel;
								poolPompons [amountCount].GetComponentInChildren<pompon>().valeur = imageCorrecte;
								poolPompons [amountCount].GetComponentInChildren<pompon>().Start();
								this.pomponsCreated += 1;
							}
						}

					}


					// ramasserPompons gets this level number, which was also written to each
					// pompon as enemyNumber.
					StartCoroutine (this.ramasserPompons (this.currentLevel));
				}

				//
				// PATTE
				//
				if (currentLevel >= this.patteLevelStart && currentLevel % this.patteEvery == 0) {
					// A single paw drops on multiples of patteEvery from patteLevelStart on, and
					// only below 75 percent sickness; it is created fresh, not pooled.
					int pattesACreer = 1;

					for (int u = 0; u < pattesACreer; u++) {
						if (this.pourcentMaladie < 75) {
							GameObject patte = Instantiate (Resources.Load ("Patte", typeof(GameObject))) as GameObject;
							patte.transform.SetParent (GameObject.Find ("PoolCarrots").transform);
							patte.transform.localPosition = new Vector3 (0, 0, -2);
						}
					}
				}

				//
				// CAROTTES
				//
				double valueToGive = this.currentValeurCarottes;
				// The carrot count is the enemy's carrots plus bonusCarottesParLapin percent of
				// them, floored. For example, 4 carrots with a 50 bonus gives 6.
				double carrotsToCreate = currentEnemyCarottes + Math.Floor (currentEnemyCarottes * this.bonusCarottesParLapin /100);

				//APPLY BONUS AMOUNT
				if (this.currentLevel % bossEvery == 0) {
					// A boss level triples the count and adds bonusCarottesBoss percent to each
					// carrot's value. A gourmet boss stacks another triple, so 6 becomes 54.
					carrotsToCreate *= 3;
					valueToGive += valueToGive * (this.bonusCarottesBoss / 100);
				}

				// A cursed bunny drops no carrots, only one cursed coin.
				if (this.isGourmet) {
					carrotsToCreate *= 3;
					valueToGive += valueToGive * (this.bonusCarottesLapinGourmet / 100);
				} else if (this.isMaudit) {
					carrotsToCreate = 0;
					for (int u = 0; u < 1; u++) {
						//ADD PIECES MAUDITES
						GameObject cursedCoin = Instantiate (Resources.Load ("CursedCoin", typeof(GameObject))) as GameObject;
						cursedCoin.transform.SetParent (GameObject.Find ("PoolCarrots").transform);
						cursedCoin.transform.localPosition = new Vector3 (0, 0, -2);
					}
				}


				for (double u = 0; u < carrotsToCreate; u++) {
					bool isCarrotFound = false;

					int amountCount = -1;

					foreach (GameObject carotte in poolCarrots) {
						if (carotte && !carotte.activeSelf) {
							carotte.SetActive (true);
							carotte.transform.localPosition = new Vector3 (0, 0.2f, -2);
							carotte.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
							double valeur = valueToGive;
							// Each carrot's value is added to currentComboValue as it spawns, so
							// the combo total grows by count times value.
							this.currentComboValue += valeur;
							carotte.GetComponentInChildren<Carotte>().valeur = valeur;
							carotte.GetComponentInChildren<Carotte>().enemyNumber = this.currentLevel;
							carotte.GetComponentInChildren<Carotte>().isNotAffectedByMaladie = false;
							carotte.GetComponentInChildren<Carotte>().Start();
							isCarrotFound = true;
							break;
						}
						amountCount += 1;
						if (!carotte)
							break;
					}

					// New carrots go into the slot where the search stopped, and carrotsCreated
					// counts them.
					if (!isCarrotFound) {
						poolCarrots [amountCount] = Instantiate (Resources.Load ("Carotte", typeof(GameObject))) as GameObject;
						poolCarrots [amountCount].transform.SetParent (GameObject.Find ("PoolCarrots").transform);
						poolCarrots [amountCount].transform.localPosition = new Vector3 (0, -0.45f, -2);
						poolCarrots [amountCount].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
						poolCarrots [amountCount].GetComponentInChildren<Carotte>().valeur = valueToGive;
						poolCarrots [amountCount].GetComponentInChildren<Carotte>().enemyNumber = this.currentLevel;
						this.currentComboValue += valueToGive;
						poolCarrots [amountCount].GetComponentInChildren<Carotte>().isNotAffectedByMaladie = false;
						poolCarrots [amountCount].GetComponentInChildren<Carotte>().Start();
						this.carrotsCreated += 1;
					}
				}
				StartCoroutine (ramasserCarottes (currentLevel));

				// Each kill adds one to the combo and stamps its time before checkCombo checks it.
				this.currentCombo += 1;
				this.currentComboTime = Time.time;

				checkCombo ();
			} else {
				// A hit that does not kill only takes life away and plays the damage animation.
				currentEnemyLife -= dmg;
				currentEnemy.GetComponent<Animator> ().SetTrigger ("Damage");
			}
			enemyHP.text = convertDouble (currentEnemyLife,1) + this.langue[92];

			// The bar's width is the life left as a fraction of max life; for example, 250 of 1000
			// gives a scale of 0.25.
			enemyHPBar.transform.localScale = new Vector3 (float.Parse((currentEnemyLife / currentMaxEnemyLife).ToString()), 1, 1);
		}

        
	}

	/// <summary>
	/// Spawns a given number of carrots whose value comes from the stored carrot value plus three
	/// stored bonuses. These carrots are flagged as unaffected by sickness and do not count toward
	/// the combo.
	/// </summary>
	public void createCarottes (double nombre) {
		double bonus = 0;
		// Each bonus key counts only when its saved string is not empty.
		if (PlayerPrefs.GetString ("101Effect") != string.Empty) {
			bonus += Double.Parse (PlayerPrefs.GetString ("101Effect"));
		}
		if (PlayerPrefs.GetString ("3Effect") != string.Empty) {
			bonus += Double.Parse (PlayerPrefs.GetString ("3Effect"));
		}
		if (PlayerPrefs.GetString ("ValeurFromPuit") != string.Empty) {
			bonus += Double.Parse (PlayerPrefs.GetString ("ValeurFromPuit"));
		}
		currentValeurCarottes = realValeurCarottes + bonus;
		// The value is cut to two decimals, and any result of zero or less becomes 1.
		currentValeurCarottes = Math.Floor(currentValeurCarottes * 100) / 100;
		if (currentValeurCarottes <= 0) {
			currentValeurCarottes = 1;
		}

		double moyenneCarotte = this.currentValeurCarottes;

		// Each carrot is worth 3.5 times the current value, floored; for example, 2.4 gives 8.
		moyenneCarotte = Math.Floor (moyenneCarotte * 3.5);

		for (double i = 0; i < nombre; i++) {

			bool isCarrotFound = false;

			int amountCount = -1;

			foreach (GameObject carotte in poolCarrots) {
				if (carotte && !carotte.activeSelf ) {
					carotte.SetActive (true);
					carotte.transform.localPosition = new Vector3 (0, 0.2f, -2);
					carotte.transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
					carotte.GetComponentInChildren<Carotte>().valeur = moyenneCarotte;
					carotte.GetComponentInChildren<Carotte>().enemyNumber = this.currentLevel;
					carotte.GetComponentInChildren<Carotte>().isNotAffectedByMaladie = true;
					carotte.GetComponentInChildren<Carotte>().Start();
					isCarrotFound = true;
					break;
				}
				amountCount += 1;
				if (!carotte)
					break;
			}

			if (!isCarrotFound) {
				poolCarrots [amountCount] = Instantiate (Resources.Load ("Carotte", typeof(GameObject))) as GameObject;
				poolCarrots [amountCount].transform.SetParent (GameObject.Find ("PoolCarrots").transform);
				poolCarrots [amountCount].transform.localPosition = new Vector3 (0, -0.45f, -2);
				poolCarrots [amountCount].transform.localPosition -= new Vector3 (0, 0, UnityEngine.Random.Range (0.0001f, 0.1f));
				poolCarrots [amountCount].GetComponentInChildren<Carotte>().valeur = moyenneCarotte;
				poolCarrots [amountCount].GetComponentInChildren<Carotte>().enemyNumber = this.currentLevel;
				poolCarrots [amountCount].GetComponentInChildren<Carotte>().isNotAffectedByMaladie = true;
				poolCarrots [amountCount].GetComponentInChildren<Carotte>().Start();
				this.carrotsCreated += 1;
			}
		}
		StartCoroutine (ramasserCarottes (currentLevel));
	}

	/// <summary>
	/// Does nothing while isTravelling is set. Otherwise it moves to the next level and resets the
	/// screen, and life comes back only when initEnemy runs 0.26s later.
	/// </summary>
	private void newEnemy () {
		if (!this.isTravelling) {
			this.currentLevel++;
			this.levelDone++;

			// The rating prompt needs more than 221 levels done, no rating yet, both delay flags
			// at 1 and a non-Kongregate build. Setting toRateLater to 0 keeps it from showing
			// again.
			if (this.hasBeenRated == 0 && this.levelDone > 221 && this.toRateLater == 1 && this.toRateVeryLater == 1 && !this.isForKongregate) {
				this.toRateLater = 0;
				this.tryShowAskRate ();
			}

			// The base carrot value grows by augmentationValeurCarottes on each level and is cut
			// to two decimals; for example, 1.00 at 1.07 becomes 1.07.
			this.realValeurCarottes = Math.Floor(this.realValeurCarottes * this.augmentationValeurCarottes * 100) / 100;
			this.checkCurrentValeurCarottes (!isGourmet);

			if (currentMaxLevel < currentLevel) {
				this.currentMaxLevel = this.currentLevel;
			}

			// Reborn and the well button unlock once the best level reaches 101; below that they
			// are disabled with a different label.
			if (this.currentMaxLevel >= 101) {
				GameObject.Find ("ButtonReborn").GetComponent<Button> ().interactable = true;
				GameObject.Find ("RebornButtonText").GetComponent<Text> ().text = this.langue[306];

				GameObject.Find ("PuitButton").GetComponent<Button> ().interactable = true;
				GameObject.Find ("PuitButton").GetComponentInChildren<Text> ().text = this.langue[307];
			} else {
				GameObject.Find ("ButtonReborn").GetComponent<Button> ().interactable = false;
				GameObject.Find ("RebornButtonText").GetComponent<Text> ().text = this.langue[308];

				GameObject.Find ("PuitButton").GetComponent<Button> ().interactable = false;
				GameObject.Find ("PuitButton").GetComponentInChildren<Text> ().text = this.langue[309];
			}

			// Auto mode keeps level progress out of PlayerPrefs.
			if (!this.isAuto) {
				PlayerPrefs.SetInt ("Level", currentLevel);
			}
			if (!this.isAuto) {
				PlayerPrefs.SetInt ("LevelMax", currentMaxLevel);
			}

			this.checkPower4Level ();

			// && binds tighter than ||, so the button unlocks either when pompons are owned, or
			// when the first pompon level has passed and its hint text is still showing. Otherwise
			// the hint shows that level.
			if (nombrePompons > 0 || currentLevel >= pomponEvery - (int)this.bonusPomponEvery + 1 && GameObject.Find ("CoutureBouton").GetComponentInChildren<Text> ().enabled == true) {
				GameObject.Find ("CoutureBouton").GetComponentInChildren<Text> ().enabled = false;
				GameObject.Find ("CoutureBouton").GetComponent<Button>().interactable = true;
			} else {
				GameObject.Find ("CoutureBouton").GetComponentInChildren<Text> ().text = "Level\n" + (pomponEvery - (int)this.bonusPomponEvery + 1).ToString ();
			}

			GameObject.Find ("Level").GetComponent<Text> ().text = "Level " + currentLevel;
			// The HP bar and text show full life at once, but currentEnemyLife stays 0 until this
			// delayed call, so taper ignores hits until then.
			Invoke ("initEnemy", 0.26f);

			enemyHPBar.transform.localScale = new Vector3 (1, 1, 1);

			isEnemyDamaged = false;

			GameObject.Find ("EnemyRegenTimer").transform.localScale = new Vector3 (1, 1, 1);

			enemyHP.text = convertDouble (currentMaxEnemyLife,1) + this.langue[92];
		}
	}

	/// <summary>
	/// Restores full life and the alive time; it runs only through the delayed Invoke in newEnemy.
	/// </summary>
	private void initEnemy () {
		currentEnemyLife = currentMaxEnemyLife;
		currentEnemyTimeAlive = 0;
	}

	/// <summary>
	/// Adds carrots, floored to a whole number. The total is saved as a round-trip "R" string
	/// unless isAuto is set, and the best total is tracked.
	/// </summary>
	public void addCarottes (double nombre) {

		nombreCarottes += Math.Floor (nombre);
		if (!this.isAuto) {
			PlayerPrefs.SetString ("carottes", nombreCarottes.ToString ("R"));
		}

		// Scene 1 refreshes descriptions with the buy multiplier, other scenes except 0 use 1, and
		// scene 0 refreshes nothing.
		if (this.currentScene != 0) {
			if (this.currentScene == 1) {
				this.majDescription (currentBuyMultiplicator);
			} else {
				this.majDescription (1);
			}
		}
		if (maxCarottes < nombreCarottes) {
			this.maxCarottes = this.nombreCarottes;
		}

			GameObject.Find ("CarotteNombre").GetComponent<Text> ().text = convertDouble (nombreCarottes, 10);
			GameObject.Find ("CarotteNombre 1").GetComponent<Text> ().text = convertDouble (nombreCarottes, 10);
			GameObject.Find ("CarotteNombre 2").GetComponent<Text> ().text = convertDouble (nombreCarottes, 10);
			GameObject.Find ("CarotteNombre 3").GetComponent<Text> ().text = convertDouble (nombreCarottes, 10);

		//chosePet update btn
		if (this.currentScene == 8) {
			// In scene 8 the pet chooser's stats are also refreshed, since they depend on the new
			// balance.
			this.chosePet.actualiserAllStats ();
		}
	}

	/// <summary>
	/// Adds pompons, which may be a negative amount, saves the total unless isAuto is set, and
	/// refreshes both labels and descriptions.
	/// </summary>
	public void addPompon (double nombre) {
		this.nombrePompons += nombre;
		if (!this.isAuto) {
			PlayerPrefs.SetString ("pompons", nombrePompons.ToString ("R"));
		}

		// The "Show" animation plays only on a gain, not when pompons are spent.
		if (nombre > 0) {
			GameObject.Find ("PomponNombre").GetComponent<Animator> ().SetTrigger ("Show");
		}

			GameObject.Find ("PomponNombre").GetComponent<Text> ().text = convertDouble(nombrePompons,10);
			GameObject.Find ("PomponNombre 1").GetComponent<Text> ().text = convertDouble(nombrePompons,10);

		if (this.currentScene != 0) {
			if (this.currentScene == 1) {
				this.majDescription (currentBuyMultiplicator);
			} else {
				this.majDescription (1);
			}
		}
	}


	/// <summary>
	/// Works like addPompon, but the "Show" animation depends on the balance after the change being
	/// positive, not on the amount added.
	/// </summary>
	public void addCursedCoin (double nombre) {

		double oldNombre = this.nombreCursedCoin;
		this.nombreCursedCoin += nombre;
		if (!this.isAuto) {
			PlayerPrefs.SetString ("cursedCoins", nombreCursedCoin.ToString ("R"));
		}

		if (nombreCursedCoin > 0) {
			GameObject.Find ("CursedCoinNombre").GetComponent<Animator> ().SetTrigger ("Show");
		}

			GameObject.Find ("CursedCoinNombre").GetComponent<Text> ().text = convertDouble(nombreCursedCoin,10);
			GameObject.Find ("CursedCoinNombre 1").GetComponent<Text> ().text = convertDouble(nombreCursedCoin,10);

		if (this.currentScene != 0) {
			if (this.currentScene == 1) {
				this.majDescription (currentBuyMultiplicator);
			} else {
				this.majDescription (1);
			}
		}

		double newNombre = this.nombreCursedCoin;
		// The well price is checked again only when the balance starts or ends at zero; for
		// example, 0 to 3 and 5 to 0 trigger it, but 3 to 5 does not.
		if (oldNombre == 0 || newNombre == 0) {
			this.checkPricePuit ();
		}
	}

	/// <summary>
	/// Adds paws and saves the total unless isAuto is set, and also updates the inventory's paw
	/// label along with the two counters.
	/// </summary>
	public void addPatte (double nombre) {
		this.nombrePattes += nombre;
		if (!this.isAuto) {
			PlayerPrefs.SetString ("pattes", nombrePattes.ToString ("R"));
		}

		// As with cursed coins, the animation depends on the new total being positive.
		if (nombrePattes > 0) {
			GameObject.Find ("PatteNombre").GetComponent<Animator> ().SetTrigger ("Show");
		}

			GameObject.Find ("PatteNombre").GetComponent<Text> ().text = convertDouble(nombrePattes,10);
			GameObject.Find ("PatteNombre 1").GetComponent<Text> ().text = convertDouble(nombrePattes,10);
		GameObject.Find ("PatteNombreInventaire").GetComponent<Text> ().text = convertDouble(nombrePattes,10);

		if (this.currentScene != 0) {
			if (this.currentScene == 1) {
				this.majDescription (currentBuyMultiplicator);
			} else {
				this.majDescription (1);
			}
		}
	}
}
