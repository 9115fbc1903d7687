/*
 * Handles the garden disease banner, checks network reachability, sets up the two ad networks and
 * applies the rewards for watched videos. testInternet refreshes isConnectedToInternet and
 * configures the ad networks when online, so showAdJardin calls it before trying to play anything.
 * Unity Ads results are handled in a per-call callback, while every AdColony video ends in
 * OnVideoFinishedAdColony, which decides which reward to grant from the shared currentAdShown
 * value set just before the video starts. The harvest prompt (showAdAskRecolte) and the ad attempt
 * (showAdJardin) share the InfoSuperRecolte panel, and closeAdJardin hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using System.Linq.Expressions;

public partial class BunnyKiller : MonoBehaviour
{

	/// <summary>
	/// Scaling to zero hides the canvas without deactivating it, so GameObject.Find can still reach
	/// it later.
	/// </summary>
	public void hideDescription()
	{
		GameObject.Find("CanvasDescription").transform.localScale = new Vector3(0, 0, 0);
	}


	public void showMaladieJardin()
	{
		GameObject.Find("JardinMaladie").GetComponent<Animator>().SetTrigger("Show");
		// The trigger is cleared after three seconds so a stale "Show" cannot replay the animation
		// the next time the Animator reaches a state that listens for it.
		Invoke("resetTriggerMaladie", 3);
	}

	private void resetTriggerMaladie()
	{
		GameObject.Find("JardinMaladie").GetComponent<Animator>().ResetTrigger("Show");
	}




	public void testInternet()
	{
		// Only carrier data or local network counts as connected, and every other reachability
		// value, including NotReachable, clears the flag.
		switch (Application.internetReachability)
		{
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				isConnectedToInternet = true;
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				isConnectedToInternet = true;
				break;
			default:
				isConnectedToInternet = false;
				break;
		}



		if (isConnectedToInternet && !unityAdsConfigured)
		{
			if (Advertisement.isSupported)
			{
				Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			}
			else
			{
				Debug.Log("Platform not supported");
			}

		}

		// AdColony is configured only while online, and the flag set below keeps this block from
		// running on later checks.
		if (isConnectedToInternet && !adColonyConfigured)
		{
			// The callback is attached before Configure so that every AdColony video, whatever
			// screen started it, reports back to the dispatcher below.
			AdColony.OnVideoFinished = this.OnVideoFinishedAdColony;
			AdColony.Configure("1.0", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });
			adColonyConfigured = true;
		}
	}
	/// <summary>
	/// Grants the reward matching currentAdShown, so callers must set that value before showing the
	/// video. Only case 5 forwards ad_was_shown; the other cases grant their reward as soon as the
	/// video finishes.
	/// </summary>
	public void OnVideoFinishedAdColony(bool ad_was_shown)
	{
		if (currentAdShown == 1)
		{
			bonusArtifactExposedPub++;
			PlayerPrefs.SetInt("bonusArtifactExposedPub", (int)bonusArtifactExposedPub);
			tirageArtifacts();
			annulerAdMoreArtifact();
			// The eye button is hidden once 11 or more artifacts are exposed from the three
			// exposure sources, and the next check can hide it again when the total, including
			// bought artifacts, reaches maxArtifacts.
			if ((nbrArtifactsExposed + bonusArtifactExposed + bonusArtifactExposedPub >= 11))
			{
				GameObject.Find("EyeHunter").transform.localScale = new Vector3(0, 0, 0);
			}
			else
			{
				GameObject.Find("EyeHunter").transform.localScale = new Vector3(0.02f, 0.02f, 1);
			}

			if (nbrArtifactsExposed + bonusArtifactExposed + bonusArtifactExposedPub + nbrArtifactsBought >= maxArtifacts)
			{
				GameObject.Find("EyeHunter").transform.localScale = new Vector3(0, 0, 0);
			}
		}
		else if (currentAdShown == 2)
		{
			// Bonuses 1 and 3 add to the paw reward, 2 and 4 add to the damage reward, and 5 only
			// sets its flag.
			if (currentSelectedBonus == 1)
			{
				bonus1Active = true;
				patteRebornBonusCurrent += bonus1Effect;
			}
			else if (currentSelectedBonus == 2)
			{
				bonus2Active = true;
				degatRebornBonusCurrent += bonus2Effect;
			}
			else if (currentSelectedBonus == 3)
			{
				bonus3Active = true;
				patteRebornBonusCurrent += bonus3Effect;
			}
			else if (currentSelectedBonus == 4)
			{
				bonus4Active = true;
				degatRebornBonusCurrent += bonus4Effect;
			}
			else if (currentSelectedBonus == 5)
			{
				bonus5Active = true;
			}

			GameObject.Find("RebornDamageWon").GetComponent<Text>().text = "+" + convertDouble(degatRebornBonusCurrent, 10) + langue[67];
			GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin + patteRebornBonusCurrent, 10);
			GameObject.Find("Bonus" + currentSelectedBonus).GetComponent<Button>().enabled = false;
			GameObject.Find("Bonus" + currentSelectedBonus).GetComponent<Image>().color = new Color(0, 1, 0);
			// This unlocks the bonuses one after another: after bonus 3 is watched, Bonus3 is
			// disabled and turned green and Bonus4 becomes clickable, while after bonus 5 nothing
			// more opens.
			int nextBonus = currentSelectedBonus + 1;
			if (nextBonus <= 5)
			{
				GameObject.Find("Bonus" + nextBonus).GetComponent<Button>().interactable = true;
			}




		}
		else if (currentAdShown == 3)
		{
			chosePet.idOeufBroken = chosePet.currentPetChangeDNA;
			chosePet.showModifPet();
			closeAdChangePet();
			chosePet.hideAllStats();
			GameObject.Find("CanvasInputPet").GetComponent<Animator>().SetTrigger("Show");
			GameObject.Find("OeufEclo").GetComponent<Animator>().SetTrigger("Show");
		}
		else if (currentAdShown == 4)
		{
			// The wish bonus is also saved to PlayerPrefs, so it survives a restart.
			voeuPuitBonus = 1;
			GameObject.Find("VoeuSur").transform.localScale = new Vector3(0.005f, 0.005f, 1);
			GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0, 0, 1);
			closeAdPuit();
			PlayerPrefs.SetInt("VoeuPuitBonus", 1);


		}
		else if (currentAdShown == 5)
		{
			artifactDescription.OnVideoFinished(ad_was_shown);
		}
		else if (currentAdShown == 6)
		{
			jardin.superRecolte();
			closeAdJardin();
		}
	}


	public bool IsItForKongregate()
	{
		return isForKongregate;
	}



	/// <summary>
	/// Opens the harvest prompt. The offered amount is 2.5 times the garden capacity, so a capacity
	/// of 40 offers 100. In the Kongregate build the watch button is hidden, the amount is 0 and
	/// the cancel label becomes "OK".
	/// </summary>
	public void showAdAskRecolte()
	{

		if (!isForKongregate)
		{
			isAskingJardin = true;
			superRecolteActuelle = jardin.capacity * 2.5;
			GameObject.Find("InfoSuperRecolte").transform.localScale = new Vector3(1, 1, 1);

			GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[122] + convertDouble(superRecolteActuelle, 10) + langue[123];
			GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(1, 1, 1);
			GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
			GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = langue[99];
		}
		else
		{
			isAskingJardin = true;
			superRecolteActuelle = 0;
			GameObject.Find("InfoSuperRecolte").transform.localScale = new Vector3(1, 1, 1);
			GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[363];
			GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 0);
			GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
			GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
		}




	}


	/// <summary>
	/// Unity Ads is tried first and AdColony is only the fallback. Every failure leaves a message
	/// and a single "OK" button on the same panel instead of closing it.
	/// </summary>
	public void showAdJardin()
	{
		isAskingJardin = false;
		// Reachability is checked again here because the connection may have dropped since the
		// prompt opened.
		this.testInternet();
		if (isConnectedToInternet)
		{
			if (Advertisement.isReady())
			{
				var options = new ShowOptions();
				options.resultCallback = result =>
				{
					switch (result)
					{
						case ShowResult.Finished:
							jardin.superRecolte();
							closeAdJardin();
							break;
						case ShowResult.Failed:
							GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[124];
							GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 1);
							GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
							GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
							break;
						case ShowResult.Skipped:
							GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[95];
							GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 1);
							GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
							GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
							break;
					}
				};
				Advertisement.Show(null, options);
			}
			else
			{
				if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
				{
					// Setting currentAdShown to 6 routes the AdColony callback to the super
					// harvest and panel close, matching the Unity Ads Finished branch.
					currentAdShown = 6;
					AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
				}
				else
				{
					if (!Advertisement.isSupported)
					{
						GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[377];
						GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 1);
						GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
						GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
					}
					else
					{
						GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[96];
						GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 1);
						GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
						GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
					}

				}
			}

		}
		else
		{
			GameObject.Find("InfoDescriptionRecolte").GetComponent<Text>().text = langue[124];
			GameObject.Find("VisionnerRecolte").transform.localScale = new Vector3(0, 0, 1);
			GameObject.Find("VisionnerRecolte2").transform.localScale = new Vector3(1, 1, 1);
			GameObject.Find("RecolteAnnuler").GetComponent<Text>().text = "OK";
		}

	}

	public void closeAdJardin()
	{
		GameObject.Find("InfoSuperRecolte").transform.localScale = new Vector3(0, 0, 1);
	}

	public void jardinClick()
	{
		jardin.accelerate(2);
	}



}
