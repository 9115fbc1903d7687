/*
 * Carries no logic of its own: every member is a public field and Start and Update are empty, so
 * all reading and changing of these values happens outside this class. The fields mix shop-upgrade
 * values such as price, level and growth factors with artifact values, so one type serves both
 * kinds of item.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour {

	public int level;
	public double price;

	public double damageAdded;
	
	public double carotsAdded;
	public double carotsAddedFromCurrent;
	
	public double carotsValue;
	
	public double carotsValueMultiplicator;
	
	public double damageMultiplicator;
	
	public double critChance;
		

	public double critDamage;
	
	public double priceAugmentation;
	public double effectAugmentation;
	
	/// <summary>
	/// Independent flags; nothing here stops several from being true at once.
	/// </summary>
	public bool ramasserCarotte;
	public bool fusionCarotte;
	public bool isPompon;
	public bool isPuit;
	public bool isPower;
	public bool coupMultiple;
	public bool voleurCarottes;
	public bool deathTouch;
	public bool retourArriere;
	public bool bondEnAvant;
	public bool meteorStrike;
	
	public float Duration;
	public double Effect;
	public float CoolDown;

	public double lapinLife;
	
	public float tempsComboAdded;
	
	public int wish;
	
	/// <summary>
	/// Artifact state, with its own level cap, price growth and display texts, kept apart from the
	/// regular level and price fields above.
	/// </summary>
	public bool isArtifact;
	public int artifactNumber;
	
	public float pourcentageDegatAdded;
	public float pourcentageDegatAddedAfter;
	public float pourcentageDegatAddedTotal;
	
	public bool isArtifactBought;

	public double effectArtifact;
	public double nextEffectArtifact;

	public int levelArtifact;
	public int maxLevelArtifact;
	
	public double priceAmeliorationArtifact;
	public double priceAugmentationArtifact;
	
	public string artifactName;
	public string artifactDescription;
	public string artifactEffectText1;
	public string artifactEffectText2;
	
	public bool artifactIsTime;

	public double patteDepensee;

	public double bonusRendementJardin;

	public double multiplicatorCurrentCarottes;

	public float DPSFromPets;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
