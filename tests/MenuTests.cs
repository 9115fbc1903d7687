/*
 * Drives the game through its menu, options, reset, Escape and quit, time away, stats submission,
 * rewarded ads and the rating prompt. It sends text commands to a Game harness and checks object
 * scales and positions, shown texts and saved prefs. Each test builds its own Game from prefs
 * lines of type, name and value, runs calls, taps, keys and waits in order, and may Restart it to
 * see what survives a reload. A panel counts as shown when its x scale is 1 and as hidden at 0.
 * AwaySince turns a past moment into the saved last-time prefs, so a start sees that much time
 * away.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Looks the object up by name on each call, so it reads the live scale left by the latest
	/// commands.
	/// </summary>
	static float Scale(string name) => GameObject.Find(name).transform.localScale.x;

	/// <summary>
	/// Each field goes on its own int pref line, the same form the Game constructor takes, so the
	/// result can be appended to other prefs.
	/// </summary>
	static string AwaySince(DateTime t) =>
		$"int LastTimeYear={t.Year}\nint LastTimeMonth={t.Month}\nint LastTimeDay={t.Day}\nint LastTimeHour={t.Hour}\nint LastTimeMinute={t.Minute}\nint LastTimeSecond={t.Second}\n";

	[Fact]
	public void J21_MenuOptionsAndDescription()
	{
		using var game = new Game("string Language=EN\nint Level=120\nint LevelMax=120\nstring pompons=3");
		game.Run("call BunnyKiller showMenu");
		Assert.Equal(1f, Scale("CanvasUI4"));
		// While the menu is open the rabbit's collider is off, so a tap cannot reach it.
		Assert.False(GameObject.Find("BunnyKiller").GetComponent<BoxCollider2D>().enabled);
		game.Run("call BunnyKiller showOptions", "call BunnyKiller muteSound", "call BunnyKiller muteMusic");
		// The options replace the menu panel rather than stack on it: CanvasUI4 drops to 0 while
		// CanvasUI7 shows.
		Assert.Equal((0f, 1f), (Scale("CanvasUI4"), Scale("CanvasUI7")));
		// Each mute call swaps its button label to the muted wording at that index of the language
		// table.
		Assert.Equal(game.Main.langue[102], Game.Text("CouperSon"));
		Assert.Equal(game.Main.langue[104], Game.Text("CouperMusique"));
		// Muting sound reaches the MainSound source's volume, not only its label.
		Assert.Equal(0f, GameObject.Find("MainSound").GetComponent<AudioSource>().volume);
		game.Run("call BunnyKiller closeMenu");
		// closeMenu hides the options panel too, not just the menu.
		Assert.Equal((0f, 0f), (Scale("CanvasUI4"), Scale("CanvasUI7")));
		Assert.False(game.Main.isMenuOpen);
		game.Run("call BunnyKiller goToCouture", "call BunnyKiller showDescription");
		// Opened from the Couture screen, the description panel shows the place title at index
		// 110.
		Assert.Equal(1f, Scale("CanvasDescription"));
		Assert.Equal(game.Main.langue[110], Game.Text("TitreLieu"));
		game.Run("call BunnyKiller hideDescription");
		Assert.Equal(0f, Scale("CanvasDescription"));
		// Restart reloads from the saved prefs, so both mute flags and the sound label must come
		// back as they were set.
		game.Restart();
		Assert.True(game.Main.isSoundMuted && game.Main.isMusicMuted);
		Assert.Equal(game.Main.langue[102], Game.Text("CouperSon"));
		// muteMusic toggles: on an already muted track it unmutes, so the label switches to 105
		// and 0 is saved.
		game.Run("call BunnyKiller muteMusic");
		Assert.Equal(game.Main.langue[105], Game.Text("CouperMusique"));
		Assert.Equal(0, PlayerPrefs.GetInt("isMusicMuted"));
	}

	[Fact]
	public void J22_ResetKeepsOnlyTheSoundSettings()
	{
		// Music starts muted so the test can see the sound prefs outlive a reset while Language
		// and carottes do not.
		using var game = new Game("string Language=FR\nstring carottes=5000\nint Level=12\nint LevelMax=12\nint isMusicMuted=1");
		// Backing out at the first confirmation must change nothing: both panels stay hidden and
		// the level stays 12.
		game.Run("call BunnyKiller showMenu", "call BunnyKiller showReset", "call BunnyKiller closeReset");
		Assert.Equal((0f, 0f), (Scale("ResetingGame"), Scale("ResetingGame2")));
		Assert.Equal(12, game.Main.currentLevel);
		// continueReset moves on to the second confirmation and hides the first.
		game.Run("call BunnyKiller showReset", "call BunnyKiller continueReset");
		Assert.Equal((0f, 1f), (Scale("ResetingGame"), Scale("ResetingGame2")));
		// The 1 s wait lets the reloaded scene run its start before the checks.
		var said = game.Run("call BunnyKiller reset", "wait 1");
		Assert.Contains(said, l => l.StartsWith("ExternalEval"));  // the scene started again
		Assert.Equal(1, game.Main.currentLevel);
		Assert.Equal(0, game.Main.nombreCarottes);
		// With Language cleared, the new start asks for the language again.
		Assert.Equal(1f, Scale("CanvasAskLangage"));
		Assert.Equal("", PlayerPrefs.GetString("Language"));
		Assert.Equal("", PlayerPrefs.GetString("carottes"));
		// The sound flags are written back with their values from before the reset (sound 0, music
		// 1), and the Deleting flag ends at 0.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("isSoundMuted"), PlayerPrefs.GetInt("isMusicMuted")));
		Assert.Equal(0, PlayerPrefs.GetInt("Deleting"));
		// The live flags match the saved ones after the reload.
		Assert.True(game.Main.isMusicMuted && !game.Main.isSoundMuted);
	}

	[Fact]
	public void J23_EscapeClosesEachScreenThenQuitsTwiceOnTheMain()
	{
		using var game = new Game("string Language=EN\nint Level=120\nint LevelMax=120\nstring carottes=777");
		// Each pair is the call that opens a screen and the object whose x position shows it has
		// left; the menu is a canvas, so its name is empty and only the scale checks apply.
		var screens = new[] { ("showMenu", ""), ("goToShop", "Shop"), ("showStats", "Stats"), ("goToCouture", "Couture"), ("goToPuit", "Puit"),
			("goToHunter", "Hunter"), ("goToInventaire", "Inventaire"), ("goToJardin", "Jardin"), ("goToParc", "Parc") };
		foreach (var (open, screen) in screens)
		{
			game.Run("call BunnyKiller " + open);
			// Proves the screen really opened, so the Escape below has something to close; the
			// call name labels a failure.
			Assert.True(game.Main.currentScene != 0 || game.Main.isMenuOpen, open);
			// One Escape must leave any screen for scene 0 with the menu closed and Main back at x
			// 0.
			game.Run("key Escape", "wait 0.5");
			Assert.Equal((0, false), (game.Main.currentScene, game.Main.isMenuOpen));
			Assert.Equal(0f, GameObject.Find("Main").transform.localPosition.x);
			Assert.Equal(0f, Scale("CanvasUI4"));
			// A closed screen is parked at a positive x.
			if (screen != "") Assert.True(GameObject.Find(screen).transform.localPosition.x > 0, screen);
		}
		// The first Escape on the main scene only arms the quit; the second comes 2.5 s later and
		// arms it again instead of quitting.
		game.Run("key Escape", "wait 2.5", "key Escape", "wait 0.5");
		Assert.False(game.Player.Quit);   // more than 2 s between the two
		// A third press 0.5 s after the second falls inside the window and quits.
		Assert.Contains("Quit", game.Run("key Escape"));
		// The carrot count held in play is in the prefs file after quitting.
		Assert.Contains("string carottes=777", System.IO.File.ReadAllLines(game.Prefs));
	}

	[Fact]
	public void J23_QuitGameSavesAndQuits()
	{
		using var game = new Game("string Language=EN\nint Level=12\nint LevelMax=12");
		// The menu's quit call saves and quits without any Escape.
		Assert.Contains("Quit", game.Run("call BunnyKiller quitGame"));
		Assert.True(game.Player.Quit);
		Assert.Contains("int Level=12", System.IO.File.ReadAllLines(game.Prefs));
	}

	[Fact]
	public void J24_TimeAwayAdvancesEveryCooldownAndTheGarden()
	{
		// Unlocks all six powers, each with 170 s of cooldown left.
		var powers = string.Concat(Enumerable.Range(1, 6).Select(i => $"int Power{i}Unlock=1\nint Power{i}TimeLeft=170\n"));
		// The garden is fully planted, holds no carrot yet and is 50 s from the next one.
		var garden = "string Planted=1728\nstring TrueMaxCapacityJardin=1728\nstring CapacityJardin=0\nstring TimeLeftJardin=50\n";
		// Last seen two minutes ago, so the start must take about 120 s off every timer.
		using var game = new Game("string Language=EN\nint Level=12\nint LevelMax=12\n" + powers + garden + AwaySince(DateTime.Now.AddMinutes(-2)));
		for (int i = 1; i <= 6; i++)
		{
			int left = PlayerPrefs.GetInt("Power" + i + "TimeLeft");
			Assert.InRange(left, 40, 51);   // 170 s less the 2 minutes away (the saved time drops its milliseconds)
			// The cooldown text is redrawn from the reduced value at start, not only saved.
			Assert.Equal(game.Main.convertToTime(left), Game.Text("Power" + i + "cdText"));
		}
		// 50 s to the next carrot, then one every 50 s (1728 planted a day): 2 carrots in 2 minutes
		Assert.Equal(2, game.Main.jardin.capacity);
		Assert.Equal("2", PlayerPrefs.GetString("CapacityJardin"));
	}

	[Fact]
	public void J24_TimeAwayLongerThanTheCooldownMakesThePowerReady()
	{
		// Ten minutes away outlasts power 1's 100 s, so it is ready with an empty cooldown text;
		// power 6, with no unlock pref, still counts down from 3000 s.
		using var game = new Game("string Language=EN\nint Level=12\nint LevelMax=12\nint Power1Unlock=1\nint Power1TimeLeft=100\nint Power6TimeLeft=3000\n" + AwaySince(DateTime.Now.AddMinutes(-10)));
		Assert.True(game.Main.power1isAvailable);
		Assert.Equal("", Game.Text("Power1cdText"));
		// 3000 − 600 = 2400, give or take the seconds the start and the dropped milliseconds add.
		Assert.InRange(PlayerPrefs.GetInt("Power6TimeLeft"), 2390, 2402);
	}

	[Fact]
	public void J25_KongregateStatsEveryMinute()
	{
		using var game = new Game("string Language=EN\nint Level=42\nint LevelMax=57");
		// The loaded callback takes one pipe-separated string.
		game.Run("call BunnyKiller OnKongregateAPILoaded \"123|bob|tok\"");
		// Nothing is submitted in the first 59 s.
		Assert.DoesNotContain(game.Run("wait 59"), l => l.StartsWith("ExternalCall"));
		// At 61 s the max level 57 is sent, not the current level 42, and again a minute later.
		Assert.Contains("ExternalCall kongregate.stats.submit Level 57", game.Run("wait 2"));
		Assert.Contains("ExternalCall kongregate.stats.submit Level 57", game.Run("wait 60"));
	}

	[Fact]
	public void J26_RewardedAds()
	{
		// Five cursed coins pay for the wishes below; six stored carrots fill the garden for the
		// harvest.
		using var game = new Game("string Language=EN\nint Level=120\nint LevelMax=120\nstring carottes=100\nstring cursedCoins=5\n" +
			"int Pet1=1\nint Pet1Type=1\nstring Pet1Name=Rex\nstring Planted=864\nstring TrueMaxCapacityJardin=864\nstring CapacityJardin=6\n");
		// change a pet
		game.Run("call BunnyKiller goToParc", "tap Pet1");
		// The ad call echoes a shown-ad line in the output.
		Assert.Contains("Ad shown (Unity Ads)", game.Run("call BunnyKiller showAdPetNow"));
		game.Run("call ChoosePet change 0", "call ChoosePet validateChoice", "call BunnyKiller quitParc");
		// The pet's type changed from 1 to 2 while its name was kept.
		Assert.Equal((2, "Rex"), (PlayerPrefs.GetInt("Pet1Type"), PlayerPrefs.GetString("Pet1Name")));
		// a sure wish (after the one a new game starts with is used)
		game.Run("call BunnyKiller goToPuit", "call BunnyKiller buyUpgrade 1000", "call BunnyKiller makeWish 0", "call BunnyKiller showAdPuitNow");
		// Watching the well ad sets a one-shot bonus flag.
		Assert.Equal(1, PlayerPrefs.GetInt("VoeuPuitBonus"));
		game.Run("call BunnyKiller showInfoPuit 2");
		// With that bonus the next wish's chance reads 100%.
		Assert.EndsWith("100%", Game.Text("ChanceVoeux"));
		game.Run("call BunnyKiller buyUpgrade 1001", "call BunnyKiller makeWish 0", "call BunnyKiller quitPuit");
		// The wish succeeds and spends the bonus flag.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Wish2"), PlayerPrefs.GetInt("VoeuPuitBonus")));
		// super harvest: 2.5 times the capacity
		game.Run("call BunnyKiller goToJardin", "call BunnyKiller showAdJardin", "call BunnyKiller quitJardin");
		// 100 carrots plus 6 × 2.5 = 15 from the garden gives 115, and the garden is emptied.
		Assert.Equal(115, game.Main.nombreCarottes);
		Assert.Equal(0, game.Main.jardin.capacity);
		// this build: no reborn bonus, no extra artifact
		game.Run("call BunnyKiller showMenu", "call BunnyKiller showReborn", "call BunnyKiller showRebornBonuses", "call BunnyKiller showAdBonusReborn 1");
		// The reborn bonus ad ends on its failure panel.
		Assert.Equal(1f, Scale("FailAdReborn"));
		game.Run("call BunnyKiller closeReborn", "call BunnyKiller goToHunter", "call BunnyKiller showAdMoreArtifact");
		Assert.Equal(game.Main.langue[97], Game.Text("InfoDescriptionHunterEye"));
		// The hunter ad only shows the text at index 97 and exposes no extra artifact.
		Assert.Equal(0, game.Main.bonusArtifactExposedPub);
	}

	[Fact]
	public void J27_RateTheGame()
	{
		using var game = new Game("string Language=EN\nint Level=12\nint LevelMax=12\nstring carottes=50");
		game.Run("call BunnyKiller tryShowAskRate");
		// Asking shows the rating panel.
		Assert.Equal(1f, Scale("CanvasUI8"));
		game.Run("wait 1", "call BunnyKiller doNotRateNow");
		Assert.Equal(0f, Scale("CanvasUI8"));
		// Declining keeps hasBeenRated at 0 and sets both later flags.
		Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("hasBeenRated"), PlayerPrefs.GetInt("toRateLater"), PlayerPrefs.GetInt("toRateVeryLater")));
		game.Run("call BunnyKiller tryShowAskRate", "wait 1");
		// Accepting opens the store page and clears both later flags.
		Assert.Contains("OpenURL market://details?id=com.GarvaLor.TappyBunny", game.Run("call BunnyKiller askRateNow"));
		Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("hasBeenRated"), PlayerPrefs.GetInt("toRateLater"), PlayerPrefs.GetInt("toRateVeryLater")));
		// Read after accepting, since the reward lands during the 6 s wait.
		double before = game.Main.nombreCarottes;
		game.Run("wait 6");
		// 100 carrots dropped, each worth 3.5 times the carrot value
		Assert.Equal(before + 100 * Math.Floor(game.Main.currentValeurCarottes * 3.5), game.Main.nombreCarottes);
		game.Restart();
		// The rated flag survives a restart.
		Assert.Equal(1, PlayerPrefs.GetInt("hasBeenRated"));
	}
}
