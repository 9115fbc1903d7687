/*
 * Restores the player's saved game from PlayerPrefs into this MonoBehaviour, performs the prestige
 * reset and advances timers for time spent away. load rebuilds state by replaying stored purchase
 * counts through the normal buy and upgrade methods while isAuto is true, then recomputes derived
 * values and the UI. reborn plays an animation and schedules rebornNow, which pays the prestige
 * reward, wipes most saved keys, sets the "Reborning" flag and reloads scene 0. The load that
 * follows sees that flag and applies the reborn-only setup. At its end, load passes the wall-clock
 * seconds since the last saved time to rattraperTemps, which shifts power cooldowns, the garden
 * and the combo timer by that amount.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class BunnyKiller : MonoBehaviour {

    /// <summary>
    /// The "Reborning" key is cleared as soon as it is read, so only the first load after rebornNow
    /// takes the reborn branches; the reborning field keeps the answer until the end of this
    /// method.
    /// </summary>
    void load()
    {
        reborning = false;
        if (PlayerPrefs.GetInt("Reborning") == 1)
        {
            PlayerPrefs.SetInt("Reborning", 0);
            reborning = true;
        }

        // Once at least one reborn has happened, a player with hasBeenRated at 0 gets toRateLater
        // set to 1.
        if (PlayerPrefs.GetInt("RebornNumber") > 0)
        {
            int number = PlayerPrefs.GetInt("RebornNumber");
            if (number > 0)
            {
                if (hasBeenRated == 0)
                {
                    toRateLater = 1;
                }
            }
        }

        // rebornNow writes this value with the "R" round-trip format so double.Parse gets back the
        // same number; each call of load adds it to bonusDegat again.
        if (PlayerPrefs.GetString("degatRebornBonus") != string.Empty)
        {
            degatRebornBonus = double.Parse(PlayerPrefs.GetString("degatRebornBonus"));
            bonusDegat += degatRebornBonus;
        }

        // isAuto stays true through every replayed purchase below and is set back to false only at
        // the end of load.
        isAuto = true;
        // GetInt returns 0 for a missing key, so a missing or zero value falls back to 1.
        if (PlayerPrefs.GetInt("PubPourVendre") != 0)
        {
            artifactDescription.pubPourVendre = PlayerPrefs.GetInt("PubPourVendre");
        }
        else
        {
            artifactDescription.pubPourVendre = 1;
        }
        // Currencies are stored as strings so they can hold doubles; a missing key reads as an
        // empty string and leaves the field unchanged.
        if (PlayerPrefs.GetString("carottes") != string.Empty)
        {
            nombreCarottes = double.Parse(PlayerPrefs.GetString("carottes"));
        }
        if (PlayerPrefs.GetString("pattes") != string.Empty)
        {
            nombrePattes = double.Parse(PlayerPrefs.GetString("pattes"));
        }
        if (PlayerPrefs.GetString("pompons") != string.Empty)
        {
            nombrePompons = double.Parse(PlayerPrefs.GetString("pompons"));
        }
        if (PlayerPrefs.GetString("cursedCoins") != string.Empty)
        {
            nombreCursedCoin = double.Parse(PlayerPrefs.GetString("cursedCoins"));
        }
        if (PlayerPrefs.GetInt("bonusArtifactExposedPub") != 0)
        {
            bonusArtifactExposedPub = PlayerPrefs.GetInt("bonusArtifactExposedPub");
        }

        // Keys "100" to "107" hold purchase counts, and buyUpgrade is replayed once per purchase,
        // so a stored 3 means three calls. Only for 100, 105 and 107 is the matching "Effect"
        // string also added to damage.
        for (int i = 100; i < 108; i++)
        {
            if (PlayerPrefs.GetInt(i.ToString()) > 0)
            {
                for (int l = 0; l < PlayerPrefs.GetInt(i.ToString()); l++)
                {
                    buyUpgrade(i);
                }
                if (PlayerPrefs.GetString(i.ToString() + "Effect") != string.Empty)
                {
                    if (i == 100 || i == 105)
                    {
                        double vDamage = double.Parse(PlayerPrefs.GetString(i.ToString() + "Effect"));
                        damage += vDamage;
                    }
                    if (i == 107)
                    {
                        double vDamage = double.Parse(PlayerPrefs.GetString(i.ToString() + "Effect"));
                        damage += vDamage;
                    }
                }
            }
        }
        // Upgrades 1 to 11 are replayed the same way but have no stored effect to add.
        for (int i = 1; i < 12; i++)
        {
            if (PlayerPrefs.GetInt(i.ToString()) > 0)
            {
                for (int l = 0; l < PlayerPrefs.GetInt(i.ToString()); l++)
                {
                    buyUpgrade(i);
                }
            }
        }

        // A stored count n means the first pass buys the artifact and the remaining n-1 passes
        // upgrade it, so 3 gives one acheterArtifactNumber and two upgradeArtifactNumber calls.
        for (int i = 1; i <= maxArtifacts; i++)
        {
            isAuto = true;
            if (PlayerPrefs.GetInt("artifact" + i.ToString()) > 0)
            {
                for (int e = 0; e < PlayerPrefs.GetInt("artifact" + i.ToString()); e++)
                {
                    isAuto = true;
                    if (e == 0)
                    {
                        acheterArtifactNumber(i);
                    }
                    else
                    {
                        upgradeArtifactNumber(i);
                    }
                }
            }
        }

        isAuto = true;
        // Each of the three pet slots is rebuilt from its type and name. A saved level L above 1
        // replays ameliorer L-1 times on the object named "Pet"+z, with Pet.Start called before
        // each one. The level loop does not depend on the "Pet"+z flag.
        for (int z = 1; z <= 3; z++)
        {
            if (PlayerPrefs.GetInt("Pet" + z.ToString()) > 0)
            {
                chosePet.resetPet(z, PlayerPrefs.GetInt("Pet" + z.ToString() + "Type"), PlayerPrefs.GetString("Pet" + z.ToString() + "Name"));
            }
            if (PlayerPrefs.GetInt("PetLevel" + z.ToString()) > 1)
            {
                for (int e = 1; e < PlayerPrefs.GetInt("PetLevel" + z.ToString()); e++)
                {
                    GameObject.Find("Pet" + z).GetComponentInChildren<Pet>().Start();
                    GameObject.Find("Pet" + z).GetComponentInChildren<Pet>().ameliorer();
                }
            }
        }
        
        currentLevel = PlayerPrefs.GetInt("Level");
        currentMaxLevel = PlayerPrefs.GetInt("LevelMax");
        // Base value plus a percentage bonus, then one multiplication per level above 1, floored
        // to two decimals each step. With base 10, bonus 20 and augmentation 1.5 at level 3: 12,
        // then 18, then 27.
        realValeurCarottes = baseValeurCarottes + (baseValeurCarottes * bonusValeurCarottes / 100);
        for (int i = 1; i < currentLevel; i++)
        {
            realValeurCarottes = Math.Floor(realValeurCarottes * augmentationValeurCarottes * 100) / 100;
        }
        checkCurrentValeurCarottes(!isGourmet);
        
        
        
        // Raises the prestige reward by bonusPattesReset percent and floors it, so 100 with 15
        // gives 115. The current field value is used each time this runs.
        patteRebornWin = Math.Floor(patteRebornWin + (patteRebornWin * bonusPattesReset / 100));
        GameObject.Find("RebornPattesWon").GetComponent<Text>().text = "+" + convertDouble(patteRebornWin, 10);
        // The reborn and well buttons become usable once the highest level reached is at least
        // 101; their labels come from the langue table.
        if (currentMaxLevel >= 101)
        {
            GameObject.Find("ButtonReborn").GetComponent<Button>().interactable = true;
            GameObject.Find("RebornButtonText").GetComponent<Text>().text = langue[63];
            GameObject.Find("PuitButton").GetComponent<Button>().interactable = true;
            GameObject.Find("PuitButton").GetComponentInChildren<Text>().text = langue[64];
        }
        else
        {
            GameObject.Find("ButtonReborn").GetComponent<Button>().interactable = false;
            GameObject.Find("RebornButtonText").GetComponent<Text>().text = langue[65];
            GameObject.Find("PuitButton").GetComponent<Button>().interactable = false;
            GameObject.Find("PuitButton").GetComponentInChildren<Text>().text = langue[66];
        }
        if (PlayerPrefs.GetString("RealMaxEnemyLife") != string.Empty)
        {
            realMaxEnemyLife = double.Parse(PlayerPrefs.GetString("RealMaxEnemyLife"));
        }
        // The thresholds are checked in ascending order, so the highest one met decides the sprite
        // and lastPourcentageMaladieCheck. A value of 60 passes 25 and then 50, and ends on
        // Maladie3 with 50. A stored 0 skips the whole block.
        if (PlayerPrefs.GetFloat("PourcentMaladie") != 0f)
        {
            pourcentMaladie = PlayerPrefs.GetFloat("PourcentMaladie");
            if (pourcentMaladie >= 25f)
            {
                lastPourcentageMaladieCheck = 25f;
                GameObject.Find("LapinMalade").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Maladie2").GetComponent<SpriteRenderer>().sprite;
            }
            if (pourcentMaladie >= 50f)
            {
                lastPourcentageMaladieCheck = 50f;
                GameObject.Find("LapinMalade").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Maladie3").GetComponent<SpriteRenderer>().sprite;
            }
            if (pourcentMaladie >= 75f)
            {
                lastPourcentageMaladieCheck = 75f;
                GameObject.Find("LapinMalade").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Maladie4").GetComponent<SpriteRenderer>().sprite;
            }
            jardin.checkCarotsWon();
            checkCurrentValeurCarottes(!isGourmet);
        }
        // checkLevel runs with the level one lower than the saved one, and the saved value is
        // restored afterwards. A level of 0, meaning nothing was saved, runs checkLevel at 0 and
        // then forces the level and the max level to 1.
        if (currentLevel > 0)
        {
            currentLevel--;
            checkLevel();
            currentLevel++;
        }
        else
        {
            checkLevel();
            currentLevel = 1;
            currentMaxLevel = 1;
        }
        // The enemy starts this session at full life, currentMaxEnemyLife, and is not marked as
        // damaged.
        GameObject.Find("Level").GetComponent<Text>().text = "Level " + currentLevel;
        enemyHPBar.gameObject.transform.localScale = new Vector3(1, 1, 1);
        isEnemyDamaged = false;
        GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(1, 1, 1);
        enemyHP.text = convertDouble(currentMaxEnemyLife, 1) + langue[92];
        currentEnemyLife = currentMaxEnemyLife;
        currentEnemyTimeAlive = 0;

        // Each add method is called with a zero amount, and only when the count is above zero.
        if (nombreCarottes > 0)
        {
            addCarottes(0);
        }
        if (nombrePompons > 0)
        {
            addPompon(0);
            GameObject.Find("CoutureBouton").GetComponentInChildren<Text>().enabled = false;
            GameObject.Find("CoutureBouton").GetComponent<Button>().interactable = true;
            GameObject.Find("PomponNombre").GetComponent<Animator>().SetTrigger("Show");
        }
        else
        {
            // Unlock level shown on the sewing button: pomponEvery minus the truncated bonus plus
            // 1, so 10 and 2.7 give 10 - 2 + 1 = 9.
            GameObject.Find("CoutureBouton").GetComponentInChildren<Text>().text = "Level\n" + (pomponEvery - (int)bonusPomponEvery + 1).ToString();
        }
        if (nombreCursedCoin > 0)
        {
            addCursedCoin(0);
            GameObject.Find("CursedCoinNombre").GetComponent<Animator>().SetTrigger("Show");
        }
        // A negative saved paw count is clamped to 0 before it is displayed.
        if (nombrePattes < 0)
        {
            nombrePattes = 0;
        }
        if (nombrePattes > 0)
        {
            addPatte(0);
            GameObject.Find("PatteNombre").GetComponent<Animator>().SetTrigger("Show");
        }
        // The effective capacity adds a floored percentage, so 200 with a bonus of 15 gives 230.
        if (PlayerPrefs.GetString("TrueMaxCapacityJardin") != string.Empty)
        {
            jardin.trueMaxCapacity = double.Parse(PlayerPrefs.GetString("TrueMaxCapacityJardin"));
            jardin.maxCapacity = jardin.trueMaxCapacity + Math.Floor(jardin.trueMaxCapacity * bonusCapaciteJardin / 100);
        }

        // Wish-well and garden state is restored here only on a normal load. After a reborn the
        // well is cleared and the garden is handled by the JardinIntacte branch further down.
        if (!reborning)
        {
            if (PlayerPrefs.GetInt("VoeuPuitBonus") != 0)
            {
                voeuPuitBonus = 1;
                GameObject.Find("VoeuSur").transform.localScale = new Vector3(0.005f, 0.005f, 1f);
                GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0f, 0f, 1f);
            }
            else
            {
                voeuPuitBonus = 0;
                GameObject.Find("VoeuSur").transform.localScale = new Vector3(0f, 0f, 1f);
                if (!isForKongregate)
                {
                    GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0.02f, 0.02f, 1f);
                }
            }
            if (PlayerPrefs.GetString("Planted") != string.Empty)
            {
                jardin.Start();
                jardin.planter(double.Parse(PlayerPrefs.GetString("Planted")));
            }
            if (PlayerPrefs.GetString("CapacityJardin") != string.Empty)
            {
                jardin.capacity = double.Parse(PlayerPrefs.GetString("CapacityJardin"));
            }
            if (PlayerPrefs.GetString("BonusPomponJardin") != string.Empty)
            {
                jardin.bonusPompon = double.Parse(PlayerPrefs.GetString("BonusPomponJardin"));
            }
            if (PlayerPrefs.GetString("BonusPuitJardin") != string.Empty)
            {
                jardin.bonusPuit = double.Parse(PlayerPrefs.GetString("BonusPuitJardin"));
            }
            if (PlayerPrefs.GetString("TempsRestantRecolte") != string.Empty)
            {
                // The saved remaining time minus maxTimeToFill becomes lastTimeRecolte, so 30
                // remaining with maxTimeToFill 100 stores -70.
                jardin.lastTimeRecolte = (float)(double.Parse(PlayerPrefs.GetString("TempsRestantRecolte"))) - jardin.maxTimeToFill;
            }
            // With nothing planted after restoring, the garden is reset.
            if (jardin.planted == 0)
            {
                jardin.jardinReset();
            }
        }
        // The sewing button opens if pompons are owned, or if the unlock level is reached while
        // its label text is still enabled. Otherwise the label shows the unlock level.
        if (nombrePompons > 0 || (currentLevel >= (pomponEvery - (int)bonusPomponEvery + 1) && GameObject.Find("CoutureBouton").GetComponentInChildren<Text>().enabled == true))
        {
            GameObject.Find("CoutureBouton").GetComponentInChildren<Text>().enabled = false;
            GameObject.Find("CoutureBouton").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("CoutureBouton").GetComponentInChildren<Text>().text = "Level\n" + (pomponEvery - (int)bonusPomponEvery + 1).ToString();
        }
        // Damage gained from the well is stored apart from upgrades and added to damage on every
        // load.
        if (PlayerPrefs.GetString("DamageFromPuit") != string.Empty)
        {
            damage += double.Parse(PlayerPrefs.GetString("DamageFromPuit"));
        }
        // Wishes 1 to 8 are replayed with their saved state of 1 or 2; wishSelected must be set
        // first because makeWish only receives the state.
        for (int i = 1; i < 9; i++)
        {
            if (PlayerPrefs.GetInt("Wish" + i) == 1)
            {
                wishSelected = i;
                makeWish(1);
            }
            else if (PlayerPrefs.GetInt("Wish" + i) == 2)
            {
                wishSelected = i;
                makeWish(2);
            }
        }

        // Reborn-only setup: starting bonuses and the powers unlocked by bonuses are granted
        // through buyUpgrade with ids 6, 7, 10 and 8. Powers 4 and 6 are always made unlocked and
        // usable here.
        if (reborning)
        {
            if (bonusPomponStart > 0)
            {
                addPompon(bonusPomponStart);
            }
            if (bonusCursedCoinStart > 0)
            {
                addCursedCoin(bonusCursedCoinStart);
            }
            voeuPuitBonus = 0;
            PlayerPrefs.SetInt("VoeuPuitBonus", 0);
            GameObject.Find("VoeuSur").transform.localScale = new Vector3(0f, 0f, 1f);
            if (!isForKongregate)
            {
                GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0.02f, 0.02f, 1f);
            }
            else
            {
                GameObject.Find("LuckPuitButton").transform.localScale = new Vector3(0f, 0f, 1f);
            }

            if (bonusPower1Unlock)
            {
                buyUpgrade(6);
                power1isAvailable = true;
            }
            if (bonusPower2Unlock)
            {
                buyUpgrade(7);
                power2isAvailable = true;
            }
            if (bonusPower3Unlock)
            {
                buyUpgrade(10);
                power3isAvailable = true;
            }
            if (bonusPower5Unlock)
            {
                buyUpgrade(8);
                power5isAvailable = true;
            }
            power4isUnlock = true;
            power4isAvailable = true;
            power4isUsable = true;
            power4ActivationTime = 0f;
            checkInactivePower(4);

            power6isUnlock = true;
            power6isAvailable = true;
            power6isUsable = true;
            // Placed just before Time.time. If a "Power6TimeLeft" value is saved, the cooldown
            // loop below overwrites this activation time.
            power6ActivationTime = Time.time - 0.01f;
            checkInactivePower(6);

            // JardinIntacte is 1 only when rebornNow ran with bonus5Active; the garden is then
            // restored and the flag cleared, so it survives a single reborn. Otherwise the garden
            // is reset.
            if (PlayerPrefs.GetInt("JardinIntacte") != 1)
            {
                jardin.jardinReset();
            }
            else
            {
                if (PlayerPrefs.GetString("Planted") != string.Empty)
                {
                    jardin.Start();
                    jardin.planter(double.Parse(PlayerPrefs.GetString("Planted")));
                }
                if (PlayerPrefs.GetString("CapacityJardin") != string.Empty)
                {
                    jardin.capacity = double.Parse(PlayerPrefs.GetString("CapacityJardin"));
                }
                if (PlayerPrefs.GetString("TempsRestantRecolte") != string.Empty)
                {
                    jardin.lastTimeRecolte = (float)(double.Parse(PlayerPrefs.GetString("TempsRestantRecolte"))) - jardin.maxTimeToFill;
                }
                PlayerPrefs.SetInt("JardinIntacte", 0);
            }
            // The artifact ad bonus does not carry over a reborn, either in memory or in the saved
            // key.
            bonusArtifactExposedPub = 0;
            PlayerPrefs.SetInt("bonusArtifactExposedPub", 0);
        }
        // Unlock flags are read for powers 1, 2, 3, 5 and 6; power 4 has no branch here.
        for (int i = 1; i < 7; i++)
        {
            if (PlayerPrefs.GetInt("Power" + i + "Unlock") > 0)
            {
                if (i == 1)
                {
                    power1isUnlock = true;
                }
                else if (i == 2)
                {
                    power2isUnlock = true;
                }
                else if (i == 3)
                {
                    power3isUnlock = true;
                }
                else if (i == 5)
                {
                    power5isUnlock = true;
                }
                else if (i == 6)
                {
                    power6isUnlock = true;
                }
            }
            // The activation time is set so that the cooldown ends TimeLeft seconds from now. With
            // cooldown 300 cut 20% by artifacts to 240, 60 s left and Time.time at 1000,
            // activation becomes 820, and 820 + 240 = 1060.
            if (PlayerPrefs.GetInt("Power" + i + "TimeLeft") > 0)
            {
                double timeCd = 0;
                if (i == 1)
                {
                    timeCd = power1CoolDown - (power1CoolDown * power1CoolDownArtifact / 100);
                    power1ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power1isAvailable = false;
                }
                else if (i == 2)
                {
                    timeCd = power2CoolDown - (power2CoolDown * power2CoolDownArtifact / 100);
                    power2ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power2isAvailable = false;
                }
                else if (i == 3)
                {
                    timeCd = power3CoolDown - (power3CoolDown * power3CoolDownArtifact / 100);
                    power3ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power3isAvailable = false;
                }
                else if (i == 4)
                {
                    timeCd = power4CoolDown - (power4CoolDown * power4CoolDownArtifact / 100);
                    power4ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power4isAvailable = false;
                }
                else if (i == 5)
                {
                    timeCd = power5CoolDown - (power5CoolDown * power5CoolDownArtifact / 100);
                    power5ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power5isAvailable = false;
                }
                else if (i == 6)
                {
                    timeCd = power6CoolDown - (power6CoolDown * power6CoolDownArtifact / 100);
                    power6ActivationTime = (float)(Time.time - timeCd + PlayerPrefs.GetInt("Power" + i + "TimeLeft"));
                    power6isAvailable = false;
                }
                checkInactivePower(i);
            }
        }

        // The saved local date parts give the time since the last save. That value minus one
        // second is replayed as time that has passed.
        if (PlayerPrefs.GetInt("LastTimeYear") > 0)
        {
            DateTime oldDate = new DateTime(PlayerPrefs.GetInt("LastTimeYear"), PlayerPrefs.GetInt("LastTimeMonth"), PlayerPrefs.GetInt("LastTimeDay"), PlayerPrefs.GetInt("LastTimeHour"), PlayerPrefs.GetInt("LastTimeMinute"), PlayerPrefs.GetInt("LastTimeSecond"));
            TimeSpan difference = DateTime.Now - oldDate;
            rattraperTemps(difference.TotalSeconds - 1);
        }

        // From here on, purchases are treated as player actions again.
        isAuto = false;
        reborning = false;
    }

    /// <summary>
    /// Closes the reborn panel, marks travel in progress and starts the animation and sound.
    /// rebornNow runs one second later through Invoke, which finds it by name, so renaming that
    /// method breaks the call.
    /// </summary>
    public void reborn()
    {
        closeReborn();
        isTravelling = true;

        GameObject.Find("TimeTravel").GetComponent<Animator>().SetTrigger("Show");
        Invoke("rebornNow", 1f);
        playAudio("Time");
    }

    public void rebornNow()
    {
        // Counts reborns; load uses a count above zero to set toRateLater.
        int number = PlayerPrefs.GetInt("RebornNumber");
        PlayerPrefs.SetInt("RebornNumber", number + 1);
        // The damage bonus grows by a fixed 25 on the Kongregate build and by
        // degatRebornBonusCurrent otherwise. It is stored in "R" format so load can parse it back
        // exactly.
        if (isForKongregate)
        {
            PlayerPrefs.SetString("degatRebornBonus", (degatRebornBonus + 25).ToString("R"));
        }
        else
        {
            PlayerPrefs.SetString("degatRebornBonus", (degatRebornBonus + degatRebornBonusCurrent).ToString("R"));
        }
        // The paw reward is added before the other currencies are wiped, so it is kept across the
        // reborn.
        addPatte(patteRebornWin + patteRebornBonusCurrent);
        currentLevel = 1;
        GameObject.Find("Level").GetComponent<Text>().text = "Level " + currentLevel;
        realMaxEnemyLife = 5;
        currentMaxEnemyLife = realMaxEnemyLife;
        currentEnemyLife = currentMaxEnemyLife;
        nombreCarottes = 0;
        addCarottes(0);
        nombrePompons = 0;
        addPompon(0);
        nombreCursedCoin = 0;
        addCursedCoin(0);
        // Progress that load would otherwise restore is cleared from the saved keys.
        PlayerPrefs.SetFloat("PourcentMaladie", 0);
        PlayerPrefs.SetString("DamageFromPuit", string.Empty);
        PlayerPrefs.SetString("ValeurFromPuit", string.Empty);
        PlayerPrefs.SetInt("Power1TimeLeft", 0);
        PlayerPrefs.SetInt("Power2TimeLeft", 0);
        PlayerPrefs.SetInt("Power3TimeLeft", 0);
        PlayerPrefs.SetInt("Power4TimeLeft", 0);
        PlayerPrefs.SetInt("Power5TimeLeft", 0);
        // Power 6 is saved with its full cooldown floored to whole seconds, so the next load
        // starts it cooling down. The loop below clears only powers 1 to 5.
        PlayerPrefs.SetInt("Power6TimeLeft", Mathf.FloorToInt(power6CoolDown));
        power1isAvailable = false;
        power2isAvailable = false;
        power3isAvailable = false;
        power4isAvailable = true;
        power5isAvailable = false;
        power6isAvailable = false;
        power1isUnlock = false;
        power2isUnlock = false;
        power3isUnlock = false;
        power4isUnlock = true;
        power5isUnlock = false;
        power6isUnlock = true;

        for (int i = 1; i < 8; i++)
        {
            PlayerPrefs.SetInt("Wish" + i, 0);
        }
        // Powers 1, 2, 3 and 5 get their buttons disabled and their saved unlock cleared; power 4
        // is skipped, and power 6 is outside the loop range.
        for (int i = 1; i < 6; i++)
        {
            if (i != 4)
            {
                GameObject boutonP = GameObject.Find("PowerButton" + i);
                boutonP.GetComponent<Button>().interactable = false;
                PlayerPrefs.SetInt("Power" + i + "Unlock", 0);
            }
            PlayerPrefs.SetInt("Power" + i + "TimeLeft", 0);
        }
        // This loop clears draw keys 0 to maxArtifacts-1 and the in-memory dejaTire entries; the
        // loop further down clears keys 1 to maxArtifacts.
        for (int i = 0; i < maxArtifacts; i++)
        {
            PlayerPrefs.SetInt("TirageArtifact" + i, 0);
            dejaTire[i] = 0;
        }
        // Tells the load that follows the scene reload to apply the reborn-only setup.
        PlayerPrefs.SetInt("Reborning", 1);
        if (bonus5Active)
        {
            PlayerPrefs.SetInt("JardinIntacte", 1);
        }
        else
        {
            PlayerPrefs.SetInt("JardinIntacte", 0);
        }

        chosePet.reborn();
        // Upgrade counts and their effect strings are cleared, so the replay loops in load find
        // nothing to buy.
        for (int i = 100; i < 108; i++)
        {
            if (PlayerPrefs.GetInt(i.ToString()) > 0)
            {
                PlayerPrefs.SetInt(i.ToString(), 0);
                if (PlayerPrefs.GetString(i.ToString() + "Effect") != string.Empty)
                {
                    PlayerPrefs.SetString(i.ToString() + "Effect", string.Empty);
                }
            }
        }
        for (int i = 1; i < 12; i++)
        {
            if (PlayerPrefs.GetInt(i.ToString()) > 0)
            {
                PlayerPrefs.SetInt(i.ToString(), 0);
                PlayerPrefs.SetString(i.ToString() + "Effect", string.Empty);
            }
        }

        // Level and max level are saved as 1, with enemy life back at 5, so load starts from the
        // beginning.
        PlayerPrefs.SetInt("Level", currentLevel);
        PlayerPrefs.SetInt("LevelMax", currentLevel);
        PlayerPrefs.SetString("RealMaxEnemyLife", realMaxEnemyLife.ToString("R"));
        for (int i = 1; i <= maxArtifacts; i++)
        {
            PlayerPrefs.SetInt("TirageArtifact" + i, 0);
        }
        // Writes the saved keys to disk before scene 0 is reloaded, which runs load again.
        PlayerPrefs.Save();
        SceneManager.LoadScene(0);
        Invoke("finishTravel", 0.6f);
    }

    /// <summary>
    /// Moving a power's activation time back by the elapsed seconds makes its cooldown look as if
    /// that time had already passed: 820 with 100 seconds becomes 720. Only powers that are
    /// unlocked, unavailable and not active are moved.
    /// </summary>
    public void rattraperTemps(double seconds)
    {
        if (power1isUnlock && !power1isAvailable && !power1isActive)
        {
            power1ActivationTime -= (float)seconds;
        }
        if (power2isUnlock && !power2isAvailable && !power2isActive)
        {
            power2ActivationTime -= (float)seconds;
        }
        if (power3isUnlock && !power3isAvailable && !power3isActive)
        {
            power3ActivationTime -= (float)seconds;
        }
        // Power 4 is also skipped while its activation time is exactly 0, the value the reborn
        // setup in load gives it.
        if (power4isUnlock && !power4isAvailable && !power4isActive && power4ActivationTime != 0)
        {
            power4ActivationTime -= (float)seconds;
        }
        if (power5isUnlock && !power5isAvailable && !power5isActive)
        {
            power5ActivationTime -= (float)seconds;
        }
        if (power6isUnlock && !power6isAvailable && !power6isActive)
        {
            power6ActivationTime -= (float)seconds;
        }

        // The garden gets the same elapsed seconds to catch up its own timers.
        jardin.rattraper(seconds);

        // Shifting the combo start back by the elapsed seconds can push a running combo past its
        // allowed time plus bonus, which ends it right away.
        currentComboTime -= (float)seconds;
        if (currentCombo > 0 && (Time.time - currentComboTime > currentComboMaxTime + (float)bonusTimeCombo))
        {
            endCombo();
        }
    }
}
