/*
 * Checks the map screen that each run opens on: the coin count, which level tiles answer taps,
 * stars, achievements, options and the data reset. Saved state is set up with Record scores or
 * with taps. Restart then saves the prefs and starts the game again so the map reads that state,
 * and Answers asks the engine whether a named object can be tapped.
 */
using System.Linq;
using Soomla;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : Play
{
	[Fact]
	public void StartShowsCoinsAndOpensLevelsByTheirGates()
	{
		Assert.Equal("0", Text("Coins"));
		Assert.True(Answers("texas_map0"));
		Assert.False(Shown("texas_map0_lock"));
		Assert.False(Answers("texas_map1"));
		Assert.Equal("LOCKED", Text("newMexico_map0_lock"));

		// A score of 9 on level 0 does not open texas_map1, but 10 does. A score of 31 on level 8
		// opens newMexico_map0 but not colorado_map0.
		Record("texas_level0_score", 9);
		Record("texas_level8_score", 31);
		Restart();
		Assert.False(Answers("texas_map1"));
		Assert.True(Answers("newMexico_map0"));
		Assert.False(Answers("colorado_map0"));
		Record("texas_level0_score", 10);
		Restart();
		Assert.True(Answers("texas_map1"));
	}

	[Fact]
	public void StarsShowCompletedMissionsCountedOncePerMapLoad()
	{
		// Two mission scores show two stars. Going to a level and back keeps the count at 2 and
		// leaves a single DataController.
		Record("texas_level0_mission0_score", 100);
		Record("texas_level0_mission1_score", 100);
		Restart();
		Assert.Equal("**", Text("texas_map0_stars"));
		Assert.Equal(2, DataController.instance.missionsCompleted);
		Level("texas", 0);
		Application.LoadLevel("map");
		Tap("wait 0.1");
		Assert.Equal(2, DataController.instance.missionsCompleted);
		Assert.Single(Object.FindObjectsOfType<DataController>());
	}

	[Fact]
	public void ChoosingAnOpenTileLoadsItsLevelTwoSecondsLater()
	{
		// A LoadLevel tap on the texas object loads no level.
		Tap("texas LoadLevel 1", "wait 2.1");
		Assert.Equal("map", Application.loadedLevelName);

		// Tapping texas_map0 disables its button and the other tiles and shows the title. The
		// level loads between 1.8 and 2 seconds later.
		Tap("texas_map0 LoadLevel 0");
		Assert.False(Find("texas_map0").GetComponent<Button>().interactable);
		Assert.False(Answers("newMexico_map0"));
		Assert.Equal("TEXAS - LEVEL 1", Text("MapAnimationTitle"));
		Tap("wait 1.8");
		Assert.Equal("map", Application.loadedLevelName);
		Tap("wait 0.2");
		Assert.Equal("texas_level0", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockingAStateOpensAllItsLevelsForGood()
	{
		// After a restart, all nine colorado tiles answer taps, but other states and later texas
		// levels stay shut.
		Tap("colorado UnLockALLLevel");
		Restart();
		for (int i = 0; i < 9; i++) Assert.True(Answers("colorado_map" + i));
		Assert.False(Answers("newMexico_map0"));
		Assert.False(Answers("texas_map1"));
	}

	[Fact]
	public void AchievementsScreenShowsEarnedCupsAndTheShareReward()
	{
		// With no missions done, the counter reads 0/81 and the first gold cup is black. Five
		// mission scores light only the first cup and show the share reward.
		Tap("wait 1", "Achievements CheckAchievement");
		Assert.Equal("0/81", Text("AchievementsButtonText"));
		Assert.False(Shown("AchievementShare"));
		Assert.Equal(Color.black, Find("Cups").transform.Find("Image 0/GoldCup").GetComponent<Image>().color);

		for (int i = 0; i < 5; i++) Record("texas_level" + i + "_mission0_score", 100);
		Restart();
		Tap("wait 1", "Achievements CheckAchievement");
		Assert.Equal("5/81", Text("AchievementsButtonText"));
		Assert.Equal("+100 COINS", Text("AchievementShare"));
		Assert.Equal(Color.white, Find("Cups").transform.Find("Image 0/GoldCup").GetComponent<Image>().color);
		Assert.Equal(Color.black, Find("Cups").transform.Find("Image 1/GoldCup").GetComponent<Image>().color);
		Assert.Equal("5 MISISONS COMPLETED", Text("AchievementMissions"));

		Tap("Achievements ShowDescription 10");
		Assert.Equal("REWARD:\n+20 MAX HEALTH", Text("AchievementReward"));
		Assert.Equal("10 MISISONS", Text("AchievementMissions"));
		Assert.Equal(Color.white, Find("Image 0").GetComponent<Image>().color);
		Assert.NotEqual(Color.white, Find("Image 1").GetComponent<Image>().color);

		// Once the share reward for this tier has been given, the next check hides the share text.
		new VirtualItemReward("facebook_share_reward5", "Share Reward", "currency_coin", 100).Give();
		Tap("Achievements CheckAchievement");
		Assert.False(Shown("AchievementShare"));
	}

	[Fact]
	public void OptionsAreSavedAndShownOnTheNextStart()
	{
		// A music value of 2 comes back as 1 after the restart, while 0.3 for sound is kept as it
		// was set.
		Tap("Options setSound 0.3", "Options setMusic 2");
		Restart();
		Assert.Equal(0.3f, Find("SoundSlider").GetComponent<Slider>().value);
		Assert.Equal(1f, Find("MusicSlider").GetComponent<Slider>().value);
	}

	[Fact]
	public void ResetDataAsksFirstThenDeletesAllSavedData()
	{
		Coins(500);
		BuyGun("gun0");
		// Sound is set to 0.5 so the test can see the reset bring it back to 1.
		Tap("texas UnLockALLLevel", "Options setSound 0.5", "PopupButton HidePopup");

		Tap("ResetButton ResetData");
		Assert.Equal("ARE YOU SURE TO DELETE ALL CURRENT DATA?", Text("PopupMessage"));
		// The left popup button cancels and keeps the gun. Confirming with the right button clears
		// the coins, guns, clips, unlocks and options.
		Tap("PopupLeft HidePopup");
		Assert.Equal(1, Balance("gun0"));

		Tap("ResetButton ResetData", "PopupRight OK", "wait 0.1");
		Assert.Equal("0", Text("Coins"));
		Assert.Equal(0, Balance("gun0"));
		Assert.Equal(0, Balance("gun0_clip"));
		Assert.False(Answers("texas_map1"));
		Assert.Equal(1f, Find("SoundSlider").GetComponent<Slider>().value);
	}
}
