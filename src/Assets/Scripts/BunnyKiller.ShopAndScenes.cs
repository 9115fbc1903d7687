/*
 * Handles shop purchases and moves the view between the game's screens. buyUpgrade charges carrots
 * or pompons for one or more levels of an upgrade, then applies each level's effects to the shared
 * damage, carrot, critical, combo and power fields, saving levels and accumulated effects in
 * PlayerPrefs unless isAuto is set. Numbers from 100000 up to 1000000 select an artifact instead,
 * which goes into selection mode or shows its info. checkPrices greys out shop buttons whose price
 * exceeds the carrots held. The go/quit methods slide whole scene roots along x so that only one
 * sits at the origin, and record the screen in currentScene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class BunnyKiller : MonoBehaviour
{
	public void buyUpgrade(int number)
	{
		// Numbers from 100000 to 1000000 inclusive go to the artifact branch; every other number
		// names an upgrade button directly.
		if(number < 100000 || number > 1000000)//UPGRADES
		{
			if(!isAuto && !isInPuit)
			{
				playAudio("Buy");
			}

			// The upgrade button is found by a scene object whose name is exactly the number, so
			// each upgrade object must be named with its number.
			Upgrade upgradeButton = GameObject.Find(number.ToString()).GetComponent<Upgrade>(); //On prend le script Upgrade du bouton voulu

			// Pompon, well and artifact upgrades are always bought one level at a time, whatever
			// multiplier is selected.
			int buyAmount = currentBuyMultiplicator;
			if(upgradeButton.isPompon)
				buyAmount = 1;
			if(upgradeButton.isPuit)
				buyAmount = 1;
			if(upgradeButton.isArtifact)
				buyAmount = 1;

			//Prix avec achat multiple
			if(!upgradeButton.isPompon && !upgradeButton.isPuit && !isAuto)
			{
				double price = upgradeButton.price;
				double addPrice = upgradeButton.price;
				
				// The first level costs the current price less bonusReductionPrix percent. Each
				// further level's raw price is the previous one times priceAugmentation and is
				// discounted the same way. For example, with price 100, priceAugmentation 2, no
				// reduction and buyAmount 3, the total is 100 + 200 + 400 = 700, as long as
				// floorCentieme leaves those whole values as they are.
				price = Math.Floor(price * (1-(bonusReductionPrix/100)));
				addPrice = Math.Floor(addPrice);

				
				for(int i = 0; i < buyAmount-1; i++)
				{
					addPrice = floorCentieme(addPrice * upgradeButton.priceAugmentation);
					price = Math.Floor(price + addPrice * (1-(bonusReductionPrix/100)));
				}
				// Batches of ten levels or more get a further bonusReductionBigPrix percent off
				// the whole total.
				if(buyAmount >= 10)
				{
				price = Math.Floor(price * (1-(bonusReductionBigPrix/100)));
				}
				
				addCarottes(-Math.Floor(price));
			}
			// Each pass applies one level. The effect values are scaled after each pass, so later
			// levels in the same batch use the increased values.
			for(int i = 0; i < buyAmount; i++)
			{
				upgradeButton.level++;

				// Levels bought automatically are not saved under the upgrade's number.
				if(!isAuto)
					PlayerPrefs.SetInt(number.ToString(), upgradeButton.level);
				
				Text[] texts = upgradeButton.GetComponentsInChildren<Text>();
				//Prix normal avec augmentation
				double oldPrice = -1;
				Text txtPriceThing = null;
				Text txtDescriptionThing = null;
				// The price advances once for each child text tagged Price or PricePower. oldPrice
				// keeps the price before that increase, and the pompon branch charges it.
				foreach(Text txt in texts)
				{
					if(txt.tag == "Description" || txt.tag == "DescriptionPower")
					{
						txtDescriptionThing = txt;
					}
					if(txt.tag == "Price" || txt.tag == "PricePower")
					{
						oldPrice = upgradeButton.price;
						txtPriceThing = txt;
						upgradeButton.price = floorCentieme(upgradeButton.price * upgradeButton.priceAugmentation);
					}
				}
				if (!upgradeButton.isPompon && !upgradeButton.isPuit)
				{
					
				}
				else if(upgradeButton.isPompon)
				{
					// Pompon upgrades cost pompons at the level's pre-increase price, and both
					// pompon counters on screen are refreshed.
					if(!isAuto)
					{
						addPompon(-oldPrice);
					}
					GameObject.Find("PomponNombre").GetComponent<Text>().text = convertDouble(nombrePompons, 1);
					GameObject.Find("PomponNombre 1").GetComponent<Text>().text = convertDouble(nombrePompons, 1);
				}

				//Dégâts en plus
				if(upgradeButton.damageAdded > 0)
				{
					damage = damage + Math.Floor(upgradeButton.damageAdded);
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.damageAdded = floorCentieme(upgradeButton.damageAdded * upgradeButton.effectAugmentation);
					}
				}
				//Carottes en plus
				if(upgradeButton.carotsAdded > 0)
				{
					// The carrots given per enemy are capped at maxEnemyCarots.
					currentEnemyCarottes = currentEnemyCarottes+ Math.Floor(upgradeButton.carotsAdded);
					if(currentEnemyCarottes > maxEnemyCarots)
					{
						currentEnemyCarottes = maxEnemyCarots;
					}
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.carotsAdded = floorCentieme(upgradeButton.carotsAdded * upgradeButton.effectAugmentation);
					}
				}
				//Carottes en plus
				if(upgradeButton.carotsAddedFromCurrent > 0)
				{
				// Adds carrots equal to this factor times one enemy's reward (carrots per enemy
				// times carrot value).
				addCarottes(upgradeButton.carotsAddedFromCurrent * (currentEnemyCarottes * currentValeurCarottes));
				if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.carotsAddedFromCurrent = floorCentieme(upgradeButton.carotsAddedFromCurrent * upgradeButton.effectAugmentation);
					}
				}
				if(upgradeButton.bonusRendementJardin > 0 && !isAuto)
				{
					jardin.addBonusPompon(upgradeButton.bonusRendementJardin);
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.bonusRendementJardin = floorCentieme(upgradeButton.bonusRendementJardin * upgradeButton.effectAugmentation);
					}
				}
				//Bon pour le meilleur achat
				if(upgradeButton.multiplicatorCurrentCarottes > 0 && !isAuto)
				{
				// Multiplies the carrot stock by the factor by adding the difference. For example,
				// 1000 carrots with factor 1.5 adds 500.
				addCarottes(nombreCarottes*upgradeButton.multiplicatorCurrentCarottes-nombreCarottes);
				if(upgradeButton.effectAugmentation > 0 && !isAuto)
					{
						upgradeButton.multiplicatorCurrentCarottes = floorCentieme(upgradeButton.multiplicatorCurrentCarottes * upgradeButton.effectAugmentation);
					}
				}
				//Critique chance
				if(upgradeButton.critChance > 0)
				{
					currentCritChance = currentCritChance + Math.Floor(upgradeButton.critChance);
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.critChance = floorCentieme(upgradeButton.critChance * upgradeButton.effectAugmentation);
					}
				}
				//Critique dégâts
				if(upgradeButton.critDamage > 0)
				{
					currentCritDamage = currentCritDamage + Math.Floor(upgradeButton.critDamage);
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.critDamage = floorCentieme(upgradeButton.critDamage * upgradeButton.effectAugmentation);
					}
				}
				//Multiplicateur Dégats
				if(upgradeButton.damageMultiplicator > 0)
				{
					// The extra damage gained is summed into the upgrade's "Effect" PlayerPrefs
					// string, stored with "R" so that double.Parse reads it back exactly. For
					// example, damage 200 with multiplicator 1.2 adds 40 to the saved effect and
					// sets damage to 240. Automatic purchases change neither damage nor the saved
					// effect.
					if(!isAuto)
					{
						double previousEffect = 0;
						if(PlayerPrefs.GetString(number.ToString() + "Effect") != string.Empty)
						{
							previousEffect = double.Parse(PlayerPrefs.GetString(number.ToString() + "Effect"));
						}
						PlayerPrefs.SetString(number.ToString() + "Effect", (previousEffect + (damage*upgradeButton.damageMultiplicator - damage )).ToString("R"));
						damage = damage*upgradeButton.damageMultiplicator;
					}
					
					if(upgradeButton.effectAugmentation > 0)
					{
						// This multiplier grows by direct multiplication, without floorCentieme
						// rounding.
						upgradeButton.damageMultiplicator = upgradeButton.damageMultiplicator * upgradeButton.effectAugmentation;
					}
				}
				//Dégâts qui dépendent des pets
				if(upgradeButton.DPSFromPets > 0)
				{
					if(!isAuto)
					{
						double previousEffect = 0;
						if(PlayerPrefs.GetString(number.ToString() + "Effect") != string.Empty)
						{
							previousEffect = double.Parse(PlayerPrefs.GetString(number.ToString() + "Effect"));
						}
						// DPSFromPets is a percentage of the pets' total DPS. For example,
						// dpsTotal 500 at 10 adds floor(50) to damage and to the saved effect.
						PlayerPrefs.SetString(number.ToString() + "Effect", (previousEffect + Math.Floor(chosePet.dpsTotal * upgradeButton.DPSFromPets/100)).ToString("R"));
						damage = damage + Math.Floor(chosePet.dpsTotal * upgradeButton.DPSFromPets/100);
					}
					
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.DPSFromPets = (float)(upgradeButton.DPSFromPets * upgradeButton.effectAugmentation);
					}
				}
				//Valeur des carottes
				if(upgradeButton.carotsValue > 0)
				{
					if(!isAuto)
					{
						double previousEffect = 0;
						if(PlayerPrefs.GetString(number.ToString() + "Effect") != string.Empty)
						{
							previousEffect = double.Parse(PlayerPrefs.GetString(number.ToString() + "Effect"));
						}
						PlayerPrefs.SetString(number.ToString() + "Effect", (previousEffect + Math.Floor(upgradeButton.carotsValue)).ToString("R"));
						// The carrot value itself is not changed here. The gain is only recorded,
						// and checkCurrentValeurCarottes recomputes currentValeurCarottes, passing
						// the negated gourmet flag.
						checkCurrentValeurCarottes(!isGourmet);
					}

					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.carotsValue = floorCentieme(upgradeButton.carotsValue * upgradeButton.effectAugmentation);
					}
				}
				//Multiplicateur Carottes
				if(upgradeButton.carotsValueMultiplicator > 0)
				{
					if(!isAuto)
					{
						double previousEffect = 0;
						if(PlayerPrefs.GetString(number.ToString() + "Effect") != string.Empty)
						{
							previousEffect = double.Parse(PlayerPrefs.GetString(number.ToString() + "Effect"));
						}
						PlayerPrefs.SetString(number.ToString() + "Effect", (previousEffect + currentValeurCarottes*upgradeButton.carotsValueMultiplicator - currentValeurCarottes).ToString("R"));
						checkCurrentValeurCarottes(!isGourmet);
					}
					
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.carotsValueMultiplicator = upgradeButton.carotsValueMultiplicator * upgradeButton.effectAugmentation;
					}
				}
				//Vie du lapin
				if(upgradeButton.lapinLife > 0)
				{
					if(!isAuto)
					{
						// Scales the base enemy life by lapinLife. If an enemy is alive, its
						// current and maximum life are scaled too, current life is rounded up, and
						// the HP text and bar are redrawn so the bar ratio stays the same.
						realMaxEnemyLife = realMaxEnemyLife * upgradeButton.lapinLife;
						if(currentEnemyLife > 0)
						{
							currentMaxEnemyLife = currentMaxEnemyLife * upgradeButton.lapinLife;
							currentEnemyLife = Math.Ceiling(currentEnemyLife * upgradeButton.lapinLife);
							enemyHP.text = convertDouble(currentEnemyLife, 1) + langue[92];
							enemyHPBar.transform.localScale = new Vector3(float.Parse((currentEnemyLife/ currentMaxEnemyLife).ToString()), 1,1);
						}
					}
					
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.lapinLife = upgradeButton.lapinLife * upgradeButton.effectAugmentation;
					}
				}
				//Combo
				if(upgradeButton.tempsComboAdded > 0)
				{
					
					// Combo time is added as given, without flooring.
					currentComboMaxTime = currentComboMaxTime + upgradeButton.tempsComboAdded;
					if(upgradeButton.effectAugmentation > 0)
					{
						upgradeButton.tempsComboAdded = upgradeButton.tempsComboAdded * (float)upgradeButton.effectAugmentation;
					}
				}

				//Compétences
				if(upgradeButton.isPower)
				{
					// Each power flag copies Duration and Effect into that power's fields and, on
					// the first purchase, unlocks it and makes its button usable; the unlock flag
					// is saved every time. Power effects grow by adding effectAugmentation, unlike
					// the multiplicative growth of the other effects.
					if(upgradeButton.coupMultiple)
					{
						GameObject powerButton = GameObject.Find("PowerButton1");
						power1Duration = upgradeButton.Duration;
						power1Effect = upgradeButton.Effect;
						if(!power1isUnlock)
						{
							power1isUnlock = true;
							power1isAvailable = true;
							powerButton.GetComponent<Button>().interactable = true;
						}
						PlayerPrefs.SetInt("Power1Unlock", 1);
						if(upgradeButton.effectAugmentation > 0)
						{
							upgradeButton.Effect = upgradeButton.Effect + upgradeButton.effectAugmentation;
						}
					}
					if(upgradeButton.voleurCarottes)
					{
						GameObject powerButton = GameObject.Find("PowerButton2");
						power2Duration = upgradeButton.Duration;
						power2Effect = upgradeButton.Effect;
						if(!power2isUnlock)
						{
							power2isUnlock = true;
							power2isAvailable = true;
							powerButton.GetComponent<Button>().interactable = true;
						}
						PlayerPrefs.SetInt("Power2Unlock", 1);
						if(upgradeButton.effectAugmentation > 0)
						{
							upgradeButton.Effect = upgradeButton.Effect + upgradeButton.effectAugmentation;
						}
					}
					if(upgradeButton.deathTouch)
					{
						GameObject powerButton = GameObject.Find("PowerButton3");
						power3Duration = upgradeButton.Duration;
						power3Effect = upgradeButton.Effect;
						if(!power3isUnlock)
						{
							power3isUnlock = true;
							power3isAvailable = true;
							powerButton.GetComponent<Button>().interactable = true;
						}
						PlayerPrefs.SetInt("Power3Unlock", 1);
						//Bonus Touche de Mort
						GameObject.Find("10").transform.localScale = new Vector3(0,0,1);
					}
					if(upgradeButton.retourArriere)
					{
						GameObject powerButton = GameObject.Find("PowerButton4");
						power4Duration = upgradeButton.Duration;
						power4Effect = upgradeButton.Effect;
						if(upgradeButton.effectAugmentation > 0)
						{
							upgradeButton.Effect = upgradeButton.Effect + upgradeButton.effectAugmentation;
						}
						// The fourth power's unlock state is handled by checkPower4Level, not
						// inline.
						checkPower4Level();
					}
					if(upgradeButton.bondEnAvant)
					{
						GameObject powerButton = GameObject.Find("PowerButton5");
						power5Duration = upgradeButton.Duration;
						power5Effect = upgradeButton.Effect;
						if(!power5isUnlock)
						{
							power5isUnlock = true;
							power5isAvailable = true;
							powerButton.GetComponent<Button>().interactable = true;
						}
						PlayerPrefs.SetInt("Power5Unlock", 1);
						if(upgradeButton.effectAugmentation > 0)
						{
							upgradeButton.Effect = upgradeButton.Effect + upgradeButton.effectAugmentation;
						}
					}
					if(upgradeButton.meteorStrike)
					{
						// The meteor power only sets its effect here; it has no button or unlock
						// flag in this method.
						power6Effect = upgradeButton.Effect;
						if(upgradeButton.effectAugmentation > 0)
						{
							upgradeButton.Effect = upgradeButton.Effect + upgradeButton.effectAugmentation;
						}
					}
				}

				if(upgradeButton.isPuit)
				{
					// A well purchase selects a wish rather than paying. Every wish under "Voeux"
					// is disabled and hidden, then only the chosen one is shown again, and the
					// Cancel and Make controls replace Return.
					Button[] voeux = GameObject.Find("Voeux").GetComponentsInChildren<Button>();
					foreach(Button voeu in voeux)
					{
						voeu.interactable = false;
					}
					Text[] voeuxText = GameObject.Find("Voeux").GetComponentsInChildren<Text>();
					foreach(Text voeu in voeuxText)
					{
						voeu.enabled = false;
					}
					Image[] voeuxImage = GameObject.Find("Voeux").GetComponentsInChildren<Image>();
					foreach(Image voeu in voeuxImage)
					{
						voeu.enabled = false;
					}
					isWishSelected = true;
					wishSelected = upgradeButton.wish;

					upgradeButton.GetComponentInChildren<Button>().interactable = true;
					upgradeButton.GetComponentInChildren<Image>().enabled = true;
					Text[] texts2 = upgradeButton.GetComponentsInChildren<Text>();
					foreach(Text txt2 in texts2)
					{
						txt2.enabled = true;
					}
					GameObject.Find("CancelPuit").transform.localScale = new Vector3(0.02f, 0.02f, 0);
					GameObject.Find("MakePuit").transform.localScale = new Vector3(0.03f, 0.03f, 0);
					GameObject.Find("ReturnPuit").transform.localScale = new Vector3(0, 0, 0);
				}
			}
		}
		else //ARTIFACTS
		{
			// Artifact number 0 is the object "artifactMystere"; any other offset n is the object
			// "artifact" + n.
			int artifactNumberSelected = number - 100000;
			string artifactSelected ="";
			if(artifactNumberSelected == 0)
			{
				artifactSelected = "Mystere";
			}
			else
			{
				artifactSelected = artifactNumberSelected.ToString();
				
			}
			Upgrade upgradeButton = GameObject.Find("artifact" + artifactSelected).GetComponent<Upgrade>(); //On prend le script Upgrade du bouton voulu

			if(!upgradeButton.isArtifactBought)
			{
				if(artifactNumberSelected == 0)
				{
					// The mystery artifact is stored with artifactNumber -3.
					artifactNumberSelected = -3;
				}
				upgradeButton.artifactNumber = artifactNumberSelected;
				// Outside info mode, the artifact is selected for purchase. Every visible artifact
				// (scale x above zero) is dimmed to 60% alpha and its button disabled, then the
				// chosen one is restored to full alpha. Its button stays interactable, but the
				// Button component is switched off.
				if(!isInfoHunter)
				{
					GameObject.Find("CancelHunter").transform.localScale = new Vector3(0.02f, 0.02f, 1);
					GameObject.Find("BuyHunter").transform.localScale = new Vector3(0.04f, 0.04f, 1);
					GameObject.Find("ReturnHunter").transform.localScale = new Vector3(0, 0, 1);
					Upgrade[] artifacts = GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>();
					foreach(Upgrade upg in artifacts)
					{
						if(upg.transform.localScale.x > 0)
						{
							upg.GetComponentInChildren<Button>().interactable = false;
							upg.GetComponentInChildren<SpriteRenderer>().color = new Color(1,1,1,0.6f);
						}
					}
					upgradeButton.GetComponentInChildren<SpriteRenderer>().color = new Color(1,1,1,1);
					upgradeButton.GetComponentInChildren<Button>().interactable = true;
					upgradeButton.GetComponentInChildren<Button>().enabled = false;
					isArtifactSelected = true;
				}
				else
				{
					artifactDescription.showInfoHunterNum(upgradeButton);
				}
			}
			else
			{
				// An artifact that is already bought only opens its inventory info.
				artifactDescription.showInfoInventaire(upgradeButton, true);
			}			
		}
		// Descriptions are refreshed after both upgrade and artifact clicks, using the current
		// multiplier.
		majDescription(currentBuyMultiplicator);
	}


	/// <summary>
	/// Runs over every Upgrade under "Shop" and compares its single-level price, not the multi-buy
	/// total, with the carrots held. Each price text's parent button is enabled or disabled, and
	/// all of that button's texts are recoloured.
	/// </summary>
	public void checkPrices()
	{
		Upgrade[] upgrades = GameObject.Find("Shop").GetComponentsInChildren<Upgrade>();

		foreach(Upgrade upg in upgrades)
		{
		Text[] texts = upg.GetComponentsInChildren<Text>();
		foreach(Text txt in texts)
		{
			if(txt.tag == "Price" || txt.tag == "PricePower")
			{
				if(upg.price > nombreCarottes)
				{
					txt.transform.parent.GetComponent<Button>().interactable = false;
					Text[] txt2 =  txt.transform.parent.GetComponentsInChildren<Text>();
					foreach(Text txtt in txt2)
					{
						// The colour depends on the tag of the price text, not of each child text.
						// A Price text makes all its siblings black, or orange when affordable; a
						// PricePower text makes them red. Unaffordable buttons use 0.3 alpha.
						if(txt.tag == "Price")
							txtt.color = new Color(0,0,0,0.3f);
						else
							txtt.color = new Color(1,0,0,0.3f);
					}
				}
				else
				{
					// An affordable button is re-enabled only when no info panel is open, so that
					// an open panel keeps the shop locked.
					if(!isInfoShown)
					{
						txt.transform.parent.GetComponent<Button>().interactable = true;
					}
					Text[] txt2 =  txt.transform.parent.GetComponentsInChildren<Text>();

					foreach(Text txtt in txt2)
					{
						if(txt.tag == "Price")
							txtt.color = new Color(255f/255f,96f/255f,0,1);
						else
							txtt.color = new Color(1,0,0,1);
					}
				}
			}
		}
		}	
	}
	//------------------SCENES-------------------
	public void goToShop () 
	{
		// Scene codes used here are: 0 main, 1 shop, 2 stats, 3 couture, 4 well, 5 hunter, 7
		// garden and 8 park. The shop keeps the combo box visible but smaller and moved to the
		// side, and it uses the selected buy multiplier for descriptions; the other screens hide
		// the combo and describe single levels.
		currentScene = 1;
		majDescription(currentBuyMultiplicator);
		GameObject.Find("ComboBox").transform.localPosition = new Vector3(8.68f, 1.62f, GameObject.Find("ComboBox").transform.localPosition.z);
		GameObject.Find("ComboBox").transform.localScale = new Vector3(0.7f, 0.7f, GameObject.Find("ComboBox").transform.localScale.z);
		
		AudioSource au = GameObject.Find("ShopEntrance").GetComponent<AudioSource>();
		if(!isSoundMuted)
		au.PlayOneShot(au.clip, 1.0f);
		
		// Scenes are swapped by position. Main and the UI canvases slide 10 units left while Shop
		// moves to the origin, and quitShop reverses this.
		GameObject.Find("Main").transform.localPosition = new Vector3(-10,0,0);
		GameObject.Find("Shop").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-10,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(-10,0,0);
	}

	public void quitShop()
	{
		// Open info panels are closed before leaving, so that no panel stays over the main screen.
		closeInfo(false);
		closeAllInfo(false);
		currentScene = 0;
		GameObject.Find("ComboBox").transform.localPosition = new Vector3(0, 0, GameObject.Find("ComboBox").transform.localPosition.z);
		GameObject.Find("ComboBox").transform.localScale = new Vector3(1f, 1f, GameObject.Find("ComboBox").transform.localScale.z);
		AudioSource au = GameObject.Find("ShopExit").GetComponent<AudioSource>();
		if(!isSoundMuted)
		au.PlayOneShot(au.clip, 1.0f);
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Shop").transform.localPosition = new Vector3(10,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(0,0,0);
	}

	public void showStats()
	{
		closeMenu();
		cacherCombo();
		currentScene = 2;
		GameObject.Find("Main").transform.localPosition = new Vector3(-30,0,0);
		GameObject.Find("Stats").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-30,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(-30,0,0);

		// Damage is shown with the bonusDegat percentage applied. For example, damage 100 with
		// bonusDegat 50 shows 150.
		GameObject.Find("DegatParCoup").GetComponent<Text>().text = langue[296] + convertDouble(damage*(1+(bonusDegat/100)), 10);
		// Carrots per rabbit add a floored bonus percentage. For example, 20 carrots with a 10%
		// bonus shows 22.
		GameObject.Find("CarottesParLapin").GetComponent<Text>().text = langue[297] + convertDouble(currentEnemyCarottes + Math.Floor(currentEnemyCarottes*bonusCarottesParLapin/100), 10);
		GameObject.Find("ValeursDesCarottesStats").GetComponent<Text>().text = langue[298] + convertDouble(currentValeurCarottes, 10);
		GameObject.Find("NiveauMax").GetComponent<Text>().text = langue[299] + currentMaxLevel;
		GameObject.Find("NombreDeRenaissances").GetComponent<Text>().text = langue[300] + PlayerPrefs.GetInt("RebornNumber");
		GameObject.Find("DegatsRenaissances").GetComponent<Text>().text = langue[301]+ convertDouble(degatRebornBonus, 10) + "%";
	}

	public void quitStats() //Stats $$$
	{
		showCombo();
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Stats").transform.localPosition = new Vector3(30,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(0,0,0);
	}

	public void goToCouture()
	{
		cacherCombo();
		currentScene = 3;
		// The couture screen does not move CanvasUI3, but quitCouture still puts it back at the
		// origin.
		majDescription(1);
		AudioSource au = GameObject.Find("CoutureEntrance").GetComponent<AudioSource>();
		if(!isSoundMuted)
		au.PlayOneShot(au.clip, 1.0f);
		GameObject.Find("Main").transform.localPosition = new Vector3(-20,0,0);
		GameObject.Find("Couture").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-20,0,0);
	}

	public void quitCouture() // COUTURE ##################################################
	{
		showCombo();
		AudioSource au = GameObject.Find("CoutureExit").GetComponent<AudioSource>();
		if(!isSoundMuted)
		au.PlayOneShot(au.clip, 1.0f);
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Couture").transform.localPosition = new Vector3(20,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(0,0,0);
	}

	public void goToPuit()
	{
		cacherCombo();
		closeMenu();
		currentScene = 4;
		// isInPuit silences the buy sound in buyUpgrade while the well is open. The main music is
		// replaced by the ambience unless music is muted, and checkPricePuit refreshes the well's
		// prices.
		isInPuit = true;
		majDescription(1);
		GameObject.Find("MainSound").GetComponent<AudioSource>().Stop();
		if(!isMusicMuted)
		GameObject.Find("ScaryAmbience").GetComponent<AudioSource>().Play();
		GameObject.Find("FondPuit").GetComponent<Animator>().SetTrigger("Start");
		GameObject.Find("Main").transform.localPosition = new Vector3(-20,0,0);
		GameObject.Find("Puit").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-20,0,0);
		checkPricePuit();
	}

	public void quitPuit()
	{
		showCombo();
		if(!isAuto)
			playAudio("Click");
		isInPuit = false;
		// The main music restarts here without checking isMusicMuted.
		GameObject.Find("MainSound").GetComponent<AudioSource>().Play();
		GameObject.Find("ScaryAmbience").GetComponent<AudioSource>().Stop();
		GameObject.Find("FondPuit").GetComponent<Animator>().SetTrigger("Stop");
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Puit").transform.localPosition = new Vector3(20,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI3").transform.localPosition = new Vector3(0,0,0);
	}

	public void goToHunter() //ARTEFACTS ##################################
	{
		// Any open inventory is closed first, because the hunter screen shares its artifact views.
		quitInventaire();
		cacherCombo();
		closeMenu();
		currentScene = 5;
		majDescription(1);
		GameObject.Find("Main").transform.localPosition = new Vector3(-20,0,0);
		GameObject.Find("Hunter").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-20,0,0);
		// The eye button is hidden once exposed artifacts (including bonuses) reach 11. It is also
		// hidden when exposed plus bought artifacts reach maxArtifacts, or when isForKongregate is
		// set. The second check can hide it even after the first one showed it.
		if(nbrArtifactsExposed  + bonusArtifactExposed + bonusArtifactExposedPub >= 11 || isForKongregate)
		{
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0, 0, 0);
		}
		else
		{
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0.02f, 0.02f, 1);
		}
		if(nbrArtifactsExposed  + bonusArtifactExposed + bonusArtifactExposedPub + nbrArtifactsBought >= maxArtifacts || isForKongregate)
		{
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0, 0, 0);
		}

	}

	public void quitHunter()
	{
		showCombo();
		playAudio("Click");
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Hunter").transform.localPosition = new Vector3(20,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
	}

	public void goToJardin()
	{
		// With isForKongregate set, the super harvest is worth 0 and shows a fixed text. Otherwise
		// it is worth 2.5 times the garden capacity; for example, capacity 400 gives 1000.
		if(isForKongregate)
		{
			superRecolteActuelle = 0;
			GameObject.Find("RecolterText2").GetComponent<Text>().text = langue[321];
		}
		else
		{
		string valeur = convertDouble(jardin.capacity * 2.5, 10);
		GameObject.Find("RecolterText2").GetComponent<Text>().text = langue[125] + valeur + langue[127];
		GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[128] + valeur + langue[129];
		superRecolteActuelle = jardin.capacity * 2.5;
		}
		cacherCombo();
		jardin.updateStatsJardin();
		closeMenu();
		currentScene = 7;
		majDescription(1);
		GameObject.Find("Main").transform.localPosition = new Vector3(-20,0,0);
		GameObject.Find("Jardin").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-20,0,0);
	}

	public void quitJardin()
	{
		showCombo();
		playAudio("Click");
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Jardin").transform.localPosition = new Vector3(20,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
	}

	public void goToParc()
	{
		cacherCombo();
		closeMenu();
		currentScene = 8;
		majDescription(1);
		GameObject.Find("Main").transform.localPosition = new Vector3(-20,0,0);
		GameObject.Find("Parc").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(-20,0,0);
		// Pet stats are recomputed on entry; quitParc hides them again, along with their
		// background.
		chosePet.actualiserAllStats();
	}

	public void quitParc()
	{
		GameObject.Find("StatsFond").transform.localScale = new Vector3(0,0,1);
		chosePet.hideAllStats();
		showCombo();
		playAudio("Click");
		currentScene = 0;
		GameObject.Find("Main").transform.localPosition = new Vector3(0,0,0);
		GameObject.Find("Parc").transform.localPosition = new Vector3(20,0,0);
		GameObject.Find("CanvasUI2").transform.localPosition = new Vector3(0,0,0);
	}
}
