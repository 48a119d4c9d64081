/*
 * Drives the menu scenes Splash, MainMenu, Vehicleselect and LevelSelection through Game.Play and
 * Game.Then and checks what each shows, saves and loads. Each Play clears the saved values first,
 * so a test seeds coins, unlocked cars, owned farms and farm stages through its prefs string and
 * reads them back with Pref or PlayerPrefs. Scene changes are checked through Engine.sceneName and
 * quitting through Engine.quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void Splash_DrawsLoadingDuringTheLoad_ThenShowsTheMainMenu()
	{
		// Four seconds cover the splash: Loading is drawn, then MainMenu loads with a score of 0.
		string output = Play("Splash", "", "wait 4, screen");
		Assert.Contains("draw Loading", output);
		Assert.Contains("scene MainMenu", output);
		Assert.Contains("text ScoreText: Score : 0", output);
	}

	[Fact]
	public void FirstLaunch_SavesDefaults_ALaterOneKeepsTheSavedValues()
	{
		// With nothing saved, the first launch seeds car1, car, VolumeLevel and _isLoginOnce.
		Assert.Contains("text ScoreText: Score : 0", Play("MainMenu", "", "screen"));
		Assert.Equal(1, Pref("car1"));
		Assert.Equal(1, Pref("car"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));

		// True is not a whole number, so Play saves it as a string, the form the first launch
		// writes; the menu then skips seeding, leaving car1 at 0, and shows the saved 300.
		Assert.Contains("text ScoreText: Score : 300", Play("MainMenu", "_isLoginOnce True, TotalScore 300", "screen"));
		Assert.Equal(0, Pref("car1"));
	}

	[Fact]
	public void SoundButton_PausesAndResumesTheSound()
	{
		// Each click flips the sprite, soundOnOff and the listener's pause, with 1 meaning off.
		Play("MainMenu", "", "click SoundButton");
		Assert.Equal("SoundOff", Find("SoundButton").GetComponent<Image>().overrideSprite.name);
		Assert.Equal(1, Pref("soundOnOff"));
		Assert.True(AudioListener.pause);

		Then("click SoundButton");
		Assert.Equal("SoundOn", Find("SoundButton").GetComponent<Image>().overrideSprite.name);
		Assert.Equal(0, Pref("soundOnOff"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void Escape_ShowsTheExitWarning_WhichBlocksPlay()
	{
		// While the exit panel is up, Play does not leave the menu.
		Play("MainMenu", "", "key Escape, click Play");
		Assert.True(Shown("ExitPanel"));
		Assert.Equal("MainMenu", Engine.sceneName);

		Then("click ExitNo");
		Assert.False(Shown("ExitPanel"));
		Assert.False(Engine.quit);

		Then("key Escape, click ExitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuLinks_AndReset_WipeTheSavedValuesAndSeedTheDefaults()
	{
		// SideToggle sets the side panel's InOut flag.
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=", Play("MainMenu", "Coin 900", "click MoreGames, click SideToggle"));
		Assert.True(Find("SidePanel").GetComponent<Animator>().GetBool("InOut"));

		// Reset wipes saved values, so Coin 900 becomes 0, then seeds car1 again.
		Then("click Reset");
		Assert.Equal(0, Pref("Coin"));
		Assert.Equal(1, Pref("car1"));

		Then("click Play");
		Assert.Equal("Vehicleselect", Engine.sceneName);
	}

	[Fact]
	public void BrowsingCars_ShowsTheChosenCar_AndItsPriceOnlyWhileLocked()
	{
		// With only car1 saved, car 3 is locked: after 1.1 seconds it is drawn with its price,
		// lock and an interactable Buy, while its own Pack3 button is not interactable.
		string screen = Play("Vehicleselect", "car1 1", "click Pack3, wait 1.1, screen");
		Assert.Contains("drawn Car3 x1", screen);
		Assert.DoesNotContain("drawn Car1", screen);
		Assert.Contains("text Cost: 5000", screen);
		Assert.Contains("button Buy\n", screen);
		Assert.Contains("image LockIcon", screen);
		Assert.Contains("button Pack3 (not interactable)", screen);
		Assert.True(Shown("CostPanel"));

		// Car 1 is unlocked, so no price panel, Buy button or lock is shown.
		Then("click Pack1, wait 1.1");
		Assert.True(Shown("Car1"));
		Assert.False(Shown("Buy"));
		Assert.False(Shown("CostPanel"));
		Assert.False(Find("LockIcon").GetComponent<Image>().enabled);
	}

	[Fact]
	public void BuyingACar_SpendsCoinsAndUnlocksIt_OrSaysCoinsAreShort()
	{
		// 6000 coins less the 5000 price leave 1000, which is both saved and shown.
		Play("Vehicleselect", "Coin 6000", "click Pack3, wait 1.1, click Buy");
		Assert.Equal(1000, Pref("Coin"));
		Assert.Equal(1, Pref("car3"));
		Assert.Equal("1000", Find("TotalCoin").GetComponent<Text>().text);
		Assert.False(Shown("Buy"));

		// With 100 coins nothing is spent and nothing is unlocked.
		Play("Vehicleselect", "Coin 100", "click Pack3, wait 1.1, click Buy");
		Assert.True(Shown("Insufficient"));
		Assert.Equal(100, Pref("Coin"));
		Assert.Equal(0, Pref("car3"));
	}

	[Fact]
	public void Drive_SavesOnlyAnUnlockedCar_BackAndEscapeGoToTheMenu()
	{
		// Drive goes to level selection even for a locked car, but saves car only when the car is
		// unlocked.
		Play("Vehicleselect", "car 1", "click Pack3, wait 1.1, click Drive");
		Assert.Equal("LevelSelection", Engine.sceneName);
		Assert.Equal(1, Pref("car"));

		Play("Vehicleselect", "car 1, car3 1", "click Pack3, wait 1.1, click Drive");
		Assert.Equal(3, Pref("car"));

		Play("Vehicleselect", "", "click Back");
		Assert.Equal("MainMenu", Engine.sceneName);
		Play("Vehicleselect", "", "key Escape, wait 0.1");
		Assert.Equal("MainMenu", Engine.sceneName);
	}

	[Fact]
	public void FarmOverview_ShowsCoinsGrainAndEachFarmsStage()
	{
		// Farm_2 marks farm 2 as owned while Farm_1_1 and Farm_1_2 hold the stages of farms 1 and
		// 2: stage 2 reads SOWED with SPRAYE next, stage 1 reads CULTIVATED with SOW next.
		string screen = Play("LevelSelection", "Coin 500, TotalScore 200, SGQ_1 30, Farm_1_1 2, Farm_2 1, Farm_1_2 1", "screen");
		foreach (string line in new[] { "TotalCoin: 500", "TotalXp: 200", "Grain1: 30 KG", "Farm1Action: SPRAYE", "Farm1State: SOWED",
			"Farm2Action: SOW", "Farm2State: CULTIVATED", "Price3: 7500" })
			Assert.Contains("text " + line + "\n", screen);
		// Farm 3 is not owned, so it offers BuyFarm3 and no play button; the owned farm 2 offers
		// no buy button.
		Assert.Contains("button BuyFarm3", screen);
		Assert.DoesNotContain("button Farm3", screen);
		Assert.DoesNotContain("button BuyFarm2", screen);
	}

	[Fact]
	public void BuyingAFarm_SpendsCoinsAndShowsIt_OrSaysCoinsAreShort()
	{
		// 10000 coins leave 2500, so farm 2 costs 7500.
		Play("LevelSelection", "Coin 10000", "click BuyFarm2");
		Assert.Equal(2500, Pref("Coin"));
		Assert.Equal(1, Pref("Farm_2"));
		Assert.True(Shown("Farm2"));

		// With 100 coins farm 3 stays unbought, and the notice closes on InsufficientOk.
		Play("LevelSelection", "Coin 100", "click BuyFarm3");
		Assert.True(Shown("Insufficient"));
		Assert.Equal(100, Pref("Coin"));
		Assert.False(Shown("Farm3"));
		Then("click InsufficientOk");
		Assert.False(Shown("Insufficient"));
	}

	[Fact]
	public void ChoosingAFarm_SavesItAndItsStage_AndStartsTheLevel()
	{
		// Choosing farm 1 overwrites FarmNumber 3 with 0 and copies the stage in Farm_1_1 into
		// Task.
		Play("LevelSelection", "FarmNumber 3, Farm_1_1 2", "click Farm1");
		Assert.Equal(0, Pref("FarmNumber"));
		Assert.Equal(2, Pref("Task"));
		Assert.Equal("Level1", Engine.sceneName);
	}

	[Fact]
	public void Sell_NeedsGrain_AndPicksTheSlotToSell()
	{
		// With no grain saved, Sell is not interactable.
		Assert.Contains("button Sell (not interactable)", Play("LevelSelection", "", "screen"));

		// Grain in SGQ_3 makes Sell pick slot 2 before loading Level1.
		Play("LevelSelection", "SGQ_3 20", "click Sell");
		Assert.Equal(2, Pref("SellObjNum"));
		Assert.Equal("Level1", Engine.sceneName);
	}

	[Fact]
	public void StoreSwapsPanels_HelpStepsThroughTheHighlights_BackLeaves()
	{
		// Store toggles between the store panel and the farm and sell panels.
		Play("LevelSelection", "", "click Store");
		Assert.True(Shown("StorePanel"));
		Assert.False(Shown("FarmPanel") || Shown("SellPanel"));
		Then("click Store");
		Assert.False(Shown("StorePanel"));
		Assert.True(Shown("FarmPanel") && Shown("SellPanel"));

		// Help shows its text and moves from Highlight1 to Highlight2 after five seconds; after
		// HelpOff the highlight stays put.
		Then("click HelpOn");
		Assert.Equal("Go for farming by pressing action button", Find("TutText").GetComponent<Text>().text);
		Assert.True(Shown("Highlight1") && !Shown("Highlight2"));
		Then("wait 5.1");
		Assert.True(Shown("Highlight2") && !Shown("Highlight1"));
		Then("click HelpOff, wait 5.1");
		Assert.True(Shown("Highlight2"));

		// Back and Escape both lead to vehicle selection.
		Then("click Back");
		Assert.Equal("Vehicleselect", Engine.sceneName);
		Play("LevelSelection", "", "key Escape, wait 0.1");
		Assert.Equal("Vehicleselect", Engine.sceneName);
	}
}
