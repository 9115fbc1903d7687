/*
 * Plays the main screen through Player commands, tapping the rabbit, hovering drops, waiting
 * frames, and checks the main behaviour's counters and Text contents. Some tests write fields of
 * the BunnyKiller behaviour directly between commands to force crits, special rabbits or levels.
 * Kill is the shared helper that taps until the current rabbit is dead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main screen: tapping, kills, drops, combo, regeneration, refresh, bush and stats (J3-J10, J13).</summary>
public class MainScreenTests
{
	/// <summary>
	/// Saved-game line that makes the expected texts the English ones.
	/// </summary>
	const string English = "string Language=EN\n";

	static void Kill(Game game)
	{
		// Capped at 100 taps so a rabbit that does not die ends the loop instead of hanging the
		// test.
		for (int i = 0; i < 100 && game.Main.currentEnemyLife > 0; i++) game.Run("tap BunnyKiller");
	}

	[Fact]
	public void J3_CritsDealTheCritDamageFromThePool()
	{
		using var game = new Game(English);
		// Set on the live behaviour before the tap, so every hit is a crit.
		game.Main.currentCritChance = 100;
		game.Run("tap BunnyKiller");
		Assert.Equal(5 - 2, game.Main.currentEnemyLife); // 1 damage at 200 %
		Assert.Equal("! 2 !", Game.Text("DamageText 0"));
	}

	[Fact]
	public void J4_AKillGoesToTheNextLevelWithMoreLife()
	{
		using var game = new Game(English);
		Kill(game);
		game.Run("wait 1");
		Assert.Equal(2, game.Main.currentLevel);
		Assert.Equal("Level 2", Game.Text("Level"));
		// The level-2 rabbit: 1 + floor(5 × 1.2) = 7 life.
		Assert.Equal(1 + System.Math.Floor(5 * 1.2), game.Main.currentEnemyLife);
	}

	[Fact]
	public void BossGourmetAndCursedRabbits()
	{
		using var game = new Game(English + "int Level=9\nint LevelMax=9\nint 1=100\nstring RealMaxEnemyLife=10\n");
		Kill(game);
		game.Run("wait 1");
		Assert.Equal(13 * 3.5, game.Main.currentMaxEnemyLife); // level 10: a boss with 3.5 times the life
		// A chance of 100 forces the kind of the next rabbit, which appears after the kill and the
		// "wait 1".
		game.Main.chanceLapinGourmet = 100;
		Kill(game);
		game.Run("wait 1");
		Assert.True(game.Main.isGourmet);
		game.Main.chanceLapinGourmet = 0;
		game.Main.chanceLapinCursed = 100;
		Kill(game);
		game.Run("wait 1");
		Assert.True(game.Main.isMaudit);
		Assert.Equal(System.Math.Floor(game.Main.realMaxEnemyLife / 10), game.Main.currentMaxEnemyLife);
	}

	[Fact]
	public void J5_CarrotsAreCollectedByHandOrAfterFiveSeconds()
	{
		using var game = new Game(English + "int 2=4\n"); // 5 carrots a rabbit
		Kill(game);
		// "Carotte(Clone) 0" holds a space; Run resolves it as the longest run of words naming an
		// object.
		game.Run("hover Carotte(Clone) 0", "wait 0.5");
		Assert.Equal(1, game.Main.nombreCarottes);
		Assert.Equal("1", Game.Text("CarotteNombre"));
		game.Run("wait 5");
		// The other 4 carrots are collected by themselves after 5 s: 1 + 4 = 5.
		Assert.Equal(5, game.Main.nombreCarottes);
	}

	[Fact]
	public void J6_PomponsPattesAndCursedCoinsDropOnTheirLevels()
	{
		using var game = new Game(English + "int Level=25\nint LevelMax=25\nint 1=100\n");
		Kill(game); // level 25: a pompon level
		game.Run("wait 6");
		Assert.Equal(1, game.Main.nombrePompons);
		game.Main.currentLevel = 50; // from patteLevelStart, every patteEvery levels
		Kill(game);
		game.Run("wait 6");
		Assert.Equal(1, game.Main.nombrePattes);
		game.Main.chanceLapinCursed = 100;
		game.Main.chanceLapinGourmet = 0;
		// The first kill brings on the cursed rabbit; killing that one drops the cursed coin.
		Kill(game);
		game.Run("wait 1");
		Kill(game);
		game.Run("wait 6");
		Assert.Equal(1, game.Main.nombreCursedCoin);
		Assert.Equal("1", Game.Text("CursedCoinNombre"));
		game.Main.bonusNombrePompon = 14; // 15 pompons: nine of 1 and the last of 6
		game.Main.currentLevel = 75;
		Kill(game);
		game.Run("wait 6");
		Assert.Equal(1 + 1 + 15, game.Main.nombrePompons); // levels 25, 50 and 75
	}

	[Fact]
	public void J7_TwoKillsWithinTheComboTimeAddTheComboBonus()
	{
		using var game = new Game(English);
		Kill(game);
		game.Run("wait 1");
		Kill(game);
		Assert.Equal("COMBO X 2", Game.Text("ComboText"));
		Assert.Equal(2 * 2 * 1, game.Main.currentComboBonus); // combo 2 x carrots' value 2 x multiplier 1
		game.Run("wait 3.5");
		Assert.Equal(4, game.Main.nombreCarottes); // before the carrots dropped are collected
	}

	[Fact]
	public void J8_ADamagedRabbitRegainsItsLife()
	{
		using var game = new Game(English + "string RealMaxEnemyLife=10\n");
		// With no crits each tap deals 1, so three taps leave 10 - 3 = 7.
		game.Main.currentCritChance = 0;
		game.Run("tap BunnyKiller", "tap BunnyKiller", "tap BunnyKiller");
		Assert.Equal(7, game.Main.currentEnemyLife);
		game.Run("wait 5");
		Assert.Equal(7 + System.Math.Floor(10 * 0.2), game.Main.currentEnemyLife);
		Assert.Equal("+2", Game.Text("EnemyHPAdded"));
		game.Main.bonusRegenLapin = 50;
		game.Run("wait 5");
		// The gain stops at the maximum life: from 9 only 1 more fits, whatever bonusRegenLapin
		// adds.
		Assert.Equal(10, game.Main.currentEnemyLife);
		Assert.Equal("+1", Game.Text("EnemyHPAdded"));
	}

	[Fact]
	public void J9_RefreshBringsTheRabbitBackToFullLife()
	{
		using var game = new Game(English);
		game.Run("tap BunnyKiller", "tap BunnyKiller", "tap Refresh", "wait 1");
		Assert.Equal(game.Main.currentMaxEnemyLife, game.Main.currentEnemyLife);
	}

	[Fact]
	public void J10_TheBushGivesCarrots()
	{
		using var game = new Game(English);
		game.Run("tap bush", "wait 4");
		Assert.Equal(0, game.Main.nombreCarottes); // not shown yet
		game.Run("wait 120", "tap bush", "wait 9");
		// The tap gives 3 × floor(1 × 3.5) = 9 carrots.
		Assert.Equal(3 * System.Math.Floor(1 * 3.5), game.Main.nombreCarottes);
		game.Run("tap bush", "wait 9");
		Assert.Equal(3 * System.Math.Floor(1 * 3.5), game.Main.nombreCarottes); // once a showing
	}

	[Fact]
	public void J13_StatsShowTheGame()
	{
		using var game = new Game(English + "int 1=10\n");
		game.Run("call BunnyKiller showStats");
		Assert.Equal(game.Main.langue[296] + game.Main.convertDouble(game.Main.damage, 10), Game.Text("DegatParCoup"));
		Assert.Equal(game.Main.langue[299] + "1", Game.Text("NiveauMax"));
		// Stats are expected to switch to scene 2, and quitStats to return to scene 0.
		Assert.Equal(2, game.Main.currentScene);
		game.Run("call BunnyKiller quitStats");
		Assert.Equal(0, game.Main.currentScene);
	}
}
