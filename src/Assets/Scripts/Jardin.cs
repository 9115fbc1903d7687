/*
 * Runs a timed carrot garden: the number planted sets how long each production cycle lasts and how
 * much storage the garden has. Update measures the current cycle against Time.time and adds a
 * harvest to capacity when the cycle ends, and recolter or superRecolte hands the stored carrots
 * to the BunnyKiller instance. updateStatsJardin recomputes cycle length and per-cycle yield and
 * redraws the garden UI, and many of the state-changing methods call it after they finish. State
 * is shared through public fields, PlayerPrefs string keys written with the "R" format and read
 * back with double.Parse, and UI objects looked up by name. rattraper and accelerate jump time
 * forward, and pressPlanter with up turns a three-digit-plus-suffix picker into a planting amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jardin : MonoBehaviour {

	//SERIALIZE FIELDS
	[SerializeField]
	private BunnyKiller main;

	//PUBLIC FIELDS
	public double planted;
	/// <summary>
	/// Carrots stored and ready to harvest. Update, rattraper and updateStatsJardin keep it between
	/// 0 and maxCapacity.
	/// </summary>
	public double capacity;
	/// <summary>
	/// Recomputed as trueMaxCapacity plus floor(trueMaxCapacity * bonusCapaciteJardin / 100). For
	/// example, 1000 with a bonus of 15 gives 1150.
	/// </summary>
	public double maxCapacity;
	/// <summary>
	/// Base storage before the capacity bonus. planter raises it by one yield-scaled unit per
	/// planted carrot, and the two bonus methods scale it by a factor.
	/// </summary>
	public double trueMaxCapacity;
	public double rendement;
	/// <summary>
	/// Seconds per production cycle: maxTimeToFill / (jardinMultiplicator * (1 +
	/// bonusRendementJardin / 100)) / planted, clamped to at least 1.
	/// </summary>
	public float timeToFill;
	/// <summary>
	/// Length of the whole-garden countdown and the numerator of the cycle-length formula.
	/// </summary>
	public float maxTimeToFill;
	public float lastTimeRecolte;
	public float realMaxTimeToFill;
	public double bonusPompon;
	public double bonusPuit;
	public double realJardinMultiplicator;
	public double jardinMultiplicator;
	/// <summary>
	/// Time.time at which the current cycle started, so that timeLeft = timeToFill - (Time.time -
	/// lastTime). planter and rattraper move it backwards to represent time that has already
	/// elapsed.
	/// </summary>
	public float lastTime;
	/// <summary>
	/// Whole seconds left in the cycle, or tenths of a second once under one second. It is
	/// persisted as "TimeLeftJardin".
	/// </summary>
	public double timeLeft;
	private float oldTimeLeft;
	/// <summary>
	/// Carrots added per cycle. It is floored to two decimals and reduced by the disease malus, and
	/// capacity grows by its floor.
	/// </summary>
	public double carotsWon;
	

	//PRIVATE FIELDS
	private bool repeating;
	/// <summary>
	/// When true, planter neither caps the amount at the player's carrots nor deducts them.
	/// </summary>
	private bool aPlanter;
	/// <summary>
	/// Cached in Start and jardinReset. Update and updateStatsJardin dereference mask, cdText and
	/// capacityText, so one of those two must run first.
	/// </summary>
	private Image mask;
	private Text cdText;
	private Text capacityText;

	// Use this for initialization
	public void Start () {
		// The main game object is found by name. Everything below reads its bonuses, language
		// strings and helpers.
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		realMaxTimeToFill = 86400;
		maxTimeToFill = realMaxTimeToFill;//24H
		// A non-zero value set before Start is kept; only zero falls back to
		// realJardinMultiplicator.
		if (jardinMultiplicator == 0) {
			jardinMultiplicator = realJardinMultiplicator;
		}
		// The base yield is one carrot plus both bonuses. It is floored to two decimals (1.237
		// becomes 1.23) before checkCarotsWon applies the malus.
		carotsWon = (1+bonusPompon+bonusPuit);
		carotsWon = System.Math.Floor(carotsWon*100)/100;
		checkCarotsWon();
		timeToFill = maxTimeToFill;
		mask = GameObject.Find ("JardinCDMask").GetComponent<Image>();
		cdText = GameObject.Find ("JardinCDLeft").GetComponent<Text>();
		capacityText = GameObject.Find ("Capacity").GetComponent<Text>();
		// Start is public, so this flag stops a second call from scheduling a second everySecond
		// loop.
		if (repeating == false) {
			InvokeRepeating ("everySecond", 1, 1);
			repeating = true;
		}
		// Must come after the three UI lookups above, because updateStatsJardin writes to them.
		updateStatsJardin ();
	}

	//Functions

	/// <summary>
	/// This is a method that the computer calls every second, it refreshes the stats.
	/// </summary>
	void everySecond()
	{
		// Runs only while something is planted. It reads the stored countdown (a full
		// maxTimeToFill when the key is empty, as after jardinReset), subtracts one, clamps it to
		// maxTimeToFill and writes it back floored. The countdown therefore lives in PlayerPrefs,
		// not in a field. Example: "3600" becomes "3599".
		if (planted > 0) {
			//Update local storage
			double tempLeft = maxTimeToFill;
			if (PlayerPrefs.GetString ("TempsRestantRecolte") != string.Empty) {
				tempLeft = double.Parse(PlayerPrefs.GetString ("TempsRestantRecolte"));
			}
			tempLeft--;
			if (tempLeft > maxTimeToFill) {
				tempLeft = maxTimeToFill;
			}
			PlayerPrefs.SetString("TempsRestantRecolte", System.Math.Floor(tempLeft).ToString("R"));
			// The countdown label is shown only while storage is not full; updateStatsJardin shows
			// "Max!" otherwise.
			if (capacity < maxCapacity) {
				GameObject.Find ("TextCurrentCapacity3").GetComponent<Text>().text = "Max :\n"+main.convertToTime (tempLeft);
			}
		}
	}

	/// <summary>
	/// This is a method that is refreshed once very frame.
	/// </summary>
	void Update()
	{
		// Scene 7 drives the garden UI. The else branch runs the same production logic without
		// touching the mask or cdText.
		if (main.currentScene == 7) {
			// The mask drains from 1 to 0 over a cycle. With timeToFill 100 and 25 s elapsed,
			// fillAmount is 0.75.
			mask.fillAmount = 1-((Time.time - lastTime) / timeToFill);
			if (planted > 0) {
			//Update text, refresh jardin if time to refill one carot.
				if (Mathf.Floor (timeToFill - Time.time + lastTime) != timeLeft || timeLeft < 1) {
					timeLeft = System.Math.Floor(timeToFill - Time.time + lastTime);
					updateStatsJardin ();
					if (timeLeft < 1) {
						// Recompute with tenth-of-a-second precision: 0.47 s left becomes 0.4.
						timeLeft = System.Math.Floor((timeToFill - Time.time + lastTime)*10)/10;
					}
					PlayerPrefs.SetString ("TimeLeftJardin", timeLeft.ToString ("R"));
					if (timeLeft >= 1) {
						cdText.text = main.convertToTime (timeLeft);
					}
					if (timeLeft > 0 && timeLeft < 1) {
						cdText.text = timeLeft + "s";
					}
					// At cycle end, add floor(carotsWon) capped at maxCapacity. Example: capacity
					// 98, max 100 and carotsWon 3.7 give 100. A full garden gains nothing, but
					// lastTime still resets so a new cycle starts.
					if (timeLeft <= 0) {
						if (capacity != maxCapacity) {
							if (capacity + System.Math.Floor (carotsWon) <= maxCapacity) {
								capacity += System.Math.Floor (carotsWon);
							} else {
								capacity = maxCapacity;
							}
							animateButton ();
							//Update local storage
							PlayerPrefs.SetString ("CapacityJardin", capacity.ToString ("R"));
							updateStatsJardin ();
						}
						// The new cycle starts at this frame, and any overshoot past zero is
						// discarded.
						lastTime = Time.time;
					}
				}
			}
		} else {
			//Update text, refresh jardin if time to refill one carot.
			if (planted > 0) {
				// Same cycle handling as the scene 7 branch, minus updateStatsJardin and the
				// countdown text.
				if (Mathf.Floor (timeToFill - Time.time + lastTime) != timeLeft || timeLeft < 1) {
					timeLeft = System.Math.Floor(timeToFill - Time.time + lastTime);
					if (timeLeft < 1) {
						timeLeft = System.Math.Floor((timeToFill - Time.time + lastTime)*10)/10;
					}
						PlayerPrefs.SetString ("TimeLeftJardin", timeLeft.ToString ("R"));
						if (timeLeft <= 0) {
							if (capacity != maxCapacity) {
								if (capacity + System.Math.Floor (carotsWon) <= maxCapacity) {
									capacity += System.Math.Floor (carotsWon);
								} else {
									capacity = maxCapacity;
								}
								animateButton ();
								//Update local storage
								PlayerPrefs.SetString ("CapacityJardin", capacity.ToString ("R"));
							}
							lastTime = Time.time;
						}
				}
			}
		}
	}

	/// <summary>
	/// This is a method that animates the harvest button.
	/// </summary>
	void animateButton()
	{
		// Triggers only in scene 7. The second button is skipped when IsItForKongregate is true,
		// matching how updateStatsJardin treats the super-harvest label.
		if (main.currentScene == 7) {
			GameObject.Find ("RecolterButton").GetComponent<Animator> ().SetTrigger ("Plus");
			if (main.IsItForKongregate() == false) {
				GameObject.Find ("RecolterButton2").GetComponent<Animator> ().SetTrigger ("Plus");
			}
		}
	}

	/// <summary>
	/// This is a method that allows harvest carots.
	/// </summary>
	public void recolter()
	{
		// With empty storage only the everySecond schedule is reset. Otherwise the persisted
		// whole-garden countdown goes back to a full maxTimeToFill (not in auto mode), all
		// capacity goes to main.addCarottes, and the zeroed capacity is saved and redrawn.
		if (capacity > 0) {
			float multiplicator = 0;
			if (timeLeft > 0) {
				multiplicator = 1 - (float)timeLeft/timeToFill;
			}
			double tempLeft = System.Math.Floor(maxTimeToFill);
			if (tempLeft > maxTimeToFill) {
				tempLeft = maxTimeToFill;
			}
			if (main.isAuto == false) {
				PlayerPrefs.SetString("TempsRestantRecolte", System.Math.Floor(tempLeft).ToString("R"));
			}
			if (capacity < maxCapacity) {
				GameObject.Find("TextCurrentCapacity3").GetComponent<Text>().text = "Max :\n"+main.convertToTime (tempLeft);
			}
			GameObject.Find ("CarotteNombre 2").GetComponent<Animator> ().SetTrigger ("Up");
			main.playAudio ("DigOut");
			// Capacity must be paid out before it is zeroed on the next line.
			main.addCarottes (capacity);
			capacity = 0;
			//Saving game in localstorage.
			PlayerPrefs.SetString("CapacityJardin", capacity.ToString("R"));
			updateStatsJardin ();
		}
		// Cancelling and rescheduling realigns everySecond so its next tick is one second after
		// the harvest.
		CancelInvoke("everySecond");
		InvokeRepeating("everySecond", 1, 1);
	}

	/// <summary>
	/// Same steps as recolter, but pays 2.5 times the capacity (40 stored gives 100). This matches
	/// superRecolteActuelle and the RecolterText2 label set in updateStatsJardin.
	/// </summary>
	public void superRecolte()
	{
		if (capacity > 0) {
			float multiplicator = 0;
			if (timeLeft > 0) {
				multiplicator = 1 - (float)timeLeft/timeToFill;
			}
			double tempLeft = System.Math.Floor(maxTimeToFill);
			if (tempLeft > maxTimeToFill) {
				tempLeft = maxTimeToFill;
			}
			if (main.isAuto == false) {
				PlayerPrefs.SetString("TempsRestantRecolte", System.Math.Floor(tempLeft).ToString("R"));
			}
			if (capacity < maxCapacity) {
				GameObject.Find("TextCurrentCapacity3").GetComponent<Text>().text = "Max :\n"+main.convertToTime (tempLeft);
			}
			GameObject.Find ("CarotteNombre 2").GetComponent<Animator> ().SetTrigger ("Up");
			main.playAudio ("DigOut");
			main.addCarottes (capacity*2.5);
			capacity = 0;
			//Saving game in localstorage.
			PlayerPrefs.SetString("CapacityJardin", capacity.ToString("R"));
			updateStatsJardin ();
		}
		CancelInvoke("everySecond");
		InvokeRepeating("everySecond", 1, 1);
	}

	/// <summary>
	/// This is a method that allows planting carots, it gets the content of the box planter to determine the number of carots to plant.
	/// </summary>
	public void pressPlanter()
	{
		// The three digit boxes are concatenated as text and parsed, so "0", "4", "2" gives "042",
		// which parses as 42.
		double carotsToPlant = 0;
		string toAdd = string.Empty;
				toAdd = GameObject.Find ("Planter1").GetComponent<Text>().text+GameObject.Find ("Planter2").GetComponent<Text>().text+GameObject.Find ("Planter3").GetComponent<Text>().text;
				carotsToPlant = double.Parse(toAdd);
		string multiplicator = GameObject.Find ("Planter4").GetComponent<Text> ().text;
		// "-" and any text not listed leave the number unchanged. Each suffix down the list
		// multiplies by a further factor of 1000, from K = 1e3 to zzz = 1e165, so 42 with "M"
		// gives 42,000,000.
		if (multiplicator == "-") {

		} else if (multiplicator == "K") {
			carotsToPlant *= 1000;
		} else if (multiplicator == "M") {
			carotsToPlant *= 1000000;
		} else if (multiplicator == "T") {
			carotsToPlant *= 1000000000;
		} else if (multiplicator == "aa") {
			carotsToPlant *= 1000000000000;
		} else if (multiplicator == "bb") {
			carotsToPlant *= 1000000000000000;
		} else if (multiplicator == "cc") {
			carotsToPlant *= 1000000000000000000;
		} else if (multiplicator == "dd") {
			carotsToPlant *= 1e21;
		} else if (multiplicator == "ee") {
			carotsToPlant *= 1e24;
		} else if (multiplicator == "ff") {
			carotsToPlant *= 1e27;
		} else if (multiplicator == "gg") {
			carotsToPlant *= 1e30;
		} else if (multiplicator == "hh") {
			carotsToPlant *= 1e33;
		} else if (multiplicator == "ii") {
			carotsToPlant *= 1e36;
		} else if (multiplicator == "jj") {
			carotsToPlant *= 1e39;
		} else if (multiplicator == "kk") {
			carotsToPlant *= 1e42;
		} else if (multiplicator == "ll") {
			carotsToPlant *= 1e45;
		} else if (multiplicator == "mm") {
			carotsToPlant *= 1e48;
		} else if (multiplicator == "nn") {
			carotsToPlant *= 1e51;
		} else if (multiplicator == "oo") {
			carotsToPlant *= 1e54;
		} else if (multiplicator == "pp") {
			carotsToPlant *= 1e57;
		} else if (multiplicator == "qq") {
			carotsToPlant *= 1e60;
		} else if (multiplicator == "rr") {
			carotsToPlant *= 1e63;
		} else if (multiplicator == "ss") {
			carotsToPlant *= 1e66;
		} else if (multiplicator == "tt") {
			carotsToPlant *= 1e69;
		} else if (multiplicator == "uu") {
			carotsToPlant *= 1e72;
		} else if (multiplicator == "vv") {
			carotsToPlant *= 1e75;
		} else if (multiplicator == "ww") {
			carotsToPlant *= 1e78;
		} else if (multiplicator == "xx") {
			carotsToPlant *= 1e81;
		} else if (multiplicator == "yy") {
			carotsToPlant *= 1e84;
		} else if (multiplicator == "zz") {
			carotsToPlant *= 1e87;
		} else if (multiplicator == "aaa") {
			carotsToPlant *= 1e90;
		} else if (multiplicator == "bbb") {
			carotsToPlant *= 1e93;
		} else if (multiplicator == "ccc") {
			carotsToPlant *= 1e96;
		} else if (multiplicator == "ddd") {
			carotsToPlant *= 1e99;
		} else if (multiplicator == "eee") {
			carotsToPlant *= 1e102;
		} else if (multiplicator == "fff") {
			carotsToPlant *= 1e105;
		} else if (multiplicator == "ggg") {
			carotsToPlant *= 1e108;
		} else if (multiplicator == "hhh") {
			carotsToPlant *= 1e111;
		} else if (multiplicator == "iii") {
			carotsToPlant *= 1e114;
		} else if (multiplicator == "jjj") {
			carotsToPlant *= 1e117;
		} else if (multiplicator == "kkk") {
			carotsToPlant *= 1e120;
		} else if (multiplicator == "lll") {
			carotsToPlant *= 1e123;
		} else if (multiplicator == "mmm") {
			carotsToPlant *= 1e126;
		} else if (multiplicator == "nnn") {
			carotsToPlant *= 1e129;
		} else if (multiplicator == "ooo") {
			carotsToPlant *= 1e132;
		} else if (multiplicator == "ppp") {
			carotsToPlant *= 1e135;
		} else if (multiplicator == "qqq") {
			carotsToPlant *= 1e138;
		} else if (multiplicator == "rrr") {
			carotsToPlant *= 1e141;
		} else if (multiplicator == "sss") {
			carotsToPlant *= 1e144;
		} else if (multiplicator == "ttt") {
			carotsToPlant *= 1e147;
		} else if (multiplicator == "uuu") {
			carotsToPlant *= 1e150;
		} else if (multiplicator == "vvv") {
			carotsToPlant *= 1e153;
		} else if (multiplicator == "www") {
			carotsToPlant *= 1e156;
		} else if (multiplicator == "xxx") {
			carotsToPlant *= 1e159;
		} else if (multiplicator == "yyy") {
			carotsToPlant *= 1e162;
		} else if (multiplicator == "zzz") {
			carotsToPlant *= 1e165;
		}
		// planter caps a manual planting at the player's carrots, so an oversized pick plants
		// everything owned.
		planter (carotsToPlant);
		updateStatsJardin ();
	}

	/// <summary>
	/// This is a method that updates the stats from jardin.
	/// </summary>
	public void updateStatsJardin()
	{
		// Without main nothing is computed or drawn; planter and the start-up code assign it.
		if(main != null){
			if (planted > 0) {
				// Example: 86400 / (1 * (1 + 0 / 100)) / 100 planted = 864 s. A
				// bonusRendementJardin of 50 makes it 576 s. With nothing planted, the previous
				// value stays.
				timeToFill = (float)((maxTimeToFill / (float)(jardinMultiplicator+jardinMultiplicator*main.bonusRendementJardin/100)) / (float)planted);
			}
				// Cycles never go below one second. Past that point, extra production is folded
				// into carotsWon in the timeToFill <= 1 branch below.
				if (timeToFill < 1) {
					timeToFill = 1;
				}
				// Both harvest buttons are clickable only when there is something to harvest.
				if (capacity > 0) {
					GameObject.Find("RecolterButton").GetComponent<Button> ().interactable = true;
					GameObject.Find("RecolterButton2").GetComponent<Button> ().interactable = true;
				} else {
					GameObject.Find("RecolterButton").GetComponent<Button> ().interactable = false;
					GameObject.Find("RecolterButton2").GetComponent<Button> ().interactable = false;
				}
				if (planted > 0) {
					// The garden widgets are revealed once. An x scale below 1 on JardinCD marks
					// them as hidden; the first pass with plants sets them to full scale, with the
					// two texts at 0.006.
					if(GameObject.Find ("JardinCD").transform.localScale.x  < 1){
					GameObject.Find ("RecolterButtonBox").transform.localScale = new Vector3(1,1,1);
					if (main.IsItForKongregate () == false) {
						GameObject.Find ("RecolterButtonBox2").transform.localScale = new Vector3(1,1,1);
					}
					GameObject.Find ("JardinCD").transform.localScale = new Vector3(1,1,1);
					GameObject.Find ("JardinCDMask").transform.localScale = new Vector3(1,1,1);
					GameObject.Find ("JardinCDLeft").transform.localScale = new Vector3(0.006f,0.006f,1);
					GameObject.Find ("JardinCDText2").transform.localScale = new Vector3(0.006f,0.006f,1);
					GameObject.Find ("MaxCapacityBox").transform.localScale = new Vector3(1,1,1);
					GameObject.Find ("StatsJardinBox").transform.localScale = new Vector3(1,1,1);
					}
				}
				// fillRatio stays 0 when maxCapacity is 0, so the bar is drawn empty instead of
				// dividing by zero. The bar is 2.5 units tall at full.
				double fillRatio = 0;
				if (maxCapacity != 0) {
					fillRatio = capacity / maxCapacity;
				}
				GameObject.Find ("CurrentCapacity").GetComponent<Image> ().rectTransform.sizeDelta = new Vector2 (1, (float)(2.5 * fillRatio));
				if (maxCapacity == 0) {
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Text> ().text = "0%";
				}

				// This branch also catches maxCapacity 0 with empty storage. The clamp is where
				// capacity left above a lowered maxCapacity gets trimmed. The percentage is
				// written only when capacity is non-zero, so the "0%" set above survives.
				if (capacity >= maxCapacity) {
					capacity = maxCapacity;
					if (capacity != 0) {
						GameObject.Find ("TextCurrentCapacity2").GetComponent<Text> ().text = System.Math.Floor (capacity / maxCapacity) * 100 + "%";
					}
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Text> ().color = new Color (1, 0, 0);
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().color = new Color (1, 0, 0);
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Shadow> ().enabled = true;
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Shadow> ().enabled = true;
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().text = "Max!";
				} else {
					// The percentage is floored, so 999 of 1000 shows 99%.
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Text> ().text = System.Math.Floor (capacity / maxCapacity * 100) + "%";
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().color = new Color (50f / 255, 50f / 255, 50f / 255);
					GameObject.Find ("TextCurrentCapacity2").GetComponent<Shadow> ().enabled = false;
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Shadow> ().enabled = false;
				}
			GameObject.Find ("Planted").GetComponent<Text> ().text = main.convertDouble(planted);
			GameObject.Find ("Capacity").GetComponent<Text> ().text = main.convertDouble(capacity);
			if (timeToFill > 0) {
				string carotsPerSecOrMin = string.Empty;
				double secondToDisplay = 0;
				secondToDisplay = timeToFill;
				// Cycles of one second or more are labelled as one carrot per cycle length.
				if(secondToDisplay != 0 && secondToDisplay >= 1){
					carotsPerSecOrMin = "+1 / "+main.convertToTime(timeToFill);
				}
				carotsWon = (1+bonusPompon+bonusPuit);
				// At one-second cycles, yield is the per-second production: planted * effective
				// multiplier / maxTimeToFill, raised by the bonusCapaciteJardin percent, plus the
				// flat bonuses. For example, 172800 planted at multiplier 1 with no bonuses gives
				// 2. At exactly 1 both branches run and this label replaces the previous one.
				if(secondToDisplay <= 1){
					carotsWon = planted * (jardinMultiplicator+jardinMultiplicator*main.bonusRendementJardin/100) / maxTimeToFill;
					carotsWon = carotsWon + carotsWon*main.bonusCapaciteJardin/100;
					carotsWon += (bonusPompon+bonusPuit);
					carotsPerSecOrMin = "+"+main.convertDouble(carotsWon)+"  / "+System.Math.Floor(timeToFill)+" sec";
				}
				// Same two-decimal floor and malus as in Start. checkCarotsWon multiplies in
				// place, so carotsWon must be rebuilt from scratch before each call, as it is
				// here.
				carotsWon = System.Math.Floor(carotsWon*100) /100;
				checkCarotsWon();
				GameObject.Find ("JardinCDText2").GetComponent<Text> ().text = "+"+main.convertDouble(carotsWon);
				GameObject.Find ("Rendement").GetComponent<Text> ().text = carotsPerSecOrMin;

			}
				capacityText.text = main.convertDouble(capacity) + " / " + main.convertDouble(maxCapacity);
				if (planted > 0) {
					// The timer display is refreshed immediately instead of waiting for Update's
					// next whole-second change.
					mask.fillAmount = 1-((Time.time - lastTime) / timeToFill);
					timeLeft = System.Math.Floor(timeToFill - Time.time + lastTime);
					// Anything up to one second is shown as "0.9s".
					if (timeLeft <= 1) {
						cdText.text = "0.9s";
					} else {
						cdText.text = main.convertToTime (timeLeft);
					}
					// Like the other saves, TimeLeftJardin is not written in auto mode.
					if (main.isAuto == false) {
						PlayerPrefs.SetString ("TimeLeftJardin", timeLeft.ToString ("R"));
					}
				}
				// Harvest labels are built from language entries 125, 126 and 127. The super label
				// shows 2.5 times the capacity and stores it in superRecolteActuelle, the amount
				// superRecolte pays.
				GameObject.Find ("RecolterText").GetComponent<Text> ().text = main.langue[125] + main.convertDouble(capacity)+main.langue[126];
			string superText = string.Empty;
			if(main.IsItForKongregate()==false){
				superText = main.convertDouble(capacity*2.5);
				GameObject.Find ("RecolterText2").GetComponent<Text> ().text = main.langue[125] + superText+main.langue[127];
				main.superRecolteActuelle = capacity*2.5;
			}
			// When isAskingJardin is set, non-Kongregate builds repeat the super amount in the
			// description. Kongregate builds zero superRecolteActuelle and show language entry 321
			// instead.
			if (main.isAskingJardin == true && main.IsItForKongregate()==false) {
				GameObject.Find ("InfoDescriptionRecolte").GetComponent<Text> ().text = main.langue[128]+superText+main.langue[129];
			} else if (main.isAskingJardin == true && main.IsItForKongregate()==true) {
				main.superRecolteActuelle = 0;
				GameObject.Find ("RecolterText2").GetComponent<Text> ().text = main.langue[321];
			}
		}
	}

	/// <summary>
	/// Bonusses management.
	/// </summary>
	/// <param name="nombre">Nombre.</param>
	public void addBonusPompon(double nombre)
	{
		// Scales the total per-cycle yield (carotsWon + bonusPompon + bonusPuit) by nombre and
		// puts the difference into bonusPompon. A total of 2 with nombre 1.5 adds 1.
		// trueMaxCapacity is scaled by the same factor: 1000 becomes 1500. A negative factor would
		// make it negative, hence the clamp at zero.
		bonusPompon+=((carotsWon+bonusPompon+bonusPuit)*nombre)-(carotsWon+bonusPompon+bonusPuit);
		PlayerPrefs.SetString ("BonusPomponJardin", bonusPompon.ToString ("R"));
		double maxCapacityToModify = trueMaxCapacity;
		trueMaxCapacity+=(maxCapacityToModify*nombre)-maxCapacityToModify;
		if (trueMaxCapacity < 0) {
			trueMaxCapacity = 0;
		}
		PlayerPrefs.SetString ("TrueMaxCapacityJardin",trueMaxCapacity.ToString("R"));
		// Storage is rebuilt from the new base with the same bonus formula as planter.
		// updateStatsJardin then trims capacity if it now exceeds the maximum.
		maxCapacity = trueMaxCapacity + System.Math.Floor(trueMaxCapacity*main.bonusCapaciteJardin/100);
		updateStatsJardin ();
	}

	/// <summary>
	/// Bonusses management.
	/// </summary>
	/// <param name="nombre">Nombre.</param>
	public void addBonusPuit(double nombre)
	{
		// A positive nombre multiplies the total yield and base storage exactly as addBonusPompon
		// does.
		if (nombre > 0) {
			bonusPuit+=((carotsWon+bonusPompon+bonusPuit)*nombre)-(carotsWon+bonusPompon+bonusPuit);
			PlayerPrefs.SetString ("BonusPuitJardin", bonusPuit.ToString ("R"));
			double maxCapacityToModify = trueMaxCapacity;
			trueMaxCapacity+=(maxCapacityToModify*nombre)-maxCapacityToModify;
			if (trueMaxCapacity < 0) {
				trueMaxCapacity = 0;
			}
			PlayerPrefs.SetString ("TrueMaxCapacityJardin",trueMaxCapacity.ToString("R"));
		} else {
			// Zero or negative nombre divides instead, by -nombre, rounding up. A total of 5 with
			// nombre -2 gives ceil(2.5) = 3, so bonusPuit drops by 2, and a trueMaxCapacity of
			// 1001 becomes 501.
			bonusPuit-=((carotsWon+bonusPompon+bonusPuit))-System.Math.Ceiling((carotsWon+bonusPompon+bonusPuit)/-nombre);
			PlayerPrefs.SetString ("BonusPuitJardin", bonusPuit.ToString ("R"));
			double maxCapacityToModify = trueMaxCapacity;
			trueMaxCapacity = System.Math.Ceiling(maxCapacityToModify/-nombre);
			if (trueMaxCapacity < 0) {
				trueMaxCapacity = 0;
			}
			PlayerPrefs.SetString ("TrueMaxCapacityJardin",trueMaxCapacity.ToString("R"));
		}
		maxCapacity = trueMaxCapacity + System.Math.Floor(trueMaxCapacity*main.bonusCapaciteJardin/100);
		updateStatsJardin ();
	}

	/// <summary>
	/// This is a method that plants the specified number of carots.
	/// </summary>
	/// <param name="nombre">Nombre.</param>
	public void planter(double nombre)
	{
		// planter can run before Start has assigned main, so it is looked up here as well.
		if (main == null) {
			main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		}
		// A manual planting is capped at owned carrots: asking for 500 with 300 owned plants 300.
		// isAuto or aPlanter skip both this cap and the deduction below.
		if (main.isAuto == false && aPlanter == false && nombre > main.nombreCarottes) {
			nombre = main.nombreCarottes;
		}
		// Zero or negative amounts do nothing in manual mode.
		if (main.isAuto == true || aPlanter == true || nombre > 0) {
			if (main.isAuto == false && aPlanter == false) {
				main.playAudio ("Dig");
			}
			if (main.isAuto == false && aPlanter == false) {
				main.addCarottes (-nombre);
			}
			// On the first manual planting, the whole-garden countdown is set from the missing
			// capacity: missing / floor(carotsWon) cycles times floor(timeToFill) seconds, capped
			// at maxTimeToFill. It uses the cycle length from before this planting.
			if (planted == 0 && main.isAuto == false) {
				if (main.isAuto == false) {
					lastTimeRecolte = Time.time;
				}
				double capaciteManquante = maxCapacity - capacity;
				double tempsManquant = capaciteManquante / System.Math.Floor(carotsWon) * System.Math.Floor(timeToFill);
				double tempLeft = System.Math.Floor(tempsManquant);
				if (tempLeft > maxTimeToFill) {
					tempLeft = maxTimeToFill;
				}
				if (main.isAuto == false) {
					PlayerPrefs.SetString ("TempsRestantRecolte", System.Math.Floor (tempLeft).ToString ("R"));
				}
				if (capacity < maxCapacity) {
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().text = "Max :\n" + main.convertToTime (tempLeft);
				}
			}
			planted += nombre;
			PlayerPrefs.SetString ("Planted", planted.ToString ("R"));
	 		if (main.isAuto == false) {
				// Each planted carrot adds the effective multiplier to base storage. 100 carrots
				// at multiplier 1 with a bonusRendementJardin of 20 add 120.
				trueMaxCapacity += nombre * (jardinMultiplicator + jardinMultiplicator * main.bonusRendementJardin / 100);
			}
			if (main.isAuto == false) {
				PlayerPrefs.SetString ("TrueMaxCapacityJardin", trueMaxCapacity.ToString ("R"));
			}
			maxCapacity = trueMaxCapacity + System.Math.Floor(trueMaxCapacity * main.bonusCapaciteJardin / 100);
			// The fraction of the current cycle already elapsed is taken with the old timeToFill,
			// so planting keeps progress in proportion. Example: 432 of 864 s left gives 0.5;
			// going from 100 to 200 planted halves timeToFill to 432, lastTime moves 216 s back,
			// and timeLeft becomes 216.
			float multiplicator = 0;
			if (timeLeft > 0) {
				multiplicator = 1 - (float)timeLeft / timeToFill;
			}
			timeToFill = (float)((maxTimeToFill / (float)(jardinMultiplicator + jardinMultiplicator * main.bonusRendementJardin / 100)) / (float)planted);
			if (timeToFill < 1) {
				timeToFill = 1;
			}
			lastTime = Time.time - timeToFill * multiplicator;
			timeLeft = System.Math.Floor (timeToFill - Time.time + lastTime);
			if (main.isAuto == false) {
				PlayerPrefs.SetString ("TimeLeftJardin", timeLeft.ToString ("R"));
			}
			// Also recomputes carotsWon with the new planted count before it is used for the
			// countdown below.
			updateStatsJardin ();
			// timeToRefill is the share of maxTimeToFill matching the empty part of storage (half
			// empty gives 43200 s). lastTimeRecolte is set as if the rest of the day, plus the
			// current cycle's progress, had already passed.
			float timeToRefill = (float)((maxCapacity - capacity)/maxCapacity * maxTimeToFill);
			if (main.isAuto == false) {
				lastTimeRecolte = (float)(Time.time - maxTimeToFill + timeToRefill - timeToFill * multiplicator);
			}
			if (main.isAuto == false) {
				// The whole-garden countdown is recomputed with the new rates, using the same
				// formula as the first-planting block.
				double capaciteManquante = maxCapacity - capacity;
				double tempsManquant = capaciteManquante / System.Math.Floor(carotsWon) * System.Math.Floor(timeToFill);
				double tempLeft = System.Math.Floor (tempsManquant);
				if (tempLeft > maxTimeToFill) {
					tempLeft = maxTimeToFill;
				}
				if (main.isAuto == false) {
					PlayerPrefs.SetString ("TempsRestantRecolte", System.Math.Floor (tempLeft).ToString ("R"));
				}
				if (capacity < maxCapacity) {
					GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().text = "Max :\n" + main.convertToTime (tempLeft);
				}
			}
		}
	}

	public void accelerate(float time)
	{
		// An argument of 1 advances by one full cycle when the cycle lies strictly between 1 and 2
		// s (timeToFill 1.5 gives 1.5 s), and by one second otherwise. Any other value is passed
		// straight to rattraper.
		if (time == 1) {
			if (timeToFill < 2 && timeToFill > 1) {
				rattraper (timeToFill);
			} else {
				rattraper(1);
			}
		} else {
				rattraper(time);
		}
	}

	public void up(int number)
	{
		// Buttons 1 to 4 step boxes Planter1 to Planter4 forward. Buttons 5 to 7 step Planter1 to
		// Planter3 backward (5 maps to box 1). Button 8 becomes box 4 with issuper set.
		bool isplus = false;
		bool issuper = false;
		if (number < 5) {
			isplus = true;
		} else if (number != 8) {
			number -= 4;
		} else {
			issuper = true;
			number -= 4;
		}
		Text Nombre = GameObject.Find ("Planter"+number).GetComponent<Text>();
		// Digit boxes wrap: 9 forward gives 0, and 0 backward gives 9. "-" counts as 0, so it
		// steps to "1" forward and to "9" backward.
		if (number != 4 && number != 8) {
			int check = 0;
			if (Nombre.text != "-") {
				check = int.Parse (Nombre.text);
			}
			if (isplus == true) {
				check++;
				if (check > 9) {
					check = 0;
				}
				Nombre.text = check.ToString ();
			} else {
				check--;
				if (check < 0) {
					check = 9;
				}
				Nombre.text = check.ToString ();
			}
		} else {
			if (number == 8) {
				isplus = false;
			}
			// The suffix walks the same list pressPlanter reads. Without issuper it goes "-", "K"
			// ... "zzz" and back to "-"; with issuper it walks the list in reverse. Unlisted text
			// is left unchanged.
			if (Nombre.text == "-") {
				if (issuper) {
					Nombre.text = "zzz";
				} else {
					Nombre.text = "K";
				}
			} else if (Nombre.text == "K") {
				if (issuper) {
					Nombre.text = "-";
				} else {
					Nombre.text = "M";
				}
			} else if (Nombre.text == "M") {
				if (issuper) {
					Nombre.text = "K";
				} else {
					Nombre.text = "T";
				}
			} else if (Nombre.text == "T") {
				if (issuper) {
					Nombre.text = "M";
				} else {
					Nombre.text = "aa";
				}
			} else if (Nombre.text == "aa") {
				if (issuper) {
					Nombre.text = "T";
				} else {
					Nombre.text = "bb";
				}
			} else if (Nombre.text == "bb") {
				if (issuper) {
					Nombre.text = "aa";
				} else {
					Nombre.text = "cc";
				}
			} else if (Nombre.text == "cc") {
				if (issuper) {
					Nombre.text = "bb";
				} else {
					Nombre.text = "dd";
				}
			} else if (Nombre.text == "dd") {
				if (issuper) {
					Nombre.text = "cc";
				} else {
					Nombre.text = "ee";
				}
			} else if (Nombre.text == "ee") {
				if (issuper) {
					Nombre.text = "dd";
				} else {
					Nombre.text = "ff";
				}
			} else if (Nombre.text == "ff") {
				if (issuper) {
					Nombre.text = "ee";
				} else {
					Nombre.text = "gg";
				}
			} else if (Nombre.text == "gg") {
				if (issuper) {
					Nombre.text = "ff";
				} else {
					Nombre.text = "hh";
				}
			} else if (Nombre.text == "hh") {
				if (issuper) {
					Nombre.text = "gg";
				} else {
					Nombre.text = "ii";
				}
			} else if (Nombre.text == "ii") {
				if (issuper) {
					Nombre.text = "hh";
				} else {
					Nombre.text = "jj";
				}
			} else if (Nombre.text == "jj") {
				if (issuper) {
					Nombre.text = "ii";
				} else {
					Nombre.text = "kk";
				}
			} else if (Nombre.text == "kk") {
				if (issuper) {
					Nombre.text = "jj";
				} else {
					Nombre.text = "ll";
				}
			} else if (Nombre.text == "ll") {
				if (issuper) {
					Nombre.text = "kk";
				} else {
					Nombre.text = "mm";
				}
			} else if (Nombre.text == "mm") {
				if (issuper) {
					Nombre.text = "ll";
				} else {
					Nombre.text = "nn";
				}
			} else if (Nombre.text == "nn") {
				if (issuper) {
					Nombre.text = "mm";
				} else {
					Nombre.text = "oo";
				}
			} else if (Nombre.text == "oo") {
				if (issuper) {
					Nombre.text = "nn";
				} else {
					Nombre.text = "pp";
				}
			} else if (Nombre.text == "pp") {
				if (issuper) {
					Nombre.text = "oo";
				} else {
					Nombre.text = "qq";
				}
			} else if (Nombre.text == "qq") {
				if (issuper) {
					Nombre.text = "pp";
				} else {
					Nombre.text = "rr";
				}
			} else if (Nombre.text == "rr") {
				if (issuper) {
					Nombre.text = "qq";
				} else {
					Nombre.text = "ss";
				}
			} else if (Nombre.text == "ss") {
				if (issuper) {
					Nombre.text = "rr";
				} else {
					Nombre.text = "tt";
				}
			} else if (Nombre.text == "tt") {
				if (issuper) {
					Nombre.text = "ss";
				} else {
					Nombre.text = "uu";
				}
			} else if (Nombre.text == "uu") {
				if (issuper) {
					Nombre.text = "tt";
				} else {
					Nombre.text = "vv";
				}
			} else if (Nombre.text == "vv") {
				if (issuper) {
					Nombre.text = "uu";
				} else {
					Nombre.text = "ww";
				}
			} else if (Nombre.text == "ww") {
				if (issuper) {
					Nombre.text = "vv";
				} else {
					Nombre.text = "xx";
				}
			} else if (Nombre.text == "xx") {
				if (issuper) {
					Nombre.text = "ww";
				} else {
					Nombre.text = "yy";
				}
			} else if (Nombre.text == "yy") {
				if (issuper) {
					Nombre.text = "xx";
				} else {
					Nombre.text = "zz";
				}
			} else if (Nombre.text == "zz") {
				if (issuper) {
					Nombre.text = "yy";
				} else {
					Nombre.text = "aaa";
				}
			} else if (Nombre.text == "aaa") {
				if (issuper) {
					Nombre.text = "zz";
				} else {
					Nombre.text = "bbb";
				}
			} else if (Nombre.text == "bbb") {
				if (issuper) {
					Nombre.text = "aaa";
				} else {
					Nombre.text = "ccc";
				}
			} else if (Nombre.text == "ccc") {
				if (issuper) {
					Nombre.text = "bbb";
				} else {
					Nombre.text = "ddd";
				}
			} else if (Nombre.text == "ddd") {
				if (issuper) {
					Nombre.text = "ccc";
				} else {
					Nombre.text = "eee";
				}
			} else if (Nombre.text == "eee") {
				if (issuper) {
					Nombre.text = "ddd";
				} else {
					Nombre.text = "fff";
				}
			} else if (Nombre.text == "fff") {
				if (issuper) {
					Nombre.text = "eee";
				} else {
					Nombre.text = "ggg";
				}
			} else if (Nombre.text == "ggg") {
				if (issuper) {
					Nombre.text = "fff";
				} else {
					Nombre.text = "hhh";
				}
			} else if (Nombre.text == "hhh") {
				if (issuper) {
					Nombre.text = "ggg";
				} else {
					Nombre.text = "iii";
				}
			} else if (Nombre.text == "iii") {
				if (issuper) {
					Nombre.text = "hhh";
				} else {
					Nombre.text = "jjj";
				}
			} else if (Nombre.text == "jjj") {
				if (issuper) {
					Nombre.text = "iii";
				} else {
					Nombre.text = "kkk";
				}
			} else if (Nombre.text == "kkk") {
				if (issuper) {
					Nombre.text = "jjj";
				} else {
					Nombre.text = "lll";
				}
			} else if (Nombre.text == "lll") {
				if (issuper) {
					Nombre.text = "kkk";
				} else {
					Nombre.text = "mmm";
				}
			} else if (Nombre.text == "mmm") {
				if (issuper) {
					Nombre.text = "lll";
				} else {
					Nombre.text = "nnn";
				}
			} else if (Nombre.text == "nnn") {
				if (issuper) {
					Nombre.text = "mmm";
				} else {
					Nombre.text = "ooo";
				}
			} else if (Nombre.text == "ooo") {
				if (issuper) {
					Nombre.text = "nnn";
				} else {
					Nombre.text = "ppp";
				}
			} else if (Nombre.text == "ppp") {
				if (issuper) {
					Nombre.text = "ooo";
				} else {
					Nombre.text = "qqq";
				}
			} else if (Nombre.text == "qqq") {
				if (issuper) {
					Nombre.text = "ppp";
				} else {
					Nombre.text = "rrr";
				}
			} else if (Nombre.text == "rrr") {
				if (issuper) {
					Nombre.text = "qqq";
				} else {
					Nombre.text = "sss";
				}
			} else if (Nombre.text == "sss") {
				if (issuper) {
					Nombre.text = "rrr";
				} else {
					Nombre.text = "ttt";
				}
			} else if (Nombre.text == "ttt") {
				if (issuper) {
					Nombre.text = "sss";
				} else {
					Nombre.text = "uuu";
				}
			} else if (Nombre.text == "uuu") {
				if (issuper) {
					Nombre.text = "ttt";
				} else {
					Nombre.text = "vvv";
				}
			} else if (Nombre.text == "vvv") {
				if (issuper) {
					Nombre.text = "uuu";
				} else {
					Nombre.text = "www";
				}
			} else if (Nombre.text == "www") {
				if (issuper) {
					Nombre.text = "vvv";
				} else {
					Nombre.text = "xxx";
				}
			} else if (Nombre.text == "xxx") {
				if (issuper) {
					Nombre.text = "www";
				} else {
					Nombre.text = "yyy";
				}
			} else if (Nombre.text == "yyy") {
				if (issuper) {
					Nombre.text = "xxx";
				} else {
					Nombre.text = "zzz";
				}
			} else if (Nombre.text == "zzz") {
				if (issuper) {
					Nombre.text = "yyy";
				} else {
					Nombre.text = "-";
				}
			}
		}
	}

	/// <summary>
	/// This is a method that accelerate time for jardin.
	/// </summary>
	/// <param name="seconds">Seconds.</param>
	public void rattraper(double seconds)
	{
		// A saved TimeLeftJardin takes precedence over the field, so catch-up starts from the last
		// persisted value.
		if (PlayerPrefs.GetString ("TimeLeftJardin") != string.Empty) {
			timeLeft = double.Parse (PlayerPrefs.GetString ("TimeLeftJardin"));
		}
		// Example: timeLeft 10, timeToFill 100, carotsWon 3 and seconds 260. Finishing the current
		// cycle leaves 250 s and adds 3. Then division 2.5 adds floor(3 * 2) = 6, and the 0.5
		// leftover sets timeLeft to 50. Every addition is capped at maxCapacity.
		if (timeLeft < seconds) {
			seconds -= timeLeft;
			timeLeft = 0;
			if (capacity != maxCapacity) {
				if (capacity + System.Math.Floor (carotsWon) <= maxCapacity) {
					capacity += System.Math.Floor (carotsWon);
				} else {
					capacity = maxCapacity;
				}
			}
			// The guard prevents dividing by a zero cycle length.
			if (timeToFill != 0) {
				double division = seconds / timeToFill;
				if (division >= 1) {
					capacity += System.Math.Floor (carotsWon * System.Math.Floor (division));
				}
				if (capacity > maxCapacity) {
					capacity = maxCapacity;
				}
				// The leftover fraction becomes progress in the new cycle. lastTime is derived
				// from it so that Update computes the same timeLeft.
				if (division - System.Math.Floor (division) > 0) {
					double fltMultiplicator = division-System.Math.Floor(division);
					timeLeft = timeToFill*(1-fltMultiplicator);
					lastTime = (float)(Time.time - timeToFill + timeLeft);
				}
				PlayerPrefs.SetString ("CapacityJardin", capacity.ToString ("R"));
				animateButton ();
			}
		} else {
			// Less than one cycle only shifts the timer: timeLeft 50 minus 20 gives 30, and
			// lastTime moves back to match.
			timeLeft -= seconds;
			lastTime = (float)(Time.time - timeToFill + timeLeft);

		}
		// In the first branch, seconds has already lost the part used to finish the current cycle,
		// so the whole-garden countdown drops only by the remainder. It is floored at zero and
		// saved.
		double tempLeft = maxTimeToFill;
		if (PlayerPrefs.GetString ("TempsRestantRecolte") != string.Empty) {
			tempLeft = double.Parse (PlayerPrefs.GetString ("TempsRestantRecolte"));
		}
		tempLeft -= seconds;
		if (tempLeft <= 0) {
			tempLeft = 0;
		}
		PlayerPrefs.SetString ("TempsRestantRecolte", System.Math.Floor (tempLeft).ToString ("R"));
		if (main == null) {
			main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		}
		if (capacity < maxCapacity) {
			GameObject.Find ("TextCurrentCapacity3").GetComponent<Text> ().text = "Max :\n" + main.convertToTime (tempLeft);
		}
	}

	/// <summary>
	/// This is a method that reset jardin.
	/// </summary>
	public void jardinReset()
	{
		// Returns the garden to its empty state. Fields are zeroed, the default cycle time and
		// multiplier are restored, UI references are re-cached, and the saved keys are blanked.
		// Blank strings are what everySecond and rattraper treat as having no saved value.
		realMaxTimeToFill = 86400;
		maxTimeToFill = realMaxTimeToFill;//24H
		capacity = 0;
		maxCapacity = 0;
		trueMaxCapacity = 0;
		rendement = 0;
		timeToFill = 0;
		jardinMultiplicator = realJardinMultiplicator;
		lastTime = 0;
		lastTimeRecolte = 0;
		timeLeft = 0;
		carotsWon = 0;
		planted = 0;
		bonusPompon = 0;
		bonusPuit = 0;

		// carotsWon is rebuilt after the bonuses are zeroed, which gives 1 before the malus.
		carotsWon = (1+bonusPompon+bonusPuit);
		checkCarotsWon();
		// Restores the timeToFill zeroed above, so updateStatsJardin starts from a full-day cycle.
		timeToFill = maxTimeToFill;
		main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		mask = GameObject.Find ("JardinCDMask").GetComponent<Image>();
		cdText = GameObject.Find ("JardinCDLeft").GetComponent<Text>();
		capacityText = GameObject.Find ("Capacity").GetComponent<Text>();
		PlayerPrefs.SetString ("CapacityJardin", string.Empty);
		PlayerPrefs.SetString ("TimeLeftJardin", string.Empty);
		PlayerPrefs.SetString ("TempsRestantRecolte", string.Empty);
		PlayerPrefs.SetString ("TrueMaxCapacityJardin", string.Empty);
		PlayerPrefs.SetString ("BonusPomponJardin", string.Empty);
		PlayerPrefs.SetString ("BonusPuitJardin", string.Empty);
		PlayerPrefs.SetString ("Planted", string.Empty);
		updateStatsJardin ();
	}

	/// <summary>
	/// This is a method that applies the disease malus to the harvest rate.
	/// </summary>
	public void checkCarotsWon()
	{
		// Applies the disease malus to carotsWon in place. Calling it twice without rebuilding
		// carotsWon would apply the malus twice; Start, updateStatsJardin and jardinReset each set
		// carotsWon just before calling it.
		if (main == null) {
			main = GameObject.Find ("BunnyKiller").GetComponent<BunnyKiller> ();
		}
		if (main.pourcentMaladie > 0) {
			// The toxic button becomes usable from 5 upward, while its image tint is set for any
			// positive value.
			if (main.pourcentMaladie >= 5) {
				GameObject.Find ("ToxicImage").GetComponent<Button> ().enabled = true;
			}
			GameObject.Find ("ToxicImage").GetComponent<Image> ().color = new Color (1,1,1, 1 * (main.pourcentMaladie/99));
			// Multiplies yield by (99 - pourcentMaladie) / 100, so 9 gives 0.9 of the yield and 99
			// gives nothing. At 99 the garden also shows language entry 130.
			carotsWon = carotsWon*((99-main.pourcentMaladie)/100d);
			if (main.pourcentMaladie >= 99) {
				GameObject.Find ("JardinMaladieText").GetComponent<Text> ().text = main.langue[130];
			}
		}
	}
}
