using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class BunnyKiller : MonoBehaviour
{ 
	#region Initialisation variables
	//Isconnectedtointernet
	public bool isConnectedToInternet;

	//Initialisation langue
	public string[] langue;

	//BonusLapin
	public double superRecolteActuelle;

	//BonusPatte
	public bool isAskingJardin;

	//CoolDowns
	public BoxCollider2D collider2D;

	//Gestion de la pub
	private int currentSelectedBonus;
	public int currentAdShown;
	private bool adColonyConfigured;
	private bool unityAdsConfigured;

	//Gestion HighScore
	private int levelDone;

	//Notation
	private int hasBeenRated;
	private int toRateLater;
	private int toRateVeryLater;

	//Son et musique
	public bool isSoundMuted;
	public bool isMusicMuted;

	//Affichage ennemi
	private Text enemyHP;
	private Image enemyHPBar;

	//Tableau de bonus
	private bool bonus1Active;
	private double bonus1Effect;
	private bool bonus2Active;
	private double bonus2Effect;
	private bool bonus3Active;
	private double bonus3Effect;
	private bool bonus4Active;
	private double bonus4Effect;
	private bool bonus5Active;
	private double patteRebornBonusCurrent;
	private double degatRebornBonusCurrent;

	//Bonus rebirth
	public double degatRebornBonus;
	public double bonusDamagePerReset;

	//Bonus par niveau
	public double levelValueBonus;

	//Timer
	public float timeGameSarted;

	//Currents variables
	public int currentLevel;
	public int currentMaxLevel;

	//Gestion combo
	public float currentCombo;
	public float currentComboTime;
	public float currentComboMaxTime;
	public double currentComboBonus;
	public double currentComboValue;
	public double currentComboMultiplicator;

	//Gestion déblocage
	public double enemyLifeAugmentation;
	public double enemyLifeAugmentationAugmentation;

	//Degats
	public double damage;


	//Mes ennemis et leurs stats
	public GameObject currentEnemy;
	public double currentEnemyLife;
	public double currentMaxEnemyLife;
	public double realMaxEnemyLife;
	public double trueEnemyLife;
	public double trueMaxEnemyLife;
	public int nombreReborn;
	public int bossEvery;
	public double currentEnemyCarottes;
	public double currentValeurCarottes;
	public double realValeurCarottes;

	//Gestion du crit
	public double currentCritChance;
	public double currentCritDamage;


	//Les carottes!
	public double nombreCarottes;
	public double nombrePompons;
	public double nombrePattes;
	public double nombreCursedCoin;

	public double maxCarottes;

	//Son coup
	public AudioSource punch1;
	public AudioSource punch2;
	public AudioSource punch3;

	//Gestion manger de carotte
	public bool ramasserCarotte;
	public int currentBuyMultiplicator;
	public int oldBuyMultiplicator;

	//Modulo dnas gestiondes poolCarrots
	public int carrotsCreated = 0;
	public int pomponsCreated = 0;


	//PoolDecarotteetdePompons
	public GameObject[] poolDamageTexts;
	public GameObject[] poolCarrotsTexts;
	public GameObject[] poolPomponsTexts;

	private GameObject[] poolCarrots;
	private GameObject[] poolPompons;

	//Bonus that need to be reload
	public int pomponEvery;


	//Les variables qui concernent les powers---------------------------------------------------

	//Power 1, je passe en mode vortex-------------------------------------------------------
	public bool power1isUnlock;
	public bool power1isAvailable;
	public bool power1isActive;
	public float power1Duration;
	public float power1DurationArtifact;
	public double power1Effect;
	public float power1CoolDown;
	public float power1CoolDownArtifact;
	public float power1ActivationTime;
	

	//Power 2, je passe en mode Rage---------------------------------------------------------
	public bool power2isUnlock;	
	public bool power2isAvailable;
	public bool power2isActive;
	public float power2Duration;
	public float power2DurationArtifact;
	public double power2Effect;
	public double power2EffectArtifact;	
	public float power2CoolDown;
	public float power2CoolDownArtifact;
	public float power2ActivationTime;


	//Power 3, je passe en mode achat vite---------------------------------------------------
	public bool power3isUnlock;
	public bool power3isAvailable;
	public bool power3isActive;
	public float power3Duration;
	public float power3DurationArtifact;
	public double power3Effect;
	public float power3CoolDown;
	public float power3CoolDownArtifact;
	public float power3ActivationTime;


	//Power 4, saut de niveaux---------------------------------------------------------------
	public bool power4isUnlock;
	bool power4isUsable;
	public bool power4isAvailable;	
	public bool power4isActive;
	public float power4Duration;
	public float power4EffectArtifact;
	public double power4Effect;	
	public float power4CoolDown;
	public float power4CoolDownArtifact;
	public float power4ActivationTime;


	//Power 5, lapin maudit------------------------------------------------------------------
	public bool power5isUnlock;
	bool power5isUsable;
	public bool power5isAvailable;
	public bool power5isActive;
	public float power5Duration;
	public double power5Effect;
	public double power5EffectArtifact;
	public float power5CoolDown;
	public float power5CoolDownArtifact;
	public float power5ActivationTime;

	
	//Power 6, vision du Chasseur------------------------------------------------------------------
	public bool power6isUnlock;
	bool power6isUsable;
	public bool power6isAvailable;
	public bool power6isActive;
	public float power6Duration;
	public double power6Effect;
	public double power6EffectArtifact;
	public float power6CoolDown;
	public float power6CoolDownArtifact;
	public float power6ActivationTime;

	//Les trestiroirs : Spawn de l'ennemi; Time entre chaque tentative de spawn; Le temps de vie d'un lapin;
	//Le temps alloué pour regen;
	public float currentEnemyTimeSpawn;
	public int currentEnemyTimeAlive;
	public float regenEnemy;
	public float timeRegenEnemy;

	//Tiroirs of State for redondant scripts
	private bool isBurning;
	private bool isEnemyDamaged;
	private bool isInfoShown;
	private bool isInPuit;
	private bool isWishSelected = false;
	private int wishSelected = 0;

	//Les artifacts
	public int[] artifactsBought;
	public Upgrade[] objetBought;
	public int nbrArtifactsBought;


	//Les artifacts exposés
	public int maxArtifacts;
	bool isArtifactSelected;
	public int nbrArtifactsExposed;

	//Le chasseur
	public bool isMenuOpen;

	//Les artifacts du Couturier
	public float wishChance;
	private ArtifactDescription artifactDescription;
	public int[] dejaTire;

	public double chanceLapinGourmet;
	public double chanceLapinCursed;

	public bool isGourmet;
	public bool isMaudit;
	private double valeurCarottesPower2;

	private double augmentationPattes = 3.8d;

	//Bonus get from artifacts
	public double bonusDegat;
	public double bonusDegatPuit;
	public double malusDegatPuit;
	public double bonusCarottesParLapin;
	public double bonusValeurCarottes;
	public double bonusWishChance;
	public double bonusCritChance;
	public double bonusChanceLapinMaudit;
	public double bonusCoups;
	public double bonusLapinLife;
	public double bonusChanceLapinGourmet;
	public double bonusCarottesLapinGourmet;
	public double bonusCarottesBoss;
	public double bonusTimeCombo;
	public double bonusValueCombo;
	public double bonusNombrePompon;
	public double bonusPomponEvery;
	public double bonusReductionBigPrix;
	public double bonusReductionPrix;
	public double bonusRegenLapin;
	public double bonusPattesReset;
	public double bonusCapaciteJardin;
	public double bonusArtifactExposed;
	public double bonusArtifactExposedPub;
	public double bonusPriceArtifact;
	public double bonusPuitEffect;
	public double bonusLapinFarceur;
	public bool bonusPower1Unlock;
	public bool bonusPower2Unlock;
	public bool bonusPower3Unlock;
	public bool bonusPower5Unlock;
	public bool bonusFlame;
	public double bonusFlameEffect;
	public double bonusCursedCoinStart;
	public double bonusPomponStart;
	public double bonusRendementJardin;
	public double bonusMaxCapacityJardin;

	//Back Button on android
	private float lastEscape;

	//Les variables qui gèrent les scènes
	public int currentScene;

	//Autoclick technology
	public bool isAuto;	
	public int nombreCoups;

	//Massif argent
	public bool massInaretable;
	public double bonusMassInaretable;

	//Les Artifacts Unique---------------------------------------------------------------------
	public float laprinchoneEvery;


	//Les variables du jardin pour tout savoir!
	private bool isTravelling;
	public Jardin jardin;

	//Les variables ed la petboard pour tout savoir!
	public ChosePet chosePet;


	//Les variables pour le reborn---------------------------------------------------------------------------
	public double patteRebornWin;
	public int patteEvery;
	public int patteLevelStart;


	//On prend en compte le temps où le joueur ne joue pas
	//On save la dernière date où le jeu a été fermé
	private DateTime lastTime;
	private float lastTemps;

	//Le système de maladie			
	public float pourcentMaladie;

	public float lastPourcentageMaladieCheck;

	public float evolutionMaladie;

	//Le bonus du puit
	public double degatAddedFromPuit;

	//Le bonus de carottes par level
	public double augmentationValeurCarottes;


	//Le bonus qu'on get de base
	public double baseValeurCarottes;

	//Le nombre de Reborn
	public int rebornNumber;
	private bool power3Dark;

	//Gestion de la date
	private bool isQuittingDislay;

	//Gestion des langues
	public bool reborning;
	public string langueSelected;
	#endregion

	//Games controls
	private int lastLevelCheck = 1;
	private int voeuPuitBonus = 1;

	//Pour la version Kongregate
	bool isForKongregate = true;
	bool isInfoHunter = true;
	bool isKongregate;
	private string username = "Guest";
	private string gameAuthToken = string.Empty;
	private int userId;
	private double maxEnemyCarots = 10d;


	//Sauvegarde des données----------------------------------------------
	private void save()
	{		
		// InvokeRepeating in Start calls this method by its name as a string, every 30 seconds
		// after a 30-second delay, so renaming it silently stops the periodic save.
		// PlayerPrefs.Save writes values already set in PlayerPrefs to disk.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Loads the text resource "Langue" plus langueSelected (for example "LangueEN") and writes
	/// fixed lines of it into named UI Text objects. The line position in the resource is the key,
	/// so every language file must keep the same line order.
	/// </summary>
	private void loadLangue()
	{		

		//On fait un tableau qui s'occupe de remplacer trad de langue par la trad
		TextAsset txt = (TextAsset)Resources.Load("Langue" + langueSelected);
		// Resources.Load returns null for a missing resource, so an unknown language code throws
		// here. Carriage returns are stripped before splitting on '\n', so lines from a CRLF file
		// don't keep a trailing '\r'.
		var content = txt.text;			
			
		//On divide la langue en plein de substrings
		langue = content.Replace("\r", string.Empty).Split ("\n" [0]);

		//On fait le repalcement à chaque fois pour éviter de baser ce système et chaque langue
		var i = 0;
		// "||" becomes a real line break only after the split, so a multi-line entry stays one
		// array element and the indexes below don't shift.
		foreach (var textLine in langue) {
			langue [i] = textLine.Replace ("||", "\n");
			i++;
		}
			
		// GameObject.Find only returns active objects, so every named label must exist and be
		// active when this runs, or GetComponent throws on null.
		GameObject.Find ("DecriptionCouture1").GetComponent<Text> ().text = langue[286];
		GameObject.Find ("DecriptionCouture2").GetComponent<Text> ().text = langue[287];
		GameObject.Find ("DecriptionCouture4").GetComponent<Text> ().text = langue[288];
		GameObject.Find ("DecriptionCouture5").GetComponent<Text> ().text = langue[289];
		GameObject.Find ("DecriptionCouture6").GetComponent<Text> ().text = langue[286];
		GameObject.Find ("ArtifactWonText").GetComponent<Text> ().text = langue[295];
		GameObject.Find ("DecriptionMaxiCoup").GetComponent<Text> ().text = langue[302];
		GameObject.Find ("DecriptionVoleur").GetComponent<Text> ().text = langue[303];
		GameObject.Find ("DecriptionBond").GetComponent<Text> ().text = langue[304];
		GameObject.Find ("DecriptionDeathTouch").GetComponent<Text> ().text = langue[305];
		GameObject.Find ("JardinB").GetComponent<Text> ().text = langue[310];
		GameObject.Find ("ParcB").GetComponent<Text> ().text = langue[311];
		GameObject.Find ("CollectionneurB").GetComponent<Text> ().text = langue[312];
		GameObject.Find ("PuitsB").GetComponent<Text> ().text = langue[313];
		GameObject.Find ("ArtefactsB").GetComponent<Text> ().text = langue[314];
		GameObject.Find ("QuitB").GetComponent<Text> ().text = langue[315];
		GameObject.Find ("StatsB").GetComponent<Text> ().text = langue[316];
		GameObject.Find ("TextVendreInventaireText").GetComponent<Text> ().text = langue[317];
		GameObject.Find ("PlanterB").GetComponent<Text> ().text = langue[318];
		GameObject.Find ("VisionnerRecolteButton").GetComponent<Text> ().text = langue[319];
		GameObject.Find ("ReturnP").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnJ").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnI").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnHunterText").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnPuitText").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnShopText").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnCoutureText").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("ReturnStatsText").GetComponent<Text> ().text = langue[320];
		GameObject.Find ("InfoTitreRecolte").GetComponent<Text> ().text = langue[321];
		GameObject.Find ("VisionnerRecolteButton").GetComponent<Text> ().text = langue[322];
		GameObject.Find ("InfoTitreADN").GetComponent<Text> ().text = langue[323];
		GameObject.Find ("VisionnerADNButton").GetComponent<Text> ().text = langue[324];
		GameObject.Find ("InfoTitreHunterEye").GetComponent<Text> ().text = langue[325];
		GameObject.Find ("InfoBuyHunterTextEye").GetComponent<Text> ().text = langue[326];
		GameObject.Find ("InfoTitreLuck").GetComponent<Text> ().text = langue[327];
		GameObject.Find ("VisionnerLuckButton").GetComponent<Text> ().text = langue[328];
		GameObject.Find ("TextAttackPet1").GetComponent<Text> ().text = langue[329];
		GameObject.Find ("TextAttackPet11").GetComponent<Text> ().text = langue[330];
		GameObject.Find ("TextAttackPet2").GetComponent<Text> ().text = langue[331];
		GameObject.Find ("TextAttackPet22").GetComponent<Text> ().text = langue[332];
		GameObject.Find ("PlanteeText").GetComponent<Text> ().text = langue[333];
		GameObject.Find ("CapaciteTextt").GetComponent<Text> ().text = langue[334];
		GameObject.Find ("RendementTextt").GetComponent<Text> ().text = langue[335];
		GameObject.Find ("Text1StatsPet").GetComponent<Text> ().text = langue[336];
		GameObject.Find ("Text2StatsPet").GetComponent<Text> ().text = langue[337];
		GameObject.Find ("Text3StatsPet").GetComponent<Text> ().text = langue[338];
		GameObject.Find ("Placeholder").GetComponent<Text> ().text = langue[342];
		GameObject.Find ("ChosePetNText").GetComponent<Text> ().text = langue[343];
		GameObject.Find ("ChosePetTText").GetComponent<Text> ().text = langue[344];
		GameObject.Find ("ChosePetSText").GetComponent<Text> ().text = langue[345];
		GameObject.Find ("ChosePetDText").GetComponent<Text> ().text = langue[346];
		GameObject.Find ("ChosePetASText").GetComponent<Text> ().text = langue[347];
		GameObject.Find ("ValidatePetB").GetComponent<Text> ().text = langue[348];
		GameObject.Find ("RateGame1").GetComponent<Text> ().text = langue[352];
		GameObject.Find ("NoterJeu").GetComponent<Text> ().text = langue[353];
		GameObject.Find ("NePasNoterJeu").GetComponent<Text> ().text = langue[354];
		GameObject.Find ("ChangeLangueButtonMenu").GetComponent<Text> ().text = langue[355];

		// The label comes from the saved flag, not from isMusicMuted, because Start calls
		// loadLangue before muteMusic.
		if (PlayerPrefs.GetInt ("isMusicMuted") == 0) {
			GameObject.Find ("CouperMusique").GetComponent<Text> ().text = langue[105];
		} else {
			GameObject.Find ("CouperMusique").GetComponent<Text> ().text = langue[104];
		}

		if (PlayerPrefs.GetInt ("isSoundMuted") == 0) {
			GameObject.Find("CouperSon").GetComponent<Text> ().text = langue[103];
		} else {
			GameObject.Find("CouperSon").GetComponent<Text> ().text = langue[102];
		}

		GameObject.Find ("SupprimerDonnees").GetComponent<Text> ().text = langue[356];
		GameObject.Find ("ResetingGameText1").GetComponent<Text> ().text = langue[357];
		GameObject.Find ("ResetB1").GetComponent<Text> ().text = langue[358];
		GameObject.Find ("ResetB2").GetComponent<Text> ().text = langue[359];
		GameObject.Find ("ResetingGameText2").GetComponent<Text> ().text = langue[360];
		GameObject.Find ("ResetB3").GetComponent<Text> ().text = langue[361];
		GameObject.Find ("ResetB4").GetComponent<Text> ().text = langue[362];

		if(isForKongregate == false)
		{		
			GameObject.Find ("RenaissanceBonusText").GetComponent<Text> ().text = langue [364];
		}
		else
		{		
			GameObject.Find ("ImageRebornOnlyAndroid").transform.localScale = new Vector3(1, 1,1);
			GameObject.Find ("RenaissanceBonusText").GetComponent<Text> ().text = langue [378];
		}

		GameObject.Find ("Renaissance2Title").GetComponent<Text> ().text = langue[366];		
		GameObject.Find ("Renaissance1Title").GetComponent<Text> ().text = langue[367];

		if(isForKongregate == false)
		{		
			GameObject.Find ("RenaissanceExplication").GetComponent<Text> ().text = langue[368];
		}
		else
		{		
			GameObject.Find ("RenaissanceExplication").GetComponent<Text> ().text = langue[379];
			GameObject.Find ("RebornNowButtonText").GetComponent<Text> ().text = langue[380];
		}

		GameObject.Find ("NextReborn1").GetComponent<Text> ().text = langue[369];
		GameObject.Find ("CancelReborn1").GetComponent<Text> ().text = langue[370];
		GameObject.Find ("RebornNext2").GetComponent<Text> ().text = langue[371];
		GameObject.Find ("RebornCancel2").GetComponent<Text> ().text = langue[372];
		GameObject.Find ("RebornBonus2Text").GetComponent<Text> ().text = langue[373];
		GameObject.Find ("RebornBonus4Text").GetComponent<Text> ().text = langue[374];
		GameObject.Find ("RebornBonus5Text").GetComponent<Text> ().text = langue[375];
		GameObject.Find ("ClickPlayStore").GetComponent<Text> ().text = langue[376];
		GameObject.Find ("ClickPlayStore2").GetComponent<Text> ().text = langue[376];
		GameObject.Find ("DecriptionVoeu1").GetComponent<Text> ().text = langue[381];
		GameObject.Find ("DecriptionVoeu2").GetComponent<Text> ().text = langue[382];
		GameObject.Find ("DecriptionVoeu3").GetComponent<Text> ().text = langue[383];
		GameObject.Find ("DecriptionVoeu5").GetComponent<Text> ().text = langue[384];
		GameObject.Find ("DecriptionVoeu6").GetComponent<Text> ().text = langue[385];
		GameObject.Find ("DecriptionVoeu7").GetComponent<Text> ().text = langue[386];
		GameObject.Find ("PrecautionVoeux").GetComponent<Text> ().text = langue[387];
		GameObject.Find ("FermerDescriptionText").GetComponent<Text> ().text = langue[388];				

	}
	// Use this for initialization-------------------------------------------
	void Start ()
	{			
		//On check la langue
		if (PlayerPrefs.GetString ("Language") == String.Empty) {
			// With no saved language, English is loaded first so the language chooser has text to
			// show.
			langueSelected = "EN";
			loadLangue ();			
			showChoseLangue ();
		} else {
			langueSelected = PlayerPrefs.GetString ("Language");
			loadLangue ();
		}

		// Only the value 1 means muted; a missing key reads as 0.
		if (PlayerPrefs.GetInt ("isSoundMuted") == 1) {
			muteSound ();
		}
		if (PlayerPrefs.GetInt ("isMusicMuted") == 1) {
			muteMusic ();
		} else {
			//La musique elle est ici, (et starter)!!
			GameObject.Find ("MainSound").GetComponent<AudioSource> ().volume = 1;
		}			

		//On a le double collider spécial Boss qui gère son propre colldier
		collider2D = GetComponentInChildren<BoxCollider2D> ();

		//On check la connexion internet pour faire toutoes les pubs marranté et tout et tout
		testInternet ();

		//Partie Ad -----------------------------
		// AdColony event handler subscription
		AdColony.OnVideoFinished = OnVideoFinishedAdColony;

		// AdColony initialization
		AdColony.Configure ("1.0", "ADCOLONY_APP_ID", new string[] { "ADCOLONY_ZONE_ID" });

		// Once the game is rated the later-rating flags are ignored. toRateVeryLater implies
		// toRateLater.
		if (PlayerPrefs.GetInt ("hasBeenRated") == 1) {
			hasBeenRated = 1;
		} else {
			if (PlayerPrefs.GetInt ("toRateLater") == 1) {
				toRateLater = 1;
			}
			if (PlayerPrefs.GetInt ("toRateVeryLater") == 1) {
				toRateVeryLater = 1;
				toRateLater = 1;
			}
		}

		//Input kongregate codes
		if (isForKongregate) {		
			loadKongregate ();
		}	

		//On demande à la boucle de save petit à petit
		InvokeRepeating ("save", 30f, 30f);

		// The reset path copies the sound and music choices out before DeleteAll and writes them
		// back, so they are the only settings kept. Language then falls back to English and the
		// chooser is shown again.
		if (PlayerPrefs.GetInt ("Deleting") == 1) {			
			int miseAjourMusique = 0;
			int miseAjourSon = 0;
			if (isSoundMuted == true) {
				miseAjourSon = 1;
			}

			if (isMusicMuted == true) {
				miseAjourMusique = 1;
			}

			// From here on every other PlayerPrefs key reads as its default (0, empty string).
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("isSoundMuted", miseAjourSon);
			PlayerPrefs.SetInt ("isMusicMuted", miseAjourMusique);
			langueSelected = "EN";
			loadLangue ();
			showChoseLangue ();
		}

		//Je rend le téléphone indisponible pour dormir
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//Stats variable
		power4isUnlock = true;
		power4isUsable = false;
		power4Duration = 0f;
		power4Effect = 10d; //10 niveaux au debut

		//CoolDowns
		power1CoolDown = GameObject.Find ("6").GetComponent<Upgrade> ().CoolDown;
		power2CoolDown = GameObject.Find ("7").GetComponent<Upgrade> ().CoolDown;
		power3CoolDown = GameObject.Find ("10").GetComponent<Upgrade> ().CoolDown;
		power4CoolDown = GameObject.Find ("9").GetComponent<Upgrade> ().CoolDown;

		//Time limits au power 4
		if (isForKongregate) {
			// The Kongregate build always uses 180 here, whatever the cooldown on upgrade "9" is.
			power4CoolDown = 180;
		}

		power5CoolDown = GameObject.Find ("8").GetComponent<Upgrade> ().CoolDown;
		power6CoolDown = GameObject.Find ("11").GetComponent<Upgrade> ().CoolDown;

		//Power 6, ce power je le laisse le débloquer sans les UpgradesStats
		power6isUnlock = true;
		// Only -1 makes power 6 available at start. A missing key reads as 0, so a fresh save
		// starts with power 6 unavailable.
		if (PlayerPrefs.GetInt ("Power6TimeLeft") == -1) {
			power6isAvailable = true;
		} else {
			power6isAvailable = false;
		}

		power6isUsable = true;
		power6Duration = 0f;
		power6Effect = 300; //Rayon d'affichage de 300 pixels
		power6ActivationTime = Time.time - 0.01f;

		// DateTime.Now is local clock time.
		lastTime = DateTime.Now;

		jardin = GameObject.Find ("Jardin").GetComponent<Jardin> ();
		chosePet = GameObject.Find ("ChoosePet").GetComponent<ChosePet> ();

		//Initialisation de l'artifactDescription		
		artifactDescription = new ArtifactDescription ();	
		artifactDescription.Start ();

		// maxArtifacts must already be set before Start, and both arrays are recreated empty here.
		artifactsBought = new int[maxArtifacts];
		objetBought = new Upgrade[maxArtifacts];		

		//j'enregistre la date du début de partie
		timeGameSarted = Time.time;
		enemyHP = GameObject.Find ("EnemyHP").GetComponent<Text> ();
		enemyHPBar = GameObject.Find ("HPBar").GetComponent<Image> ();

		//Je check le son du Punch!
		AudioSource[] punchs = GameObject.Find ("TapSound").GetComponents<AudioSource> ();

		// TapSound must carry at least three AudioSource components, or indexing throws.
		punch1 = punchs [0];
		punch2 = punchs [1];
		punch3 = punchs [2];

		//Les pools des cassotes ont été vidées de leurs contenus
		poolCarrotsTexts = new GameObject[3000];

		// The scene must hold objects named "CarotsAddText(Clone) 0" through "CarotsAddText(Clone)
		// 299" (note the space before the number). A missing one makes Find return null and the
		// next line throw. Slots 300 and above stay null.
		for (int i = 0; i < 300; i++) {
			string cloneSuffix = " " + i;
			poolCarrotsTexts [i] = GameObject.Find ("CarotsAddText(Clone)" + cloneSuffix);
			poolCarrotsTexts [i].transform.SetParent (GameObject.Find ("CarrotsAddTexts").transform);//Je cache les carottes dans ma poche
			poolCarrotsTexts [i].SetActive (false);
		}

		//Les pools des Pompons ont été vidées de leurs contenus
		poolPomponsTexts = new GameObject[3000];

		for (int i = 0; i < 300; i++) {

			// The pompon texts are named without a space, "PomponAddText0" through
			// "PomponAddText299".
			poolPomponsTexts [i] = GameObject.Find ("PomponAddText" + i);
			poolPomponsTexts [i].transform.SetParent (GameObject.Find ("CarrotsAddTexts").transform);//Je cache les carottes dans ma poche
			poolPomponsTexts [i].SetActive (false);
		}

		//Les pools des dégats ont été vidées de leurs contenus	
		poolDamageTexts = new GameObject[3000];

		for (int i = 0; i < 300; i++) {
			string cloneSuffix = " " + i;
			poolDamageTexts [i] = GameObject.Find ("DamageText(Clone)" + cloneSuffix);
			poolDamageTexts [i].transform.SetParent (GameObject.Find ("DamageTexts").transform);//Je cache les carottes dans ma poche		
			poolDamageTexts [i].SetActive (false);
		}

		//generation des carottes que je dois bouger
		poolCarrots = new GameObject[3000];

		for (int i = 0; i < 300; i++) {
			string cloneSuffix = " " + i;
			poolCarrots [i] = GameObject.Find ("Carotte(Clone)" + cloneSuffix);
			poolCarrots [i].transform.SetParent (GameObject.Find ("PoolCarrots").transform);
			poolCarrots [i].SetActive (false);
			carrotsCreated++;
		}

		//generation des Pompons que je dois bouger
		poolPompons = new GameObject[3000];

		// Only 100 pompons are taken from the scene, so pomponsCreated grows by 100 here while
		// carrotsCreated grew by 300 above.
		for (int i = 0; i < 100; i++) {
			poolPompons [i] = GameObject.Find ("Pompon" + i);
			poolPompons [i].transform.SetParent (GameObject.Find ("PoolPompons").transform);
			poolPompons [i].SetActive (false);
			poolPompons [i].GetComponent<pompon> ().cancelRamassage ();
			pomponsCreated++;
		}

		//Quand la fenêtre est ouverte on init les power suivant les sauvegardes		
		if (power1isUnlock) {
			GameObject.Find ("PowerButton1").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton1").GetComponent<Button> ().interactable = false;
		}
		if (power2isUnlock) {
			GameObject.Find ("PowerButton2").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton2").GetComponent<Button> ().interactable = false;
		}
		if (power3isUnlock) {
			GameObject.Find ("PowerButton3").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton3").GetComponent<Button> ().interactable = false;
		}
		// power4isUsable was set to false above, so at this point the power 4 button is always
		// made non-interactable.
		if (power4isUnlock && power4isUsable) {
			GameObject.Find ("PowerButton4").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton4").GetComponent<Button> ().interactable = false;
		}
		if (power5isUnlock) {
			GameObject.Find ("PowerButton5").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton5").GetComponent<Button> ().interactable = false;
		}
		if (power6isUnlock) {
			GameObject.Find ("PowerButton6").GetComponent<Button> ().interactable = true;
		} else {
			GameObject.Find ("PowerButton6").GetComponent<Button> ().interactable = false;
		}
		//Power 4 a d'office son somthing visible sur le bouton
		Text [] choices = GameObject.Find ("PowerButton4").GetComponentsInChildren<Text> ();

		// Only the first child Text tagged "UnlockAtLevel" is enabled.
		foreach (Text t in choices) {
			if (t.tag == "UnlockAtLevel") {
				t.enabled = true;
				break;
			}
		}

		// (int) truncates the bonus before subtracting. For example, pomponEvery 10 and
		// bonusPomponEvery 2.5 give 10 − 2 + 1 = 9.
		GameObject.Find ("CoutureBouton").GetComponentInChildren<Text> ().text = "level\n" + (pomponEvery - (int)(bonusPomponEvery)+1).ToString ();
		// The artifact bonus is a percentage of the base levels, floored. For example,
		// power4Effect 10 and power4EffectArtifact 25 give 10 + floor(2.5) = 12.
		GameObject.Find ("Power4Level").GetComponent<Text> ().text = "lvl " + ((int)power4Effect + (int)System.Math.Floor (power4Effect * (power4EffectArtifact / 100d)));

		checkPower4Level ();
//Load sert donc au niveau des cassottes, moi je vais l'utiliser pour le niveau récéptionné
		load ();		

		// ajoutTempsDeJeu is also invoked by name each second, starting after one second, so
		// renaming it stops the call without an error.
		InvokeRepeating ("ajoutTempsDeJeu", 1f, 1f);
		tirageArtifacts ();
	}

	//Appel à Google Play------------------------------------
	public void ouvrirGooglePlay(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarvaLor.TappyBunny");
	}

	//Gestion de la connexion avec kongregate-------------------------------------
	private void loadKongregate()
	{	

		// This runs JavaScript in the hosting web page. The typeof guard keeps it from throwing
		// when the Kongregate support script is absent. The callback is looked up by the strings
		// 'BunnyKiller' (GameObject name) and 'OnKongregateAPILoaded' (method name), so renaming
		// either breaks the login.
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" +
			" kongregateUnitySupport.initAPI('BunnyKiller', 'OnKongregateAPILoaded');" +
			"};"); 

		// A scale of 0 hides these elements in the Kongregate build without deactivating them, so
		// GameObject.Find can still reach them.
		GameObject.Find ("LuckPuitButton").transform.localScale = new Vector3 (0, 0, 1);;
		GameObject.Find ("EyeHunter").transform.localScale = new Vector3 (0, 0, 1);;
		GameObject.Find ("InfoVendreInventaire").transform.localScale = new Vector3 (0, 0, 1);;
		GameObject.Find ("RecolterButtonBox2").transform.localScale = new Vector3 (0, 0, 1);;
		GameObject.Find ("ButtonRebornGoNext").transform.localScale = new Vector3 (0, 0, 1);;
		// This button is shrunk to 0.01 rather than 0.
		GameObject.Find ("ButtonRebornNow").transform.localScale = new Vector3 (0.01f, 0.01f, 1);
		GameObject.Find ("AmeliorerStats 1").transform.localScale = new Vector3 (0, 0, 1);;
	}


	//On Loading ================================================

	void OnKongregateAPILoaded(string userInfoString)
	{		
		isKongregate = true;
		// The string is expected as "id|name|token". Fewer than three parts throws
		// IndexOutOfRangeException, and a non-numeric id makes int.Parse throw before
		// isKongregate's effects below are set up.
		string[] userInfoParams = userInfoString.Split("|"[0]);
		userId = int.Parse(userInfoParams[0]);
		username = userInfoParams[1];
		gameAuthToken = userInfoParams[2];

		//On demande à boucler l'update du serveur et des stats périodiquement
		InvokeRepeating("sendKongregate", 60f, 60f);
	}



	/// <summary>
	/// Invoked by name every 60 seconds, only after OnKongregateAPILoaded has run. If the API never
	/// loads, it is never called. It submits currentMaxLevel under the stat name "Level".
	/// </summary>
	public void sendKongregate()
	{
		Application.ExternalCall ("kongregate.stats.submit", "Level", currentMaxLevel);
	}

}
