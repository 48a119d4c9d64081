/*
 * Drives Level1 through Game.Level and Game.Then and checks each farm stage in turn: the tutorial,
 * hitching, cultivating, sowing, spraying, harvesting and selling, then pause, crashes, promos,
 * ads and the camera. Every run starts from cleared saved values, so a stage is chosen by saving
 * keys such as Task, Farm_1_1 and farmGrain_1. Play saves prefs in order, so a key given twice
 * keeps the later value. The checks read printed output, the objects Engine reports as active,
 * Renderer flags, UI text and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
	/// <summary>
	/// Looked up again on each use, so after another Level call it names the new scene's GamePlay.
	/// </summary>
	static GamePlay Gameplay => (GamePlay)Object.FindObjectOfType(typeof(GamePlay));
	/// <summary>
	/// Each object with that name must carry a Renderer, or reading enabled throws; objects whose
	/// Renderer is off count when drawn is false.
	/// </summary>
	static int Count(string name, bool drawn) => Engine.Active().Count(g => g.name == name && g.GetComponent<Renderer>().enabled == drawn);
	static string Text(string name) => Find(name).GetComponent<Text>().text;

	[Fact]
	public void LevelStart_CountsDown_ShowsTheTutorialUntilDone_AndLoadsTheSavedCar()
	{
		// Play is used instead of Level so the countdown can be sampled: splitting on the word
		// scene puts what follows its first occurrence in piece 1 and its second in piece 2.
		string output = Play("Level1", "car 1, FarmNumber 0, SellObjNum 4, Task 0", "wait 3, screen, wait 1, screen, wait 1, screen");
		Assert.Contains("image StartImage: Ready", output.Split("scene")[1]);
		Assert.Contains("image StartImage: Go", output.Split("scene")[2]);
		Assert.True(Shown("Tractor(Clone)") && Shown("ParkedHarvester(Clone)") && Shown("Field1Trigger(Clone)"));
		// All 196 cultivate spots exist, but none is drawn before any work.
		Assert.Equal(196, Count("CultivateSpot(Clone)", false));
		Assert.Equal("Dead", Find("Farm1").GetComponent<Renderer>().material.name);
		Assert.StartsWith("Attach Cultivator", Text("TutText"));
		Assert.Equal("Task 0 %", Text("task_txt"));

		// Closing the tutorial saves TutComplete1 and brings up the HUD and controls.
		Then("click TutorialOk");
		Assert.Equal(1, Pref("TutComplete1"));
		Assert.True(Shown("HUD") && Shown("Controls") && !Shown("TutorialPanel"));

		Level("TutComplete1 1", "");
		Assert.False(Shown("TutorialPanel"));
		// Level's car 1 is saved first, then car 3 overwrites it, so the level spawns Harvester2
		// as the second vehicle.
		Level("car 3", "");
		Assert.Equal("Harvester2(Clone)", Gameplay.Vehicles[1].name);
		Assert.True(Shown("ParkedHarvester2(Clone)"));
	}

	[Fact]
	public void Hitch_AttachesAndDetachesTheOfferedImplement_ANewLevelStartsUnhitched()
	{
		// With no Task saved, the cultivator's trigger offers Attach.
		Level("", "enter Hitch CultivatorTrigger");
		Assert.True(Shown("Attach"));
		// Taken before attaching so the same object can be checked once parented to the tractor
		// and again once let go.
		GameObject cultivator = Find("Cultivator");
		Then("click Attach");
		Assert.True(Shown("Detach") && !Shown("Attach"));
		Assert.Same(Find("Tractor(Clone)").transform, cultivator.transform.parent);
		// Attaching both parents the cultivator to the tractor and ties the tractor's joint to the
		// cultivator's Rigidbody.
		Assert.Same(cultivator.GetComponent<Rigidbody>(), Find("Tractor(Clone)").GetComponent<CharacterJoint>().connectedBody);
		Assert.True(GamePlay.caltivatoreAttached && GamePlay.trollyAttached);

		Then("click Detach");
		Assert.Null(cultivator.transform.parent);
		// Detaching leaves the cultivator's box collider 1.5 high.
		Assert.Equal(1.5f, cultivator.GetComponent<BoxCollider>().size.y);
		Assert.False(Shown("Detach"));

		// At this stage the sowing machine's trigger offers nothing.
		Then("enter Hitch SowTrigger");
		Assert.False(Shown("Attach"));

		// PauseLevels then Farm1 loads a new Level1 and waits out its countdown; the attach flags
		// are static and outlive the scene, so this checks that the new level clears them.
		Then("enter Hitch CultivatorTrigger, click Attach, click Pause, click PauseLevels, click Farm1, wait 5");
		Assert.False(GamePlay.caltivatoreAttached || GamePlay.trollyAttached);
		Assert.False(Find("grain_obj").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void Cultivating_MarksTheField_AndCompletesAtTheTarget()
	{
		// After 97 cultivated sweeps the task reads 98 % and the level is not complete; one more
		// sweep completes it.
		string screen = Level("Task 0, Farm_1_1 0", "enter Hitch CultivatorTrigger, click Attach, enter Tractor(Clone) Field1Trigger(Clone), wait 1, " +
			"sweep Tractor(Clone) Caltivated 97, screen");
		Assert.Matches("drawn Mark x[0-9]+: Skid", screen);
		Assert.Contains("text task_txt: Task 98 %", screen);
		Assert.False(Shown("LevelComplete"));

		Then("sweep Tractor(Clone) Caltivated 1");
		// Completing cultivation saves stage 1 for the farm and awards 100 XP.
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(1, Pref("Farm_1_1"));
		Assert.Equal(100, Pref("TotalScore"));
		Assert.Equal("XP 100", Text("score_txt"));
	}

	[Fact]
	public void Sowing_AsksForTheCropFirst_ThenCompletes()
	{
		// Stage 1 with TutComplete2 saved opens at the crop choice, before any sow spots exist.
		Level("Task 1, Farm_1_1 1, TutComplete2 1", "");
		Assert.True(Shown("CropPanel"));
		Assert.Equal(0, Count("SowSpot(Clone)", false));

		// Choosing barley saves farmGrain_1 as 1 and lays out 196 sow spots that are not drawn.
		Then("click SowBarley");
		Assert.Equal(1, Pref("farmGrain_1"));
		Assert.Equal(196, Count("SowSpot(Clone)", false));
		Assert.True(Shown("Controls") && !Shown("CropPanel"));

		// A single sow sweep after half a second in the field completes the stage and saves stage
		// 2.
		Then("enter Hitch SowTrigger, click Attach, enter SowMachine Field2Trigger(Clone), wait 0.5, sweep SowMachine Sow");
		Assert.True(Shown("Mark"));
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(2, Pref("Farm_1_1"));
	}

	[Fact]
	public void Spraying_WaterAndWingsWorkInTheField_AndCompletesAtAll()
	{
		Level("Task 2, Farm_1_1 2, farmGrain_1 1", "enter Hitch SprayTrigger, click Attach");
		Assert.Equal(196, Count("BarleySprout(Clone)", true));
		Assert.Equal(196, Count("SpraySpot(Clone)", true));
		Animator wings = Find("Sprayer").GetComponent<Animator>();

		// Entering the field turns on the water and sets the wings' Open flag.
		Then("enter Sprayer Field3Trigger(Clone)");
		Assert.True(Shown("Water") && wings.GetBool("Open"));
		// 195 spray sweeps leave the level incomplete; the next sweep finishes it.
		Then("sweep Sprayer Spray 195");
		Assert.False(Shown("LevelComplete"));
		Then("sweep Sprayer Spray");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(3, Pref("Farm_1_1"));

		// Leaving the field shuts off water and wings even after the level is done.
		Then("exit Sprayer Field3Trigger(Clone)");
		Assert.False(Shown("Water") || wings.GetBool("Open"));
	}

	[Fact]
	public void Harvesting_MovesGrainToTheTrolleyAndSilo_AndStartsTheNextCycle()
	{
		// Stage 3 starts in the harvester; one corn sweep cuts the field.
		Level("Task 3, Farm_1_1 3, farmGrain_1 2", "sweep Cutter Corn");
		Assert.True(Shown("HarvestDone"));
		Then("click SwitchToTractor, enter Hitch TrolleyTrigger, click Attach");
		Renderer mark = Find("UnloadMark").GetComponent<Renderer>();
		Assert.True(mark.enabled);

		// Seven seconds at the trolley trigger move all 196 grains on and hide the unload mark.
		Then("enter Container TrollyTrigger, wait 7");
		Assert.False(mark.enabled);
		Assert.Equal(196, Gameplay.collectedOnTrolley);
		// Unloading at the silo saves 196 in SGQ_3, resets Farm_1_1 to 0 and moves levelCycle_1 to
		// 1.
		Then("enter Container Silo, wait 7");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(196, Pref("SGQ_3"));
		Assert.Equal(0, Pref("Farm_1_1"));
		Assert.Equal(1, Pref("levelCycle_1"));

		// Starting from levelCycle_1 3, the same run wraps the cycle back to 0.
		Level("Task 3, Farm_1_1 3, farmGrain_1 2, levelCycle_1 3", "sweep Cutter Corn, click SwitchToTractor, enter Hitch TrolleyTrigger, click Attach, " +
			"enter Container TrollyTrigger, wait 7, enter Container Silo, wait 7");
		Assert.Equal(0, Pref("levelCycle_1"));

		// With only 2 grains cut and loaded, the task still reads 100 %.
		Level("Task 3, Farm_1_1 3, farmGrain_1 2", "sweep Cutter Corn 2, enter Container TrollyTrigger, wait 1");
		Assert.Equal("Task 100 %", Text("task_txt"));
		// Two seconds at the silo, then 3 more grains, leave the trolley holding 3, not 5.
		Then("exit Container TrollyTrigger, enter Container Silo, wait 2, exit Container Silo, sweep Cutter Corn 3, enter Container TrollyTrigger, wait 1");
		Assert.Equal("Task 100 %", Text("task_txt"));
		Assert.Equal(3, Gameplay.collectedOnTrolley);
	}

	[Fact]
	public void SellingGrain_FillsTheTrolleyAtTheStore_AndEndsInCoins()
	{
		// SellObjNum 0 overrides Level's 4 and pairs with SGQ_1, just as SGQ_3 pairs with 2 in
		// MenuTests.
		Level("SellObjNum 0, SGQ_1 30, Coin 10", "enter Hitch TrolleyTrigger, click Attach");
		Assert.True(Shown("Store1Mark"));
		Then("enter Container Store1, wait 2");
		Assert.True(Shown("MarketMark") && !Shown("Store1Mark"));
		Then("enter Container Market, wait 2");
		Assert.True(Shown("LevelComplete"));
		// The 30 grain sell for 60 coins: 10 plus 60 gives 70, and the slot is emptied.
		Assert.Equal(70, Pref("Coin"));
		Assert.Equal("70", Text("coin_txt"));
		Assert.Equal(0, Pref("SGQ_1"));
	}

	[Fact]
	public void Pause_StopsTimeAndSound_TheWarningAndEveryLeaveButtonWork()
	{
		// Pausing mutes sound and keeps Time.time fixed through a second of waiting.
		Level("TutComplete1 1", "click Pause");
		Assert.True(Shown("PausePanel"));
		Assert.True(AudioListener.pause);
		float time = Time.time;
		Then("wait 1");
		Assert.Equal(time, Time.time);
		Then("click Resume");
		Assert.True(Shown("HUD") && Shown("Controls"));
		Assert.False(AudioListener.pause);

		// Escape asks before leaving; No returns to play, and Yes goes to level selection.
		Then("key Escape");
		Assert.True(Shown("ExitWarning"));
		Then("click WarningNo");
		Assert.True(Shown("HUD") && !Shown("ExitWarning"));
		Then("key Escape, click WarningYes");
		Assert.Equal("LevelSelection", Engine.sceneName);

		// 98 cultivate sweeps complete the level, so each button below is pressed on the complete
		// screen.
		string complete = "enter Hitch CultivatorTrigger, click Attach, sweep Tractor(Clone) Caltivated 98, ";
		foreach ((string button, string scene) in new[] { ("NextLevel", "LevelSelection"), ("CompleteMenu", "MainMenu"), ("CompleteVehicles", "Vehicleselect") })
		{
			Level("", complete + "click " + button);
			Assert.Equal(scene, Engine.sceneName);
		}
		foreach ((string button, string scene) in new[] { ("PauseMenu", "MainMenu"), ("PauseLevels", "LevelSelection") })
		{
			Level("", "click Pause, click " + button);
			Assert.Equal(scene, Engine.sceneName);
		}
	}

	[Fact]
	public void CrashIntoARock_ExplodesAndVibrates_TheBlastGoesAfterTwoSeconds()
	{
		// Hitting a rock prints a vibrate call and spawns an explosion.
		Assert.Contains("vibrate", Level("", "hit Tractor(Clone) Rock"));
		Assert.True(Shown("explosion_asteroid(Clone)"));
		// The explosion goes after two seconds, so 2.1 seconds pass that mark.
		Then("wait 2.1");
		Assert.False(Shown("explosion_asteroid(Clone)"));
	}

	[Fact]
	public void PromoAd_ShowsOneOfEightPromos_EachOpeningItsOwnLink()
	{
		string screen = Level("", "screen");
		// The promo shown is Promo followed by AdNumber plus one; the newline makes the name match
		// exactly.
		Assert.Contains("image PromoAd: Promo" + (RandomAd.AdNumber + 1) + "\n", screen);
		var links = Enumerable.Range(0, 8).Select(n =>
		{
			// AdNumber is static, so setting it picks the promo the next click opens; the first
			// output line is the link it opens, and all eight must differ.
			RandomAd.AdNumber = n;
			return Then("click PromoAd").Split('\n')[0];
		}).ToList();
		Assert.All(links, l => Assert.StartsWith("open URL https://play.google.com/store/apps/details?id=", l));
		Assert.Equal(8, links.Distinct().Count());
	}

	[Fact]
	public void Ads_TheBannerLoadsAtStart_AndEachPauseShowsAFreshInterstitial()
	{
		// Starting the level loads the banner and an interstitial, and pausing shows the
		// interstitial, which uses it up.
		string output = Level("", "click Pause");
		Assert.Contains("HandleAdLoaded event received.", output);
		Assert.Contains("HandleInterstitialLoaded event received.", output);
		Assert.Contains("HandleInterstitialOpened event received", output);
		Assert.False(((AD)Object.FindObjectOfType(typeof(AD))).interstitial.IsLoaded());

		// Pausing again opens another, so a new one must have loaded after the first.
		Assert.Contains("HandleInterstitialOpened event received", Then("click Resume, click Pause"));
	}

	[Fact]
	public void Camera_KeepsTheDrivenVehiclesPose_AndTheReelTurns()
	{
		// After a tenth of a second the camera sits on the tractor with its heading, equal to 3
		// decimal places.
		Level("", "wait 0.1");
		Assert.Equal(Find("Tractor(Clone)").transform.position, Find("MainCamera").transform.position);
		Assert.Equal(Find("Tractor(Clone)").transform.eulerAngles.y, Find("MainCamera").transform.eulerAngles.y, 3);

		// Task 3 starts in the harvester: its reel turns and the camera follows it.
		Level("Task 3", "");
		Transform reel = Find("Reel").transform;
		Quaternion before = reel.localRotation;
		Then("wait 0.5");
		Assert.NotEqual(before, reel.localRotation);
		Assert.Equal(Find("Harvester(Clone)").transform.position, Find("MainCamera").transform.position);
	}
}
