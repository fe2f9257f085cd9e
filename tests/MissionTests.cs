/*
 * Checks the missions of the first five Texas levels: their texts, their Done markers, the coins
 * they pay and how DataController counts them. It also checks the achievement for the fifth
 * mission and the share rewards. Unlocked opens every Texas level with a tap before loading one,
 * so later levels need no scores.
 */
using System;
using Soomla.Profile;
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
	/// <summary>
	/// A mission counts as done when its Done text is on screen.
	/// </summary>
	static bool Done(int mission) { return Shown("Mission" + mission + "Done"); }

	static void Unlocked(int level)
	{
		Tap("texas UnLockALLLevel");
		Level("texas", level);
	}

	[Fact]
	public void MissionsAreRecordedPaidAndCountedOnce()
	{
		Coins(3000);
		BuyGun("gun0");
		Level("texas", 0);
		// With two BreakOne taps and every kill, only mission 0 is done, and the coins rise by 165
		// + 30 above the 3000 given.
		Tap("Environment BreakOne", "Environment BreakOne");
		KillAll();
		Assert.True(Done(0));
		Assert.False(Done(1));
		Assert.False(Done(2));
		Assert.Equal(165 + 30, Balance("currency_coin") - 3000);
		Assert.Equal(1, DataController.instance.missionsCompleted);

		Tap("BackToMap BackToMap", "wait 0.1");
		Assert.Equal("*", Text("texas_map0_stars"));
		// After the second gun is bought, mission 2 shows as done as soon as the level loads, and
		// three BreakOne taps complete mission 1.
		BuyGun("gun1");
		Level("texas", 0);
		Assert.True(Done(2));
		Tap("Environment BreakOne", "Environment BreakOne", "Environment BreakOne");
		KillAll();
		Assert.True(Done(1));
		Assert.Equal(165 + 30 + 165 + 30 + 40, Balance("currency_coin"));
		// The count reaches 3 and stays at 3 after returning to the map, so each mission counts
		// once.
		Assert.Equal(3, DataController.instance.missionsCompleted);
		Tap("BackToMap BackToMap", "wait 0.1");
		Assert.Equal("***", Text("texas_map0_stars"));
		Assert.Equal(3, DataController.instance.missionsCompleted);
	}

	[Fact]
	public void SwitchingFromAnEmptyGunCountsAndLowHealthFails()
	{
		Coins(3000);
		BuyGun("gun0");
		BuyGun("gun1");
		// With gun0's clips taken away, switching at once completes mission 1. Damage of 60 keeps
		// mission 2, which needs more than 50% health, undone.
		Soomla.Store.StoreInventory.TakeItem("gun0_clip", 6);
		Unlocked(1);
		Assert.Equal("CHANGE GUN WHENEVER CLIPS IS EMPTY", Text("Mission1"));
		Assert.Equal("COMPLETE WITH MORE THAN 50% HEALTH", Text("Mission2"));
		Tap("WeaponButton SwitchWeapon");
		Player.ApplyDamage(60);
		KillAll();
		Assert.True(Done(1));
		Assert.False(Done(2));
	}

	[Fact]
	public void FewClipsPassAndTooManySecondsFail()
	{
		BuyGun("gun0");
		Unlocked(2);
		Assert.Equal("COMPLETE WITHIN 3 CLIPS", Text("Mission1"));
		Assert.Equal("COMPLETE WITHIN 90 SECONDS", Text("Mission2"));
		// Ninety-one waits of one second each, with healing after every one, bring the timer to
		// 1:31. That is past mission 2's 90 seconds, while mission 1 still passes.
		for (int i = 0; i < 91; i++) {
			Tap("wait 1");
			Player.Healthy(100);
		}
		KillAll();
		Assert.Equal("1:31", Text("Timer"));
		Assert.True(Done(1));
		Assert.False(Done(2));
	}

	[Fact]
	public void KillsInTheTimeWindowCountAndAnotherKindBreaksAStreak()
	{
		BuyGun("gun0");
		Unlocked(3);
		Assert.Equal("KILL 2 JIMMY BETWEEN SECONDS 5 and 60", Text("Mission1"));
		Assert.Equal("KILL 2 FED CONSECUTIVELY", Text("Mission2"));
		Tap("wait 5");
		Hit(Enemy(1), 100);
		Hit(Enemy(2), 100);
		KillAll();
		Assert.True(Done(1));
		Assert.False(Done(2));
	}

	[Fact]
	public void ThreeKindsKilledInOrderPassAndLeftRewardsFail()
	{
		BuyGun("gun0");
		Unlocked(4);
		Assert.Equal("KILL JIMMY, FED AND LUC CONSECUTIVELY", Text("Mission1"));
		Assert.Equal("TAKE ALL REWARDS", Text("Mission2"));
		KillAll();
		Assert.True(Done(1));
		Assert.False(Done(2));
	}

	[Fact]
	public void TheFifthMissionGrantsItsAchievementOnce()
	{
		// Four recorded mission scores make the win in level 0 the fifth mission. It grants gun3
		// and shows the achievement title, then a second later the gun's name and the share coins.
		// A later win leaves gun3's upgrade level at 0.
		for (int i = 5; i < 9; i++) Record("texas_level" + i + "_mission0_score", 100);
		Restart();
		BuyGun("gun0");
		Level("texas", 0);
		KillAll();
		Assert.Equal(1, Balance("gun3"));
		Assert.Equal("5 MISSIONS COMPLETED!", Text("AchievementTitle"));
		Tap("wait 1");
		Assert.Equal("DOUBLE BARREL DERRINGER", Text("AchievementTitle"));
		Assert.Equal("+100 COINS", Text("ShareCoins"));

		Tap("BackToMap BackToMap", "wait 0.1");
		Level("texas", 0);
		KillAll();
		Assert.Equal(0, Soomla.Store.StoreInventory.GetGoodUpgradeLevel("gun3"));
	}

	[Fact]
	public void SharingPaysTheTiersRewardOnce()
	{
		// Dispose skips its check of the log for errors in this test.
		errorsExpected = true;
		for (int i = 0; i < 5; i++) Record("texas_level" + i + "_mission0_score", 100);
		Restart();
		Level("texas", 0);
		Tap("BackToMap BackToMap", "wait 0.1");
		Level("texas", 0);
		Assert.Equal(2, ProfileEvents.OnLoginFinished.GetInvocationList().Length);

		int coins = Balance("currency_coin");
		// The first share logs in and pays the five-mission tier's 100 coins. A second share pays
		// nothing and shows no popup.
		Tap("Share ShareFacebook", "wait 0.2");
		Assert.True(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK));
		Assert.Equal(coins + 100, Balance("currency_coin"));
		Assert.Equal("you've got 100 coins in your account", Text("PopupMessage"));
		Tap("PopupButton HidePopup", "Share ShareFacebook", "wait 0.2");
		Assert.Equal(coins + 100, Balance("currency_coin"));
		Assert.Null(Find("PopupPanel"));

		// At 10 missions a cancelled share pays 200. At 15 missions two failed shares pay 300
		// once, which brings the total gain to 600.
		DataController.instance.missionsCompleted = 10;
		ProfileEvents.OnSocialActionCancelled(Provider.FACEBOOK, SocialActionType.UPDATE_STORY, "");
		Assert.Equal(coins + 300, Balance("currency_coin"));
		Assert.Equal("you've got 200 coins in your account", Text("PopupMessage"));
		DataController.instance.missionsCompleted = 15;
		ProfileEvents.OnSocialActionFailed(Provider.FACEBOOK, SocialActionType.UPDATE_STORY, "", "");
		ProfileEvents.OnSocialActionFailed(Provider.FACEBOOK, SocialActionType.UPDATE_STORY, "", "");
		Assert.Equal(coins + 600, Balance("currency_coin"));
	}
}
