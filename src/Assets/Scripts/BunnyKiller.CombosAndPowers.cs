/*
 * Shortens large doubles into suffixed strings, runs the combo bonus cycle, gathers dropped
 * carrots and pompons after a delay, and switches on the powers by id. checkCombo works out and
 * displays the pending bonus. endCombo hands that bonus to animateCarotteAdded 0.8 s later, or
 * endComboNow pays it at once. Both payouts go through addCarottes, and currentComboBonus is the
 * shared holding value that is zeroed after each one. The two collection coroutines scan their
 * object pools for items tagged with an enemy number, show a floating total by reusing or creating
 * a text object, and credit that total 0.2 s later through another coroutine. activatePower writes
 * each power's remaining cooldown seconds to PlayerPrefs, and power 5 shifts the activation times
 * of powers that are cooling down.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class BunnyKiller : MonoBehaviour {

    /// <summary>
    /// Shortens a number to at most three integer digits plus a suffix that changes every three
    /// powers of ten. longueur sets the kept decimals by scaling before the floor: 1234 with
    /// longueur 10 gives floor(12.34 * 10) = 123, then 123 / 100 = "1.23K". With longueur 1 it
    /// gives floor(12.34) = 12, then 12 / 10 = "1.2K". Extra digits are truncated, never rounded.
    /// </summary>
    public string convertDouble(double toConvert, double longueur = 10)
	{
		string nombre = toConvert.ToString();
        // The sign is removed here and put back at the end, so every band below only handles
        // non-negative values; -2500 with longueur 1 comes out as "-2.5K".
        bool isInv = false;
        if (toConvert < 0)
        {
            isInv = true;
            toConvert = toConvert * -1;
        }
		// Below 1000 the value is only floored, so 999.9 shows as "999" and no decimals appear
		// whatever longueur is.
		if(toConvert < 1000){
			nombre = System.Math.Floor(toConvert).ToString();
		} else if(toConvert >= 1000 && toConvert < 1000000){
			// Each band divides by a tenth of its lower bound, so the quotient runs from 10 to
			// just under 10000 before scaling by longueur. Dividing by 10 * longueur afterwards
			// brings it back to the range 1 to 999.x. ToString uses the current culture, so the
			// decimal separator can be a comma.
			double b = (System.Math.Floor((toConvert / 100) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "K";
		} else if(toConvert >= 1000000 && toConvert < 1000000000){
			double b = (System.Math.Floor((toConvert / 100000) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "M";
		} else if(toConvert >= 1000000000 && toConvert < 1000000000000){
			double b = (System.Math.Floor((toConvert / 100000000) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "T";
		} else if(toConvert >= 1000000000000 && toConvert < 1000000000000000){
			double b = (System.Math.Floor((toConvert / 100000000000) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "aa";
		} else if(toConvert >= 1000000000000000 && toConvert < 1000000000000000000){
			double b = (System.Math.Floor((toConvert / 100000000000000) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "bb";
		} else if(toConvert >= 1000000000000000000 && toConvert < 1e21){
			double b = (System.Math.Floor((toConvert / 100000000000000000) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "cc";
		} else if(toConvert >= 1e21 && toConvert < 1e24){
			double b = (System.Math.Floor((toConvert / 1e20) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "dd";
		} else if(toConvert >= 1e24 && toConvert < 1e27){
			double b = (System.Math.Floor((toConvert / 1e23) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ee";
		} else if(toConvert >= 1e27 && toConvert < 1e30){
			double b = (System.Math.Floor((toConvert / 1e26) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ff";
		} else if(toConvert >= 1e30 && toConvert < 1e33){
			double b = (System.Math.Floor((toConvert / 1e29) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "gg";
		} else if(toConvert >= 1e33 && toConvert < 1e36){
			double b = (System.Math.Floor((toConvert / 1e32) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "hh";
		} else if(toConvert >= 1e36 && toConvert < 1e39){
			double b = (System.Math.Floor((toConvert / 1e35) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ii";
		} else if(toConvert >= 1e39 && toConvert < 1e42){
			double b = (System.Math.Floor((toConvert / 1e38) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "jj";
		} else if(toConvert >= 1e42 && toConvert < 1e45){
			double b = (System.Math.Floor((toConvert / 1e41) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "kk";
		} else if(toConvert >= 1e45 && toConvert < 1e48){
			double b = (System.Math.Floor((toConvert / 1e44) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ll";
		} else if(toConvert >= 1e48 && toConvert < 1e51){
			double b = (System.Math.Floor((toConvert / 1e47) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "mm";
		} else if(toConvert >= 1e51 && toConvert < 1e54){
			double b = (System.Math.Floor((toConvert / 1e50) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "nn";
		} else if(toConvert >= 1e54 && toConvert < 1e57){
			double b = (System.Math.Floor((toConvert / 1e53) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "oo";
		} else if(toConvert >= 1e57 && toConvert < 1e60){
			double b = (System.Math.Floor((toConvert / 1e56) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "pp";
		} else if(toConvert >= 1e60 && toConvert < 1e63){
			double b = (System.Math.Floor((toConvert / 1e59) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "qq";
		} else if(toConvert >= 1e63 && toConvert < 1e66){
			double b = (System.Math.Floor((toConvert / 1e62) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "rr";
		} else if(toConvert >= 1e66 && toConvert < 1e69){
			double b = (System.Math.Floor((toConvert / 1e65) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ss";
		} else if(toConvert >= 1e69 && toConvert < 1e72){
			double b = (System.Math.Floor((toConvert / 1e68) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "tt";
		} else if(toConvert >= 1e72 && toConvert < 1e75){
			double b = (System.Math.Floor((toConvert / 1e71) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "uu";
		} else if(toConvert >= 1e75 && toConvert < 1e78){
			double b = (System.Math.Floor((toConvert / 1e74) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "vv";
		} else if(toConvert >= 1e78 && toConvert < 1e81){
			double b = (System.Math.Floor((toConvert / 1e77) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ww";
		} else if(toConvert >= 1e81 && toConvert < 1e84){
			double b = (System.Math.Floor((toConvert / 1e80) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "xx";
		} else if(toConvert >= 1e84 && toConvert < 1e87){
			double b = (System.Math.Floor((toConvert / 1e83) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "yy";
		} else if(toConvert >= 1e87 && toConvert < 1e90){
			double b = (System.Math.Floor((toConvert / 1e86) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "zz";
		} else if(toConvert >= 1e90 && toConvert < 1e93){
			double b = (System.Math.Floor((toConvert / 1e89) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "aaa";
		} else if(toConvert >= 1e93 && toConvert < 1e96){
			double b = (System.Math.Floor((toConvert / 1e92) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "bbb";
		} else if(toConvert >= 1e96 && toConvert < 1e99){
			double b = (System.Math.Floor((toConvert / 1e95) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ccc";
		} else if(toConvert >= 1e99 && toConvert < 1e102){
			double b = (System.Math.Floor((toConvert / 1e98) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ddd";
		} else if(toConvert >= 1e102 && toConvert < 1e105){
			double b = (System.Math.Floor((toConvert / 1e101) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "eee";
		} else if(toConvert >= 1e105 && toConvert < 1e108){
			double b = (System.Math.Floor((toConvert / 1e104) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "fff";
		} else if(toConvert >= 1e108 && toConvert < 1e111){
			double b = (System.Math.Floor((toConvert / 1e107) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ggg";
		} else if(toConvert >= 1e111 && toConvert < 1e114){
			double b = (System.Math.Floor((toConvert / 1e110) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "hhh";
		} else if(toConvert >= 1e114 && toConvert < 1e117){
			double b = (System.Math.Floor((toConvert / 1e113) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "iii";
		} else if(toConvert >= 1e117 && toConvert < 1e120){
			double b = (System.Math.Floor((toConvert / 1e116) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "jjj";
		} else if(toConvert >= 1e120 && toConvert < 1e123){
			double b = (System.Math.Floor((toConvert / 1e119) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "kkk";
		} else if(toConvert >= 1e123 && toConvert < 1e126){
			double b = (System.Math.Floor((toConvert / 1e122) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "lll";
		} else if(toConvert >= 1e126 && toConvert < 1e129){
			double b = (System.Math.Floor((toConvert / 1e125) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "mmm";
		} else if(toConvert >= 1e129 && toConvert < 1e132){
			double b = (System.Math.Floor((toConvert / 1e128) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "nnn";
		} else if(toConvert >= 1e132 && toConvert < 1e135){
			double b = (System.Math.Floor((toConvert / 1e131) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ooo";
		} else if(toConvert >= 1e135 && toConvert < 1e138){
			double b = (System.Math.Floor((toConvert / 1e134) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ppp";
		} else if(toConvert >= 1e138 && toConvert < 1e141){
			double b = (System.Math.Floor((toConvert / 1e137) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "qqq";
		} else if(toConvert >= 1e141 && toConvert < 1e144){
			double b = (System.Math.Floor((toConvert / 1e140) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "rrr";
		} else if(toConvert >= 1e144 && toConvert < 1e147){
			double b = (System.Math.Floor((toConvert / 1e143) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "sss";
		} else if(toConvert >= 1e147 && toConvert < 1e150){
			double b = (System.Math.Floor((toConvert / 1e146) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "ttt";
		} else if(toConvert >= 1e150 && toConvert < 1e153){
			double b = (System.Math.Floor((toConvert / 1e149) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "uuu";
		} else if(toConvert >= 1e153 && toConvert < 1e156){
			double b = (System.Math.Floor((toConvert / 1e152) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "vvv";
		} else if(toConvert >= 1e156 && toConvert < 1e159){
			double b = (System.Math.Floor((toConvert / 1e155) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "www";
		} else if(toConvert >= 1e159 && toConvert < 1e162){
			double b = (System.Math.Floor((toConvert / 1e158) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "xxx";
		} else if(toConvert >= 1e162 && toConvert < 1e165){
			double b = (System.Math.Floor((toConvert / 1e161) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "yyy";
		} else if(toConvert >= 1e165 && toConvert < 1e168){
			double b = (System.Math.Floor((toConvert / 1e164) * longueur));
			nombre = (b / (10 * longueur)).ToString() + "zzz";
		} else {
			nombre = "X";
		}
        if (isInv)
        {
            nombre = "-" + nombre;
        }
        return nombre;
	}


    /// <summary>
    /// Truncates toward negative infinity at two decimals: 3.456 becomes 3.45, and -3.451 becomes
    /// -3.46.
    /// </summary>
    public double floorCentieme(double nombre)
    {
        return System.Math.Floor(nombre * 100) / 100;
    }

    /// <summary>
    /// Refreshes the combo display and recalculates the pending bonus from currentCombo,
    /// currentComboValue and currentComboMultiplicator. The result stays in currentComboBonus until
    /// endCombo or endComboNow pays it.
    /// </summary>
    public void checkCombo()
	{

        // At exactly two the combo label appears for the first time, and ComboTimeText is moved
        // under it so the timer follows the label. Higher counts only play the Plus animation on
        // the label that is already shown.
        if (currentCombo == 2)
        {
            GameObject comboText = GameObject.Find("ComboText");
            GameObject.Find("ComboTimeText").transform.SetParent(comboText.transform);
            comboText.GetComponent<Text>().text = "COMBO X " + currentCombo;
            comboText.GetComponent<Animator>().SetTrigger("Show");
            if (!isSoundMuted)
            {
                comboText.GetComponent<AudioSource>().Play();
            }
        }
        else if (currentCombo > 2)
        {
            GameObject comboText = GameObject.Find("ComboText");
            comboText.GetComponent<Animator>().SetTrigger("Plus");
            comboText.GetComponent<Text>().text = "COMBO X " + currentCombo;
            if (!isSoundMuted)
            {
                comboText.GetComponent<AudioSource>().Play();
            }
        }
        
        // Worked case: combo 3, value 2, multiplier 1.5 and a 10 percent bonus give 3 * 2 * 1.5 =
        // 9, then floor(9 + 0.9) = 9. The floor keeps the bonus a whole number. The lower limit of
        // currentCombo - 1 still pays something when currentComboValue is 0, so combo 3 with value
        // 0 pays 2.
        if (currentCombo > 1)
        {
            currentComboBonus = currentCombo * currentComboValue * currentComboMultiplicator;
            currentComboBonus = System.Math.Floor(currentComboBonus + ((currentComboBonus * bonusValueCombo) / 100));
            if (currentComboBonus < currentCombo - 1)
            {
                currentComboBonus = currentCombo - 1;
            }
        }
        // This label is updated on every call, including combos of 0 or 1, where currentComboBonus
        // keeps whatever value it already had.
        GameObject.Find("ComboBonus").GetComponent<Text>().text = "Bonus : " + convertDouble(currentComboBonus, 1);
	}

	/// <summary>
	/// Closes the current combo. The counters reset at once, but currentComboBonus is left as it is
	/// because the payout happens 0.8 s later in animateCarotteAdded, after the Consume animations
	/// are triggered.
	/// </summary>
	public void endCombo()
	{
		if(currentCombo > 1)
		{
            currentCombo = 0;
            currentComboValue = 0;
			GameObject comboText = GameObject.Find("ComboText");
			GameObject.Find("ComboBonus").GetComponent<Animator>().SetTrigger("Consume");
			comboText.GetComponent<Animator>().SetTrigger("Consume");
			Invoke("animateCarotteAdded", 0.8F);
			GameObject.Find("ComboTime").GetComponentInChildren<Image>().enabled = false;
			GameObject.Find("ComboTimeText").GetComponent<Text>().enabled = false;
		}
		else
		{
			
			// With no combo of two or more there is no bonus to pay, so only the second timer's
			// image and text are hidden before the counters reset.
			GameObject.Find("ComboTime2").GetComponentInChildren<Image>().enabled = false;
			GameObject.Find("ComboTimeText2").GetComponent<Text>().enabled = false;
            currentCombo = 0;
            currentComboValue = 0;
			
		}
	}
	/// <summary>
	/// Pays the pending bonus immediately instead of after the animation delay, and leaves
	/// currentCombo unchanged. Because currentComboBonus is zeroed, a later endCombo payout passes
	/// 0 unless checkCombo has recomputed the bonus in between.
	/// </summary>
	public void endComboNow()
	{
		if(currentCombo > 1){
			addCarottes(currentComboBonus);
            currentComboBonus = 0;
		}
		
	}
	/// <summary>
	/// Invoked by name from endCombo, so its name must match that string. It credits
	/// currentComboBonus through addCarottes, zeroes it so the same bonus is not paid twice, and
	/// bumps all four carrot counter labels.
	/// </summary>
	public void animateCarotteAdded()
	{
		if (!isSoundMuted)
		{
			GameObject.Find("ComboBonus").GetComponent<AudioSource>().Play();
		}
        addCarottes(currentComboBonus);
        currentComboBonus = 0;
		GameObject.Find("CarotteNombre").GetComponent<Animator>().SetTrigger("Up");
		GameObject.Find("CarotteNombre 1").GetComponent<Animator>().SetTrigger("Up");
		GameObject.Find("CarotteNombre 2").GetComponent<Animator>().SetTrigger("Up");
		GameObject.Find("CarotteNombre 3").GetComponent<Animator>().SetTrigger("Up");
	}

	/// <summary>
	/// Coroutine keyed by enemy number. The scan happens only after the 5 s wait, so only carrots
	/// still active at that moment are counted.
	/// </summary>
	IEnumerator ramasserCarottes(int numero)
	{
        yield return new WaitForSeconds(5F);
		double valeurTotal = 0;
        int carotsFound = 0;
        // The pool is read as filled from the front: the first null or destroyed slot ends the
        // scan, so a carrot stored after a gap is never collected. Each match adds its valeur to
        // the total and is picked up.
        foreach (GameObject carrot in poolCarrots)
        {
            if (carrot)
            {
                if (carrot.activeSelf && carrot.GetComponent<Carotte>().enemyNumber == numero)
                {
                    valeurTotal = valeurTotal + carrot.GetComponent<Carotte>().valeur;
                    carrot.GetComponent<Carotte>().pickUp();
                    carotsFound++;
                }
            }
            else
            {
                break;
            }
        }
        // The coin sound plays once per collection, however many carrots were found, at volume
        // scale 2.
        if(carotsFound > 0)
        {
            var coin = GameObject.Find("CoinSound").GetComponent<AudioSource>();
            if (!isSoundMuted)
            {
                coin.PlayOneShot(coin.clip, 2F);
            }
        }

        // Finds a slot for the floating "+total" text. newVal starts at -1 and counts every
        // occupied slot passed; reaching an empty slot adds one more and stops, so newVal lands on
        // that slot's index. For slots [active, active, empty] it goes 0, 1, then 2, and a new
        // text is created at index 2. An inactive text is reused in place instead.
        if (valeurTotal > 0)
        {
            var newVal = -1;
            var carrotFound = false;
            foreach (GameObject carrotText in poolCarrotsTexts)
            {
                if (carrotText)
                {
                    if (carrotText.activeSelf == false)
                    {
                        carrotText.SetActive(true);
                        carrotText.GetComponentInChildren<Text>().text = "+" + convertDouble(valeurTotal, 1);
                        carrotText.transform.localPosition = new Vector3(0, -2, 0);
                        carrotText.GetComponentInChildren<DamageText>().progDelete();
                        carrotFound = true;
                        break;
                    }
                    else
                    {
                        newVal++;
                    }
                }
                else
                {
                    newVal++;
                    break;
                }
            }
            // If every slot holds an active text, newVal ends on the last index, which is
            // occupied, so no text is created or shown. The carrots are still credited below.
            if(!carrotFound && !poolCarrotsTexts[newVal])
            {
                // The new text is loaded from the CarotsAddText resource, given the formatted
                // total, placed under CarrotsAddTexts and started on its own removal timer through
                // progDelete.
                poolCarrotsTexts[newVal] = (GameObject)Instantiate(Resources.Load("CarotsAddText", typeof(GameObject)));
                poolCarrotsTexts[newVal].GetComponentInChildren<Text>().text = "+" + convertDouble(valeurTotal, 1);
                poolCarrotsTexts[newVal].transform.localPosition = new Vector3(0, -2, 0);
                poolCarrotsTexts[newVal].transform.SetParent(GameObject.Find("CarrotsAddTexts").transform);
                poolCarrotsTexts[newVal].GetComponentInChildren<DamageText>().progDelete();
            }
            
            // The credit is started by name as a coroutine with the total as its argument and
            // lands after 0.2 s, the same delay as the addCarotte counter animation invoked next.
            StartCoroutine("addCarottesTotal", valeurTotal);
            Invoke("addCarotte",0.2F);
		}

	}

    /// <summary>
    /// Same collection cycle as ramasserCarottes, applied to poolPompons with the pompon component.
    /// It waits 5 s, scans until the first empty slot, sums and picks up matches tagged with
    /// numero, then shows the total and credits it through addPomponsTotal.
    /// </summary>
    IEnumerator ramasserPompons(int numero)
    {
        yield return new WaitForSeconds(5F);
        double valeurTotal = 0;
        int pomponsFound = 0;
        foreach (GameObject pompon in poolPompons)
        {
            if (pompon)
            {
                if (pompon.activeSelf && pompon.GetComponent<pompon>().enemyNumber == numero)
                {
                    valeurTotal = valeurTotal + pompon.GetComponent<pompon>().valeur;
                    pompon.GetComponent<pompon>().pickUp();
                    pomponsFound++;
                }
            }
            else
            {
                break;
            }
        }
        if(pomponsFound > 0)
        {
            // Unlike the carrot case, the sound plays at volume scale 1, and no counter animation
            // follows the credit.
            var coin = GameObject.Find("PomponSound").GetComponent<AudioSource>();
            if (!isSoundMuted)
            {
                coin.PlayOneShot(coin.clip, 1F);
            }
        }
        if (valeurTotal > 0)
        {
            var pomponFound = false;
            var newVal = -1;
            // The slot search matches the carrot one, with newVal ending on the first empty index.
            // Texts here are placed at this object's own local position instead of a fixed offset.
            // New ones reuse the CarotsAddText prefab and are placed under PomponAddText.
            foreach (GameObject pomponText in poolPomponsTexts)
            {
                if (pomponText)
                {
                    if (pomponText.active == false)
                    {
                        pomponText.active = true;
                        pomponText.GetComponentInChildren<Text>().text = "+" + convertDouble(valeurTotal, 1);
                        pomponText.transform.localPosition = this.transform.localPosition;
                        pomponText.GetComponentInChildren<DamageText>().progDelete();
                        pomponFound = true;
                        break;
                    }
                    else
                    {
                        newVal++;
                    }
                }
                else
                {
                    newVal++;
                    break;
                }

            }
            if (!pomponFound && !poolPomponsTexts[newVal])
            {
                poolPomponsTexts[newVal] = (GameObject)Instantiate(Resources.Load("CarotsAddText", typeof(GameObject)));
                poolPomponsTexts[newVal].transform.SetParent(GameObject.Find("PomponAddText").transform);
                poolPomponsTexts[newVal].GetComponentInChildren<Text>().text = "+" + convertDouble(valeurTotal, 1);
                poolPomponsTexts[newVal].transform.localPosition = this.transform.localPosition;
                poolPomponsTexts[newVal].GetComponentInChildren<DamageText>().progDelete();
            }

            StartCoroutine("addPomponsTotal", valeurTotal);
        }
        
    }


    /// <summary>
    /// Delays the addCarottes credit by 0.2 s. It is started by name from ramasserCarottes, so
    /// renaming it breaks that string-based StartCoroutine call without a compile error.
    /// </summary>
    IEnumerator addCarottesTotal(double nombre)
	{
		yield return new WaitForSeconds(0.2F);
        
		addCarottes(nombre);
	}
	/// <summary>
	/// Called through Invoke by name from ramasserCarottes, so its name must match that string. It
	/// animates only the first carrot counter label, unlike animateCarotteAdded.
	/// </summary>
	void addCarotte()
	{
		GameObject.Find("CarotteNombre").GetComponent<Animator>().SetTrigger("Up");
	}
	/// <summary>
	/// Pompon counterpart of addCarottesTotal, started by name from ramasserPompons, crediting
	/// through addPompon after the same 0.2 s.
	/// </summary>
	IEnumerator addPomponsTotal(double nombre)
	{
		yield return new WaitForSeconds(0.2F);
		
		addPompon(nombre);
	}
	/// <summary>
	/// Each id from 1 to 6 is tested separately, and any other id does nothing. Ids 1 to 3 stay
	/// active after activation and show a red, mirrored cooldown disc. Ids 4 and 6 fire a one-off
	/// effect and pass to checkInactivePower at once. Id 5 sets its own black cooldown disc.
	/// </summary>
	public void activatePower(int id)
	{

        if (id == 1)
		{
			// coupMultiple repeats every 1/power1Effect seconds, starting at once, so an effect of
			// 5 gives one call every 0.2 s. Nothing in this method cancels the repetition.
			save();
			power1isActive = true;
			InvokeRepeating("coupMultiple",0F, 1F/((float)power1Effect));
			GameObject.Find("PowerButton1").GetComponent<Button>().enabled = false;
			GameObject.Find("PowerButton1").GetComponent<Animator>().SetTrigger("Activate");
			GameObject.Find("Power1cdText").GetComponent<Text>().enabled = true;
			GameObject.Find("Power1CDDisc").GetComponent<Image>().color = new Color(1, 0, 0, 0.43F);
			GameObject.Find("Power1CDDisc").GetComponent<RectTransform>().localScale = new Vector3(-1,1,1);
				power1ActivationTime = Time.time;
			// The cooldown is shortened by power1CoolDownArtifact percent: 60 with 25 gives 60 -
			// 15 = 45. The activation time is Time.time itself, so the difference of the two
			// floors leaves about that reduced cooldown, stored in whole seconds under
			// Power1TimeLeft. Powers 2 to 6 store theirs the same way.
			int timeLeft = Mathf.FloorToInt(power1ActivationTime + (power1CoolDown - ((power1CoolDown * power1CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power1TimeLeft",timeLeft);
		}
		if(id == 2)
		{
			power2isActive = true;
			GameObject.Find("PowerButton2").GetComponent<Button>().enabled = false;
			GameObject.Find("PowerButton2").GetComponent<Animator>().SetTrigger("Activate");
			GameObject.Find("Power2cdText").GetComponent<Text>().enabled = true;
			GameObject.Find("Power2CDDisc").GetComponent<Image>().color = new Color(1, 0, 0, 0.43F);
			GameObject.Find("Power2CDDisc").GetComponent<RectTransform>().localScale = new Vector3(-1,1,1);
			power2ActivationTime = Time.time;
			int timeLeft = Mathf.FloorToInt(power2ActivationTime + (power2CoolDown - ((power2CoolDown * power2CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power2TimeLeft",timeLeft);
            
			// Power 2 also shows its effect label and fills it through majTextEffectPower2.
			GameObject.Find("Power2EffectText").GetComponent<Animator>().SetTrigger("Show");
			majTextEffectPower2();
		}
		if(id == 3)
        {

            power3isActive = true;
			GameObject.Find("PowerButton3").GetComponent<Button>().enabled = false;
			GameObject.Find("PowerButton3").GetComponent<Animator>().SetTrigger("Activate");
			GameObject.Find("Power3cdText").GetComponent<Text>().enabled = true;
			GameObject.Find("Power3CDDisc").GetComponent<Image>().color = new Color(1, 0, 0, 0.43F);
			GameObject.Find("Power3CDDisc").GetComponent<RectTransform>().localScale = new Vector3(-1,1,1);
			power3ActivationTime = Time.time;
			int timeLeft = Mathf.FloorToInt(power3ActivationTime + (power3CoolDown - ((power3CoolDown * power3CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power3TimeLeft",timeLeft);
        }
		if(id == 4)
		{
			// isTravelling is raised before travel runs 1 s later, while the TimeTravel animation
			// plays. The activation time goes to PlayerPrefs only when isAuto is false, but the
			// remaining time is written in every case.
			isTravelling = true;
			GameObject.Find("TimeTravel").GetComponent<Animator>().SetTrigger("Show");
			Invoke("travel", 1.0F);
			playAudio("Time");
			power4ActivationTime = Time.time;
			if (!isAuto)
			{
				PlayerPrefs.SetFloat("TimePower4", power4ActivationTime);
			}
			// Unlike powers 1 to 3, power 4 is never left active: both flags are cleared before
			// checkInactivePower(4) runs.
			power4isAvailable = false;
			power4isActive = false;
			checkInactivePower(4);
			int timeLeft = Mathf.FloorToInt(power4ActivationTime + (power4CoolDown - ((power4CoolDown * power4CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power4TimeLeft",timeLeft);
		}
		if(id == 5)
		{
			playAudio("PowerSpeed");
			// The speed effect is the base effect plus a floored share of it, set by
			// power5EffectArtifact as a percentage.
			double effetPower5 = power5Effect + System.Math.Floor (power5Effect * (power5EffectArtifact / 100));
			// Each unlocked power that is neither available nor active has its activation time
			// moved back by the effect, which advances its cooldown by that many seconds: an
			// activation time of 100 with an effect of 45 becomes 55. Active powers and power 5
			// itself are skipped, and checkInactivePower refreshes each shifted power.
			if (power1isUnlock && !power1isAvailable && !power1isActive)
			{
				power1ActivationTime = power1ActivationTime - (float)(effetPower5);
				checkInactivePower(1);
			}
			if (power2isUnlock && !power2isAvailable && !power2isActive)
			{
				power2ActivationTime = power2ActivationTime - (float)(effetPower5);
				checkInactivePower(2);
			}
			if (power3isUnlock && !power3isAvailable && !power3isActive)
			{
				power3ActivationTime = power3ActivationTime - (float)(effetPower5);
				checkInactivePower(3);
			}
			if (power4isUnlock && !power4isAvailable && !power4isActive)
			{
				power4ActivationTime = power4ActivationTime - (float)(effetPower5);
				checkInactivePower(4);
			}
			if (power6isUnlock && !power6isAvailable && !power6isActive)
			{
				power6ActivationTime = power6ActivationTime - (float)(effetPower5);
				checkInactivePower(6);
			}
			// jardin.rattraper receives three times the effect, so an effect of 45 passes 135.
			jardin.rattraper((effetPower5 * 3));
			power5isAvailable = false;
			power5isActive = false;
			// Power 5 goes on cooldown directly: the button stays enabled but is made
			// non-interactable, and its disc is black and unmirrored, unlike the red mirrored disc
			// of powers 1 to 3.
			GameObject.Find("PowerButton5").GetComponent<Button>().interactable = false;
			GameObject.Find("PowerButton5").GetComponent<Button>().enabled = true;
			GameObject.Find("PowerButton5").GetComponent<Animator>().SetTrigger("Desactivate");
			GameObject.Find("Power5cdText").GetComponent<Text>().enabled = true;
			GameObject.Find("Power5CDDisc").GetComponent<Image>().color = new Color(0, 0, 0, 0.43F);
			GameObject.Find("Power5CDDisc").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			power5ActivationTime = Time.time;
			int timeLeft = Mathf.FloorToInt(power5ActivationTime + (power5CoolDown - ((power5CoolDown * power5CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power5TimeLeft",timeLeft);
		}
		if(id == 6)
		{
			// The meteor animation starts now and frappeMeteor runs 1.3 s later. As with power 4,
			// the activation time is saved only when isAuto is false.
			GameObject.Find("Meteor").GetComponent<Animator>().SetTrigger("Show");
			power6ActivationTime = Time.time;
			if (!isAuto)
			{
				PlayerPrefs.SetFloat("TimePower6", power6ActivationTime);
			}
			power6isAvailable = false;
			power6isActive = false;
			checkInactivePower(6);
			int timeLeft = Mathf.FloorToInt(power6ActivationTime + (power6CoolDown - ((power6CoolDown * power6CoolDownArtifact)/100))) - Mathf.FloorToInt(Time.time);
			PlayerPrefs.SetInt("Power6TimeLeft",timeLeft);
			Invoke("frappeMeteor", 1.3F);
			playAudio("Meteor");
		}
	}

	/// <summary>
	/// Invoked by name from activatePower(6) after 1.3 s, so its name must match that string; it
	/// calls taper once with a fixed set of arguments.
	/// </summary>
	void frappeMeteor()
	{
		taper(false, 0, 0, true, true, 1, false);
	}
}
