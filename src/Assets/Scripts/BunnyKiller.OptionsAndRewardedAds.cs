/*
 * Runs the rewarded-video screens: five chained rebirth bonuses, the pet DNA change and the well
 * wish, plus the sound and music toggles, the rate prompt and the drop-location panel. Each ad
 * flow calls testInternet, then plays a Unity Ads video whose result callback applies the reward
 * or shows a message. When Unity Ads has no video ready, the rebirth, pet and well flows fall back
 * to an AdColony video. Those AdColony paths set currentAdShown to 2, 3 or 4, and the matching
 * OnVideoFinished handler repeats the Finished branch of the Unity Ads callback. Panels are shown
 * and hidden by setting localScale to one or zero, UI elements are looked up by name with
 * GameObject.Find on each call, and lasting choices are saved in PlayerPrefs as 0/1 integers.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
public partial class BunnyKiller : MonoBehaviour {

	// ============ CLIQUEUR ============

	// -------- REBIRTH ADS ---------
	public void showRebornBonuses() {
		// The ad bonus total for patteRebornWin starts at zero on each opening of this screen, so
		// every finished ad adds to a fresh sum.
		patteRebornBonusCurrent = 0;

		// All five bonus images go back to white, undoing the green tint a finished ad puts on its
		// button.
		GameObject.Find("Bonus1").GetComponent<Image>().color = new Color(1f,1f,1f);
		GameObject.Find("Bonus2").GetComponent<Image>().color = new Color(1f,1f,1f);
		GameObject.Find("Bonus3").GetComponent<Image>().color = new Color(1f,1f,1f);
		GameObject.Find("Bonus4").GetComponent<Image>().color = new Color(1f,1f,1f);
		GameObject.Find("Bonus5").GetComponent<Image>().color = new Color(1f,1f,1f);

		// Only Bonus1 starts clickable, and each finished ad unlocks the next, so the bonuses are
		// watched in order from 1 to 5. With isForKongregate set, even Bonus1 stays locked.
		if(!isForKongregate) {
			GameObject.Find("Bonus1").GetComponent<Button>().interactable = true;
			GameObject.Find("PlayStoreContainer2").transform.localScale = new Vector3(0,0,0);
		} else {
			GameObject.Find("Bonus1").GetComponent<Button>().interactable = false;
		}

		GameObject.Find("Bonus2").GetComponent<Button>().interactable = false;
		GameObject.Find("Bonus3").GetComponent<Button>().interactable = false;
		GameObject.Find("Bonus4").GetComponent<Button>().interactable = false;
		GameObject.Find("Bonus5").GetComponent<Button>().interactable = false;

		// enabled is restored on all five because a finished ad turns it off on its own button.
		// interactable is driven by the unlock chain and enabled by completion, and a button needs
		// both to respond.
		GameObject.Find("Bonus1").GetComponent<Button>().enabled = true;
		GameObject.Find("Bonus2").GetComponent<Button>().enabled = true;
		GameObject.Find("Bonus3").GetComponent<Button>().enabled = true;
		GameObject.Find("Bonus4").GetComponent<Button>().enabled = true;
		GameObject.Find("Bonus5").GetComponent<Button>().enabled = true;

		// Bonuses 2 and 4 add fixed amounts to degatRebornBonusCurrent, while 1 and 3 scale with
		// patteRebornWin.
		bonus2Effect = 10;
		bonus4Effect = 20;

		// A quarter of patteRebornWin, floored, with a minimum of 1. For 6, floor(1.5) is 1 and
		// the label uses langue[100]. For 20 the effect is 5 and the label uses langue[101]. A win
		// of 0 also yields 1.
		bonus1Effect = Math.Floor(patteRebornWin*0.25);
		if(bonus1Effect < 2) {
			bonus1Effect = 1;
			GameObject.Find("Bonus1Text").GetComponent<Text>().text = "+" + (convertDouble(bonus1Effect,10) + langue[100]);
		} else {
			GameObject.Find("Bonus1Text").GetComponent<Text>().text = "+" + (convertDouble(bonus1Effect,10) + langue[101]);
		}
		// Half of patteRebornWin, floored, with the same minimum and the same label choice: 20
		// gives 10, and 3 gives floor(1.5) = 1.
		bonus3Effect = Math.Floor(patteRebornWin*0.5);
		if(bonus3Effect < 2) {
			bonus3Effect = 1;
			GameObject.Find("Bonus3Text").GetComponent<Text>().text = "+" + (convertDouble(bonus3Effect,10) + langue[100]);
		} else {
			GameObject.Find("Bonus3Text").GetComponent<Text>().text = "+" + (convertDouble(bonus3Effect,10) + langue[101]);
		}

		GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin,10);

		// Swaps screens by scale: CanvasUI5 collapses and CanvasUI6 appears.
		GameObject.Find("CanvasUI5").transform.localScale = new Vector3(0,0,1);
		GameObject.Find("CanvasUI6").transform.localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// Called with a bonus number from 1 to 5. The number is stored in currentSelectedBonus first
	/// because the AdColony path captures nothing, and OnVideoFinishedBonusReborn reads the number
	/// from that field.
	/// </summary>
	public void showAdBonusReborn(int bonus) {
		currentSelectedBonus = bonus;
		testInternet();
		// Being offline or having isForKongregate set both end in the FailAdReborn popup.
		if(isConnectedToInternet == true && (!isForKongregate)) {
			if (Advertisement.isReady())
			{
                ShowOptions options = new ShowOptions();
				// The lambda captures bonus, so the callback applies the bonus that was clicked
				// even if currentSelectedBonus changes before the video ends.
				options.resultCallback = result => {
					switch (result)
					{
					case ShowResult.Finished: {
							// Bonuses 1 and 3 add to patteRebornBonusCurrent and 2 and 4 add to
							// degatRebornBonusCurrent. Bonus 5 only sets its flag, so neither
							// displayed total changes for it.
							if(bonus == 1) {
								bonus1Active = true;
								patteRebornBonusCurrent += bonus1Effect;
							}
							if(bonus == 2) {
								bonus2Active = true;
								degatRebornBonusCurrent += bonus2Effect;
							}
							if(bonus == 3) {
								bonus3Active = true;
								patteRebornBonusCurrent += bonus3Effect;
							}
							if(bonus == 4) {
								bonus4Active = true;
								degatRebornBonusCurrent += bonus4Effect;
							}
							if(bonus == 5) {
								bonus5Active = true;
							}
							// Both labels are rebuilt from the running totals. For example, with
							// 20 won and bonuses 1 and 3 finished, the second label reads +35 (20
							// + 5 + 10).
							GameObject.Find("RebornDamageWon").GetComponent<Text>().text = "+" + convertDouble(degatRebornBonusCurrent,10) + langue[67];
							GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin+patteRebornBonusCurrent,10);
							// The finished button keeps interactable but loses enabled, so it
							// stays visible in green and no longer responds.
							GameObject.Find("Bonus" + bonus).GetComponent<Button>().enabled = false;
							GameObject.Find("Bonus" + bonus).GetComponent<Image>().color = new Color(0,1,0);

							// Unlocks the next bonus in the chain. After bonus 5 there is no next
							// button to unlock.
							int nextBonus = bonus+1;
							if(nextBonus <= 5) {
								GameObject.Find("Bonus" + nextBonus).GetComponent<Button>().interactable = true;
							}
							break;
						}
					// A failed video shows FailAdReborn, and a skipped video shows the separate
					// FailAdReborn2 popup. No reward is applied in either case, and the same
					// button stays available.
					case ShowResult.Failed: {
						showFailAdReborn();
							break;
						}
					case ShowResult.Skipped: {
						showFailAdPassedReborn();
							break;
						}
					}
				};
				// A null placement asks Unity Ads for its default placement, with the callback
				// above attached through options.
				Advertisement.Show(null, options);
				
			} else {
				if(!isForKongregate) {
					// This is the AdColony fallback. currentAdShown = 2 marks the request as a
					// rebirth bonus. If AdColony has no video either, the FailAdRebornVideo popup
					// opens instead.
					if(AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID") == true) {
						currentAdShown = 2;
						AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID");
					} else {
						showFailAdRebornVideo();
					}
				} else {

					GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0f,0f,1f);
					GameObject.Find("InfoDescriptionInventaireVendre").GetComponent<Text>().text = langue[363];
					GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0f,0f,1f);
					GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
				}
			}
		} else {
			showFailAdReborn();
		}
	}

	/// <summary>
	/// Applies the same reward as the Finished branch of the Unity Ads callback, for the bonus
	/// stored in currentSelectedBonus. If the video was not shown, it opens the FailAdReborn popup.
	/// </summary>
	private void OnVideoFinishedBonusReborn(bool ad_was_shown) {
		if (ad_was_shown == true) {
			if(currentSelectedBonus == 1) {
				bonus1Active = true;
				patteRebornBonusCurrent += bonus1Effect;
			}
			if(currentSelectedBonus == 2) {
				bonus2Active = true;
				degatRebornBonusCurrent += bonus2Effect;
			}
			if(currentSelectedBonus == 3) {
				bonus3Active = true;
				patteRebornBonusCurrent += bonus3Effect;
			}
			if(currentSelectedBonus == 4) {
				bonus4Active = true;
				degatRebornBonusCurrent += bonus4Effect;
			}
			if(currentSelectedBonus == 5) {
				bonus5Active = true;
			}
			GameObject.Find("RebornDamageWon").GetComponent<Text>().text = "+" + convertDouble(degatRebornBonusCurrent,10) + langue[67];
			GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin+patteRebornBonusCurrent,10);

			GameObject.Find("Bonus" + currentSelectedBonus).GetComponent<Button>().enabled = false;
			GameObject.Find("Bonus" + currentSelectedBonus).GetComponent<Image>().color = new Color(0,1,0);

			int nextBonus = currentSelectedBonus+1;
			if(nextBonus <= 5) {
				GameObject.Find("Bonus" + nextBonus).GetComponent<Button>().interactable = true;
			}
		} else {
			showFailAdReborn();
		}
	}

	/// <summary>
	/// FailAdRebornVideo opens when neither ad source has a video available.
	/// </summary>
	public void showFailAdRebornVideo() {
		GameObject.Find("FailAdRebornVideo").transform.localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// FailAdReborn opens for a failed video, no connection, or isForKongregate.
	/// </summary>
	public void showFailAdReborn() {
		GameObject.Find("FailAdReborn").transform.localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// FailAdReborn2 opens when the player skips the video.
	/// </summary>
	public void showFailAdPassedReborn() {
		GameObject.Find("FailAdReborn2").transform.localScale = new Vector3(1,1,1);
	}

	/// <summary>
	/// Hides all three failure popups together, whichever one was open.
	/// </summary>
	public void closeFailAdReborn() {
		GameObject.Find("FailAdReborn").transform.localScale = new Vector3(0,0,1);
		GameObject.Find("FailAdReborn2").transform.localScale = new Vector3(0,0,1);
		GameObject.Find("FailAdRebornVideo").transform.localScale = new Vector3(0,0,1);
	}
	// -------------------------------

	// -------------- OPTIONS ---------------
	public void muteSound() {
		// The state is saved under the key isSoundMuted as 1 or 0 so it carries over to the next
		// session, and the label switches between langue[102] and langue[103].
		if(isSoundMuted == false) {
			isSoundMuted = true;
			PlayerPrefs.SetInt ("isSoundMuted", 1);
			GameObject.Find ("CouperSon").GetComponent<Text>().text = langue[102];
		} else {
			PlayerPrefs.SetInt ("isSoundMuted", 0);
			isSoundMuted = false;
			// The click is played only when unmuting, after isSoundMuted has been cleared.
			playAudio("Click");
			GameObject.Find ("CouperSon").GetComponent<Text>().text = langue[103];
		}
	}
	/// <summary>
	/// Saves the state under isMusicMuted. Muting sets the MainSound volume to 0 rather than
	/// stopping the source, and unmuting sets it back to 1.
	/// </summary>
	public void muteMusic() {
		if(isMusicMuted == false) {
			isMusicMuted = true;
			PlayerPrefs.SetInt ("isMusicMuted", 1);
			GameObject.Find("MainSound").GetComponent<AudioSource>().volume = 0;
			GameObject.Find ("CouperMusique").GetComponent<Text>().text = langue[104];
		} else {
			isMusicMuted = false;
			PlayerPrefs.SetInt ("isMusicMuted", 0);
			GameObject.Find("MainSound").GetComponent<AudioSource>().volume = 1;
			GameObject.Find ("CouperMusique").GetComponent<Text>().text = langue[105];
		}
	}
	/// <summary>
	/// Plays a click, then swaps CanvasUI4 for CanvasUI7 by scale.
	/// </summary>
	public void showOptions() {
		playAudio("Click");
		GameObject.Find("CanvasUI4").transform.localScale = new Vector3(0,0,1);
		GameObject.Find("CanvasUI7").transform.localScale = new Vector3(1,1,1);
	}
	// ------------------------------------
	// ----------- CHANGER DE COMPAGNON DNA ------------
	public void showAdChangePet(){
		if(!isForKongregate) {
			GameObject.Find("InfoModifierADN").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[106];
			GameObject.Find("VisionnerADN").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("ADNAnnuler").GetComponent<Text>().text = langue[99];
			chosePet.disableColliders();
		} else {
			// With isForKongregate set, the watch button VisionnerADN is scaled to zero. Only
			// VisionnerADN2 remains, with an OK label and the langue[363] message.
			GameObject.Find("InfoModifierADN").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[363];
			GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,0f);
			GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
			chosePet.disableColliders();
		}
	}

	/// <summary>
	/// Offline, the method does nothing and the panel stays as it was.
	/// </summary>
	public void showAdPetNow(){
		testInternet();
		if(isConnectedToInternet == true) {
			if (Advertisement.isReady())
			{
				ShowOptions options = new ShowOptions();
				options.resultCallback = result => {
					switch (result)
					{
					case ShowResult.Finished: 
						{
							// On a finished video, idOeufBroken takes the value of
							// currentPetChangeDNA and showModifPet is called. The panel then
							// closes, which re-enables the colliders, stats are hidden, and both
							// animators get the Show trigger.
							chosePet.idOeufBroken = chosePet.currentPetChangeDNA;
							chosePet.showModifPet();
							closeAdChangePet();
							chosePet.hideAllStats();
							GameObject.Find("CanvasInputPet").GetComponent<Animator>().SetTrigger("Show");
							GameObject.Find("OeufEclo").GetComponent<Animator>().SetTrigger("Show");
							break;
						}
					// Failure and skip leave the panel open, hide the watch button and turn the
					// cancel label into OK. The two cases differ only in the message, langue[107]
					// or langue[95].
					case ShowResult.Failed: 
						{
							GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[107];
							GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,1f);
							GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
							GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
							break;
						}
					case ShowResult.Skipped: 
						{
							GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[95];
							GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,1f);
							GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
							GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
							break;
						}
					}
				};
				Advertisement.Show(null, options);
			} else if(AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID") == true) {
				currentAdShown = 3;
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID");
			} else if(Advertisement.isSupported == false) {
				GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[377];
				GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,1f);
				GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
				GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
			} else {
				GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[96];
				GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,1f);
				GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
				GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
			}
		} else {
			// PAS INTERNET
		}
	}

	/// <summary>
	/// Same outcome as the Finished branch when the video was shown. Otherwise it shows the failure
	/// message langue[107] with the OK label.
	/// </summary>
	private void OnVideoFinishedAdPet(bool ad_was_shown) {
		if (ad_was_shown == true) {
			chosePet.idOeufBroken = chosePet.currentPetChangeDNA;
			chosePet.showModifPet();
			closeAdChangePet();
			chosePet.hideAllStats();
			GameObject.Find("CanvasInputPet").GetComponent<Animator>().SetTrigger("Show");
			GameObject.Find("OeufEclo").GetComponent<Animator>().SetTrigger("Show");
		} else {
			GameObject.Find("InfoDescriptionADN").GetComponent<Text>().text = langue[107];
			GameObject.Find("VisionnerADN").transform.localScale = new Vector3(0f,0f,1f);
			GameObject.Find("VisionnerADN2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("ADNAnnuler").GetComponent<Text>().text = "OK";
		}
	}

	/// <summary>
	/// Hides the DNA panel and restores the pet colliders disabled by showAdChangePet.
	/// </summary>
	public void closeAdChangePet(){
		GameObject.Find("InfoModifierADN").transform.localScale = new Vector3(0f,0f,1f);
		chosePet.enableColliders();
	}
	// ---------------------------------------------------------
	// ------------- VOEU DU PUIT -------------------
	public void showAdPuit(){
		// Opens the well panel with a watch option. Under isForKongregate, only the langue[363]
		// message and an OK button are shown, as in the DNA panel.
		if(!isForKongregate) {
			GameObject.Find("InfoLuckPuit").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[108];
			GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("LuckAnnuler").GetComponent<Text>().text = langue[99];
		} else {
			GameObject.Find("InfoLuckPuit").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[363];
			GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,0f);
			GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
		}
	}

	public void showAdPuitNow(){
		testInternet();
		if(isConnectedToInternet == true) {
			if (Advertisement.isReady())
			{
				ShowOptions options = new ShowOptions();
				options.resultCallback = result => {
					switch (result)
					{
					case ShowResult.Finished: 
						{
							// The wish is saved under VoeuPuitBonus so it stays granted in later
							// sessions. VoeuSur is shown at 0.005 scale, and LuckPuitButton is
							// hidden so the offer can't be opened again.
							voeuPuitBonus = 1;
							GameObject.Find("VoeuSur").transform.localScale = new Vector3(0.005f,0.005f,1);
							GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0,0,1);
							closeAdPuit();
							PlayerPrefs.SetInt("VoeuPuitBonus",1);
							break;
						}
					// Failure and skip keep the panel open with an OK button, showing langue[109]
					// or langue[95].
					case ShowResult.Failed: 
						{
							GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[109];
							GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
							GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
							GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
							break;
						}
					case ShowResult.Skipped: 
						{
							GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[95];
							GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
							GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
							GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
							break;
						}
					}
				};
				Advertisement.Show(null, options);
			} else if(AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID") == true) {
				// This is the AdColony fallback, marked currentAdShown = 4. OnVideoFinishedPuits
				// repeats the Finished branch above.
				currentAdShown = 4;
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID");
			} else if(Advertisement.isSupported == false) {
				GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[377];
				GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
				GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
				GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
			} else {
				GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[96];
				GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
				GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
				GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
			}
		} else {
			// Offline gets the same message as a failed video, langue[109].
			GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[109];
			GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
			GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
		}
	}

	/// <summary>
	/// Grants the wish exactly as the Finished branch does when the video was shown, and otherwise
	/// shows the langue[109] failure message.
	/// </summary>
	private void OnVideoFinishedPuits(bool ad_was_shown) {
		if (ad_was_shown == true) {
			voeuPuitBonus = 1;
			GameObject.Find("VoeuSur").transform.localScale = new Vector3(0.005f,0.005f,1);
			GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0,0,1);
			closeAdPuit();
			PlayerPrefs.SetInt("VoeuPuitBonus",1);
		} else {
			GameObject.Find("InfoDescriptionLuck").GetComponent<Text>().text = langue[109];
			GameObject.Find("VisionnerLuck").transform.localScale = new Vector3(0f,0f,1f);
			GameObject.Find("VisionnerLuck2").transform.localScale = new Vector3(1f,1f,1f);
			GameObject.Find("LuckAnnuler").GetComponent<Text>().text = "OK";
		}
	}

	public void closeAdPuit(){
		GameObject.Find("InfoLuckPuit").transform.localScale = new Vector3(0f,0f,1f);
	}
	// -----------------------------------------------
	// ------------- RATE US ---------------
	public void tryShowAskRate(){
		// Reachability is read directly instead of through testInternet, and either carrier data
		// or a local network counts as online.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			// Both answer buttons start disabled. activerButtonRate re-enables them 0.8 seconds
			// later through Invoke, which finds the method by its name, so renaming it stops the
			// buttons from coming back.
			GameObject.Find("NoterJeuButton").GetComponent<Button>().enabled = false;
			GameObject.Find("PasNoterJeuButton").GetComponent<Button>().enabled = false;
			GameObject.Find("CanvasUI8").transform.localScale = new Vector3(1,1,1);
			Invoke("activerButtonRate",0.8f);
		}
		else {
			// Offline, the prompt is put off: toRateLater is set to 1 in memory and in
			// PlayerPrefs.
			toRateLater = 1;
			PlayerPrefs.SetInt ("toRateLater",1);
		}
	}
	public void askRateNow(){
		testInternet();
		if(isConnectedToInternet == true ) {
			// Opens the store page and clears both deferral flags in memory and in PlayerPrefs,
			// then closes the prompt, plays a sound and calls createCarottes(100.0).
			Application.OpenURL("market://details?id=com.GarvaLor.TappyBunny");
			PlayerPrefs.SetInt ("hasBeenRated",1);
			PlayerPrefs.SetInt ("toRateLater",0);
			PlayerPrefs.SetInt ("toRateVeryLater",0);
			hasBeenRated = 1;
			toRateLater = 0;
			toRateVeryLater = 0;
			GameObject.Find("CanvasUI8").transform.localScale = new Vector3(0,0,1);
			playAudio("Magic");
			createCarottes(100.0);
		}
		else  {
			// Without a connection, accepting behaves like declining.
			doNotRateNow();
		}
	}
	/// <summary>
	/// Declining saves hasBeenRated as 0 and both deferral flags as 1. Of the in-memory fields,
	/// only toRateVeryLater is changed here.
	/// </summary>
	public void doNotRateNow(){
		GameObject.Find("CanvasUI8").transform.localScale = new Vector3(0,0,1);
		toRateVeryLater = 1;
		PlayerPrefs.SetInt ("hasBeenRated",0);
		PlayerPrefs.SetInt ("toRateLater",1);
		PlayerPrefs.SetInt ("toRateVeryLater",1);
	}
	/// <summary>
	/// Target of the Invoke in tryShowAskRate. It re-enables both rate buttons.
	/// </summary>
	public void activerButtonRate(){
		GameObject.Find("NoterJeuButton").GetComponent<Button>().enabled = true;
		GameObject.Find("PasNoterJeuButton").GetComponent<Button>().enabled = true;
	}
	// --------------------------------------
	// ------------- LIEUX DES DROPS ---------------
	public void showDescription(){
		// First hides all three drop descriptions. For currentScene 3 to 8, the title and
		// description come from the langue pair starting at 110 + 2 × (scene − 3), so scene 5 uses
		// langue[114] and langue[115]. Scenes 3 to 6 also show one drop icon, while 7 and 8 show
		// none. Any other scene keeps the labels' previous text, yet the canvas still opens.
		GameObject.Find("DescritpionCursedCoin").transform.localScale = new Vector3(0,0,0);
		GameObject.Find("DescritpionPompon").transform.localScale = new Vector3(0,0,0);
		GameObject.Find("DescritpionPatte").transform.localScale = new Vector3(0,0,0);

		if(currentScene == 3){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[110];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[111];
			GameObject.Find("DescritpionPompon").transform.localScale = new Vector3(1,1,1);
		}
		if(currentScene == 4){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[112];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[113];
			GameObject.Find("DescritpionCursedCoin").transform.localScale = new Vector3(1,1,1);
		}
		if(currentScene == 5){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[114];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[115];
			GameObject.Find("DescritpionPatte").transform.localScale = new Vector3(1,1,1);
		}
		if(currentScene == 6){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[116];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[117];
			GameObject.Find("DescritpionPatte").transform.localScale = new Vector3(1,1,1);
		}
		if(currentScene == 7){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[118];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[119];
		}
		if(currentScene == 8){
			GameObject.Find("TitreLieu").GetComponent<Text>().text = langue[120];
			GameObject.Find("DescriptionLieu").GetComponent<Text>().text = langue[121];
		}
		GameObject.Find("CanvasDescription").transform.localScale = new Vector3(1,1,1);
	}
	// ------------------------------------
}
