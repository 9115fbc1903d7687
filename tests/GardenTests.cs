/*
 * Drives the garden and the pet park through Player commands on Game instances, each started from
 * its own saved-game text, and checks the main behaviour's fields and the shown Texts. Garden
 * tests plant carrots, let time pass with "wait" frames and harvest. Pet tests break eggs, choose
 * and name pets, then count their attacks. Several tests call Restart, which quits and reloads
 * from the same prefs file, to check what the save keeps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GardenTests
{
	/// <summary>
	/// Saved game shared by the pet tests: level 21, a large carrot stock and English, plus a
	/// DamageFromPuit value that J19 swaps for a smaller one.
	/// </summary>
	const string Eggs = "int Level=21\nint LevelMax=21\nstring RealMaxEnemyLife=1000000\nstring carottes=1000\nstring Language=EN\nstring DamageFromPuit=199\n";

	static Pet Pet(int id) => GameObject.Find("Pet" + id).GetComponent<Pet>();

	/// <summary>Breaks an egg (one tap at 200 damage) and names the pet of the type reached by change(dir).</summary>
	static void Hatch(Game game, int egg, string name, params int[] changes)
	{
		game.Run("tap Oeuf" + egg, "wait 2");
		// Each direction goes as a string argument; Engine.Call converts "1" or "-1" to the
		// parameter type of change.
		foreach (var dir in changes) game.Run("call ChoosePet change " + dir);
		// "wait 7" runs one frame and then frames of 0.05 s until 7 s have passed, so the hatching
		// has time to finish before the next egg.
		game.Run("type InputNamePet " + name, "call ChoosePet checkInputValue", "call ChoosePet validateChoice", "wait 7");
	}

	[Fact]
	public void J18_GardenPlantsFillsAndHarvests()
	{
		using var game = new Game("string carottes=1000\nstring Language=EN");
		var jardin = game.Main.jardin;
		// Of 1000 carrots held, the planting is expected to take 100 and leave 900.
		game.Run("call BunnyKiller goToJardin", "call Jardin up 1", "call Jardin up 4", "call Jardin up 8", "call Jardin pressPlanter");
		Assert.Equal(900, game.Main.nombreCarottes);
		Assert.Equal("100", Game.Text("Planted"));
		Assert.Equal("0 / 100", Game.Text("Capacity"));
		Assert.Equal(864f, jardin.timeToFill);
		game.Run("wait 860", "tap JardinClick", "wait 3");
		Assert.Equal(1, jardin.capacity);
		game.Run("call Jardin recolter", "call BunnyKiller quitJardin");
		Assert.Equal(901, game.Main.nombreCarottes);
		Assert.Equal(0, jardin.capacity);
		Assert.Equal(0, game.Main.currentScene);
		// Restart runs "quit", which saves, then builds a new Player on the same file, so these
		// values must come back from the save.
		game.Restart();
		Assert.Equal(100, game.Main.jardin.planted);
		Assert.Equal(100, game.Main.jardin.maxCapacity);
		Assert.Equal(901, game.Main.nombreCarottes);
	}

	[Fact]
	public void PlantingIsLimitedToTheCarrotsHeldAndTheHarvestToTheCapacity()
	{
		using var game = new Game("string carottes=50\nstring Language=EN");
		// Only 50 carrots are held, so the planting is expected to stop at 50 and leave none.
		game.Run("call BunnyKiller goToJardin", "call Jardin up 1", "call Jardin pressPlanter");
		Assert.Equal(50, game.Main.jardin.planted);
		Assert.Equal(0, game.Main.nombreCarottes);

		// A garden left a day and more: it fills up to its capacity, no further.
		using var away = new Game("string Language=EN\nstring Planted=100\nstring TrueMaxCapacityJardin=100\nstring CapacityJardin=0\nstring TimeLeftJardin=864\n"
			+ "int LastTimeYear=2020\nint LastTimeMonth=1\nint LastTimeDay=1\nint LastTimeHour=0\nint LastTimeMinute=0\nint LastTimeSecond=0");
		// The saved last time lies far in the past, so the elapsed time fills the garden; it must
		// stop at TrueMaxCapacityJardin, 100, and harvesting adds exactly those 100.
		Assert.Equal(100, away.Main.jardin.capacity);
		away.Run("call BunnyKiller goToJardin", "call Jardin recolter");
		Assert.Equal(100, away.Main.nombreCarottes);
	}

	[Fact]
	public void DiseaseLowersTheYieldWorsensEachLevelAndWarnsAtItsWorst()
	{
		// 900K planted: each second 900K / 24h = 10.41 carrots, 5.1 at 50% disease (x 49%), floored.
		foreach (var (disease, perSecond) in new[] { (0, 10), (50, 5) })
		{
			using var game = new Game("string carottes=1000000\nstring Language=EN\nint Level=21\nint LevelMax=21\nfloat PourcentMaladie=" + disease);
			// The "wait 1" lets the filling start first, so the next 3 s measure a steady rate: 3
			// × 10 = 30 at 0% disease and 3 × 5 = 15 at 50%.
			game.Run("call BunnyKiller goToJardin", "call Jardin up 5", "call Jardin up 4", "call Jardin pressPlanter", "wait 1");
			double before = game.Main.jardin.capacity;
			game.Run("wait 3");
			Assert.Equal(3 * perSecond, game.Main.jardin.capacity - before);
		}
		using var sick = new Game("string Language=EN\nint Level=21\nint LevelMax=21\nfloat PourcentMaladie=50");
		Assert.True(GameObject.Find("ToxicImage").GetComponent<Button>().enabled);
		// At most 30 taps, so the loop ends even if the level-21 rabbit does not die.
		for (int i = 0; i < 30 && sick.Main.currentLevel == 21; i++) sick.Run("tap BunnyKiller");
		Assert.Equal(22, sick.Main.currentLevel);
		Assert.Equal(50 + sick.Main.evolutionMaladie, sick.Main.pourcentMaladie);
		using var dying = new Game("string Language=EN\nfloat PourcentMaladie=99");
		Assert.Equal(dying.Main.langue[130], Game.Text("JardinMaladieText"));
	}

	[Fact]
	public void J19_AnEggHatchesANamedPetThatHitsTheRabbit()
	{
		// With the lower value, four taps leave the egg at 10 life and the fifth tap below breaks
		// it.
		using var game = new Game(Eggs.Replace("DamageFromPuit=199", "DamageFromPuit=9"));
		game.Run("call BunnyKiller goToParc");
		for (int i = 0; i < 4; i++) game.Run("tap Oeuf1");
		Assert.Equal(10, GameObject.Find("Oeuf1").GetComponent<Oeuf>().life);
		// Moving forward and back again returns the chooser to pet type 1.
		game.Run("tap Oeuf1", "call ChoosePet change 1", "call ChoosePet change -1");
		Assert.True(game.Main.chosePet.isShown);
		Assert.Equal(1, game.Main.chosePet.currentPet);
		game.Run("type InputNamePet Rex", "call ChoosePet checkInputValue", "call ChoosePet validateChoice", "wait 7");
		Assert.Equal("Rex", Pet(1).petName);
		Assert.Equal("Rex", Game.Text("StatsName"));
		Assert.Equal("Level 1", Game.Text("StatsLevel"));
		Assert.Equal(game.Main.langue[349] + "45", Game.Text("DPSParc"));
		Assert.Equal(game.Main.currentMaxEnemyLife - 90, game.Main.currentEnemyLife);

		// The upgrade is expected to cost 100 of the 1000 carrots and multiply the damage by 5: 90
		// × 5 = 450.
		game.Run("tap Pet1", "tap Pet1", "call BunnyKiller ameliorerAnimal 1");
		Assert.Equal(2, Pet(1).level);
		Assert.Equal(450, Pet(1).damage);
		Assert.Equal(900, game.Main.nombreCarottes);
		Assert.Equal("Level 2", Game.Text("StatsLevel"));

		game.Run("call ChoosePet stopAttackAll");
		int hits = Pet(1).attaqueNumber;
		game.Run("wait 3");
		Assert.Equal(hits, Pet(1).attaqueNumber);
		// After startAttackAll, one second is enough for at least one new attack.
		game.Run("call ChoosePet startAttackAll", "wait 1");
		Assert.NotEqual(hits, Pet(1).attaqueNumber);
		game.Run("call BunnyKiller quitParc");
		Assert.Equal(0, game.Main.currentScene);

		game.Restart();
		Assert.Equal("Rex", Pet(1).petName);
		Assert.Equal(2, Pet(1).level);
		Assert.Equal(450, Pet(1).damage);
		game.Run("call BunnyKiller ameliorerAnimal 1");
		Assert.Equal(450 * 5.5, Pet(1).damage); // x5, then x5 x 1.1
	}

	[Fact]
	public void TheThreePetTypesHaveTheirDamageAndSpeed()
	{
		using var game = new Game(Eggs);
		game.Run("call BunnyKiller goToParc");
		Hatch(game, 1, "Cat");
		Hatch(game, 2, "Parrot", -1);
		Hatch(game, 3, "Panda", -1);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { Pet(1).type, Pet(2).type, Pet(3).type });
		Assert.Equal(new double[] { 90, 150, 30 }, new[] { Pet(1).damage, Pet(2).damage, Pet(3).damage });
		// Damage per second of the three pets: 90/2 + 150/4 + 30/1 = 112.5, shown as 112.
		Assert.Equal(game.Main.langue[349] + "112", Game.Text("DPSParc"));

		// Attacks every 2 s, 4 s and 1 s, the first at id / 3 s.
		game.Run("call ChoosePet stopAttackAll");
		int[] before = { Pet(1).attaqueNumber, Pet(2).attaqueNumber, Pet(3).attaqueNumber };
		// In 3.9 s pet 1 attacks at 0.33 and 2.33 s, pet 2 at 0.67 s only, and pet 3 at 1, 2 and 3
		// s: 2, 1 and 3 hits.
		game.Run("call ChoosePet startAttackAll", "wait 3.9");
		// The difference is taken modulo 5, so a counter now below its earlier value still yields
		// a count from 0 to 4.
		int Hits(int id) => (Pet(id).attaqueNumber - before[id - 1] + 5) % 5;
		Assert.Equal(new[] { 2, 1, 3 }, new[] { Hits(1), Hits(2), Hits(3) });
	}

	[Fact]
	public void AnEmptyNameKeepsTheValidateButtonOff()
	{
		using var game = new Game(Eggs);
		game.Run("call BunnyKiller goToParc", "tap Oeuf1", "wait 2", "call ChoosePet checkInputValue");
		var validate = GameObject.Find("ValidatePet").GetComponent<Button>();
		Assert.False(validate.interactable);
		game.Run("type InputNamePet Rex", "call ChoosePet checkInputValue");
		Assert.True(validate.interactable);
		// With no text after the object name, Player sets the field to an empty string.
		game.Run("type InputNamePet", "call ChoosePet checkInputValue");
		Assert.False(validate.interactable);
	}
}
