/*
 * Covers the carrot shop, the pompon couture, price reductions and multi-buys, power activation
 * and cooldowns, and the level that time travel needs, all through Game commands and the main
 * component's fields. Tests open a screen, buy by upgrade number, then read prices and
 * descriptions from texts and the bought effects from fields such as damage, crit and carrot
 * counts. Some set reduction or artifact fields directly on the main component before the command
 * that redraws prices. Buyable reads whether a button is interactable; Kill taps the rabbit until
 * the level changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static bool Buyable(string upgrade) => GameObject.Find(upgrade).GetComponent<Button>().interactable;

	[Fact]
	public void J11_ShopShowsPricesAndBuysUpgrades()
	{
		using var game = new Game("string Language=EN\nstring carottes=20000");
		var m = game.Main;
		game.Run("call BunnyKiller goToShop");
		// Price of one level of upgrade 1 before any multiplier.
		Assert.Equal("10", Game.Text("Price1"));
		Assert.Equal("+1" + m.langue[0], Game.Text("Description1"));
		Assert.True(Buyable("8"));
		// One damage bought for 10: damage 1 → 2, carrots 20000 → 19990.
		game.Run("call BunnyKiller buyUpgrade 1");
		Assert.Equal(2, m.damage);
		Assert.Equal(19990, m.nombreCarottes);
		game.Run("call BunnyKiller buyMultiplicator 10");
		Assert.False(Buyable("8")); // 10 of them cost more than the carrots held
		Assert.Equal(m.langue[293], Game.Text("Description2")); // past maxEnemyCarots
		string shown = Game.Text("Price1");
		game.Run("call BunnyKiller buyUpgrade 1");
		// What ten levels cost equals the price shown beforehand, compared in the same one-decimal
		// format.
		Assert.Equal(shown, m.convertDouble(19990 - m.nombreCarottes, 1));
		// Ten levels at once: 2 + 10 = 12.
		Assert.Equal(12, m.damage);
		game.Run("call BunnyKiller buyUpgrade 4");
		Assert.Equal(15, m.currentCritChance);
		// Back to buying one at a time before the next upgrades.
		game.Run("call BunnyKiller buyMultiplicator 1", "call BunnyKiller buyUpgrade 2", "call BunnyKiller buyUpgrade 5", "call BunnyKiller buyUpgrade 6");
		Assert.Equal(2, m.currentEnemyCarottes);
		Assert.Equal(210, m.currentCritDamage);
		// Upgrade 6 unlocks power 1 and enables its button.
		Assert.True(m.power1isUnlock);
		Assert.True(GameObject.Find("PowerButton1").GetComponent<Button>().interactable);
		game.Run("call BunnyKiller showInfo 4");
		// The info box shows the crit chance now and after one more level.
		Assert.Equal("15", Game.Text("InfoCurrent2"));
		Assert.Equal("16", Game.Text("InfoAfter2"));
		game.Run("call BunnyKiller closeInfo true", "call BunnyKiller showInfoLogos", "call BunnyKiller quitShop");
		Assert.Equal(0f, GameObject.Find("InfoBox").transform.localScale.x);
		// The closed shop is parked at x 10.
		Assert.Equal(10f, GameObject.Find("Shop").transform.localPosition.x);
	}

	[Fact]
	public void J11_CarrotValueBoughtIsShownKeptAfterARestartAndGoneAfterAReborn()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000\nint Level=1\nint LevelMax=101");
		game.Run("call BunnyKiller goToShop", "call BunnyKiller showInfo 3");
		// The stats must later read this label plus the value the info box promised after the buy.
		string announced = game.Main.langue[298] + Game.Text("InfoAfter2");
		game.Run("call BunnyKiller closeInfo true", "call BunnyKiller buyUpgrade 3", "call BunnyKiller quitShop", "call BunnyKiller showStats");
		Assert.Equal(announced, Game.Text("ValeursDesCarottesStats"));
		// The bought value is reloaded after a restart.
		game.Restart();
		game.Run("call BunnyKiller askRateNow", "call BunnyKiller showStats"); // the thanks' carrots are worth it too
		Assert.Equal(announced, Game.Text("ValeursDesCarottesStats"));
		game.Run("call BunnyKiller quitStats", "call BunnyKiller showMenu", "call BunnyKiller showReborn", "call BunnyKiller showRebornBonuses", "call BunnyKiller reborn", "wait 2");
		// Reborn drops the bought value back to the base one.
		Assert.Equal(game.Main.baseValeurCarottes, game.Main.currentValeurCarottes);
	}

	[Fact]
	public void J12_PowersActThenCoolDown()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000000\nint Level=101\nint LevelMax=101\nint Power6TimeLeft=-1");
		var m = game.Main;
		game.Run("call BunnyKiller goToShop", "call BunnyKiller buyUpgrade 6", "call BunnyKiller buyUpgrade 7",
			"call BunnyKiller buyUpgrade 8", "call BunnyKiller buyUpgrade 10", "call BunnyKiller quitShop");
		game.Run("call BunnyKiller activatePower 1", "wait 3");
		Assert.True(m.currentLevel > 101); // the vortex hit on its own
		game.Run("wait 10");
		Assert.False(m.power1isAvailable);
		// The cooldown is running, shown in minutes and seconds.
		Assert.StartsWith("4m5", Game.Text("Power1cdText"));
		game.Run("call BunnyKiller activatePower 5");
		Assert.True(m.power1isAvailable); // 600 s taken off a 300 s cooldown
		Assert.Equal("", Game.Text("Power1cdText"));
		// Under power 2 a tap pays carrots.
		game.Run("call BunnyKiller activatePower 2");
		double carrots = m.nombreCarottes;
		game.Run("tap BunnyKiller");
		Assert.True(m.nombreCarottes > carrots);
		game.Run("wait 1");
		int level = m.currentLevel;
		game.Run("call BunnyKiller activatePower 4", "wait 1.5");
		// Power 4 sends the game 10 levels back.
		Assert.Equal(level - 10, m.currentLevel);
		game.Run("call BunnyKiller activatePower 6", "wait 2.5"); // meteor at +1.3 s, next rabbit 0.7 s later: exactly 2 s is a float-rounding coin toss
		Assert.Equal(level - 9, m.currentLevel); // the meteor killed the rabbit
		Assert.StartsWith("59m", Game.Text("Power6cdText"));
		game.Run("wait 1", "call BunnyKiller activatePower 3", "tap BunnyKiller");
		// Under power 3 one tap leaves the rabbit at 0 life.
		Assert.Equal(0, m.currentEnemyLife);
	}

	[Fact]
	public void J14_CoutureSpendsPomponsAndKeepsItsEffects()
	{
		// Four pompons: the first buy leaves 4 − 1 = 3, and the three buys below spend the rest.
		using var game = new Game("string Language=EN\nstring pompons=4\nstring carottes=100");
		var m = game.Main;
		game.Run("call BunnyKiller goToCouture");
		Assert.Equal("1", Game.Text("Price100"));
		game.Run("call BunnyKiller buyUpgrade 100");
		Assert.Equal(2, m.damage);
		Assert.Equal(3, m.nombrePompons);
		Assert.Equal("1", PlayerPrefs.GetString("100Effect"));
		// Each buy raises the upgrade's price: 1 → 2.
		Assert.Equal("2", Game.Text("Price100"));
		game.Run("call BunnyKiller buyUpgrade 102", "call BunnyKiller buyUpgrade 104", "call BunnyKiller buyUpgrade 105");
		Assert.Equal(3, m.currentComboMaxTime);
		Assert.Equal(3, m.damage);
		// The carrots rise from 100 to 150 through these buys.
		Assert.Equal(150, m.nombreCarottes);
		Assert.Equal(0, m.nombrePompons);
		// With no pompons left, upgrade 100 cannot be bought.
		Assert.False(Buyable("100"));
		game.Run("call BunnyKiller quitCouture");
		Assert.Equal(20f, GameObject.Find("Couture").transform.localPosition.x);
		game.Restart();
		// Effects and price level are reloaded from the saved prefs.
		Assert.Equal(3, game.Main.damage);
		Assert.Equal("2", Game.Text("Price100"));
	}

	[Fact]
	public void MultiBuyPriceTakesBothReductionsAndIsWhatIsPaid()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000000");
		var m = game.Main;
		// Set directly: 10 % off every price and 20 % off multi-buys.
		m.bonusReductionPrix = 10;
		m.bonusReductionBigPrix = 20;
		game.Run("call BunnyKiller goToShop");
		Assert.Equal("9", Game.Text("Price1")); // one at a time: no reduction for big buys
		m.bonusReductionBigPrix = 0;
		// The big-buy reduction is off first, to get the plain ten-level price.
		game.Run("call BunnyKiller buyMultiplicator 10");
		double plain = double.Parse(Game.Text("Price1"));
		Assert.Equal(120, plain); // 10, 10.7, 11.44 ... each 10 % off once, floored as they add up
		m.bonusReductionBigPrix = 20;
		// Run again so the price is redrawn with the 20 % back on: floor(120 × 0.8) = 96.
		game.Run("call BunnyKiller buyMultiplicator 10");
		Assert.Equal(Math.Floor(plain * 0.8).ToString(), Game.Text("Price1"));
		game.Run("call BunnyKiller buyUpgrade 1");
		// The carrots drop by exactly the shown price, to 999904.
		Assert.Equal(1000000 - Math.Floor(plain * 0.8), m.nombreCarottes);
		// 1 + 10 = 11.
		Assert.Equal(11, m.damage);
	}

	[Fact]
	public void PowerInfoAddsItsArtifactBoostOnce()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000\nint artifact23=1");
		// Applied once, 10 × 1.2 = 12; applied twice it would be 14.4.
		game.Run("call BunnyKiller goToShop", "call BunnyKiller showInfo 9");
		Assert.Equal("12", Game.Text("InfoCurrent2")); // 10 levels back + 20 %
		// The description reuses the boosted figure.
		Assert.Equal("+" + Game.Text("InfoUpgrade2") + game.Main.langue[10], Game.Text("Description9"));
	}

	[Fact]
	public void CooldownIsShortenedByItsArtifact()
	{
		using var game = new Game("string Language=EN\nstring carottes=1000");
		var m = game.Main;
		game.Run("call BunnyKiller goToShop", "call BunnyKiller buyUpgrade 6", "call BunnyKiller quitShop");
		// Set after power 1 is unlocked and before it is used: 50 % off its 300 s cooldown.
		m.power1CoolDownArtifact = 50;
		game.Run("call BunnyKiller activatePower 1", "wait 12");
		// Twelve seconds in, the timer reads some minutes over two.
		Assert.StartsWith("2m", Game.Text("Power1cdText"));
		game.Run("wait 140");
		// Still cooling at 152 s in; ready by 162 s.
		Assert.False(m.power1isAvailable);
		game.Run("wait 10");
		Assert.True(m.power1isAvailable);
		Assert.Equal("", Game.Text("Power1cdText"));
	}

	/// <summary>
	/// Taps with 0.2 s between until the level moves on, at most 50 times (10 s of game time), then
	/// waits 1 s more before the caller checks.
	/// </summary>
	static void Kill(Game game)
	{
		int level = game.Main.currentLevel;
		for (int i = 0; i < 50 && game.Main.currentLevel == level; i++) game.Run("tap BunnyKiller", "wait 0.2");
		game.Run("wait 1");
	}

	[Fact]
	public void TimeTravelNeedsMoreLevelsThanItGoesBack()
	{
		using var game = new Game("string Language=EN\nint Level=10\nint LevelMax=10");
		var m = game.Main;
		game.Run("wait 0.1");
		// At level 10, power 4, which goes 10 levels back, is labelled with level 10 but cannot be
		// used.
		Assert.False(Buyable("PowerButton4"));
		Assert.Equal("lvl 10", Game.Text("Power4Unlock"));
		Kill(game);
		// At level 11 it can.
		Assert.True(Buyable("PowerButton4"));
		m.power4EffectArtifact = 50; // 15 levels back: level 12 is too low
		Kill(game);
		// Level 12 is below the 15 now needed, and the label follows.
		Assert.False(Buyable("PowerButton4"));
		Assert.Equal("lvl 15", Game.Text("Power4Unlock"));
		m.power4EffectArtifact = 0;
		Kill(game);
		// Back to 10 levels, level 13 allows it again.
		Assert.True(Buyable("PowerButton4"));
		game.Run("call BunnyKiller activatePower 4", "wait 1.5");
		// 13 − 10 = 3, and from level 3 it cannot be used again.
		Assert.Equal(3, m.currentLevel);
		Assert.False(Buyable("PowerButton4"));
	}
}
