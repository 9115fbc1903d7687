/*
 * Drives the per-frame behaviour of the BunnyKiller component and handles language choice, taps
 * and powers. Update fades the scene colours and music for power 3 and for pourcentMaladie,
 * debounces Escape into per-scene quit calls, and draws or ends the combo timer. It also
 * regenerates the enemy's life, fills the carrot pool one object per frame, catches up on real
 * time that passed while the game was not updating, and ticks every power's cooldown and active
 * duration. Taps reach toucherEcran either from the touch loop or from OnMouseDown, and
 * toucherEcran starts the hits, the staggered extra hits and the repeating burn. State is shared
 * through the class's fields and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public partial class BunnyKiller : MonoBehaviour
{

    public void showChoseLangue()
    {
        // The store panel is shown full size only for the Kongregate build and collapsed to zero
        // scale otherwise.
        if (isForKongregate == true)
        {
            GameObject.Find("PlayStoreContainer").transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            GameObject.Find("PlayStoreContainer").transform.localScale = new Vector3(0f, 0f, 0f);
        }
        // Turning off the bunny's collider stops clicks from reaching the enemy while the language
        // canvas is open; validerChoseLangue turns it back on.
        GameObject.Find("BunnyKiller").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("CanvasUI7").transform.localScale = new Vector3(0f, 0f, 1f);
        GameObject.Find("LangueChosen").GetComponent<Text>().text = string.Empty;
        // The confirm button stays hidden until choisirLangue is called, so the player has to pick
        // a language before confirming.
        GameObject.Find("ValiderLangueButton").transform.localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("CanvasAskLangage").transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void choisirLangue(string langueChoisie)
    {
        langueSelected = langueChoisie;
        // The choice is saved to PlayerPrefs under "Language" before loadLangue runs.
        PlayerPrefs.SetString("Language", langueChoisie);
        // loadLangue has to run before the two lookups below, so entries 350 and 351 come from the
        // table of the newly chosen language.
        loadLangue();
        GameObject.Find("LangueChosen").GetComponent<Text>().text = langue[350];
        GameObject.Find("ValiderLangueButtonText").GetComponent<Text>().text = langue[351];
        GameObject.Find("ValiderLangueButton").transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Closes the language canvas, gives the bunny its collider back and plays the click sound; it
    /// doesn't save the language again, since choisirLangue already did.
    /// </summary>
    public void validerChoseLangue()
    {
        GameObject.Find("BunnyKiller").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("CanvasAskLangage").transform.localScale = new Vector3(0f, 0f, 0f);
        playAudio("Click");
    }
    private void Update()
    {
        // While power 3 is active, the background and the three bushes lose 0.01 on every colour
        // channel each frame until green falls to 0.22. At that point power3Dark latches true. The
        // fade runs once per frame, so its speed depends on the frame rate.
        if (power3isActive == true && power3Dark == false)
        {
            if (GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color.g > 0.22f)
            {
                if (isMusicMuted != true)
                {
                    // Music volume falls with the fade only when music isn't muted, so a muted
                    // player's volume setting is left alone.
                    GameObject.Find("MainSound").GetComponent<AudioSource>().volume -= 0.01f;
                }
                Color background = GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color;
                // Each sprite gets the background's pre-step colour minus 0.01, so the bushes
                // always end up the same colour as the background.
                GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color = new Color(background.r - 0.01f, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush").GetComponent<SpriteRenderer>().color = new Color(background.r - 0.01f, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush2").GetComponent<SpriteRenderer>().color = new Color(background.r - 0.01f, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush3").GetComponent<SpriteRenderer>().color = new Color(background.r - 0.01f, background.g - 0.01f, background.b - 0.01f);
            }
            else
            {
                power3Dark = true;
            }
        }
        // When power 3 is over but the scene is still dark, each frame adds 0.01 to every channel
        // and to the volume until green reaches 1. Then power3Dark is cleared, which ends the
        // fade-back.
        if (power3Dark == true && power3isActive == false)
        {
            if (GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color.g < 1)
            {
                if (isMusicMuted != true)
                {
                    GameObject.Find("MainSound").GetComponent<AudioSource>().volume += 0.01f;
                }
                Color background = GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color;
                GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color = new Color(background.r + 0.01f, background.g + 0.01f, background.b + 0.01f);
                GameObject.Find("bush").GetComponent<SpriteRenderer>().color = new Color(background.r + 0.01f, background.g + 0.01f, background.b + 0.01f);
                GameObject.Find("bush2").GetComponent<SpriteRenderer>().color = new Color(background.r + 0.01f, background.g + 0.01f, background.b + 0.01f);
                GameObject.Find("bush3").GetComponent<SpriteRenderer>().color = new Color(background.r + 0.01f, background.g + 0.01f, background.b + 0.01f);
            }
            else
            {
                power3Dark = false;
            }
        }

        // Disease tints the scene red: green and blue drop 0.01 per frame until green reaches 1 -
        // pourcentMaladie/100 (30 gives 0.7), and red is left unchanged. The music pitch drops
        // toward 1 - 0.5*pourcentMaladie/100 (30 gives 0.85).
        if (pourcentMaladie > 0)
        {
            if (GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color.g > 1f - (pourcentMaladie) / 100f)
            {
                Color background = GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color;
                // The garden background image gets the same tint as the main background, so it
                // matches when the garden is opened.
                GameObject.Find("FondJardin").GetComponent<Image>().color = new Color(background.r, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("BackgroundMain").GetComponent<SpriteRenderer>().color = new Color(background.r, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush").GetComponent<SpriteRenderer>().color = new Color(background.r, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush2").GetComponent<SpriteRenderer>().color = new Color(background.r, background.g - 0.01f, background.b - 0.01f);
                GameObject.Find("bush3").GetComponent<SpriteRenderer>().color = new Color(background.r, background.g - 0.01f, background.b - 0.01f);
            }
            if (GameObject.Find("MainSound").GetComponent<AudioSource>().pitch > 1f - 0.5f * pourcentMaladie / 100f)
            {
                GameObject.Find("MainSound").GetComponent<AudioSource>().pitch -= 0.01f;
            }
        }

        // Escape is debounced. lastEscape is 0 while a press is allowed, is set to the press time,
        // and goes back to 0 once 0.2 s have passed. Without this, GetKey would fire on every
        // frame the key is held.
        if (lastEscape == 0)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                lastEscape = Time.time;
                // Scene 0 is the main screen. Any other scene from 1 to 8 sends Escape to its own
                // quit method, which returns to the main screen.
                if (currentScene == 0)
                {
                    if (isMenuOpen)
                    {
                        closeMenu();
                    }
                    else
                    {
                        // A second Escape during the 2-second window that showQuitting opens
                        // actually quits. Before that, the open combo is ended and PlayerPrefs is
                        // written to disk.
                        if (isQuittingDislay == true)
                        {
                            endComboNow();
                            PlayerPrefs.Save();
                            Application.Quit();
                        }
                        else
                        {
                            showQuitting();
                        }
                    }
                }
                else if (currentScene == 1)
                {
                    quitShop();
                }
                else if (currentScene == 2)
                {
                    quitStats();
                }
                else if (currentScene == 3)
                {
                    quitCouture();
                }
                else if (currentScene == 4)
                {
                    quitPuit();
                }
                else if (currentScene == 5)
                {
                    quitHunter();
                }
                else if (currentScene == 6)
                {
                    quitInventaire();
                }
                else if (currentScene == 7)
                {
                    quitJardin();
                }
                else if (currentScene == 8)
                {
                    quitParc();
                }
            }
        }
        else if (Time.time - lastEscape > 0.2f)
        {
            lastEscape = 0;
        }

        // The combo timer is drawn while there is time left. The limit is currentComboMaxTime +
        // bonusTimeCombo, for example 5 + 1 = 6 s.
        if (currentCombo > 0 && Time.time - currentComboTime < currentComboMaxTime + (float)bonusTimeCombo)
        {
            Image comboTimeBar = GameObject.Find("ComboTime").GetComponentInChildren<Image>();
            Text comboTimeText = GameObject.Find("ComboTimeText").GetComponent<Text>();
            // A combo of exactly 1 uses the second bar and text. Any larger combo hides those and
            // uses the main ones.
            if (currentCombo == 1)
            {
                comboTimeBar = GameObject.Find("ComboTime2").GetComponentInChildren<Image>();
                comboTimeText = GameObject.Find("ComboTimeText2").GetComponent<Text>();
            }
            else
            {
                GameObject.Find("ComboTime2").GetComponentInChildren<Image>().enabled = false;
                GameObject.Find("ComboTimeText2").GetComponent<Text>().enabled = false;
            }
            comboTimeBar.enabled = true;
            // The bar shrinks from full to empty as the limit is used up. For example, 1.5 s into
            // a 6 s limit the scale is 1 - 1.5/6 = 0.75.
            comboTimeBar.transform.localScale = new Vector3(1 - (Time.time - currentComboTime) / (currentComboMaxTime + (float)bonusTimeCombo), 1f, 1f);
            comboTimeText.enabled = true;
            // Elapsed time is cut down to tenths before it is subtracted. For example, 1.57 s
            // elapsed gives 15, then 1.5, then 6 - 1.5 = 4.5 s left.
            float temptimeRest = (currentComboMaxTime + (float)bonusTimeCombo - float.Parse(Mathf.FloorToInt((Time.time - currentComboTime) * 10).ToString()) / 10);
            // Whole numbers get ".0" added, so 4 s shows as "4.0s" and has the same format as
            // "4.5s".
            if (temptimeRest % 1 == 0)
            {
                comboTimeText.text = temptimeRest.ToString() + ".0s";
            }
            else
            {
                comboTimeText.text = temptimeRest.ToString() + "s";
            }
        }
        else if (currentCombo > 0 && Time.time - currentComboTime > currentComboMaxTime + (float)bonusTimeCombo)
        {
            endCombo();
        }
        // A damaged, living enemy heals once every timeRegenEnemy whole seconds after it spawned.
        // The regen timer bar shows how much of the current interval is left.
        if (currentEnemyLife > 0 && isEnemyDamaged)
        {
            // Seconds since spawn are rounded down. currentEnemyTimeAlive remembers the last
            // second already handled, so each second is checked once even though Update runs many
            // times per second.
            int timeSpawn = Mathf.FloorToInt((Time.time - currentEnemyTimeSpawn));
            if (currentEnemyLife == currentMaxEnemyLife)
            {
                GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(1, 1f, 1f);
            }
            else
            {
                // The bar's scale is the share of the regen interval still to run. For example,
                // with a 5 s interval and 7 s since spawn, it is 1 - 2/5 = 0.6.
                GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(1 - (Time.time - currentEnemyTimeSpawn) % timeRegenEnemy / timeRegenEnemy, 1f, 1f);
            }
            if (timeSpawn > currentEnemyTimeAlive)
            {
                currentEnemyTimeAlive = timeSpawn;
                if (timeSpawn % timeRegenEnemy == 0)
                {
                    double lifebefore = currentEnemyLife;
                    // The gain is floor(max life * regenEnemy); a max of 1000 at 0.05 heals 50.
                    // Then floor(gain * bonusRegenLapin / 100) is taken back off, so the player's
                    // bonus makes the enemy heal less.
                    currentEnemyLife += Math.Floor(currentMaxEnemyLife * regenEnemy);
                    double addLife = currentEnemyLife - lifebefore;
                    double minusLife = Math.Floor(addLife * (bonusRegenLapin / 100));
                    currentEnemyLife = currentEnemyLife - minusLife;
                    addLife = addLife - minusLife;
                    // Life is capped at its maximum. Reaching the maximum clears isEnemyDamaged,
                    // which stops regen until the enemy is hit again.
                    if (currentEnemyLife >= currentMaxEnemyLife)
                    {
                        currentEnemyLife = currentMaxEnemyLife;
                        isEnemyDamaged = false;
                    }
                    // The popup, the HP text and the HP bar are updated only when the net gain is
                    // positive. A bonus that cancels the whole gain shows nothing.
                    if (addLife > 0)
                    {
                        GameObject.Find("EnemyHPAdded").GetComponent<Text>().text = "+" + convertDouble(addLife, 10d);
                        GameObject.Find("EnemyHPAdded").GetComponent<Animator>().SetTrigger("Show");
                        enemyHP.text = convertDouble(currentEnemyLife, 1d) + langue[92];
                        enemyHPBar.transform.localScale = new Vector3(float.Parse((currentEnemyLife / currentMaxEnemyLife).ToString()), 1f, 1f);
                    }
                }
            }
        }
        else if (currentEnemyLife == 0 && isEnemyDamaged)
        {
            GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(0f, 1f, 1f);
        }
        else if (!isEnemyDamaged)
        {
            GameObject.Find("EnemyRegenTimer").transform.localScale = new Vector3(1, 1f, 1f);
        }
        // The carrot pool grows by one object per frame until it holds ten per carrot the enemy
        // gives, bonus included. For example, 5 carrots with no bonus means 50 objects. The
        // counter is increased before it is used as an index, so the first object goes in slot 1.
        if (carrotsCreated < (currentEnemyCarottes + Math.Floor(currentEnemyCarottes * bonusCarottesParLapin / 100)) * 10)
        {
            carrotsCreated += 1;
            poolCarrots[carrotsCreated] = Instantiate(Resources.Load("Carotte", typeof(GameObject))) as GameObject;
            poolCarrots[carrotsCreated].transform.SetParent(GameObject.Find("PoolCarrots").transform);
            // New carrots are placed under PoolCarrots and set inactive, so they can be turned on
            // later without creating them during play.
            poolCarrots[carrotsCreated].transform.localPosition = new Vector3(0f, -0.45f, -2f);
            poolCarrots[carrotsCreated].SetActive(false);
        }

        // Real time is checked once per wall-clock second. A gap of 2 s or more means frames
        // weren't running, so rattraperTemps gets the time lost beyond those 2 s. For example, a
        // 10 s gap passes 8.
        if ((DateTime.Now - lastTime).TotalSeconds >= 1)
        {
            TimeSpan diff = DateTime.Now - lastTime;
            if (diff.TotalSeconds >= 2)
            {
                rattraperTemps(diff.TotalSeconds - 2.0);
            }
            // The current date and time are saved field by field in PlayerPrefs, so the gap since
            // the last run can be worked out later.
            PlayerPrefs.SetInt("LastTimeYear", DateTime.Now.Year);
            PlayerPrefs.SetInt("LastTimeMonth", DateTime.Now.Month);
            PlayerPrefs.SetInt("LastTimeDay", DateTime.Now.Day);
            PlayerPrefs.SetInt("LastTimeHour", DateTime.Now.Hour);
            PlayerPrefs.SetInt("LastTimeMinute", DateTime.Now.Minute);
            PlayerPrefs.SetInt("LastTimeSecond", DateTime.Now.Second);
            lastTime = DateTime.Now;
        }

        // Each unlocked power on cooldown has its cooldown checked every frame. checkActivePower
        // is only called from here for powers 1 to 4.
        if (power1isAvailable == false && power1isUnlock)
        {
            checkInactivePower(1);
        }
        if (power2isAvailable == false && power2isUnlock)
        {
            checkInactivePower(2);
        }
        if (power3isAvailable == false && power3isUnlock)
        {
            checkInactivePower(3);
        }
        if (power4isAvailable == false && power4isUnlock)
        {
            checkInactivePower(4);
        }
        if (power5isAvailable == false && power5isUnlock)
        {
            checkInactivePower(5);
        }
        if (power6isAvailable == false && power6isUnlock)
        {
            checkInactivePower(6);
        }
        if (power1isActive)
        {
            checkActivePower(1);
        }
        if (power2isActive)
        {
            checkActivePower(2);
        }
        if (power3isActive)
        {
            checkActivePower(3);
        }
        if (power4isActive)
        {
            checkActivePower(4);
        }
        // In scene 6 the mouse wheel moves the inventory scrollbar directly, but only while that
        // scrollbar is enabled.
        if (currentScene == 6 && Input.GetAxis("Mouse ScrollWheel") != 0 && GameObject.Find("Scrollbar").GetComponent<Scrollbar>().enabled == true)
        {
            GameObject.Find("Scrollbar").GetComponent<Scrollbar>().value += Input.GetAxis("Mouse ScrollWheel");
        }

        //if Android
        if (Input.touchCount > 0)
        {
            //current touches on the screen
            for (int tch = 0; tch < Input.touchCount; tch++)
            {
                //Only accept the first two touchs
                if (tch < 2)
                {
                    //Get the current touch
                    Touch touch = Input.GetTouch(tch);
                    //The position of the touch
                    Vector3 wp = Camera.main.ScreenToWorldPoint(touch.position);
                    //The position of the touch converted in Vector 2
                    Vector2 touchPos = new Vector2(wp.x, wp.y);

                    //Verify if a new touch happened and on which position
                    if (touch.phase == TouchPhase.Began && collider2D == Physics2D.OverlapPoint(touchPos))
                    {
                        // Only touches that begin this frame, and only on this object's own
                        // collider, count as hits.
                        toucherEcran();
                    }
                }
            }
        }
    }

    void ajoutTempsDeJeu()
    {
        // The stored playtime is rounded down before one is added, so it counts whole units. The
        // label is then redrawn from the stored value.
        PlayerPrefs.SetFloat("TempsDeJeu", Mathf.Floor(PlayerPrefs.GetFloat("TempsDeJeu")) + 1);
        GameObject.Find("TempsDeJeu").GetComponent<Text>().text = "Temps de jeu : " + convertToTime(PlayerPrefs.GetFloat("TempsDeJeu"));
    }

    void showQuitting()
    {
        // The flag opens the quit window that Update's Escape handling checks. The Invoke clears
        // it after 2 s, so a later Escape only shows the message again.
        isQuittingDislay = true;

        Invoke("exitQuitting", 2f);
        GameObject.Find("QuittingGame").GetComponent<Animator>().SetTrigger("Show");
    }

    void exitQuitting()
    {
        isQuittingDislay = false;
    }

    /// <summary>
    /// Handles the end of an active power. Powers 1 to 3 add the artifact bonus to their duration.
    /// The power stops once RoundToInt(duration + 1) - CeilToInt(elapsed) is below zero. For
    /// example, with a 10 s duration, 11.5 s elapsed gives 11 - 12 = -1.
    /// </summary>
    public void checkActivePower(int num)
    {
        float duration = 0;
        float time = 0;
        if (num == 1)
        {
            duration = power1Duration + power1DurationArtifact;
            time = power1ActivationTime;
        }
        else if (num == 2)
        {
            duration = power2Duration + power2DurationArtifact;
            time = power2ActivationTime;
        }
        else if (num == 3)
        {
            duration = power3Duration + power3DurationArtifact;
            time = power3ActivationTime;
        }
        else if (num == 4)
        {
            duration = power4Duration;
            time = power4ActivationTime;
        }
        else if (num == 5)
        {
            duration = power5Duration;
            time = power5ActivationTime;
        }
        else if (num == 6)
        {
            duration = power6Duration;
            time = power6ActivationTime;
        }
        if (Mathf.RoundToInt(duration + 1) - Mathf.CeilToInt(Time.time - time) < 0)
        {
            GameObject.Find("PowerButton" + num).GetComponent<Button>().interactable = false;
            GameObject.Find("PowerButton" + num).GetComponent<Button>().enabled = true;
            GameObject.Find("PowerButton" + num).GetComponent<Animator>().SetTrigger("Desactivate");
            GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.43f);
            GameObject.Find("Power" + num + "CDDisc").GetComponent<RectTransform>().localScale = new Vector3(1, 1f, 1f);
            if (num == 1)
            {
                // The activation time is reset at expiry, so the cooldown in checkInactivePower
                // counts from when the effect ended. It is written to PlayerPrefs only when isAuto
                // isn't set.
                power1ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower1", power1ActivationTime);
                }
                power1isAvailable = false;
                power1isActive = false;
                // Only powers 1 and 2 call save() when they end here.
                save();
            }
            else if (num == 2)
            {
                power2ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower2", power2ActivationTime);
                }
                power2isAvailable = false;
                power2isActive = false;
                save();

                GameObject.Find("Power2EffectText").GetComponent<Animator>().SetTrigger("Hide");
            }
            else if (num == 3)
            {
                power3ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower3", power3ActivationTime);
                }
                power3isAvailable = false;
                power3isActive = false;
                // Setting power3Dark makes sure Update's fade-back branch runs, even if the power
                // ended before the darkening reached its limit.
                if (power3Dark == false)
                {
                    power3Dark = true;
                }
            }
            else if (num == 4)
            {
                power4ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower4", power4ActivationTime);
                }
                power4isAvailable = false;
                power4isActive = false;
            }
            else if (num == 5)
            {
                power5ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower5", power5ActivationTime);
                }
                power5isAvailable = false;
                power5isActive = false;
            }
            else if (num == 6)
            {
                power6ActivationTime = Time.time;
                if (isAuto != true)
                {
                    PlayerPrefs.SetFloat("TimePower6", power6ActivationTime);
                }
                power6isAvailable = false;
                power6isActive = false;
            }
        }
        else
        {
            // The disc and the text count down over duration + 1 seconds. For example, with a 10 s
            // duration and 0.5 s elapsed the disc is 10.5/11 full and the text shows 10 - 1 + 1 =
            // "10s".
            GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().fillAmount = (duration + 1 - (Time.time - time)) / (duration + 1);
            GameObject.Find("Power" + num + "cdText").GetComponent<Text>().text = Mathf.RoundToInt(duration) - Mathf.CeilToInt(Time.time - time) + 1 + "s";
        }
    }

    /// <summary>
    /// Runs the cooldown of an unlocked power that isn't available yet. It makes the power
    /// available once the time left goes negative, and until then keeps the button disabled, the
    /// disc filled and the countdown text current.
    /// </summary>
    void checkInactivePower(int num)
    {
        float totalCooldown = 0;
        float beginCooldown = 0;
        GameObject power = GameObject.Find("PowerButton" + num.ToString());

        if (GameObject.Find("Power" + num + "cdText").GetComponent<Text>().enabled == false)
        {
            GameObject.Find("Power" + num + "cdText").GetComponent<Text>().enabled = true;
        }

        if (num == 1)
        {
            // The artifact value takes that many percent off the base cooldown. For example, a 300
            // s cooldown with 10 gives 300 - 30 = 270 s.
            totalCooldown = power1CoolDown - ((power1CoolDown * power1CoolDownArtifact) / 100);
            beginCooldown = power1ActivationTime;
        }
        else if (num == 2)
        {
            totalCooldown = power2CoolDown - ((power2CoolDown * power2CoolDownArtifact) / 100);
            beginCooldown = power2ActivationTime;
        }
        else if (num == 3)
        {
            totalCooldown = power3CoolDown - ((power3CoolDown * power3CoolDownArtifact) / 100);
            beginCooldown = power3ActivationTime;
        }
        else if (num == 4)
        {
            totalCooldown = power4CoolDown - ((power4CoolDown * power4CoolDownArtifact) / 100);
            beginCooldown = power4ActivationTime;
            // Power 4 re-checks its level on every cooldown tick, as well as when it becomes
            // ready.
            checkPower4Level();
        }
        else if (num == 5)
        {
            totalCooldown = power5CoolDown - ((power5CoolDown * power5CoolDownArtifact) / 100);
            beginCooldown = power5ActivationTime;
        }
        else if (num == 6)
        {
            totalCooldown = power6CoolDown - ((power6CoolDown * power6CoolDownArtifact) / 100);
            beginCooldown = power6ActivationTime;
            if (beginCooldown == 0)
            {
                // A stored start time of 0 for power 6 is nudged to -0.1, so it goes through the
                // normal countdown branch and not the zero-start branch further down.
                beginCooldown = -0.100f;
            }
        }
        // Both ends are rounded down to whole seconds. For example, a start of 100.4 with 270 s of
        // cooldown, at time 200.9, leaves 370 - 200 = 170.
        int timeLeft = Mathf.FloorToInt(beginCooldown + totalCooldown) - Mathf.FloorToInt(Time.time);
        PlayerPrefs.SetInt("Power" + num + "TimeLeft", timeLeft);
        if (timeLeft < 0)
        {
            if (num == 1)
            {
                power1isAvailable = true;
            }
            else if (num == 2)
            {
                power2isAvailable = true;
            }
            else if (num == 3)
            {
                power3isAvailable = true;
            }
            else if (num == 4)
            {
                power4isAvailable = true;
            }
            else if (num == 5)
            {
                power5isAvailable = true;
            }
            else if (num == 6)
            {
                power6isAvailable = true;
            }
            // When ready, power 4 stores 0 in the saved time-left key and re-checks its level. The
            // other powers store -1.
            if (num != 4)
            {
                PlayerPrefs.SetInt("Power" + num + "TimeLeft", -1);
                power.GetComponent<Button>().interactable = true;
                GameObject.Find("Power" + num + "cdText").GetComponent<Text>().text = string.Empty;
                GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().fillAmount = 0;
            }
            else
            {
                PlayerPrefs.SetInt("Power" + num + "TimeLeft", 0);
                power.GetComponent<Button>().interactable = true;
                GameObject.Find("Power" + num + "cdText").GetComponent<Text>().text = string.Empty;
                GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().fillAmount = 0;
                checkPower4Level();
            }

        }
        else
        {
            if (power.GetComponent<Button>().interactable == true)
            {
                power.GetComponent<Button>().interactable = false;
            }
            if (beginCooldown != 0)
            {
                GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.43f);
                // The disc shows the share of the cooldown still left. For example, with 135 s
                // left of 270 it is half full.
                GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().fillAmount = (beginCooldown + totalCooldown - Time.time) / totalCooldown;
                GameObject.Find("Power" + num + "cdText").GetComponent<Text>().text = convertToTime(timeLeft);
            }
            else
            {
                power4isAvailable = true;
                checkPower4Level();
                PlayerPrefs.SetInt("Power" + num + "TimeLeft", 0);
                GameObject.Find("Power" + num + "cdText").GetComponent<Text>().text = string.Empty;
                GameObject.Find("Power" + num + "CDDisc").GetComponent<Image>().fillAmount = 0;
                PlayerPrefs.SetInt("Power" + num + "TimeLeft", 0);
            }
        }
    }

    /// <summary>
    /// Mouse clicks count only when there are no touches, so a tap the touch loop in Update already
    /// handled isn't hit twice.
    /// </summary>
    public void OnMouseDown()
    {
        //no Android
        if (Input.touchCount == 0)
        {
            toucherEcran();
        }
    }

    /// <summary>
    /// Every tap speeds up the garden by 1 + bonusCoups, even when the enemy can't be hit.
    /// </summary>
    public void toucherEcran()
    {
        jardin.accelerate(1 + (float)bonusCoups);
        if (currentEnemyLife > 0 && isTravelling == false)
        {
            // Hits land only while the enemy is alive and not travelling. Each whole point of
            // bonusCoups adds one more delayed hit.
            taper(false, 0, 0, true, false, 1, true);
            if (bonusCoups > 0)
            {
                for (int i = 0; i < (int)bonusCoups; i++)
                {
                    // Extra hits are numbered from 2. For example, bonusCoups 2 starts hits 2 and
                    // 3, which land 0.10 s and 0.15 s later.
                    StartCoroutine(taperDouble(i + 2));
                }
            }
            // isBurning makes sure the repeating burn starts only once, so more taps don't stack
            // several half-second burns.
            if (isBurning == false && bonusFlame)
            {
                isBurning = true;
                InvokeRepeating("burn", 0.5f, 0.5f);
            }
        }
    }

    IEnumerator taperDouble(int numero)
    {
        yield return new WaitForSeconds(0.05f * numero);
        taper(false, numero, 0, true, false, 1, true);
    }

    /// <summary>
    /// Called every 0.5 s once the burn has started. It deals a burn hit through taper, but skips
    /// while travelling without stopping the repeat.
    /// </summary>
    void burn()
    {
        if (isTravelling == false)
        {
            taper(true, 0, 0, true, false, 1, false);
        }
    }

}
