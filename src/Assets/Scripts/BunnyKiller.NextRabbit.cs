/*
 * Part of the BunnyKiller component that drives several game screens and the setup of each new
 * enemy. showInfoPuit and closeInfoPuit fill and toggle the wish panel, and the reset methods step
 * through a two-panel confirmation. showAdMoreArtifact and OnVideoFinishedMoreArtefact grant an
 * extra artifact draw after a rewarded video. checkCurrentValeurCarottes rebuilds the carrot value
 * from realValeurCarottes plus saved PlayerPrefs bonuses and, while power2isActive, refreshes the
 * Power 2 text through majTextEffectPower2. refreshLevel picks the next enemy, sizes its box by
 * level and derives currentMaxEnemyLife from realMaxEnemyLife, so the real value has to stay
 * unmodified between levels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public partial class BunnyKiller: MonoBehaviour {

	//Info Puit
	public void showInfoPuit(int voeux){
		// The chance is shown as a percentage; when voeuPuitBonus is 1 it is shown as 100 whatever
		// wishChance and bonusWishChance hold.
		float chance = wishChance + (float)bonusWishChance;

		if(voeuPuitBonus == 1){
			chance = 100;
		}

		// Each wish shows its gain and its penalty with the same factor k*(1+bonusPuitEffect/100),
		// where k is 2 for wishes 1, 3 and 6, 3 for wish 2 and 5 for wish 4.
		if(voeux == 1){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[68];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[69]+chance+"%";
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[70]+(2*(1+(bonusPuitEffect/100)))+langue[71]+(2*(1+(bonusPuitEffect/100)));
			// Scale zero hides the warning line; wish 5 is the only case that leaves it visible.
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);	
		}else if(voeux == 2){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[72];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[73]+chance+"%";
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[74]+(3*(1+(bonusPuitEffect/100)))+langue[75]+(3*(1+(bonusPuitEffect/100)));
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);
		}else if(voeux == 3){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[76];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[77]+chance+"%";
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[78]+(2*(1+(bonusPuitEffect/100)))+langue[79]+(2*(1+(bonusPuitEffect/100)));
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);
		}else if(voeux == 4){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = "Plus beau des Jardins";
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = "Chance de réussite : "+chance+"%";
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = "Si réussi :\nRendement du jardin X "+(5*(1+(bonusPuitEffect/100)))+"\n\n"+
				"Sinon :\nRendement du jardin / "+(5*(1+(bonusPuitEffect/100)));
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);
			
		}else if(voeux == 6){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[80];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[81]+chance+"%";
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[82]+(2*(1+(bonusPuitEffect/100)))+langue[83]+(2*(1+(bonusPuitEffect/100)));
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);		
			
		}else if(voeux == 5){
			// Wish 5 shows no chance percentage and no multiplier, only fixed texts plus the
			// warning line, which ends at 0.005 scale.
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[84];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[85];
			GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[86];
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0.005f,0.005f,1);
		}		else if(voeux == 7){
			GameObject.Find("TitreVoeux").GetComponent<Text>().text = langue[87];
			GameObject.Find("ChanceVoeux").GetComponent<Text>().text = langue[88];
			// Example: bonusNombrePompon 0, pomponEvery 20, bonusPomponEvery 0 gives
			// floor(1*3*(25/20)) = floor(3.75) = 3, and the malus is twice that, 6.
			double bonus = 1+(int)bonusNombrePompon;
			bonus = Math.Floor(bonus*3*(25/((float)pomponEvery-(int)bonusPomponEvery)));
			
			double malus = (bonus*2);
			// The isForKongregate text leaves out the malus and uses a different closing string.
			if(!isForKongregate){
				GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[89]+bonus+langue[90]+malus+langue[91];	
			}else{
				GameObject.Find("DescriptionVoeux").GetComponent<Text>().text = langue[89]+bonus+langue[388];
			}
			GameObject.Find("PrecautionVoeux").transform.localScale = new Vector3(0,0,1);
		}
		// The panel is shown for any value of voeux; an id with no branch leaves whatever texts
		// the panel held before.
		GameObject.Find("InfoPuit").transform.localScale = new Vector3(1,1,1);

		playAudio("Click");
	}

	public void closeInfoPuit(){
		// Hiding is done by zero scale, not deactivation, so GameObject.Find, which only returns
		// active objects, can still reach these panels later.
		GameObject.Find("InfoPuit").transform.localScale = new Vector3(0,0,0);
		playAudio("Click");
	}




	//Power 4 Lvl
	public void checkPower4Level(){
		GameObject obj = GameObject.Find("PowerButton4");
		// The unlock level is power4Effect plus its artifact percentage, floored; for example 50
		// with 20 gives 50 + 10 = 60.
		int tmp = (int)power4Effect+(int)Math.Floor(power4Effect*(power4EffectArtifact/100d));
		// While the level is at or below that threshold an unlocked power is shown as locked with
		// the threshold level and cannot be pressed.
		if(currentLevel <= tmp && power4isUnlock){
			Text[] texts = obj.GetComponentsInChildren<Text>();
			foreach(Text t in texts){
				// Only the first child Text tagged UnlockAtLevel is changed, hence the break.
				if(t.tag == "UnlockAtLevel"){
					t.enabled = true;
					t.text = "lvl "+tmp;
					break;
				}
			}
			obj.GetComponent<Button>().interactable = false;
			power4isUsable = false;
		}else{
			Text[] texts = obj.GetComponentsInChildren<Text>();
			foreach(Text t in texts){
				if(t.tag == "UnlockAtLevel"){
					t.enabled = false;
					break;
				}
			}
			power4isUsable = true;
		}

		// The button is re-enabled only when all three flags hold; otherwise this method leaves
		// interactable as it was.
		if((power4isAvailable && power4isUnlock && power4isUsable)){
			obj.GetComponent<Button>().interactable = true;
		}

	}

	//Change Valeur Carottes
	public void checkCurrentValeurCarottes(bool isAffectedByMaladie){
		// Three optional bonuses are stored as strings in PlayerPrefs; an empty string means the
		// bonus is not set and it adds nothing.
		double extraValue = 0;

		//Si active, ajout de l'effet de la Grande carotte au total
		if(PlayerPrefs.GetString("101Effect")!= string.Empty){
			extraValue += double.Parse(PlayerPrefs.GetString("101Effect"));
		}
		//Valeur des carottes achetée dans la boutique
		if(PlayerPrefs.GetString("3Effect")!= string.Empty){
			extraValue += double.Parse(PlayerPrefs.GetString("3Effect"));
		}

		//Réussite du Puit, Carotte temporairement plus importante
		if(PlayerPrefs.GetString("ValeurFromPuit")!= string.Empty){
			extraValue += double.Parse(PlayerPrefs.GetString("ValeurFromPuit"));
		}
		
		currentValeurCarottes = realValeurCarottes + extraValue;

		// The disease penalty removes the floored percentage share, and only when the caller asks
		// for it.
		if(isAffectedByMaladie && pourcentMaladie > 0){
			currentValeurCarottes = (currentValeurCarottes - Math.Floor(currentValeurCarottes*(pourcentMaladie/100)));
		}
		// Truncates to two decimals, for example 12.347 becomes floor(1234.7)/100 = 12.34.
		currentValeurCarottes = Math.Floor(currentValeurCarottes*100)/100;
		// A value of zero or less is raised to 1, so a carrot is never worth nothing.
		if(currentValeurCarottes<=0){
			currentValeurCarottes = 1;
		}

		// The Power 2 text is computed from currentValeurCarottes, so it is refreshed after the
		// value changes.
		if(power2isActive){
			majTextEffectPower2();
		}
	}

	//RESET
	public void showReset(){
		// The reset is confirmed in two steps: showReset opens the first panel, continueReset
		// swaps to the second, closeReset hides both.
		closeMenu();
		GameObject.Find("ResetingGame").transform.localScale = new Vector3(1,1,1);
		GameObject.Find("ResetingGame2").transform.localScale = new Vector3(0,0,0);
	}

	public void closeReset(){
		GameObject.Find("ResetingGame").transform.localScale = new Vector3(0,0,0);
		GameObject.Find("ResetingGame2").transform.localScale = new Vector3(0,0,0);
	}

	public void continueReset(){
		GameObject.Find("ResetingGame2").transform.localScale = new Vector3(1,1,1);
		GameObject.Find("ResetingGame").transform.localScale = new Vector3(0,0,0);
	}

	//PROCHAIN NIVEAU
	public void refreshLevel(){		
		// Special enemies change currentMaxEnemyLife, so each level starts again from the
		// unmodified realMaxEnemyLife.
		if(realMaxEnemyLife != currentMaxEnemyLife){
			currentMaxEnemyLife = realMaxEnemyLife;
		}
		
		//Save Real Max Enemy Life en cas de reset mais pas en cas de offline
		if(!isAuto){
			// The "R" round-trip format keeps the double exact when it is read back as a string.
			PlayerPrefs.SetString("RealMaxEnemyLife", realMaxEnemyLife.ToString("R"));
		}
		
		int nombre = currentLevel;
		float maxSizeLevel = 500;
		
		float scaleMin = 0.30f;
		float scaleMax = 1.5f;
		// Size and height grow linearly with the level up to level 500; at level 250 the ratio is
		// 0.5, giving scale 0.30 + 1.2*0.5 = 0.9 and y 0.422 + 1.798*0.5 = 1.321.
		float scale = scaleMin + (scaleMax-scaleMin)*Mathf.Min(1f, nombre/maxSizeLevel);
		
		float yMin = 0.422f;
		float yMax = 2.22f;
		float y = yMin + (yMax-yMin)*Mathf.Min(1f, nombre/maxSizeLevel);
		
		//Cas du BOSS
		if(currentLevel%bossEvery == 0){
			// Every bossEvery-th level is a boss, and no random special rabbit is rolled on that
			// level.
			GameObject.Find("BossText").GetComponent<Animator>().SetTrigger("Show");

			//Nouvelle Image d'ennemi

			if(pourcentMaladie == 0){
				//Img lapin normal
				GameObject.Find("LapinBox").transform.localScale = new Vector3(scale,scale,1);
				GameObject.Find("LapinBox").transform.localPosition = new Vector3(0.0f,y,0);
				
				GameObject.Find("LapinBox4").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0,0,0);

				// The normal life is kept in realMaxEnemyLife before the boss gets 3.5 times as
				// much.
				currentEnemy = GameObject.Find("Lapin");
				realMaxEnemyLife = currentMaxEnemyLife;
				currentMaxEnemyLife = currentMaxEnemyLife*3.5f;

				//Img Boss
				GameObject.Find("LapinBox").transform.localScale = new Vector3(scale*2,scale*2,1);
				// The boss box is twice the level scale and its height ratio is not clamped; at
				// scale 0.9 the ratio is 1.8/1.5 = 1.2, giving y = 0.422 + 1.798*1.2 ≈ 2.58.
				y = (scale*2)/scaleMax;
				y = yMin + (yMax-yMin)*y;
				GameObject.Find("LapinBox").transform.localPosition = new Vector3(0.0f,y,0);
			}else{
				//Img Malade
				GameObject.Find("LapinBox4").transform.localScale = new Vector3(scale,scale,1);
				GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0.0f,y,0);

				GameObject.Find("LapinBox").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("LapinBox").transform.localPosition = new Vector3(0,0,0);

				currentEnemy = GameObject.Find("LapinMalade");
				realMaxEnemyLife = currentMaxEnemyLife;
				// A diseased boss has 3.5 times the life less the disease share; 1000 life at 20
				// percent gives 3500 - 700 = 2800.
				currentMaxEnemyLife = Math.Floor(currentMaxEnemyLife*3.5f-(currentMaxEnemyLife*3.5f*pourcentMaladie/100));

				//Img Boss
				
				GameObject.Find("LapinBox4").transform.localScale = new Vector3(scale*2,scale*2,1);
				y = (scale*2)/scaleMax;
				y = yMin + (yMax-yMin)*y;
				GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0.0f,y,0);
			}

			// The gourmet and cursed boxes are hidden so that only the boss box shows.
			GameObject.Find("LapinBox2").transform.localScale = new Vector3(0,0,1);
			GameObject.Find("LapinBox2").transform.localPosition = new Vector3(0,0,0);

			GameObject.Find("LapinBox3").transform.localScale = new Vector3(0,0,1);
			GameObject.Find("LapinBox3").transform.localPosition = new Vector3(0,0,0);
	
			// The Appear animation is triggered on whichever rabbit object was picked above.
			currentEnemy.GetComponent<Animator>().SetTrigger("Appear");
		}else{
			//Chance d'etre un lapin spécial
			float tmp = Mathf.Floor(UnityEngine.Random.Range(0,10001));
			tmp = tmp/100;

			// The gourmet chance is a percentage raised by its own bonus percentage; 5 with a
			// bonus of 20 gives 6, so about 6 percent of rolls pass.
			if((chanceLapinGourmet+(chanceLapinGourmet*bonusChanceLapinGourmet/100)) > tmp){
				isGourmet = true;

				// A gourmet rabbit keeps the normal life and gets a box 1.3 times larger.
				currentEnemy = GameObject.Find("Lapin2");
				currentEnemy.GetComponent<Animator>().SetTrigger("Appear");
				
				GameObject.Find("LapinBox").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("LapinBox").transform.localPosition = new Vector3(0,0,0);

				GameObject.Find("LapinBox2").transform.localScale = new Vector3(scale,scale,1);
				GameObject.Find("LapinBox2").transform.localPosition = new Vector3(0.0f,y,0);

				GameObject.Find("LapinBox3").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("LapinBox3").transform.localPosition = new Vector3(0,0,0);

				GameObject.Find("LapinBox4").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0,0,0);

				//Img Gourmet
				GameObject.Find("LapinBox2").transform.localScale = new Vector3(scale*1.3f,scale*1.3f,1);
				y = (scale*1.3f)/scaleMax;
				y = yMin + (yMax-yMin)*y;
				GameObject.Find("LapinBox2").transform.localPosition = new Vector3(0.0f,y,0);
			}else{
				realMaxEnemyLife = currentMaxEnemyLife;
				isGourmet = false;
				// The cursed check uses a new roll, so it is only reached when the gourmet roll
				// failed.
				tmp = Mathf.Floor(UnityEngine.Random.Range(0,10001));
				tmp = tmp/100;
			
				if((chanceLapinCursed+(chanceLapinCursed*bonusChanceLapinMaudit/100)) > tmp){
					//Maudit
					isMaudit = true;
					currentEnemy = GameObject.Find("Lapin3");
					currentEnemy.GetComponent<Animator>().SetTrigger("Appear");

					realMaxEnemyLife = currentMaxEnemyLife;
					// A cursed rabbit has a tenth of the life, floored and at least 1; life 5
					// gives floor(0.5) = 0, raised to 1.
					currentMaxEnemyLife = Math.Floor(currentMaxEnemyLife/10);
					if(currentMaxEnemyLife<1){
						currentMaxEnemyLife = 1;
					}
					GameObject.Find("LapinBox3").transform.localScale = new Vector3(scale,scale,1);
					GameObject.Find("LapinBox3").transform.localPosition = new Vector3(0.0f,y,0);

					GameObject.Find("LapinBox4").transform.localScale = new Vector3(0,0,1);
					GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0,0,0);

					GameObject.Find("LapinBox2").transform.localScale = new Vector3(0,0,1);
					GameObject.Find("LapinBox2").transform.localPosition = new Vector3(0,0,0);
					
					GameObject.Find("LapinBox").transform.localScale = new Vector3(0,0,1);
					GameObject.Find("LapinBox").transform.localPosition = new Vector3(0,0,0);
				}else{
					//Normal
					isMaudit = false;
					
					// With any disease the ordinary rabbit is replaced by the sick one and loses
					// the disease share of its life.
					if(pourcentMaladie > 0){

						GameObject.Find("LapinBox4").transform.localScale = new Vector3(scale,scale,1);
						GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0.0f,y,0);

						GameObject.Find("LapinBox").transform.localScale = new Vector3(0,0,1);
						GameObject.Find("LapinBox").transform.localPosition = new Vector3(0,0,0);


						// For example 1000 life at 20 percent gives 1000 - 200 = 800.
						currentMaxEnemyLife = Math.Floor(currentMaxEnemyLife-(currentMaxEnemyLife*pourcentMaladie/100));
						currentEnemy = GameObject.Find("LapinMalade");
						currentEnemy.GetComponent<Animator>().SetTrigger("Appear");

					}else{
						GameObject.Find("LapinBox").transform.localScale = new Vector3(scale,scale,1);
						GameObject.Find("LapinBox").transform.localPosition = new Vector3(0.0f,y,0);

						GameObject.Find("LapinBox4").transform.localScale = new Vector3(0,0,1);
						GameObject.Find("LapinBox4").transform.localPosition = new Vector3(0,0,0);

						currentEnemy = GameObject.Find("Lapin");
						currentEnemy.GetComponent<Animator>().SetTrigger("Appear");
					}

					GameObject.Find("LapinBox2").transform.localScale = new Vector3(0,0,1);
					GameObject.Find("LapinBox2").transform.localPosition = new Vector3(0,0,0);

					GameObject.Find("LapinBox3").transform.localScale = new Vector3(0,0,1);
					GameObject.Find("LapinBox3").transform.localPosition = new Vector3(0,0,0);
				}
			}
		}
		if(bonusLapinLife > 0){
			// The life bonus applies last, to every kind of enemy, and never goes below 1; 800
			// with 25 gives 600.
			currentMaxEnemyLife = Math.Max(1, Math.Floor(currentMaxEnemyLife-(currentMaxEnemyLife*bonusLapinLife/100)));
		}

		// The HP bar and regen timer are reset to full for the new enemy.
		enemyHPBar.transform.localScale = new Vector3(1,1,1);

		isEnemyDamaged = false;
		GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(1,1,1);
		enemyHP.text = convertDouble(currentMaxEnemyLife, 1)+langue[92];
		// Current life is set only after every reduction above, so the enemy starts at its final
		// maximum.
		currentEnemyLife = currentMaxEnemyLife;
		currentEnemyTimeAlive = 0;
	}

	//Affichage info effet Power 2
	private void majTextEffectPower2(){

		double valeur = currentValeurCarottes;
		// Carrots per rabbit include the floored bonus percentage; 10 with 50 gives 15.
		double carottesParLapin = currentEnemyCarottes + Math.Floor(currentEnemyCarottes*bonusCarottesParLapin/100);
		
		// A boss triples the carrots and raises the carrot value by bonusCarottesBoss percent.
		if(currentLevel%bossEvery == 0){
			carottesParLapin = carottesParLapin*3f;
			valeur = valeur + (valeur)*(bonusCarottesBoss/100);
		}
		
		if(isGourmet){
			carottesParLapin = carottesParLapin*3f;
			valeur = valeur + (valeur)*(bonusCarottesLapinGourmet/100);
		}else if(isMaudit){
			// A cursed rabbit gives no carrots, so the total becomes 0 and is then shown as 1.
			carottesParLapin = 0;
		}
		
		// Example: value 2 with bonusValeurCarottes 50 gives 3, times 10 carrots, times
		// power2Effect 20 with no artifact bonus, divided by 100, gives 6.
		double total = (valeur+Math.Floor(valeur*bonusValeurCarottes/100))*carottesParLapin*(power2Effect+Math.Floor(power2Effect*(power2EffectArtifact/100)))/100;
		
		if(pourcentMaladie > 0){
			total = (total - Math.Floor(total*(pourcentMaladie/100)));
		}
		
		// The total is never shown or stored below 1.
		if(total < 1){
			total = 1;
		}

		
		// The value is kept in valeurCarottesPower2 as well as displayed.
		valeurCarottesPower2 = total;
		GameObject.Find("Power2EffectText").GetComponent<Text>().text = "+"+convertDouble(total, 10)+langue[93];
	}

	/// <summary>
	/// The artifact sale methods only forward to artifactDescription.
	/// </summary>
	public void showVenteArtefact(){
		artifactDescription.showVenteArtefact();
	}
	public void vendreArtefact(){
		artifactDescription.vendreArtefact();
	}
	
	public void showAdsVente(){
		artifactDescription.showAdsVente();
	}
	
	public void showAdMoreArtifact(){
		
		// isConnectedToInternet is read right after testInternet runs.
		testInternet();
		if(isConnectedToInternet && !isForKongregate){
			//Unity Ads
			if (Advertisement.isReady ()) {//Autre pub prete
				ShowOptions options = new ShowOptions();
				// The callback runs when the video ends and handles each of the three results.
				options.resultCallback = delegate(ShowResult result) {
					switch (result) {
					case ShowResult.Finished:
						// The extra draw counter is saved as an int, so it survives a restart.
						bonusArtifactExposedPub++;
						PlayerPrefs.SetInt("bonusArtifactExposedPub",(int)bonusArtifactExposedPub);
						
						tirageArtifacts();
						annulerAdMoreArtifact();
						// The eye button is hidden once exposed artifacts, including bonuses,
						// reach 11.
						if(nbrArtifactsExposed+bonusArtifactExposed+(bonusArtifactExposedPub) >= 11 || isForKongregate){
							GameObject.Find("EyeHunter").transform.localScale = new Vector3(0,0,0);
						}else{
							GameObject.Find("EyeHunter").transform.localScale = new Vector3(0.02f,0.02f,1);
						}
						// It is also hidden once exposed plus bought artifacts reach maxArtifacts,
						// even if the first check showed it.
						if(nbrArtifactsExposed+bonusArtifactExposed+(bonusArtifactExposedPub)+nbrArtifactsBought >= maxArtifacts || isForKongregate){
							GameObject.Find("EyeHunter").transform.localScale = new Vector3(0,0,0);	
						}
						break;
					// Failed and skipped videos give no reward; the prompt shows a message, keeps
					// only an OK button and hides the watch button.
					case ShowResult.Failed:
						GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[94];
						GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
						GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
						break;
					case ShowResult.Skipped:
						GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[95];
						GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
						GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
						break;
					}};
				Advertisement.Show(null, options); 
				//Adcolony
			}else if(!isForKongregate){
				// When no Unity Ads video is ready, the other ad network is tried.
				if (AdColony.IsVideoAvailable ("ADCOLONY_ZONE_ID")) {//Autre pub prete
					currentAdShown = 1;
					AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID");	
						//Pas de pub Dispo
				}else if (!Advertisement.isSupported){

				// This branch covers a platform where Unity Ads is not supported, and shows its
				// own message.
				GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0,0,1);

				GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[377];
						GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
						GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
				}else{
						//Probleme de Pub Seulement
						GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0,0,1);

						// Ads are supported but none is ready.
						GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[96];
						GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
						GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
				}	
			}else{
				
				GameObject.Find("InfoCoverInventaireVente").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[363];
				GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
				GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
			}
		}else{
			//Pas d'internet
			GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[97];
			GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
			GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,1);
		}
	}


	/// <summary>
	/// Grants the same reward as the Finished case in showAdMoreArtifact: one more saved bonus, a
	/// new draw, a closed prompt and the same two hiding checks.
	/// </summary>
	private void OnVideoFinishedMoreArtefact() {
		bonusArtifactExposedPub++;
		PlayerPrefs.SetInt("bonusArtifactExposedPub",(int)bonusArtifactExposedPub);

		tirageArtifacts();
		annulerAdMoreArtifact();
		if(nbrArtifactsExposed+bonusArtifactExposed+(bonusArtifactExposedPub) >= 11 || isForKongregate){
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0,0,0);
		}else{
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0.02f,0.02f,1);
		}
		if(nbrArtifactsExposed+bonusArtifactExposed+(bonusArtifactExposedPub)+nbrArtifactsBought >= maxArtifacts || isForKongregate){
			GameObject.Find("EyeHunter").transform.localScale = new Vector3(0,0,0);	
		}
	}

	public void showAdsMoreAsk(){
		// Outside Kongregate the prompt offers to watch a video; with isForKongregate it only
		// shows a message and hides the watch button.
		if(!isForKongregate){
			GameObject.Find("InfoEyeHunter").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[98];
			GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = langue[99];
			GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(1,1,1);
		}else{
			GameObject.Find("InfoEyeHunter").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("InfoDescriptionHunterEye").GetComponent<Text>().text = langue[363];
			GameObject.Find("InfoEyeAnnuler").GetComponent<Text>().text = "OK";
			GameObject.Find("VisionnerArtefact").transform.localScale = new Vector3(0,0,0);
		}
	}

	public void annulerAdMoreArtifact(){
		// Hides only the prompt; the eye button is handled by the reward code.
		GameObject.Find("InfoEyeHunter").transform.localScale = new Vector3(0,0,1);
	}
	
	
	/// <summary>
	/// Forwards the final sale to artifactDescription.
	/// </summary>
	public void vendreDefinitivement(){
		artifactDescription.vendreDefinitivement();
	}
}
