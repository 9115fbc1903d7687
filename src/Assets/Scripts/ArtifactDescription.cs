/*
 * Prices, applies, displays and sells artifacts, each an Upgrade component found by the name
 * "artifact" plus its number, by reading and writing fields of the scene's BunnyKiller component.
 * One shared price pair (realPriceArtifact and its discounted currentPriceArtifact) covers any new
 * artifact: it grows when one is bought and shrinks back when one is sold. showInfoInventaire
 * fills the owned-artifact panel and records the artifact in artefactOpen, which the sale flow
 * later reads to find the object. showVenteArtefact then stores the payout, showAdsVente and the
 * ad callbacks count down pubRestante, and vendreArtefact pays out and undoes everything
 * appliquerEffetArtifact set. Start must run first, because every other method dereferences main.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class ArtifactDescription : MonoBehaviour
{
	/// <summary>
	/// The BunnyKiller component looked up in Start. It stays null until then, and every method
	/// below reads or writes game state through it.
	/// </summary>
	BunnyKiller main;
	
	/// <summary>
	/// Base price of the next artifact before the bonusPriceArtifact discount. It is multiplied by
	/// priceArtifactAugmentation on each purchase and divided by it on each sale, always rounded to
	/// a whole number.
	/// </summary>
	private double realPriceArtifact = 1;
	
	/// <summary>
	/// Discounted price that is shown and charged: floor(real minus real times
	/// bonusPriceArtifact/100). For example, real 100 with a 10 percent bonus gives 90.
	/// </summary>
	public double currentPriceArtifact = 1;
	
	/// <summary>
	/// Number of ads a sale asks for. vendreArtefact raises it by one per sale, caps it at 3 and
	/// stores it under the PlayerPrefs key "PubPourVendre".
	/// </summary>
	public int pubPourVendre = 0;
	/// <summary>
	/// Ads still to watch in the current sale. -1 means it is reloaded from pubPourVendre on the
	/// next showAdsVente call. Finished ads count it down, and 0 unlocks the final sell button.
	/// </summary>
	private int pubRestante = 0;
	
	/// <summary>
	/// Payout held between showVenteArtefact, which computes it, and vendreArtefact, which pays it.
	/// annulerVente and vendreArtefact reset it to 0.
	/// </summary>
	private double pattesEnRecuperation = 0;
	
	/// <summary>
	/// Growth factor per purchase. Starting from 1 with floor at each step, the real price runs 1,
	/// 2, 5, 12, 30.
	/// </summary>
	private double priceArtifactAugmentation = 2.5;
	/// <summary>
	/// Fallback upgrade price, used when an Upgrade's priceAmeliorationArtifact is still 0.
	/// </summary>
	private double defaultPriceUpgrade = 2;
	/// <summary>
	/// Fallback growth factor, used when an Upgrade's priceAugmentationArtifact is still 0.
	/// </summary>
	private double defaultPriceAugmentation = 1.5;
	
	private double firstPriceArtefact;
	private double firstEffectArtefact;
	
	/// <summary>
	/// Number of the artifact whose inventory panel was opened last. The sale methods rebuild the
	/// object name "artifact"+artefactOpen from it, so showInfoInventaire must run before selling.
	/// </summary>
	private int artefactOpen = 0;
	
	/// <summary>
	/// Reapplies only the discount, leaving the real price as it is. It is called when
	/// bonusPriceArtifact changes, that is when artifact 32 is applied or sold. For example, real
	/// 12 with a 10 percent bonus gives floor(10.8) = 10.
	/// </summary>
	public void majPriceWithoutMultiplicator() {
		currentPriceArtifact = System.Math.Floor(realPriceArtifact - realPriceArtifact*main.bonusPriceArtifact/100);
	}
	
	/// <summary>
	/// Charges the current discounted price first, so the buyer pays the old price, then grows the
	/// real price and recomputes the discount. Passing false advances the price without charging
	/// anything.
	/// </summary>
	public void majPriceArtifact(bool pay) {
		if(pay) {
			// addPatte takes a signed amount, so the negated price removes pattes.
			main.addPatte(-currentPriceArtifact);
		}
		// Flooring at every step makes growth compound on whole numbers. For example, 5 times 2.5
		// gives 12.5, which floors to 12, and the next step gives 30.
		realPriceArtifact = System.Math.Floor(realPriceArtifact * priceArtifactAugmentation);
		currentPriceArtifact = System.Math.Floor(realPriceArtifact - realPriceArtifact*main.bonusPriceArtifact/100);
	}
	
	/// <summary>
	/// Undoes one growth step, rounding up. For example, 12/2.5 = 4.8 rounds up to 5, 5/2.5 = 2,
	/// and 2/2.5 = 0.8 rounds up to 1, which walks back exactly along the 1, 2, 5, 12 growth path.
	/// </summary>
	public void majPriceArtifactSell() {
		realPriceArtifact = System.Math.Ceiling(realPriceArtifact / priceArtifactAugmentation);
		currentPriceArtifact = System.Math.Floor(realPriceArtifact - realPriceArtifact*main.bonusPriceArtifact/100);
	}

	/// <summary>
	/// Writes upgrade.effectArtifact into the BunnyKiller field chosen by artifactNumber. It
	/// assigns rather than adds, so calling it again after a level-up replaces the old effect with
	/// the new total. Numbers 8, 41 and 42 set no field. Every number then gets the damage bonus
	/// step at the end. vendreArtefact mirrors each branch by resetting the same field.
	/// </summary>
	public void appliquerEffetArtifact(Upgrade upgrade) {
		if(upgrade.artifactNumber == 1) {
			// Several BunnyKiller fields are float, so the double effect is cast when stored.
			main.power1DurationArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 2) {
			main.power1CoolDownArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 3) {
			main.bonusCarottesParLapin = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 4) {
			main.bonusValeurCarottes = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 5) {
			main.power5EffectArtifact = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 6) {
			main.bonusCritChance = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 7) {
			main.bonusChanceLapinMaudit = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 8) {
		} else if(upgrade.artifactNumber == 9) {
			main.bonusCoups = upgrade.effectArtifact;
			// Scale 0.6 makes the weapon icon visible, and vendreArtefact hides it again with
			// scale 0. The label shows the new bonusCoups value.
			GameObject.Find("Weapon2").transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			GameObject.Find("Weapon2").GetComponentInChildren<UnityEngine.UI.Text>().text = main.bonusCoups.ToString();
		} else if(upgrade.artifactNumber == 10) {
			main.bonusFlame = true;
			main.bonusFlameEffect = upgrade.effectArtifact;
			GameObject.Find("Weapon3").transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			GameObject.Find("Weapon3").GetComponentInChildren<UnityEngine.UI.Text>().text = main.bonusFlameEffect.ToString() + "%";
			GameObject.Find("Weapon3").GetComponent<Animator>().enabled = true;
		} else if(upgrade.artifactNumber == 11) {
			GameObject.Find("Weapon1").transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			// The label shows nombreCoups plus one, and enabling the Animator starts the icon's
			// animation.
			GameObject.Find("Weapon1").GetComponentInChildren<UnityEngine.UI.Text>().text = (main.nombreCoups+1).ToString();
			GameObject.Find("Weapon1").GetComponent<Animator>().enabled = true;
			main.massInaretable = true;
			main.bonusMassInaretable = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 12) {
			main.power3CoolDownArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 13) {
			main.power3DurationArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 14) {
			main.bonusLapinLife = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 15) {
			main.bonusChanceLapinGourmet = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 16) {
			main.bonusCarottesLapinGourmet = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 17) {
			main.bonusCarottesBoss = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 18) {
			main.bonusTimeCombo = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 19) {
			main.bonusValueCombo = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 20) {
			main.bonusNombrePompon = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 21) {
			main.bonusPomponEvery = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 22) {
			main.power4CoolDownArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 23) {
			main.power4EffectArtifact = (float)upgrade.effectArtifact;
			// Power4Level shows the base level plus the artifact's percentage of it, floored. For
			// example, power4Effect 10 with a 20 percent effect shows "lvl 12".
			GameObject.Find("Power4Level").GetComponent<Text>().text = "lvl " + ((int)main.power4Effect + (int)System.Math.Floor((main.power4Effect*(main.power4EffectArtifact/100))));
		} else if(upgrade.artifactNumber == 24) {
			main.power2CoolDownArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 25) {
			main.power2EffectArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 26) {
			main.bonusReductionBigPrix = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 27) {
			main.bonusReductionPrix = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 28) {
			main.bonusRegenLapin = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 29) {
			main.bonusPattesReset = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 30) {
			main.bonusCapaciteJardin = (float)upgrade.effectArtifact;
			// Capacity is rebuilt from trueMaxCapacity each time, so reapplying after a level-up
			// does not compound. For example, 50 with 10 percent gives 55. updateStatsJardin runs
			// after the new capacity is set.
			main.jardin.maxCapacity = main.jardin.trueMaxCapacity + System.Math.Floor(main.jardin.trueMaxCapacity*main.bonusCapaciteJardin/100);
			main.jardin.updateStatsJardin();
		} else if(upgrade.artifactNumber == 31) {
			main.power5CoolDownArtifact = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 32) {
			main.bonusPriceArtifact = (float)upgrade.effectArtifact;
			// The artifact price depends on bonusPriceArtifact, so it is refreshed right away
			// without growing the real price.
			majPriceWithoutMultiplicator();
		} else if(upgrade.artifactNumber == 33) {
			main.bonusPuitEffect = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 34) {
			main.bonusLapinFarceur = (float)upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 35) {
			// If the power is still locked, it is bought through buyUpgrade(6). isAuto is raised
			// and the buy multiplier is forced to 1 only around that call, and the player's
			// multiplier is restored afterwards. Branches 36, 37 and 43 repeat this pattern with
			// upgrades 10, 7 and 8.
			if(!main.power1isUnlock) {
				main.isAuto = true;
				int save = main.currentBuyMultiplicator;
				main.currentBuyMultiplicator = 1;
				main.buyUpgrade(6);
				main.currentBuyMultiplicator = save;
				main.isAuto = false;
			}
			main.bonusPower1Unlock = true;
		} else if(upgrade.artifactNumber == 36) {
			if(!main.power3isUnlock) {
				main.isAuto = true;
				int save = main.currentBuyMultiplicator;
				main.currentBuyMultiplicator = 1;
				main.buyUpgrade(10);
				main.currentBuyMultiplicator = save;
				main.isAuto = false;
			}
			main.bonusPower3Unlock = true;
		} else if(upgrade.artifactNumber == 37) {
			if(!main.power2isUnlock) {
				main.isAuto = true;
				int save = main.currentBuyMultiplicator;
				main.currentBuyMultiplicator = 1;
				main.buyUpgrade(7);
				main.currentBuyMultiplicator = save;
				main.isAuto = false;
			}
			main.bonusPower2Unlock = true;
		} else if(upgrade.artifactNumber == 38) {
			main.bonusCursedCoinStart = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 39) {
			main.bonusPomponStart = upgrade.effectArtifact;
		} else if(upgrade.artifactNumber == 40) {
			main.bonusMaxCapacityJardin = upgrade.effectArtifact;
			// Fill time is divided by one plus the percentage, starting from realMaxTimeToFill so
			// repeated applies do not stack. For example, 100 with 10 percent gives about 90.9.
			main.jardin.maxTimeToFill = main.jardin.realMaxTimeToFill/(float)(1+main.bonusMaxCapacityJardin/100);
		} else if(upgrade.artifactNumber == 41) {
		} else if(upgrade.artifactNumber == 42) {
		} else if(upgrade.artifactNumber == 43) {
			if(!main.power5isUnlock) {
				main.isAuto = true;
				int save = main.currentBuyMultiplicator;
				main.currentBuyMultiplicator = 1;
				main.buyUpgrade(8);
				main.currentBuyMultiplicator = save;
				main.isAuto = false;
			}
			main.bonusPower5Unlock = true;
		} else if(upgrade.artifactNumber == 44) {
			main.bonusRendementJardin = upgrade.effectArtifact;
		}
		// Adds the pending damage step to the global bonus and to the artifact's running total,
		// then switches the step to the smaller follow-up value. For artifact 1, the first apply
		// adds 40 and each later apply adds 20.
		main.bonusDegat += upgrade.pourcentageDegatAdded;
		upgrade.pourcentageDegatAddedTotal += upgrade.pourcentageDegatAdded;
		upgrade.pourcentageDegatAdded = upgrade.pourcentageDegatAddedAfter;
	}
	
	/// <summary>
	/// Looks up the object named "BunnyKiller", which must exist in the scene before any other
	/// method here is called.
	/// </summary>
	public void Start() {
		main = GameObject.Find("BunnyKiller").GetComponent<BunnyKiller>();
	}
	
	/// <summary>
	/// Fills and opens the inventory panel for an owned artifact: current effect, next-level
	/// effect, damage total, level, upgrade button and sale value. On the first opening the name is
	/// empty, so initEffectArtifact loads the artifact's static data first. Later openings keep the
	/// upgrade's current values.
	/// </summary>
	public void showInfoInventaire(Upgrade upgrade, bool sound) {
		if(sound) {
			main.playAudio("Click");
		}
		
		string titreArtifact = string.Empty;
		string nameArtifact = string.Empty;
		string descriptionArtifact = string.Empty;
		string effectArtifactLine1 = string.Empty;
		string effectArtifactLine2 = string.Empty;
		string effectArtifactNext = string.Empty;
		// Every visible label comes from main.langue by index. Only the number formatting and the
		// "+" and " (max : " literals are built here.
		string effectAfterArtifact = main.langue[131];
		string effectAfter2Artifact = string.Empty;
		string effectAfter3Artifact = string.Empty;
		Sprite logoArtifact = null;
		
		nameArtifact = upgrade.artifactName;
		if(nameArtifact == string.Empty) {
			initEffectArtifact(upgrade);
			nameArtifact = upgrade.artifactName;
		}
		descriptionArtifact = upgrade.artifactDescription;
		// Time-based effects go through convertToTime, and other effects print the raw number
		// between the prefix and suffix texts.
		if(upgrade.artifactIsTime) {
			effectArtifactLine1 = upgrade.artifactEffectText1+main.convertToTime(upgrade.effectArtifact)+upgrade.artifactEffectText2;
			// A next-level line appears only when levelling changes the effect. Artifacts whose
			// nextEffectArtifact is 0, such as 8, 30 and 35 to 37, show none.
			if(upgrade.nextEffectArtifact > 0) {
				effectArtifactNext = upgrade.artifactEffectText1+main.convertToTime(upgrade.nextEffectArtifact)+upgrade.artifactEffectText2;
			}
			if(upgrade.pourcentageDegatAddedAfter > 0) {
				effectAfter2Artifact = "+"+upgrade.pourcentageDegatAddedAfter+main.langue[67];
			}
		} else {
			// An effect of 0 prints only the prefix and suffix. Artifact 30, for example, shows
			// just its suffix text.
			if(upgrade.effectArtifact > 0) {
				effectArtifactLine1 = upgrade.artifactEffectText1+upgrade.effectArtifact+upgrade.artifactEffectText2;
			} else {
				effectArtifactLine1 = upgrade.artifactEffectText1+upgrade.artifactEffectText2;
			}
			if(upgrade.nextEffectArtifact > 0) {
				effectArtifactNext = upgrade.artifactEffectText1+upgrade.nextEffectArtifact+upgrade.artifactEffectText2;
			}
			if(upgrade.pourcentageDegatAddedAfter > 0) {
				effectAfter2Artifact = "+"+upgrade.pourcentageDegatAddedAfter+main.langue[67];
			}
		}
		// The damage total line stays empty until appliquerEffetArtifact has run at least once for
		// this upgrade.
		if(upgrade.pourcentageDegatAddedTotal > 0) {
			effectAfter3Artifact = "+"+upgrade.pourcentageDegatAddedTotal+main.langue[67];
		}
		// These fallbacks are repeated here because initEffectArtifact is skipped when the name
		// was already set, so an upgrade could arrive with zero prices.
		if(upgrade.priceAmeliorationArtifact == 0) {
			upgrade.priceAmeliorationArtifact = defaultPriceUpgrade;
		}
		if(upgrade.priceAugmentationArtifact == 0) {
			upgrade.priceAugmentationArtifact = defaultPriceAugmentation;
		}
		// Artifact 9's text switches to the plural once the effect exceeds 1. Replace changes
		// every occurrence of the substring in the line.
		if(upgrade.artifactNumber == 9 && upgrade.effectArtifact > 1) {
			effectArtifactLine1 = effectArtifactLine1.Replace("coup", "coups");
		}
		// The logo is the sprite of the first SpriteRenderer among the upgrade and its children.
		// It is reused on both the info panel and the sell panel.
		logoArtifact = upgrade.GetComponentInChildren<SpriteRenderer>().sprite;
		GameObject.Find("InfoIdArtifact").GetComponent<Text>().text = upgrade.artifactNumber.ToString();
		GameObject.Find("InfoTitreInventaire").GetComponent<Text>().text = nameArtifact;
		GameObject.Find("InfoTitreInventaireVendre").GetComponent<Text>().text = nameArtifact;
		GameObject.Find("InfoDescriptionInventaire").GetComponent<Text>().text = descriptionArtifact;
		GameObject.Find("InfoAfterInventaire").GetComponent<Text>().text = effectAfterArtifact;
		GameObject.Find("InfoAfter2Inventaire").GetComponent<Text>().text = effectArtifactLine1;
		GameObject.Find("InfoAfter3Inventaire").GetComponent<Text>().text = effectAfter3Artifact;
		GameObject.Find("InfoUpgradeInventaire").GetComponent<Text>().text = main.langue[132];
		GameObject.Find("InfoUpgrade2Inventaire").GetComponent<Text>().text = effectArtifactNext;
		GameObject.Find("InfoUpgrade3Inventaire").GetComponent<Text>().text = effectAfter2Artifact;
		GameObject.Find("InfoLogoInventaireVendre").GetComponent<SpriteRenderer>().sprite = logoArtifact;
		GameObject.Find("InfoLogoInventaire").GetComponent<SpriteRenderer>().sprite = logoArtifact;
		// A maxLevelArtifact of 0 means the artifact has no level cap, so the label omits the max
		// part.
		if(upgrade.maxLevelArtifact > 0) {
			GameObject.Find("InfoLevelInventaire").GetComponent<Text>().text = main.langue[133]+upgrade.levelArtifact+" (max : "+upgrade.maxLevelArtifact+")";
		} else {
			GameObject.Find("InfoLevelInventaire").GetComponent<Text>().text = main.langue[134]+upgrade.levelArtifact;
		}
		// Buying is offered below the cap, or always when uncapped, and is enabled only when
		// nombrePattes covers priceAmeliorationArtifact. At the cap the button is disabled and the
		// three next-level labels are cleared.
		if(upgrade.levelArtifact < upgrade.maxLevelArtifact || upgrade.maxLevelArtifact == 0) {
			if(main.nombrePattes >= upgrade.priceAmeliorationArtifact) {
				GameObject.Find("InfoBuyInventaire").GetComponent<Button>().interactable = true;
				GameObject.Find("TextBuyInventaire").GetComponent<Text>().text = main.langue[135]+main.convertDouble(upgrade.priceAmeliorationArtifact, 10);
			} else {
				GameObject.Find("InfoBuyInventaire").GetComponent<Button>().interactable = false;
				GameObject.Find("TextBuyInventaire").GetComponent<Text>().text = main.langue[136]+main.convertDouble(upgrade.priceAmeliorationArtifact, 10);
			}
		} else {
			GameObject.Find("InfoBuyInventaire").GetComponent<Button>().interactable = false;
			GameObject.Find("TextBuyInventaire").GetComponent<Text>().text = main.langue[137];
			GameObject.Find("InfoUpgradeInventaire").GetComponent<Text>().text = string.Empty;
			GameObject.Find("InfoUpgrade2Inventaire").GetComponent<Text>().text = string.Empty;
			GameObject.Find("InfoUpgrade3Inventaire").GetComponent<Text>().text = string.Empty;
		}
		// Sale value is what was spent on the artifact plus the discounted price one growth step
		// back, the same formula used by showVenteArtefact and majPriceArtifactSell. For example,
		// patteDepensee 7 with real price 12 and no bonus gives 7 + 5 = 12.
		double sell = 0;
		sell = upgrade.patteDepensee;
		double resell = System.Math.Ceiling(realPriceArtifact / priceArtifactAugmentation);
		sell += System.Math.Floor(resell - resell*main.bonusPriceArtifact/100);
		GameObject.Find("TextVendreInventaire").GetComponent<Text>().text = main.convertDouble(sell, 10)+main.langue[138];
		// Panels are shown and hidden by scale, 1 to show and 0 to hide, rather than by
		// activation. This keeps GameObject.Find able to reach them.
		GameObject.Find("InfoPackInventaire").transform.localScale = new Vector3(1f, 1f, 1f);
		// Records which artifact the sale flow will act on.
		artefactOpen = upgrade.artifactNumber;
	}
	
	/// <summary>
	/// Fills and opens the shop panel for an artifact that is not yet owned. It always runs
	/// initEffectArtifact, so the upgrade's effect and damage fields are reset to their base
	/// values. The damage shown is pourcentageDegatAdded, the step the first apply will add.
	/// </summary>
	public void showInfoHunterNum(Upgrade upgrade) {
		main.playAudio("Click");
		
		string titreArtifact = string.Empty;
		string nameArtifact = string.Empty;
		string descriptionArtifact = string.Empty;
		string effectArtifactLine1 = string.Empty;
		string effectArtifactLine2 = string.Empty;
		string effectArtifactNext = string.Empty;
		string effectAfterArtifact = "Effets : ";
		string effectAfter2Artifact = string.Empty;
		string effectAfter3Artifact = string.Empty;
		Sprite logoArtifact = null;
		
		initEffectArtifact(upgrade);
		nameArtifact = upgrade.artifactName;
		descriptionArtifact = upgrade.artifactDescription;
		if(upgrade.artifactIsTime) {
			effectArtifactLine1 = upgrade.artifactEffectText1+main.convertToTime(upgrade.effectArtifact)+upgrade.artifactEffectText2;
		} else {
			if(upgrade.effectArtifact > 0) {
				effectArtifactLine1 = upgrade.artifactEffectText1+upgrade.effectArtifact+upgrade.artifactEffectText2;
			} else {
				effectArtifactLine1 = upgrade.artifactEffectText1+upgrade.artifactEffectText2;
			}
		}
		if(upgrade.pourcentageDegatAdded > 0) {
			effectAfter2Artifact = "+"+upgrade.pourcentageDegatAdded+main.langue[67];
		}
		logoArtifact = upgrade.GetComponentInChildren<SpriteRenderer>().sprite;
		GameObject.Find("InfoIdHunter").GetComponent<Text>().text = upgrade.artifactNumber.ToString();
		GameObject.Find("InfoTitreHunter").GetComponent<Text>().text = nameArtifact;
		GameObject.Find("InfoDescriptionHunter").GetComponent<Text>().text = descriptionArtifact;
		GameObject.Find("InfoAfterHunter").GetComponent<Text>().text = effectAfterArtifact;
		GameObject.Find("InfoAfter2Hunter").GetComponent<Text>().text = effectArtifactLine1;
		GameObject.Find("InfoAfter3Hunter").GetComponent<Text>().text = effectAfter2Artifact;
		GameObject.Find("InfoLogoHunter").GetComponent<SpriteRenderer>().sprite = logoArtifact;
		
		// The price is the shared currentPriceArtifact, not a per-artifact price, and the button
		// is enabled only when nombrePattes covers it.
		if(main.nombrePattes >= currentPriceArtifact) {
			GameObject.Find("InfoBuyHunter").GetComponent<Button>().interactable = true;
			GameObject.Find("InfoBuyHunterText").GetComponent<Text>().text = main.langue[139]+main.convertDouble(currentPriceArtifact, 10);
		} else {
			GameObject.Find("InfoBuyHunter").GetComponent<Button>().interactable = false;
			GameObject.Find("InfoBuyHunterText").GetComponent<Text>().text = main.langue[140]+main.convertDouble(currentPriceArtifact, 10);
		}
		GameObject.Find("InfoPackHunter").transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
	/// <summary>
	/// Static data table, keyed by artifactNumber. It sets the name and description from langue,
	/// the base effect, the per-level step nextEffectArtifact, the prefix and suffix texts, the
	/// first and follow-up damage steps, whether the effect is a duration, and for some artifacts a
	/// level cap and upgrade prices. It overwrites those fields, so running it on an owned artifact
	/// resets its effect to the base. Numbers with no branch only receive the price fallbacks at
	/// the end.
	/// </summary>
	public void initEffectArtifact(Upgrade upgrade) {
		if(upgrade.artifactNumber == 1) {
			upgrade.artifactName = main.langue[141];
			upgrade.artifactDescription = main.langue[142];
			upgrade.effectArtifact = 5;
			upgrade.nextEffectArtifact = 2;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[143];
			upgrade.pourcentageDegatAdded = 40;
			upgrade.pourcentageDegatAddedAfter = 20;
			// Marks the effect as a duration, so the panels format it with convertToTime.
			upgrade.artifactIsTime = true;
		} else if(upgrade.artifactNumber == 2) {
			upgrade.artifactName = main.langue[144];
			upgrade.artifactDescription = main.langue[145];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[146];
			upgrade.pourcentageDegatAdded = 40;
			upgrade.pourcentageDegatAddedAfter = 20;
			upgrade.artifactIsTime = false;
			// Level cap. Artifacts that never set one keep maxLevelArtifact at whatever it already
			// holds, 0 meaning uncapped.
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 3) {
			upgrade.artifactName = main.langue[147];
			upgrade.artifactDescription = main.langue[148];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 10;
			upgrade.pourcentageDegatAddedAfter = 50;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[149];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 4) {
			upgrade.artifactName = main.langue[150];
			upgrade.artifactDescription = main.langue[151];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 20;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[152];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 5) {
			upgrade.artifactName = main.langue[153];
			upgrade.artifactDescription = main.langue[154];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[155];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 6) {
			upgrade.artifactName = main.langue[156];
			upgrade.artifactDescription = main.langue[157];
			upgrade.effectArtifact = 3;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[158];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			// Per-artifact upgrade price and growth. Artifacts that leave these at 0 get
			// defaultPriceUpgrade and defaultPriceAugmentation at the end.
			upgrade.priceAmeliorationArtifact = 3;
			upgrade.priceAugmentationArtifact = 2.5;
		} else if(upgrade.artifactNumber == 7) {
			upgrade.artifactName = main.langue[159];
			upgrade.artifactDescription = main.langue[160];
			upgrade.effectArtifact = 40;
			upgrade.nextEffectArtifact = 20;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[161];
			upgrade.pourcentageDegatAdded = 100;
			upgrade.pourcentageDegatAddedAfter = 50;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 8) {
			upgrade.artifactName = main.langue[162];
			upgrade.artifactDescription = main.langue[163];
			// With no effect value and no next step, artifact 8 contributes only its damage steps
			// of 200 and then 100.
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = string.Empty;
			upgrade.pourcentageDegatAdded = 200;
			upgrade.pourcentageDegatAddedAfter = 100;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 9) {
			upgrade.artifactName = main.langue[164];
			upgrade.artifactDescription = main.langue[165];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[166];
			upgrade.pourcentageDegatAdded = 50;
			upgrade.pourcentageDegatAddedAfter = 25;
			upgrade.artifactIsTime = false;
			// Artifact 9 has the steepest upgrade cost, starting at 5 and growing by 10.5, and a
			// cap of 5 levels.
			upgrade.priceAmeliorationArtifact = 5;
			upgrade.priceAugmentationArtifact = 10.5;
			upgrade.maxLevelArtifact = 5;
		} else if(upgrade.artifactNumber == 10) {
			upgrade.artifactName = main.langue[167];
			upgrade.artifactDescription = main.langue[168];
			upgrade.effectArtifact = 100;
			upgrade.nextEffectArtifact = 100;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[169];
			upgrade.pourcentageDegatAdded = 50;
			upgrade.pourcentageDegatAddedAfter = 25;
			upgrade.artifactIsTime = false;
			upgrade.priceAmeliorationArtifact = 2;
		} else if(upgrade.artifactNumber == 11) {
			upgrade.artifactName = main.langue[170];
			upgrade.artifactDescription = main.langue[171];
			upgrade.effectArtifact = 1000;
			upgrade.nextEffectArtifact = 1000;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[172];
			upgrade.pourcentageDegatAdded = 50;
			upgrade.pourcentageDegatAddedAfter = 25;
			upgrade.artifactIsTime = false;
			upgrade.priceAmeliorationArtifact = 3;
		} else if(upgrade.artifactNumber == 12) {
			upgrade.artifactName = main.langue[173];
			upgrade.artifactDescription = main.langue[174];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[175];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 13) {
			upgrade.artifactName = main.langue[176];
			upgrade.artifactDescription = main.langue[177];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[178];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = true;
		} else if(upgrade.artifactNumber == 14) {
			upgrade.artifactName = main.langue[179];
			upgrade.artifactDescription = main.langue[180];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[181];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 15;
		} else if(upgrade.artifactNumber == 15) {
			upgrade.artifactName = main.langue[182];
			upgrade.artifactDescription = main.langue[183];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 20;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[184];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 16) {
			upgrade.artifactName = main.langue[185];
			upgrade.artifactDescription = main.langue[186];
			upgrade.effectArtifact = 200;
			upgrade.nextEffectArtifact = 100;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[187];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 17) {
			upgrade.artifactName = main.langue[188];
			upgrade.artifactDescription = main.langue[189];
			upgrade.effectArtifact = 200;
			upgrade.nextEffectArtifact = 100;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[190];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 18) {
			upgrade.artifactName = main.langue[191];
			upgrade.artifactDescription = main.langue[192];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[193];
			upgrade.pourcentageDegatAdded = 30;
			upgrade.pourcentageDegatAddedAfter = 15;
			upgrade.artifactIsTime = true;
		} else if(upgrade.artifactNumber == 19) {
			upgrade.artifactName = main.langue[194];
			upgrade.artifactDescription = main.langue[195];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[196];
			upgrade.pourcentageDegatAdded = 30;
			upgrade.pourcentageDegatAddedAfter = 15;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 20) {
			upgrade.artifactName = main.langue[197];
			upgrade.artifactDescription = main.langue[198];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[199];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 21) {
			upgrade.artifactName = main.langue[200];
			upgrade.artifactDescription = main.langue[201];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[202];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 15;
		} else if(upgrade.artifactNumber == 22) {
			upgrade.artifactName = main.langue[203];
			upgrade.artifactDescription = main.langue[204];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[205];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 23) {
			upgrade.artifactName = main.langue[206];
			upgrade.artifactDescription = main.langue[207];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[208];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 24) {
			upgrade.artifactName = main.langue[209];
			upgrade.artifactDescription = main.langue[210];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[211];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 25) {
			upgrade.artifactName = main.langue[212];
			upgrade.artifactDescription = main.langue[213];
			upgrade.effectArtifact = 20;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[214];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 26) {
			upgrade.artifactName = main.langue[215];
			upgrade.artifactDescription = main.langue[216];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[217];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 27) {
			upgrade.artifactName = main.langue[218];
			upgrade.artifactDescription = main.langue[219];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[220];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 28) {
			upgrade.artifactName = main.langue[221];
			upgrade.artifactDescription = main.langue[222];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[223];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 8;
		} else if(upgrade.artifactNumber == 29) {
			upgrade.artifactName = main.langue[224];
			upgrade.artifactDescription = main.langue[225];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[226];
			upgrade.pourcentageDegatAdded = 100;
			upgrade.pourcentageDegatAddedAfter = 50;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 30) {
			upgrade.artifactName = main.langue[227];
			upgrade.artifactDescription = main.langue[228];
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = main.langue[229];
			upgrade.pourcentageDegatAdded = 200;
			upgrade.pourcentageDegatAddedAfter = 100;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 31) {
			upgrade.artifactName = main.langue[230];
			upgrade.artifactDescription = main.langue[231];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[232];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 32) {
			upgrade.artifactName = main.langue[233];
			upgrade.artifactDescription = main.langue[234];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 5;
			upgrade.artifactEffectText1 = "-";
			upgrade.artifactEffectText2 = main.langue[235];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 33) {
			upgrade.artifactName = main.langue[236];
			upgrade.artifactDescription = main.langue[237];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[238];
			upgrade.pourcentageDegatAdded = 100;
			upgrade.pourcentageDegatAddedAfter = 50;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 10;
		} else if(upgrade.artifactNumber == 34) {
			upgrade.artifactName = main.langue[239];
			upgrade.artifactDescription = main.langue[240];
			upgrade.effectArtifact = 15;
			upgrade.nextEffectArtifact = 6;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[241];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
			upgrade.maxLevelArtifact = 11;
		} else if(upgrade.artifactNumber == 35) {
			upgrade.artifactName = main.langue[242];
			upgrade.artifactDescription = main.langue[243];
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = main.langue[244];
			upgrade.pourcentageDegatAdded = 200;
			upgrade.pourcentageDegatAddedAfter = 100;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 36) {
			upgrade.artifactName = main.langue[245];
			upgrade.artifactDescription = main.langue[246];
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = main.langue[247];
			upgrade.pourcentageDegatAdded = 200;
			upgrade.pourcentageDegatAddedAfter = 100;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 37) {
			upgrade.artifactName = main.langue[248];
			upgrade.artifactDescription = main.langue[249];
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = main.langue[250];
			upgrade.pourcentageDegatAdded = 200;
			upgrade.pourcentageDegatAddedAfter = 100;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 38) {
			upgrade.artifactName = main.langue[251];
			upgrade.artifactDescription = main.langue[252];
			upgrade.effectArtifact = 1;
			upgrade.nextEffectArtifact = 1;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[253];
			upgrade.pourcentageDegatAdded = 100;
			upgrade.pourcentageDegatAddedAfter = 50;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 39) {
			upgrade.artifactName = main.langue[254];
			upgrade.artifactDescription = main.langue[255];
			upgrade.effectArtifact = 3;
			upgrade.nextEffectArtifact = 3;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[256];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 40) {
			upgrade.artifactName = main.langue[257];
			upgrade.artifactDescription = main.langue[258];
			upgrade.effectArtifact = 10;
			upgrade.nextEffectArtifact = 10;
			upgrade.artifactEffectText1 = "+";
			upgrade.artifactEffectText2 = main.langue[259];
			upgrade.pourcentageDegatAdded = 20;
			upgrade.pourcentageDegatAddedAfter = 10;
			upgrade.artifactIsTime = false;
		} else if(upgrade.artifactNumber == 41) {
		} else if(upgrade.artifactNumber == -3) {
			// Number -3 shows "???" as its name and suffix, with no effect and no damage.
			upgrade.artifactName = "???";
			upgrade.artifactDescription = main.langue[260];
			upgrade.effectArtifact = 0;
			upgrade.nextEffectArtifact = 0;
			upgrade.artifactEffectText1 = string.Empty;
			upgrade.artifactEffectText2 = "???";
			upgrade.pourcentageDegatAdded = 0;
			upgrade.pourcentageDegatAddedAfter = 0;
			upgrade.artifactIsTime = false;
		}
		
		// Fallbacks apply only to prices still 0 after the branch above. Values already stored on
		// the upgrade are kept.
		if(upgrade.priceAmeliorationArtifact == 0) {
			upgrade.priceAmeliorationArtifact = defaultPriceUpgrade;
		}
		if(upgrade.priceAugmentationArtifact == 0) {
			upgrade.priceAugmentationArtifact = defaultPriceAugmentation;
		}
	}
	
	/// <summary>
	/// Completes a sale. It raises the ad requirement for the next sale, pays the stored payout and
	/// closes the panel. It then resets the Upgrade and removes it from the bought arrays, clears
	/// its PlayerPrefs entry, undoes its effect and damage, steps the artifact price back and asks
	/// main to refresh.
	/// </summary>
	public void vendreArtefact() {
		// Each sale makes the next one ask for one more ad, up to 3.
		pubPourVendre += 1;
		if(pubPourVendre > 3) {
			pubPourVendre = 3;
		}
		PlayerPrefs.SetInt("PubPourVendre", pubPourVendre);
		// Pays what showVenteArtefact stored. If that method did not run first, the stored amount
		// is 0.
		main.addPatte(pattesEnRecuperation);
		pattesEnRecuperation = 0;
		pubRestante = -1;
		main.closeInfoInventaire();
		// The artifact is found by name from artefactOpen, which showInfoInventaire set.
		Upgrade artefact = GameObject.Find("artifact"+artefactOpen).GetComponent<Upgrade>();
		artefact.level = 0;
		artefact.isArtifactBought = false;
		// Moves the artifact object back under "ObjetsBought", its own objetBought entry is hidden
		// and moved under "Artifacts" below.
		artefact.transform.SetParent(GameObject.Find("ObjetsBought").transform);
		bool found = false;
		// Removes the sold entry while keeping both arrays packed. Once the match is found, each
		// later slot takes the next one's value and the last used slot is cleared. For example,
		// [3,7,9] with count 3, selling 7, gives [3,9,9] and then [3,9,0], and the count drops to
		// 2.
		for(int i = 0; i < main.nbrArtifactsBought; i++) {
			if(main.artifactsBought[i] == artefact.artifactNumber) {
				found = true;
				main.objetBought[i].transform.localScale = new Vector3(0f, 0f, 0f);
				main.objetBought[i].transform.SetParent(GameObject.Find("Artifacts").transform);
			}
			if(found) {
				if(i+1 < main.nbrArtifactsBought) {
					main.artifactsBought[i] = main.artifactsBought[i+1];
					main.objetBought[i] = main.objetBought[i+1];
				} else {
					main.artifactsBought[i] = 0;
					main.objetBought[i] = null;
				}
			}
		}
		
		// Clears the saved state for this artifact so it is not restored as owned.
		PlayerPrefs.SetInt("artifact"+artefactOpen, 0);
		artefact.levelArtifact = 0;
		main.nbrArtifactsBought--;
		
		// Reverses appliquerEffetArtifact by resetting the same field to 0 or false. For the
		// power-unlock artifacts (35 to 37 and 43), only the bonus flag is cleared.
		if(artefact.artifactNumber == 1) {
			main.power1DurationArtifact = 0;
		} else if(artefact.artifactNumber == 2) {
			main.power1CoolDownArtifact = 0;
		} else if(artefact.artifactNumber == 3) {
			main.bonusCarottesParLapin = 0;
		} else if(artefact.artifactNumber == 4) {
			main.bonusValeurCarottes = 0;
		} else if(artefact.artifactNumber == 5) {
			main.power5EffectArtifact = 0;
		} else if(artefact.artifactNumber == 6) {
			main.bonusCritChance = 0;
		} else if(artefact.artifactNumber == 7) {
			main.bonusChanceLapinMaudit = 0;
		} else if(artefact.artifactNumber == 8) {
		} else if(artefact.artifactNumber == 9) {
			main.bonusCoups = 0;
			// Scale 0 hides the weapon icon that appliquerEffetArtifact showed at 0.6.
			GameObject.Find("Weapon2").transform.localScale = new Vector3(0f, 0f, 1f);
		} else if(artefact.artifactNumber == 10) {
			main.bonusFlame = false;
			main.bonusFlameEffect = 0;
			GameObject.Find("Weapon3").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("Weapon3").GetComponent<Animator>().enabled = false;
		} else if(artefact.artifactNumber == 11) {
			GameObject.Find("Weapon1").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("Weapon1").GetComponent<Animator>().enabled = false;
			main.massInaretable = false;
			main.bonusMassInaretable = 0;
		} else if(artefact.artifactNumber == 12) {
			main.power3CoolDownArtifact = 0;
		} else if(artefact.artifactNumber == 13) {
			main.power3DurationArtifact = 0;
		} else if(artefact.artifactNumber == 14) {
			main.bonusLapinLife = 0;
		} else if(artefact.artifactNumber == 15) {
			main.bonusChanceLapinGourmet = 0;
		} else if(artefact.artifactNumber == 16) {
			main.bonusCarottesLapinGourmet = 0;
		} else if(artefact.artifactNumber == 17) {
			main.bonusCarottesBoss = 0;
		} else if(artefact.artifactNumber == 18) {
			main.bonusTimeCombo = 0;
		} else if(artefact.artifactNumber == 19) {
			main.bonusValueCombo = 0;
		} else if(artefact.artifactNumber == 20) {
			main.bonusNombrePompon = 0;
		} else if(artefact.artifactNumber == 21) {
			main.bonusPomponEvery = 0;
		} else if(artefact.artifactNumber == 22) {
			main.power4CoolDownArtifact = 0;
		} else if(artefact.artifactNumber == 23) {
			main.power4EffectArtifact = 0;
			// Recomputed with the effect now 0, so the label falls back to the plain power4Effect
			// level.
			GameObject.Find("Power4Level").GetComponent<Text>().text = "lvl " + ((int)main.power4Effect + (int)System.Math.Floor((main.power4Effect*(main.power4EffectArtifact/100))));
		} else if(artefact.artifactNumber == 24) {
			main.power2CoolDownArtifact = 0;
		} else if(artefact.artifactNumber == 25) {
			main.power2EffectArtifact = 0;
		} else if(artefact.artifactNumber == 26) {
			main.bonusReductionBigPrix = 0;
		} else if(artefact.artifactNumber == 27) {
			main.bonusReductionPrix = 0;
		} else if(artefact.artifactNumber == 28) {
			main.bonusRegenLapin = 0;
		} else if(artefact.artifactNumber == 29) {
			main.bonusPattesReset = 0;
		} else if(artefact.artifactNumber == 30) {
			main.bonusCapaciteJardin = 0;
			// Capacity returns to the unboosted value, and updateStatsJardin runs with it.
			main.jardin.maxCapacity = main.jardin.trueMaxCapacity;
			main.jardin.updateStatsJardin();
		} else if(artefact.artifactNumber == 31) {
			main.power5CoolDownArtifact = 0;
		} else if(artefact.artifactNumber == 32) {
			main.bonusPriceArtifact = 0;
			// With the discount back to 0, the shown price returns to the undiscounted real price.
			majPriceWithoutMultiplicator();
		} else if(artefact.artifactNumber == 33) {
			main.bonusPuitEffect = 0;
		} else if(artefact.artifactNumber == 34) {
			main.bonusLapinFarceur = 0;
		} else if(artefact.artifactNumber == 35) {
			main.bonusPower1Unlock = false;
		} else if(artefact.artifactNumber == 36) {
			main.bonusPower3Unlock = false;
		} else if(artefact.artifactNumber == 37) {
			main.bonusPower2Unlock = false;
		} else if(artefact.artifactNumber == 38) {
			main.bonusCursedCoinStart = 0;
		} else if(artefact.artifactNumber == 39) {
			main.bonusPomponStart = 0;
		} else if(artefact.artifactNumber == 40) {
			main.bonusMaxCapacityJardin = 0;
			// Fill time returns to the unboosted realMaxTimeToFill.
			main.jardin.maxTimeToFill = main.jardin.realMaxTimeToFill;
		} else if(artefact.artifactNumber == 41) {
		} else if(artefact.artifactNumber == 43) {
			main.bonusPower5Unlock = false;
		} else if(artefact.artifactNumber == 44) {
			main.bonusRendementJardin = 0;
		}
		// Removes all damage this artifact added across its levels. The pending step is set to the
		// follow-up value, so a later reacquisition starts from the smaller step unless
		// initEffectArtifact runs again, as showInfoHunterNum does.
		main.bonusDegat -= artefact.pourcentageDegatAddedTotal;
		artefact.pourcentageDegatAddedTotal = 0;
		artefact.pourcentageDegatAdded = artefact.pourcentageDegatAddedAfter;
		// Undoes one price growth step, matching the resell part of the payout.
		majPriceArtifactSell();
		main.checkItemBought();
		main.tirageArtifacts();
	}
	
	/// <summary>
	/// Opens the sale confirmation. Outside Kongregate, it computes and stores the payout and shows
	/// continue and cancel buttons, with text that depends on how many ads are required. On
	/// Kongregate, it shows a message with only an OK button and stores no payout.
	/// </summary>
	public void showVenteArtefact() {
		if(!main.IsItForKongregate()) {
			Upgrade artefact = GameObject.Find("artifact"+artefactOpen).GetComponent<Upgrade>();
			double sell = 0;
			sell = artefact.patteDepensee;
			double resell = System.Math.Ceiling(realPriceArtifact / priceArtifactAugmentation);
			// Same payout formula as in showInfoInventaire, so the confirmed amount matches the
			// one displayed there.
			sell += System.Math.Floor(resell - resell*main.bonusPriceArtifact/100);
			pattesEnRecuperation = sell;
			GameObject.Find("InfoPackInventaire").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("InfoPackInventaireVendre").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("ButtonContinuerVenteText").GetComponent<Text>().text = main.langue[261];
			GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = main.langue[262];
			GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("ButtonContinuerVenteDefinitive").transform.localScale = new Vector3(0f, 0f, 1f);
			// Zero and one required ads share one message. Two or more use a message that includes
			// the count.
			if(pubPourVendre == 1 || pubPourVendre == 0) {
				GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[263]+main.convertDouble(sell, 10)+main.langue[264];
			} else {
				GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[265]+pubPourVendre+main.langue[266]+main.convertDouble(sell, 10)+main.langue[267];
			}
		} else {
			GameObject.Find("InfoPackInventaire").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("InfoPackInventaireVendre").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[363];
			GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
			// The continue button is hidden, which leaves no path from here to vendreArtefact.
			GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("ButtonContinuerVenteDefinitive").transform.localScale = new Vector3(0f, 0f, 1f);
		}
	}
	
	/// <summary>
	/// Cancelling drops the stored payout and sets the ad counter to -1, so the next sale reloads
	/// it from pubPourVendre.
	/// </summary>
	public void annulerVente() {
		pattesEnRecuperation = 0;
		pubRestante = -1;
	}
	
	/// <summary>
	/// Shows one ad per press while ads remain. A -1 counter is first reloaded from pubPourVendre.
	/// If no ads remain, nothing happens. While an ad is requested, a cover is shown and the cancel
	/// button hidden, and each outcome branch below hides the cover again.
	/// </summary>
	public void showAdsVente() {
		if(pubRestante == -1) {
			pubRestante = pubPourVendre;
		}
		
		if(pubRestante > 0) {
			GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(0f, 0f, 1f);
			GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(1f, 1f, 1f);
			// testInternet runs before isConnectedToInternet is read so the flag reflects the
			// current state.
			main.testInternet();
			if(main.isConnectedToInternet) {
				// Unity Ads is tried first, then AdColony. If neither is ready, the message
				// depends on whether Unity Ads is supported on the platform.
				if (Advertisement.isReady()) {
					// Only a finished ad counts down. For example, with 3 required, the counter
					// goes 2 (plural text), then 1 (singular text), then 0, which reveals the
					// final sell button. Failed or skipped ads leave the counter unchanged and
					// show an error with only OK.
					var options = new ShowOptions { resultCallback = (result => {
						switch (result)
				        {
				            case ShowResult.Finished:
								GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
								pubRestante--;
								GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
								GameObject.Find("ButtonContinuerVenteText").GetComponent<Text>().text = main.langue[268];
								if(pubRestante > 1) {
									GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[269]+pubRestante+main.langue[270]+main.convertDouble(pattesEnRecuperation, 10)+main.langue[271];
								} else if(pubRestante == 1) {
									GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[272]+pubRestante+main.langue[273]+main.convertDouble(pattesEnRecuperation, 10)+main.langue[274];
								} else if(pubRestante == 0) {
									showVenteDefinitive();
								}
					            break;
					        case ShowResult.Failed:
								GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
								GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[275];
								GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
								GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
					            break;
					        case ShowResult.Skipped:
								GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
								GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[276];
								GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
								GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
					            break;
					    }
					})};
					// A null placement lets Unity Ads use its default placement.
					Advertisement.Show(null, options);
				} else if(AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID")) {
					// Tags the ad so main's AdColony handler can tell that the video belongs to
					// the sale flow.
					main.currentAdShown = 5;
			        AdColony.OnVideoFinished = main.OnVideoFinishedAdColony;
			        AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
				} else if(!Advertisement.isSupported) {
					GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
					GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[377];
					GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
					GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
					GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
				} else {
					GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
					GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[96];
					GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
					GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
					GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
				}
			} else {
				GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
				GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[277];
				GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
				GameObject.Find("ButtonAnnulerVente").transform.localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("ButtonAnnulerVenteText").GetComponent<Text>().text = "OK";
			}
		}
	}
	
	/// <summary>
	/// Counts down one ad for the AdColony path, mirroring the Unity Ads Finished branch with its
	/// own text indices. The counter drops whatever value ad_was_shown has.
	/// </summary>
	public void OnVideoFinished(bool ad_was_shown) {
		GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
		pubRestante--;
		GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("ButtonContinuerVenteText").GetComponent<Text>().text = main.langue[278];
		if(pubRestante > 1) {
			GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[279]+pubRestante+main.langue[280]+main.convertDouble(pattesEnRecuperation, 10)+main.langue[281];
		} else if(pubRestante == 1) {
			GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = main.langue[282]+pubRestante+main.langue[283]+main.convertDouble(pattesEnRecuperation, 10)+main.langue[284];
		} else if(pubRestante == 0) {
			showVenteDefinitive();
		}
	}
	
	/// <summary>
	/// Clears the description and swaps the continue button for the final sell button, which is
	/// shown only once every required ad has been watched.
	/// </summary>
	public void showVenteDefinitive() {
		GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = string.Empty;
		GameObject.Find("ButtonContinuerVenteDefinitive").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("ButtonContinuerVente").transform.localScale = new Vector3(0f, 0f, 1f);
	}
	
	/// <summary>
	/// Final sale entry point. It runs the full vendreArtefact sequence, which pays out
	/// pattesEnRecuperation.
	/// </summary>
	public void vendreDefinitivement() {
		vendreArtefact();
	}
}
