/*
 * Checks number formatting, the first-start language choice, a later language switch, taps on the
 * rabbit, and that a restart resumes the saved progress. Texts are compared with lines of the
 * French language file in the assets folder, picked by index, and with entries of the main
 * component's language table.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void ConvertDoubleShortensBigFigures()
	{
		using var game = new Game();
		// Below 1000 a number shows as it is; above, it is scaled with a suffix and two decimals
		// unless another count is given.
		Assert.Equal("999", game.Main.convertDouble(999));
		Assert.Equal("1.23K", game.Main.convertDouble(1234));
		Assert.Equal("1.2K", game.Main.convertDouble(1234, 1));
		Assert.Equal("1.5M", game.Main.convertDouble(1.5e6));
		// The sign is kept on the scaled form.
		Assert.Equal("-1.23K", game.Main.convertDouble(-1234));
	}

	[Fact]
	public void J1_FirstStartAsksTheLanguageAndKeepsTheChoice()
	{
		// No prefs, so the game starts as new.
		using var game = new Game();
		var french = File.ReadAllLines(Path.Combine(UnityEngine.Engine.AssetsFolder, "Resources", "LangueFR.txt"));
		Assert.Equal(1f, UnityEngine.GameObject.Find("CanvasAskLangage").transform.localScale.x);
		Assert.Equal("0", Game.Text("CarotteNombre"));
		game.Run("call BunnyKiller choisirLangue FR", "call BunnyKiller validerChoseLangue");
		// The confirmation is drawn from the chosen language at once.
		Assert.Equal(french[350], Game.Text("LangueChosen"));
		Assert.Equal(0f, UnityEngine.GameObject.Find("CanvasAskLangage").transform.localScale.x);
		// After a restart the choice is saved, texts load in French and the rabbit's collider is
		// on.
		game.Restart();
		Assert.Equal("FR", UnityEngine.PlayerPrefs.GetString("Language"));
		Assert.Equal(french[310], Game.Text("JardinB"));
		Assert.True(UnityEngine.GameObject.Find("BunnyKiller").GetComponent<UnityEngine.BoxCollider2D>().enabled);
	}

	[Fact]
	public void J2_TheLanguageChangedLaterSwitchesTheTexts()
	{
		using var game = new Game("string Language=EN");
		// The choice can be made again from the menu.
		game.Run("call BunnyKiller showMenu", "call BunnyKiller showChoseLangue", "call BunnyKiller choisirLangue FR", "call BunnyKiller validerChoseLangue");
		Assert.Equal(File.ReadAllLines(Path.Combine(UnityEngine.Engine.AssetsFolder, "Resources", "LangueFR.txt"))[310], Game.Text("JardinB"));
	}

	[Fact]
	public void J3_TapLowersTheRabbitsLife()
	{
		using var game = new Game("string Language=EN");
		double before = game.Main.currentEnemyLife;
		game.Run("tap BunnyKiller");
		// One tap takes exactly damage off the life.
		Assert.Equal(before - game.Main.damage, game.Main.currentEnemyLife);
		// The HP text uses one decimal and the word at index 92.
		Assert.Equal(game.Main.convertDouble(game.Main.currentEnemyLife, 1) + game.Main.langue[92], Game.Text("EnemyHP"));
	}

	[Fact]
	public void TapsDoNotReachTheRabbitDuringTheLanguageChoiceOrWithTheMenuOpen()
	{
		using var game = new Game();
		double life = game.Main.currentEnemyLife;
		// Taps during the prompt and with the menu open are both ignored.
		game.Run("tap BunnyKiller", "call BunnyKiller choisirLangue EN", "call BunnyKiller validerChoseLangue", "call BunnyKiller showMenu", "tap BunnyKiller");
		Assert.Equal(life, game.Main.currentEnemyLife);
		game.Run("call BunnyKiller closeMenu", "tap BunnyKiller");
		Assert.Equal(life - game.Main.damage, game.Main.currentEnemyLife);
	}

	[Fact]
	public void J24_TheNextStartResumesTheGame()
	{
		using var game = new Game("string Language=EN");
		// Five taps then 6 s bring the level from 1 to 2 with carrots won.
		for (int i = 0; i < 5; i++) game.Run("tap BunnyKiller");
		game.Run("wait 6");
		Assert.Equal(2, game.Main.currentLevel);
		double carrots = game.Main.nombreCarottes, value = game.Main.currentValeurCarottes;
		Assert.True(carrots > 0);
		// Level, carrots and carrot value all come back from the prefs.
		game.Restart();
		Assert.Equal(2, game.Main.currentLevel);
		Assert.Equal(carrots, game.Main.nombreCarottes);
		Assert.Equal(value, game.Main.currentValeurCarottes);
		Assert.Equal("Level 2", Game.Text("Level"));
	}
}
