/*
 * Exercises the well's wishes, the hunter's artifact draw and purchase, the inventory's artifact
 * upgrades and sales, artifact effects in play, and reborn, mostly from a level-101 save rich in
 * every currency. The second Game argument varies between tests, and the draw test runs it over
 * several values to check every draw. Wishes are bought by upgrade number then made; tests that
 * need a sure outcome set wishChance to 0 or 100 first, and one accepts either result. Shown lists
 * the artifacts on offer by the number in their object name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Well, hunter, inventory and reborn (J15, J16, J17, J20).</summary>
public class WellTests
{
	/// <summary>
	/// Max and current level 101 with a million carrots, 100 pattes, 50 pompons and 5 cursed coins;
	/// tests append or replace lines.
	/// </summary>
	const string Level101 = "int LevelMax=101\nint Level=101\nstring carottes=1000000\nstring pattes=100\nstring pompons=50\nstring cursedCoins=5\nstring Language=EN\n";

	static float Scale(string name) => GameObject.Find(name).transform.localScale.x;
	/// <summary>
	/// Skips hidden slots and the mystery one; "artifact42" minus its 8-letter prefix parses to 42.
	/// </summary>
	static int[] Shown() => GameObject.Find("Artifacts").GetComponentsInChildren<Upgrade>()
		.Where(u => u.transform.localScale.x > 0 && u.gameObject.name != "artifactMystere").Select(u => int.Parse(u.gameObject.name.Substring(8))).ToArray();

	[Fact]
	public void J15_AWishCostsACursedCoinAndIsKeptAfterARestart()
	{
		using var game = new Game(Level101, 3);
		var main = game.Main;
		// The base wish chance reads 50%.
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller showInfoPuit 1");
		Assert.Equal(main.langue[69] + "50%", Game.Text("ChanceVoeux"));
		// Cancelling closes the wish panel without making a wish.
		game.Run("call BunnyKiller closeInfoPuit", "call BunnyKiller buyUpgrade 1001", "call BunnyKiller cancelWish");
		Assert.Equal(0f, Scale("MakePuit"));
		game.Run("call BunnyKiller buyUpgrade 1000", "call BunnyKiller makeWish 0");
		// One cursed coin spent: 5 → 4.
		Assert.Equal(4, main.nombreCursedCoin);
		int wish = PlayerPrefs.GetInt("Wish1");
		double damage = main.damage, bonus = main.bonusDegat;
		// Both outcomes are checked: success gives a 300 damage bonus, failure sets damage to 0.
		if (wish == 1) Assert.Equal(300, bonus);
		else { Assert.Equal(2, wish); Assert.Equal(0, damage); }
		// The used wish's button is hidden.
		Assert.Equal(0f, Scale("1000"));
		Assert.Equal(20f, GameObject.Find("Puit").transform.localPosition.x);
		// The restart replays the saved wish result, giving the same damage and bonus.
		game.Restart();
		Assert.Equal(damage, game.Main.damage);
		Assert.Equal(bonus, game.Main.bonusDegat);
		Assert.Equal(0f, Scale("1000"));
	}

	[Fact]
	public void WishesSucceedOrFailByTheirChanceAndReplayOnLoad()
	{
		using var game = new Game(Level101, 1);
		var main = game.Main;
		double value = main.realValeurCarottes;
		// Forced failure.
		main.wishChance = 0;
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1001", "call BunnyKiller makeWish 0");
		Assert.Equal(2, PlayerPrefs.GetInt("Wish2"));
		// Failed wish 2 cuts the real carrot value to a third, floored.
		Assert.Equal(System.Math.Floor(value / 3), main.realValeurCarottes);
		main.wishChance = 100;
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1002", "call BunnyKiller makeWish 0");
		Assert.Equal(1, PlayerPrefs.GetInt("Wish3"));
		// Wish 3 halves power 1's cooldown, measured against upgrade 6's cooldown.
		Assert.Equal(GameObject.Find("6").GetComponent<Upgrade>().CoolDown / 2, main.power1CoolDown);
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1007", "call BunnyKiller makeWish 0", "wait 6");
		// Wish 7's pompons arrive during the wait: 50 + 3 = 53; three wishes made leave 5 − 3 = 2
		// coins.
		Assert.Equal(53, main.nombrePompons);
		Assert.Equal(2, main.nombreCursedCoin);
		main.bonusNombrePompon = 3; // 12 pompons: nine of 1 and the last of 3
		// Wish 7 can be bought and made again.
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1007", "call BunnyKiller makeWish 0", "wait 6");
		Assert.Equal(53 + 12, main.nombrePompons);
		game.Restart();
		// Both wish results are replayed on load.
		Assert.Equal(System.Math.Floor(value / 3), game.Main.realValeurCarottes);
		Assert.Equal(GameObject.Find("6").GetComponent<Upgrade>().CoolDown / 2, game.Main.power1CoolDown);
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller showInfoPuit 1");
		// The test's wishChance does not persist: the info reads 50% again.
		Assert.Equal(game.Main.langue[69] + "50%", Game.Text("ChanceVoeux"));
	}

	[Fact]
	public void TheGardenWishMultipliesOrDividesTheGardenByFiveAndItsEffectBonus()
	{
		foreach (var (chance, wish, capacity, yield) in new[] { (100, 1, 550.0, 5.5), (0, 2, 19, 1) }) // 100 x or / 5.5, ceil(1 / 5.5)
		{
			// A new game each round, disposed at its end, so the second case starts from the same
			// prefs.
			using var game = new Game(Level101 + "string Planted=100\nstring TrueMaxCapacityJardin=100\nint artifact33=1\n", 1);
			game.Main.wishChance = chance;
			game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1004", "call BunnyKiller makeWish 0");
			Assert.Equal(wish, PlayerPrefs.GetInt("Wish5"));
			// Success: 100 × 5.5 = 550 and 1 × 5.5 = 5.5; failure: ceil(100 / 5.5) = ceil(18.2) =
			// 19 and ceil(1 / 5.5) = 1.
			Assert.Equal(capacity, game.Main.jardin.maxCapacity);
			Assert.Equal(yield, game.Main.jardin.carotsWon);
		}
	}

	[Fact]
	public void J16_TheHunterSellsADrawnArtifactForPattes()
	{
		using var game = new Game(Level101, 2);
		var main = game.Main;
		game.Run("call BunnyKiller goToHunter", "call BunnyKiller showInfoHunter");
		var shown = Shown();
		// As many artifacts shown as exposed, and the same numbers as the saved draw slots, order
		// aside.
		Assert.Equal(main.nbrArtifactsExposed, shown.Length);
		Assert.Equal(shown.OrderBy(n => n), Enumerable.Range(0, shown.Length).Select(i => PlayerPrefs.GetInt("TirageArtifact" + i)).OrderBy(n => n));
		// The mystery slot is drawn at scale 60.
		Assert.Equal(60f, Scale("artifactMystere"));
		int n = shown[0];
		// 100000 + n selects artifact n; its price text ends in 1.
		game.Run("call BunnyKiller buyUpgrade " + (100000 + n));
		Assert.Equal(main.langue[139] + "1", Game.Text("InfoBuyHunterText"));
		game.Run("call BunnyKiller acheterArtifact");
		var artifact = GameObject.Find("artifact" + n).GetComponent<Upgrade>();
		// One patte spent: 100 → 99.
		Assert.Equal(99, main.nombrePattes);
		Assert.True(artifact.isArtifactBought);
		Assert.Equal(1, PlayerPrefs.GetInt("artifact" + n));
		// The whole damage bonus now equals this artifact's.
		Assert.Equal(artifact.pourcentageDegatAddedTotal, main.bonusDegat);
		Assert.True(main.bonusDegat > 0);
		// A new artifact takes the bought one's slot, keeping the count.
		Assert.Equal(main.nbrArtifactsExposed, Shown().Length);
		Assert.DoesNotContain(n, Shown());
		game.Run("call BunnyKiller buyUpgrade 100000");
		// The next selection's price ends in 2.
		Assert.Equal(main.langue[139] + "2", Game.Text("InfoBuyHunterText"));
		game.Run("call BunnyKiller cancelAchatArtifact", "call BunnyKiller quitHunter");
		Assert.Equal(20f, GameObject.Find("Hunter").transform.localPosition.x);
	}

	[Fact]
	public void TheDrawNeverShowsAnOwnedArtifactNorOneTwice()
	{
		// Owns artifacts 1 to 41, and the saved draw lists 5 twice.
		string owned = string.Concat(Enumerable.Range(1, 41).Select(i => "int artifact" + i + "=1\n"));
		using var game = new Game(Level101 + owned + "int TirageArtifact0=5\nint TirageArtifact1=5\n", 4);
		// Both stored slots are redrawn, leaving only 42, 43 and 44.
		Assert.Equal(new[] { 42, 43, 44 }, Shown().OrderBy(n => n));
		// For several draws with 1 and 2 owned: three distinct artifacts, none owned.
		for (int seed = 1; seed <= 5; seed++)
		{
			using var other = new Game(Level101 + "int artifact1=1\nint artifact2=1\n", seed);
			var shown = Shown();
			Assert.Equal(3, shown.Distinct().Count());
			Assert.DoesNotContain(1, shown);
			Assert.DoesNotContain(2, shown);
		}
	}

	[Fact]
	public void J17_AnOwnedArtifactIsUpgradedUpToItsMaxLevel()
	{
		using var game = new Game(Level101.Replace("pattes=100", "pattes=10000") + "int artifact9=4\n", 1);
		var main = game.Main;
		game.Run("call BunnyKiller goToInventaire", "call BunnyKiller buyUpgrade 100009");
		// Level 4 of a max of 5.
		Assert.Equal(main.langue[133] + "4 (max : 5)", Game.Text("InfoLevelInventaire"));
		var artifact = GameObject.Find("artifact9").GetComponent<Upgrade>();
		double price = artifact.priceAmeliorationArtifact;
		// The price text allows up to 10 decimals.
		Assert.Equal(main.langue[135] + main.convertDouble(price, 10), Game.Text("TextBuyInventaire"));
		game.Run("call BunnyKiller upgradeArtifact");
		Assert.Equal(10000 - price, main.nombrePattes);
		Assert.Equal(5, artifact.levelArtifact);
		// bonusCoups reads 5 at level 5.
		Assert.Equal(5, main.bonusCoups);
		Assert.Equal(main.langue[137], Game.Text("TextBuyInventaire"));
		// A second upgrade at max is refused: no pattes taken, level saved at 5.
		game.Run("call BunnyKiller upgradeArtifact");
		Assert.Equal(10000 - price, main.nombrePattes);
		Assert.Equal(5, PlayerPrefs.GetInt("artifact9"));
		game.Run("call BunnyKiller showVenteArtefact");
		Assert.Equal(main.langue[363], Game.Text("InfoDescriptionInventaireVendre"));
		game.Run("call BunnyKiller closeInfoInventaire", "call BunnyKiller quitInventaire");
		// Closing hides the sale panel; the inventory is parked at x 20.
		Assert.Equal(0f, Scale("InfoPackInventaireVendre"));
		Assert.Equal(20f, GameObject.Find("Inventaire").transform.localPosition.x);
	}

	[Fact]
	public void SellingAnArtifactTakesBackAllItGave()
	{
		using var game = new Game(Level101 + "int artifact9=1\nint artifact30=2\nint artifact43=1\nint TirageArtifact0=40\n", 1);
		var m = game.Main;
		// The bonus from the three owned artifacts: 350.
		Assert.Equal(50 + 200 + 100, m.bonusDegat);
		// Saved draw slot 0 offers artifact 40, which is bought.
		game.Run("call BunnyKiller goToHunter", "call BunnyKiller buyUpgrade 100040", "call BunnyKiller acheterArtifact", "call BunnyKiller quitHunter");
		// It makes the garden fill in 86400 / 1.1 s.
		Assert.Equal(86400 / 1.1f, m.jardin.maxTimeToFill);
		game.Run("call BunnyKiller goToInventaire", "call BunnyKiller buyUpgrade 100030", "call BunnyKiller vendreArtefact");
		// Selling artifact 30, at level 2, takes its share away: 350 → 70.
		Assert.Equal(50 + 20, m.bonusDegat);
		Assert.True(m.bonusPower5Unlock); // artifact 43's
		game.Run("call BunnyKiller buyUpgrade 100040", "call BunnyKiller vendreArtefact");
		// Selling artifact 40 restores the full 86400 s.
		Assert.Equal(86400, m.jardin.maxTimeToFill);
		Assert.Equal("+50" + m.langue[67], Game.Text("DegatArtifactInfo"));
	}

	[Fact]
	public void OwnedLeapForwardThiefsSackAndPoisonArtifactsActInPlay()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000000\nint Level=151\nint LevelMax=151\nstring RealMaxEnemyLife=10000\nint artifact5=1\nint artifact14=1\nint artifact25=1\n", 1);
		var m = game.Main;
		Assert.Equal(9000, m.currentMaxEnemyLife); // Poison: -10 %
		// Refreshing does not apply the −10 % again.
		game.Run("tap Refresh");
		Assert.Equal(9000, m.currentMaxEnemyLife);
		game.Run("call BunnyKiller goToShop", "call BunnyKiller buyUpgrade 7", "call BunnyKiller buyUpgrade 8", "call BunnyKiller buyUpgrade 10", "call BunnyKiller quitShop");
		game.Run("call BunnyKiller activatePower 2");
		double carrots = m.nombreCarottes;
		game.Run("tap BunnyKiller");
		Assert.Equal(Math.Floor(m.currentValeurCarottes * m.currentEnemyCarottes * 12 / 100), m.nombreCarottes - carrots); // 10 % + 20 % of it
		// Power 3 lets the tap kill; the wait lets the level move to 152.
		game.Run("call BunnyKiller activatePower 3", "tap BunnyKiller", "wait 11");
		Assert.Equal("Level 152", Game.Text("Level"));
		// The stored max life goes from 10000 to 12001, and 12001 × 0.9 = 10800.9 is held as
		// 10800.
		Assert.Equal("12001", PlayerPrefs.GetString("RealMaxEnemyLife"));
		Assert.Equal(10800, m.currentMaxEnemyLife);
		Assert.Equal("20m00s", Game.Text("Power3cdText"));
		game.Run("call BunnyKiller activatePower 5");
		// 20 − 12 = 8 minutes.
		Assert.Equal("8m00s", Game.Text("Power3cdText")); // 10 min + 20 % of it
	}

	[Fact]
	public void J20_RebornStartsAgainAtLevel1WithPattesAndTheDamageBonus()
	{
		// Couture upgrade 100 at level 1 and artifact 4 owned.
		using var game = new Game(Level101 + "int artifact4=1\nint 100=1\n", 1);
		game.Run("call BunnyKiller showMenu", "call BunnyKiller showReborn");
		// Reborn at max level 101 pays 1 patte.
		Assert.Equal("+1", Game.Text("RebornNowWin"));
		game.Run("call BunnyKiller showRebornBonuses", "call BunnyKiller reborn", "wait 2");
		var main = game.Main;
		Assert.Equal(1, main.currentLevel);
		Assert.Equal("Level 1", Game.Text("Level"));
		// 100 + 1 = 101.
		Assert.Equal(101, main.nombrePattes);
		Assert.Equal(0, main.nombreCarottes);
		Assert.Equal(0, main.nombreCursedCoin);
		Assert.Equal(25, main.degatRebornBonus);
		Assert.Equal(25 + 20, main.bonusDegat);
		Assert.Equal(1, PlayerPrefs.GetInt("RebornNumber"));
		// The couture level is cleared while the artifact is kept.
		Assert.Equal(0, PlayerPrefs.GetInt("100"));
		Assert.Equal(1, PlayerPrefs.GetInt("artifact4"));
	}

	[Fact]
	public void PattesWonGrowWithTheMaxLevel()
	{
		using var game = new Game(Level101, 1);
		// The pattes grow faster than the level: 150 gives 2, but 350 gives 46.
		foreach (var (level, pattes) in new[] { (101, 1), (150, 2), (200, 4), (350, 46) })
		{
			game.Main.currentMaxLevel = level;
			// Reopening reborn redraws its text from the new max level.
			game.Run("call BunnyKiller showReborn");
			Assert.Equal("+" + pattes, Game.Text("RebornNowWin"));
		}
	}
}
