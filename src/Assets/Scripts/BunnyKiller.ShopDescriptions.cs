/*
 * Drives the shop and inventory screens of the partial BunnyKiller component. It switches between
 * the main view and the inventory by moving panels, and recomputes each upgrade's price and effect
 * text for the chosen buy quantity. buyMultiplicator and changePrice store that quantity in
 * currentBuyMultiplicator and call majDescription. majDescription walks the Shop, Couture and Puit
 * upgrades and then the artifacts, reading shared state such as nombreCarottes, bonus percentages
 * and power levels. Buttons are enabled or dimmed by comparing a price with the matching currency,
 * and isInfoShown stops them being re-enabled. checkPricePuit runs the same affordability pass for
 * Puit items against cursed coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public partial class BunnyKiller : MonoBehaviour {

	/// <summary>
	/// Opens the inventory. checkItemBought runs first so nbrArtifactsBought is current before the
	/// scrollbar test; above 24 artifacts the Scrollbar component is enabled and its object gets a
	/// tiny non-zero scale.
	/// </summary>
	public void goToInventaire(){

		checkItemBought ();

		if (nbrArtifactsBought > 24) {
			GameObject.Find ("Scrollbar").GetComponent<Scrollbar>().enabled = true;
			GameObject.Find ("Scrollbar").transform.localScale = new Vector3(0.01f,0.01f,1);
		}

		// Hides the hunter view, combo box and menu. It then saves the shop quantity in
		// oldBuyMultiplicator and forces 1, so descriptions are rebuilt for single purchases while
		// the inventory is open.
		quitHunter (); 
		cacherCombo ();
		closeMenu ();
		currentScene = 6;
		oldBuyMultiplicator = currentBuyMultiplicator;
		currentBuyMultiplicator = 1;
		majDescription (currentBuyMultiplicator);
		// Screens are switched by position: Main and CanvasUI2 slide to x = -20 and Inventaire
		// moves to the origin; quitInventaire moves them back.
		GameObject.Find ("Main").transform.localPosition = new Vector3 (-20, 0,0);
		GameObject.Find ("Inventaire").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("CanvasUI2").transform.localPosition = new Vector3 (-20, 0, 0);
	}
	/// <summary>
	/// Reverses goToInventaire: shows the combo box, restores the quantity saved in
	/// oldBuyMultiplicator, sets currentScene back to 0 and parks Inventaire at x = 20.
	/// </summary>
	public void quitInventaire() {

		showCombo();

		playAudio ("Click");
		currentBuyMultiplicator = oldBuyMultiplicator;
		currentScene = 0;
		GameObject.Find ("Main").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("Inventaire").transform.localPosition = new Vector3 (20, 0, 0);
		GameObject.Find ("CanvasUI2").transform.localPosition = new Vector3 (0, 0, 0);

	}
 
	/// <summary>
	/// Hides the combo box by shrinking its x and y scale to 0 while keeping z; showCombo undoes
	/// this and also recentres it.
	/// </summary>
	private void cacherCombo() {
		GameObject.Find ("ComboBox").transform.localScale = new Vector3 (0, 0, GameObject.Find ("ComboBox").transform.localScale.z);

	}
	private void showCombo() {
		GameObject.Find ("ComboBox").transform.localPosition = new Vector3 (0, 0, GameObject.Find ("ComboBox").transform.localPosition.z	);
		GameObject.Find ("ComboBox").transform.localScale = new Vector3 (1, 1, GameObject.Find ("ComboBox").transform.localScale.z);
	

	}

	/// <summary>
	/// Entry point for quantity changes: stores nombre as currentBuyMultiplicator and rebuilds
	/// every price and effect text for it.
	/// </summary>
	public void changePrice(int nombre) {

		playAudio ("Click");
		currentBuyMultiplicator = nombre;
		majDescription(nombre);
	
	}


	/// <summary>
	/// Recomputes price, affordability and effect text for every upgrade, as if nombre levels were
	/// bought at once. A value of 1 or less takes the single-buy branches.
	/// </summary>
	public void majDescription(int nombre) {


		// The three groups go into one jagged array so a single loop handles Shop, Couture and
		// Puit items alike.
		Upgrade[] shopUpgrades = GameObject.Find ("Shop").GetComponentsInChildren<Upgrade> ();
		Upgrade[] coutureUpgrades = GameObject.Find ("Couture").GetComponentsInChildren<Upgrade> ();
		Upgrade[] puitUpgrades = GameObject.Find ("Puit").GetComponentsInChildren<Upgrade> ();
		Upgrade[][] upgradeLists = new Upgrade[3][]; 
		upgradeLists [0] = shopUpgrades;
		upgradeLists [1] = coutureUpgrades;
		upgradeLists [2] = puitUpgrades;

		foreach (Upgrade[] item in upgradeLists) {
			foreach (Upgrade item2 in item) {
				Text[] allText = item2.GetComponentsInChildren<Text> ();
				double actualNumber = -1;

				bool isPompon = item2.isPompon;
				bool isPuit = item2.isPuit;
				Text CarotsValue = null;
				Text priceText = null;
				Text description = null;
				bool isPower = false;

				// Each Text child is sorted by tag. Description or DescriptionPower becomes the
				// description field, and Price or PricePower becomes the price field. Either Power
				// tag marks the item as a power, which switches its coloring to red.
				foreach(Text item3 in allText) {

					if (item3.tag == "Description") {
						description = item3;
					}
					if (item3.tag == "DescriptionPower") {
						description = item3;
						isPower = true;
					}
					if (item3.tag == "Price" || item3.tag == "PricePower") {

						if (item3.tag == "PricePower") {
							isPower = true;
						}
						priceText = item3;

						// Bulk price for ordinary items: each extra level multiplies the previous
						// base price by priceAugmentation through floorCentieme, then adds it
						// after the bonusReductionPrix discount. E.g. price 100, priceAugmentation
						// 1.1, no discount, nombre 3: 100 + 110 + 121 = 331, if the rounding
						// leaves those values whole.
						if (nombre > 1 && !isPompon && !isPuit) {
							double tempPrice = item2.price;
							double tempPrice2 = item2.price;
							tempPrice = Math.Floor (tempPrice * (1 - bonusReductionPrix / 100));

							tempPrice2 = Math.Floor (tempPrice2);

							for (int i = 0; i < nombre - 1; i++) {
								tempPrice2 = floorCentieme (tempPrice2 * item2.priceAugmentation);
								tempPrice = Math.Floor(tempPrice + tempPrice2 * (1-bonusReductionPrix/100));

							} 

							// Quantities of 10 or more get the extra bonusReductionBigPrix
							// discount on the whole total.
							if (nombre >= 10) {
								tempPrice = Math.Floor (tempPrice * (1 - bonusReductionBigPrix / 100));
							}

							// For deathTouch items the computed bulk price is not written to the
							// price text.
							if (!item2.deathTouch) {

								priceText.text = convertDouble (tempPrice, 1);
							}



							// Unaffordable: the parent Button is disabled and all its texts drop
							// to 30% alpha, black for normal items and red for powers.
							if (tempPrice > nombreCarottes) {
								item3.transform.parent.GetComponent<Button>().interactable = false;
								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();
								foreach (Text item4 in listText) {
			
									if (!isPower) {
										item4.color = new Color (0, 0, 0, 0.3f);
									} else {
										item4.color = new Color (1, 0, 0, 0.3f);
									}

								}
							} else {
								// When affordable, the button is re-enabled only while no info
								// panel is shown; its texts get full opacity in orange, or red for
								// powers.
								if (!isInfoShown) {
									item3.transform.parent.GetComponent<Button>().interactable = true;
								}

								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();

								foreach (Text item4 in listText) {

									if (!isPower) {
										item4.color = new Color (1, 0.3764f, 0, 1);
									} else {

										item4.color = new Color (1, 0, 0);
									}

								}


							}
						} else if (!isPompon && !isPuit) {


							// Single purchase: the floored base price minus the bonusReductionPrix
							// discount, followed by the same affordability coloring as the bulk
							// branch.
							double tempPrice = Math.Floor (item2.price);
							tempPrice = Math.Floor (tempPrice * (1 - bonusReductionPrix / 100));
							priceText.text = convertDouble (tempPrice, 1);



							if (tempPrice > nombreCarottes) {
								item3.transform.parent.GetComponent<Button>().interactable = false;
								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();
								foreach (Text item4 in listText) {
									
									if (!isPower) {
										item4.color = new Color (0, 0, 0, 0.3f);
									} else {
										item4.color = new Color (1, 0, 0, 0.3f);
									}

								}
							} else {
								if (!isInfoShown) {
									item3.transform.parent.GetComponent<Button>().interactable = true;
								}


								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();

								foreach (Text item4 in listText) {


									if (!isPower) {
										item4.color = new Color (1, 0.3764f, 0, 1);
									} else {

										item4.color = new Color (1, 0, 0);
									}

								}



							}

						} else if (isPompon) {

							// Pompon items are priced in nombrePompons, with no discount or
							// quantity scaling, and turn blue when affordable.
							priceText.text = convertDouble (item2.price, 1);
							if (Math.Floor(item2.price) > nombrePompons) {
								item3.transform.parent.GetComponent<Button>().interactable = false;
								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();
								foreach (Text item4 in listText) {
							
									item4.color = new Color (0,0,0,0.3f);

								}
							} else {
								if (!isInfoShown) {
									item3.transform.parent.GetComponent<Button>().interactable = true;
								}
								Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();

								foreach (Text item4 in listText) {

									item4.color = new Color (0,0.255f,1,1);

								}

							}

						} else if (isPuit) {
							if (!isWishSelected) {
								
							}

						}
					}

				}


				//Description des dégats

				if (item2.damageAdded > 0) {

					// Damage upgrades compound their gain like prices, with each level multiplying
					// the previous one by effectAugmentation.
					double tempNumber = item2.damageAdded;
					double tempNumber2 = item2.damageAdded;
					if (nombre > 1 && !isPompon) {

						for (int i = 0; i < nombre - 1; i++) {
							tempNumber2 = floorCentieme (tempNumber2 *item2.effectAugmentation);
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}


						// The shown gain is the difference the upgrade makes after the bonusDegat
						// percentage, floored on both sides. E.g. damage 10, added 5, bonusDegat
						// 20: floor(15 × 1.2) − floor(10 × 1.2) = 18 − 12 = 6.
						tempNumber = Math.Floor((tempNumber + damage) * (1 + bonusDegat / 100)) - Math.Floor(damage * (1 + bonusDegat / 100));

						// Picks langue[0] or langue[1] as suffix depending on whether the floored
						// gain exceeds 1.
						if (Math.Floor (tempNumber) > 1) {
							description.text = "+" + convertDouble (Math.Floor (tempNumber), 1) + langue [0];

						} else {

							description.text = "+" + convertDouble (Math.Floor (tempNumber), 1) + langue [1];
						}



					} else {

						// Reached for single buys or for pompon items; for pompons the one-level
						// gain is multiplied linearly by nombre.
						tempNumber = Math.Floor((tempNumber + damage) * (1 + bonusDegat / 100)) - Math.Floor(damage * (1 + bonusDegat / 100));

						if (Math.Floor (tempNumber * nombre) > 1) {
							description.text = "+" + convertDouble (tempNumber * nombre, 1) + langue [0];

						} else {

							description.text = "+" + convertDouble (tempNumber * nombre, 1) + langue [1];
						}
					}



				}

				//Description Des Carottes
				if (item2.carotsAdded > 0) {

					// Carrots-per-enemy upgrades compound the same way. The text then shows the
					// difference after bonusCarottesParLapin relative to currentEnemyCarottes,
					// using langue[290] when the value is exactly 1 and langue[291] otherwise.
					double tempNumber = item2.carotsAdded;
					double tempNumber2 = item2.carotsAdded;

					if (nombre > 1 && !isPompon) {

						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}


						tempNumber = Math.Floor((tempNumber+currentEnemyCarottes)*(1+bonusCarottesParLapin/100))-Math.Floor((currentEnemyCarottes)*(1+bonusCarottesParLapin/100));

						if (tempNumber == 1) {
							description.text = "+" + convertDouble (Math.Floor (tempNumber), 1) + langue [290];

						} else {

							description.text = "+" + convertDouble (Math.Floor (tempNumber), 1) + langue [291];
						}


					} else {

						tempNumber =Math.Floor((tempNumber + currentEnemyCarottes) * (1 + bonusCarottesParLapin / 100)) - Math.Floor(currentEnemyCarottes * (1 + bonusCarottesParLapin / 100));

						// Here the suffix test uses the raw carotsAdded × nombre rather than the
						// bonus-adjusted value.
						if (item2.carotsAdded*nombre == 1) {
							description.text = "+" + convertDouble (tempNumber * nombre, 1) + langue [290];

						} else {
						
							description.text = "+" + convertDouble (tempNumber * nombre, 1) + langue [291];
						}

					}

					// Cap check: the current count plus carotsAdded × nombre (linear, not
					// compounded) must stay within maxEnemyCarots. Past it, the button is disabled
					// and the texts become langue[293] and a dash, both in red.
					if (currentEnemyCarottes + item2.carotsAdded * nombre > maxEnemyCarots) {
						item2.GetComponentInChildren<Button> ().interactable = false;
						description.text = langue [293];
						priceText.text = " - ";
						priceText.color = new Color (1, 0, 0);
						description.color = new Color (1, 0, 0);

					}


				}

				//Description x% des pompon actuels

				if (item2.DPSFromPets > 0 && isPompon) {
					// Pompon DPS items show chosePet.dpsTotal divided by 10, framed by langue[292]
					// and langue[0].
					description.text = (langue [292])+ convertDouble (chosePet.dpsTotal / 10, 10) + langue [0] + ")";
				}




				//Description des Carottes relatif aux carottes actuelles

				if (item2.carotsAddedFromCurrent > 0 && isPompon) {
					// Shows carotsAddedFromCurrent times the current carrots per enemy times their
					// current value.
					description.text = langue [294] + convertDouble (item2.carotsAddedFromCurrent * (currentEnemyCarottes*currentValeurCarottes), 1) + langue [2] ;
				}






				//Description de la valeur des carottes
				if (item2.carotsValue > 0) {

					// Carrot value adds the compounded total plus a floored levelValueBonus share
					// of it. E.g. carotsValue 2, effectAugmentation 2, nombre 2: 2 + 4 = 6, and
					// with levelValueBonus 0.5 the text shows +9.
					if (nombre > 1 && !isPompon) {

						double tempNumber = item2.carotsValue;
						double tempNumber2 = item2.carotsValue;
						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber += tempNumber2;

						}

						description.text = "+" + convertDouble (Math.Floor (tempNumber + Math.Floor(tempNumber*levelValueBonus)), 1) +langue[3];

					} else {
						description.text = "+" + convertDouble (item2.carotsValue + Math.Floor(item2.carotsValue*levelValueBonus), 1) +langue[3];
					}


				}





				//CritChance
				if (item2.critChance > 0) {
					// Crit chance sums compounded levels. In the single branch tempNumber stays at
					// one level's critChance, even when the shown text is multiplied by nombre.
					double tempNumber =item2.critChance;
					if (nombre > 1 && !isPompon) {

						tempNumber = item2.critChance;
						double tempNumber2 = item2.critChance;

						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}

						description.text = "+" + convertDouble (Math.Floor (tempNumber), 1) +langue[4];
					

					} else {
						description.text = "+" + convertDouble (item2.critChance * nombre, 1) +langue[4];
					}
					// If current, bonus and added crit chance together would pass 100, the item is
					// disabled and its description is replaced with " Niveau Max".
					if (currentCritChance+bonusCritChance+tempNumber > 100) {
						item2.GetComponentInChildren<Button> ().interactable = false;
						description.text = " Niveau Max";
						priceText.text = " - ";
						priceText.color = new Color (1, 0, 0);
						description.color = new Color (1, 0, 0);

					}


				}


				//CritDamage
				if (item2.critDamage > 0) {
					if (nombre > 1 && !isPompon) {

						double tempNumber = item2.critDamage;
						double tempNumber2 = item2.critDamage;
						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}

						// Crit damage is concatenated directly as a floored number, without
						// convertDouble formatting.
						description.text = "+" + Math.Floor (tempNumber)+langue[5];


					} else {
						description.text = "+" + Math.Floor (item2.critDamage * nombre)+langue[5];
					}
				}

				//damageMultiplicator
				if (item2.damageMultiplicator > 0 && item2.carotsValueMultiplicator == 0) {
					// This block and the next two are mutually exclusive, chosen by which of
					// damageMultiplicator and carotsValueMultiplicator is positive. Each shows its
					// factor, compounded for bulk buys.
					if (nombre > 1 && !isPompon) {

						double tempNumber = item2.damageMultiplicator;
						double tempNumber2 = item2.damageMultiplicator;
						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}

						description.text = langue[6] + convertDouble (Math.Floor (tempNumber), 1);


					} else {
						description.text = langue[6] + convertDouble (item2.damageMultiplicator, 1);
					}
				}

				if (item2.damageMultiplicator == 0 && item2.carotsValueMultiplicator > 0) {
					if (nombre > 1 && !isPompon) {

						double tempNumber = item2.carotsValueMultiplicator;
						double tempNumber2 = item2.carotsValueMultiplicator;
						for (int i = 0; i < nombre - 1; i++) {
							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}

						description.text = langue[7] + convertDouble (Math.Floor (tempNumber), 1);


					} else {
						description.text = langue[7] + convertDouble (item2.carotsValueMultiplicator, 1);
					}
				}


				// Items with both multipliers show one combined text that uses
				// damageMultiplicator's value only.
				if (item2.damageMultiplicator > 0 && item2.carotsValueMultiplicator > 0) {
					if (nombre > 1 && !isPompon) {

						double tempNumber = item2.damageMultiplicator;
						double tempNumber2 = item2.damageMultiplicator;
						for (int i = 0; i < nombre - 1; i++) {

							tempNumber2 = tempNumber2 * item2.effectAugmentation;
							tempNumber = Math.Floor(tempNumber+tempNumber2);

						}

						description.text = "Dégats et valeur des carottes x " + convertDouble (Math.Floor(tempNumber),1);


					} else {
						description.text = "Dégats et valeur des carottes x " + convertDouble (item2.damageMultiplicator,1);
					}
				}

				//POWER

				if (item2.isPower) {

					// Power gains are shown as the difference between the upgrade's Effect and the
					// current powerN level, times nombre.
					if (item2.coupMultiple) {

						GameObject powerButton1 = GameObject.Find ("PowerButton1");

						if (power1isUnlock) {
							
							// Shown only once the first power is unlocked; no artifact bonus
							// applies to this one.
							description.text = "+"+((item2.Effect - power1Effect) * nombre).ToString () + langue[8];
						}
					}

					//Voleur des carottes
					if (item2.voleurCarottes) {

						GameObject powerButton2 = GameObject.Find ("PowerButton2");
						if (power2isUnlock) {

							double tempNum = (item2.Effect - power2Effect) * nombre;
							// Uses the same before/after difference as damage, with
							// power2EffectArtifact as the percentage bonus.
							tempNum = Math.Floor((power2Effect + tempNum) * (1 + power2EffectArtifact / 100)) - Math.Floor(power2Effect * (1 + power2EffectArtifact / 100));

							description.text = "+" + tempNum.ToString () + langue[9];

						}
					}

					//Touche de mort
					if (item2.deathTouch) {

						GameObject powerButton3 = GameObject.Find ("PowerButton3");
					}

					//Retour arriere
					if (item2.retourArriere) {

						// Retour arriere and meteor strike apply the artifact-bonus difference
						// with no unlock check.
						double tempNum = (item2.Effect - power4Effect)*nombre;
						tempNum = Math.Floor((power4Effect + tempNum) * (1 + power4EffectArtifact / 100)) - Math.Floor(power4Effect*(1 + power4EffectArtifact / 100));
						description.text ="+" + tempNum.ToString ()+langue[10];
					}


					//Bond En Avant
					if (item2.bondEnAvant && power5isUnlock) {

						double tempNum = (item2.Effect - power5Effect)*nombre;
						tempNum = Math.Floor((power5Effect + tempNum) * (1 + power5EffectArtifact / 100)) - Math.Floor(power5Effect*(1 + power5EffectArtifact / 100));
						// Power 5's gain is formatted as a duration by convertToTime and is shown
						// only once that power is unlocked.
						description.text ="+" + convertToTime(tempNum)+langue[11];
					}

					//Meteor Strike
					if (item2.meteorStrike) {


						double tempNum = (item2.Effect - power6Effect)*nombre;
						tempNum = Math.Floor((power6Effect + tempNum) * (1 + power6EffectArtifact / 100)) - Math.Floor(power6Effect*(1 + power6EffectArtifact / 100));
						description.text ="+" + tempNum.ToString ()+langue[12];
					}
				}
			}
		}  


		//Artifacts

		if (!isArtifactSelected) {
			// Artifacts are refreshed only when none is selected. All of them share the single
			// artifactDescription.currentPriceArtifact price. Each is enabled if nombrePattes
			// covers that price or isInfoHunter is set; otherwise it is disabled and its sprite
			// fades to 60% alpha.
			Upgrade[] artifactUpgrades = GameObject.Find ("Artifacts").GetComponentsInChildren<Upgrade> ();

			                       
			foreach (Upgrade item in artifactUpgrades) {

				//Check price
				if (nombrePattes < Math.Floor(artifactDescription.currentPriceArtifact) && !isInfoHunter) {	

					item.GetComponentInChildren<Button> ().interactable = false;
					item.GetComponentInChildren<SpriteRenderer> ().color = new Color (1, 1, 1, 0.6f);
				} else {

					item.GetComponentInChildren<Button> ().interactable = true;
					item.GetComponentInChildren<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
				}


			}
		}

	}



	/// <summary>
	/// Affordability pass for Puit items against nombreCursedCoin, skipped while isWishSelected.
	/// The check repeats once per Text child of an item, giving the same outcome each time. While
	/// isInPuit, each Description text's Animator gets Stop or Start, so only affordable wishes
	/// animate.
	/// </summary>
	public void checkPricePuit(){

		Upgrade[] puitUpgrades = GameObject.Find ("Puit").GetComponentsInChildren<Upgrade> ();

		foreach (Upgrade item2 in puitUpgrades) {
			Text[] allText = item2.GetComponentsInChildren<Text> ();
			double actualNumber = -1;

			bool isPuit = item2.isPuit;

			foreach(Text item3 in allText) {


				if (isPuit && !isWishSelected) {

					if (Math.Floor(item2.price) > nombreCursedCoin ) {
						item3.transform.parent.GetComponent<Button> ().interactable = false;

						Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();
						foreach (Text item4 in listText) {

							item4.color = new Color (0, 0, 0, 0.3f);
							if (isInPuit) {
								if (item4.tag == "Description") {
									item4.GetComponent<Animator> ().SetTrigger ("Stop");

								}
							}
						}
					} else {
						if (!isInfoShown) {
							item3.transform.parent.GetComponent<Button> ().interactable = true;
						}
						Text[] listText = item3.transform.parent.GetComponentsInChildren<Text> ();

						foreach (Text item4 in listText) {

							// Affordable texts are yellow, except the price text, which is purple.
							item4.color = new Color (1, 1, 0, 1);
							if (item4.tag == "Price") {
								item4.color = new Color (0.4f, 0, 0.5333f, 1f);
							}

							if (isInPuit) {
								if (item4.tag == "Description") {
									item4.GetComponent<Animator> ().SetTrigger ("Start");
									item4.GetComponent<Animator> ().SetTrigger ("Start");
								}
							}

						}
					} 
				}
			}
		}
	}

	/// <summary>
	/// Highlights the chosen x1, x10 or x100 button in white and greys the other two. Any other
	/// value leaves the colors alone but still updates the quantity through changePrice.
	/// </summary>
	public void buyMultiplicator(int nombre) {

		if (nombre == 1) {
			GameObject.Find ("x1").GetComponent<Button> ().image.color = Color.white;
			GameObject.Find ("x10").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
			GameObject.Find ("x100").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
		} else if (nombre == 10) {
			GameObject.Find ("x1").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
			GameObject.Find ("x10").GetComponent<Button> ().image.color =Color.white;
			GameObject.Find ("x100").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
		} else if (nombre == 100) {
			GameObject.Find ("x1").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
			GameObject.Find ("x10").GetComponent<Button> ().image.color = new Color (0.8f, 0.8f, 0.8f);
			GameObject.Find ("x100").GetComponent<Button> ().image.color =Color.white;
		}

		changePrice (nombre);

	}


}
