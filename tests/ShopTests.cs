/*
 * These tests drive the shop screens by tapping UI objects, named as "object method" or "wait
 * seconds". They also credit coins and then check store balances, label texts and PlayerPrefs
 * keys. Prices are matched so that a series of purchases ends on a balance of exactly zero.
 * Restart is followed by checks that bag slots, bought slots and the no-ads purchase are still
 * there.
 */
using System;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// This is the exact popup text expected whenever a purchase costs more than the current
	/// balance.
	/// </summary>
	const string NotEnough = "Not Enough coins !\nwould you like to get more?";

	[Fact]
	public void BuyingAGunPaysOwnsItWithSixClipsAndBagsIt()
	{
		Tap("gun1_buy BuyOrUpgrade");
		Assert.Equal("BUY\n3,000 coins", Text("UpgradeButtonText"));
		Assert.Equal("30", Text("UpgradeDamage"));
		// With no coins credited, the Upgrade tap only opens the popup, and gun1 stays unowned.
		Tap("UpgradeButton Upgrade");
		Assert.Equal(NotEnough, Text("PopupMessage"));
		Assert.Equal(0, Balance("gun1"));

		// 3,000 is exactly gun1's shown price, so the balance lands on 0. The purchase also grants
		// 6 clips and puts gun1 into bag slot 1, under the key "weapon_slect1".
		Coins(3000);
		Tap("UpgradeButton Upgrade");
		Assert.Equal(0, Balance("currency_coin"));
		Assert.Equal(1, Balance("gun1"));
		Assert.Equal(6, Balance("gun1_clip"));
		Assert.Equal("6", Text("gun1_clips"));
		Assert.Equal("UPGRADE\n1,700 coins", Text("gun1_buyText"));
		Assert.Null(Find("UpgradeWeapon"));
		Assert.Equal("gun1", PlayerPrefs.GetString("weapon_slect1"));
		Assert.Equal("6", Text("Slot1_count"));
	}

	[Fact]
	public void UpgradingAGunToLevelThreeShowsMax()
	{
		// No coins are credited before this first BuyGun, yet the bag shows gun0 with 6 clips.
		BuyGun("gun0");
		Assert.Equal("6", Text("Slot0_count"));
		// The 4,500 coins pay for exactly three upgrades. Level 3 shows MAX and disables the buy
		// button.
		Coins(4500);
		for (int i = 0; i < 3; i++) BuyGun("gun0");
		Assert.Equal(0, Balance("currency_coin"));
		Assert.Equal(3, StoreInventory.GetGoodUpgradeLevel("gun0"));
		Assert.Equal("10", Text("gun0_clipSize"));
		Assert.Equal("32", Text("gun0_damage"));
		Assert.Equal("MAX", Text("gun0_buyText"));
		Assert.False(Answers("gun0_buy"));
	}

	[Fact]
	public void ClipsComeInPacksPricedByTheGunsLevel()
	{
		// The clip button does not respond until the gun is owned.
		Assert.False(Answers("gun0_buyClip"));
		BuyGun("gun0");
		// The 1,000 coins pay for the level-1 upgrade and the 80 pay for one clip pack at that
		// level. That pack takes the clip count from 6 to 12.
		Coins(1000 + 80);
		BuyGun("gun0");
		Tap("gun0_buyClip BuyClip");
		Assert.Equal(0, Balance("currency_coin"));
		Assert.Equal(12, Balance("gun0_clip"));
		Assert.Equal("12", Text("gun0_clips"));
		Assert.Equal("12", Text("Slot0_count"));

		Tap("gun0_buyClip BuyClip");
		Assert.Equal(NotEnough, Text("PopupMessage"));
		Assert.Equal(12, Balance("gun0_clip"));
	}

	[Fact]
	public void BombsArePaidAndTheBagShowsAtMostFive()
	{
		Tap("bomb_smoke_buy Bought");
		Assert.Equal(NotEnough, Text("PopupMessage"));
		// This credits seven bombs at 75 coins each. After the first purchase, 450 coins are left.
		Coins(75 * 7);
		Tap("bomb_smoke_buy Bought");
		Assert.Equal("1", Text("bomb_smoke_count"));
		Assert.Equal(75 * 6, Balance("currency_coin"));
		Tap("Slot1 Select 1", "bomb_smoke_select SlectBomb");
		Assert.Equal("1", Text("Slot1_count"));
		// Six more purchases spend the rest and bring the balance to 7, but the slot label caps at
		// 5.
		for (int i = 0; i < 6; i++) Tap("bomb_smoke_buy Bought");
		Assert.Equal(7, Balance("bomb_smoke"));
		Assert.Equal("7", Text("bomb_smoke_count"));
		Assert.Equal("5", Text("Slot1_count"));
	}

	[Fact]
	public void BagSlotsHoldEachItemOnceNeedAGunAndAreSaved()
	{
		// The 3,000 coins buy gun1 and the 75 coins buy one smoke bomb.
		Coins(3000 + 75);
		BuyGun("gun0");
		BuyGun("gun1");
		Tap("bomb_smoke_buy Bought");
		// Moving gun1 into slot 0 clears slot 1 to "null", so an item sits in only one slot.
		Tap("Slot0 Select 0", "gun1_select SlectWeapon");
		Assert.Equal("gun1", PlayerPrefs.GetString("weapon_slect0"));
		Assert.Equal("null", PlayerPrefs.GetString("weapon_slect1"));

		Tap("Slot1 Select 1", "bomb_smoke_select SlectBomb");
		Assert.Equal("bomb_smoke", PlayerPrefs.GetString("weapon_slect1"));
		// Replacing slot 0's only gun with a bomb is refused, and the saved choice is kept.
		Tap("Slot0 Select 0", "bomb_smoke_select SlectBomb");
		Assert.Equal("You must have at least one gun in bag!", Text("PopupMessage"));
		Assert.Equal("gun1", PlayerPrefs.GetString("weapon_slect0"));

		Restart();
		Assert.Equal("6", Text("Slot0_count"));
		Assert.Equal("1", Text("Slot1_count"));
		// After loading the level, BagOnGame reflects the saved slots.
		Level("texas", 0);
		Assert.Equal(new[] { "gun1" }, BagOnGame.instance.weapons[..1]);
		Assert.Equal("bomb_smoke", BagOnGame.instance.bombs[0]);
	}

	[Fact]
	public void BagSlotsThreeAndFourAreBoughtAfterAsking()
	{
		Tap("Slot2 Select 2");
		Assert.Equal("THE SLOT 3RD: 5,000 COINS\nWOULD YOU LIKE TO BUY THIS?", Text("PopupMessage"));
		Tap("PopupRight OK");
		Assert.Equal(NotEnough, Text("PopupMessage"));

		// The 15,000 coins cover the 5,000 third slot plus the 10,000 fourth slot, which leaves 0.
		Coins(15000);
		Tap("Slot2 Select 2", "PopupRight OK");
		Assert.Equal(1, Balance("player_bag"));
		Assert.False(Shown("Slot2_buy"));
		Assert.Equal("10,000 COINS", Text("SlotPrice"));
		Tap("SlotUpgrade UpGrade");
		Assert.Equal("THE SLOT 4TH: 10,000 COINS\nWOULD YOU LIKE TO BUY THIS?", Text("PopupMessage"));
		Tap("PopupRight OK");
		Assert.Equal(0, Balance("currency_coin"));
		Assert.False(Answers("SlotUpgrade"));
		Assert.False(Shown("SlotPrice"));
		Tap("Slot3 Select 3");
		// A selected slot gets an orange border, colour 244/150/44 out of 255.
		Assert.Equal(new Color(244f / 255, 150f / 255, 44f / 255), Find("Slot3_border").GetComponent<Image>().color);

		Restart();
		Assert.False(Answers("SlotUpgrade"));
		Assert.Equal("star_full", Find("SlotStore").transform.Find("Star2").GetComponent<Image>().sprite.name);
		Assert.Equal("star_full", Find("SlotStore").transform.Find("Star3").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void HealthAndSpeedUpgradeAfterAskingUpToTheTop()
	{
		Tap("HealthUpgrade UpGrade");
		Assert.Equal("PLEASE CONFIRM YOUR UPGRADE!", Text("PopupMessage"));
		Tap("PopupRight OK");
		Assert.Equal(NotEnough, Text("PopupMessage"));

		// Health rises by 20 per level, from 120 after the first upgrade to 300 after ten. The
		// 32,500 coins pay for exactly all ten levels.
		Coins(32500);
		Tap("HealthUpgrade UpGrade", "PopupRight OK");
		Assert.Equal("120", Text("Health"));
		Assert.Equal("1,500 COINS", Text("HealthPrice"));
		for (int i = 1; i < 10; i++) Tap("HealthUpgrade UpGrade", "PopupRight OK");
		Assert.Equal("300", Text("Health"));
		Assert.Equal(0, Balance("currency_coin"));
		Assert.False(Answers("HealthUpgrade"));

		// The 2,000 coins pay for one speed level to 110 but not a second one.
		Coins(2000);
		Tap("SpeedUpgrade UpGrade", "PopupRight OK");
		Assert.Equal("110", Text("Speed"));
		Assert.Equal(1, StoreInventory.GetGoodUpgradeLevel("player_speed"));
		Tap("SpeedUpgrade UpGrade", "PopupRight OK");
		Assert.Equal(NotEnough, Text("PopupMessage"));
	}

	[Fact]
	public void CoinTextsFollowTheBalanceAndBigGainsAreAnnounced()
	{
		Coins(500);
		Assert.Equal("500", Text("Coins"));
		Assert.Equal("you've got 500 coins in your account", Text("PopupMessage"));
		Tap("PopupButton HidePopup");
		// A gain of 100 updates the label without reopening the popup, while a gain of 5,000
		// reopens it.
		Coins(100);
		Assert.Equal("600", Text("Coins"));
		Assert.Null(Find("PopupPanel"));
		Coins(5000);
		Assert.Equal("5,600", Text("Coins"));
		Assert.Equal("you've got 5,000 coins in your account", Text("PopupMessage"));
	}

	[Fact]
	public void NoAdsIsARealMoneyPurchaseThatBillingAnswers()
	{
		Tap("NoAds BuyNoAd");
		Assert.Equal(0, Balance("cowboy_no_ads"));
		Assert.NotNull(Find("NoAds"));

		// Making Market return true lets the billing call succeed. Before that, the tap grants
		// nothing.
		SoomlaStore.Market = item => true;
		Tap("NoAds BuyNoAd");
		Assert.Equal(1, Balance("cowboy_no_ads"));
		Assert.Null(Find("NoAds"));
		Restart();
		Assert.Null(Find("NoAds"));
	}

	[Fact]
	public void FreeCoinsFromRewardedVideos()
	{
		// Running short of coins and confirming opens the free-coins offer.
		Tap("gun1_buy BuyOrUpgrade", "UpgradeButton Upgrade", "PopupRight OK");
		Assert.Equal("FREE COINS", Text("FreeCoinsTitle"));
		Assert.False(Answers("AdColonyResult"));
		// The waits let the video finish. Each rewarded video then adds 50 coins.
		Tap("wait 0.1", "AdColonyResult ShowAdColonyResult", "wait 0.1");
		Assert.Equal(50, Balance("currency_coin"));
		Assert.Equal("thanks for watching the video. you earnd 50 coins", Text("PopupMessage"));

		Tap("AppLovinVideo ShowRewardedVideo");
		// The time scale stays at 0 and the audio stays muted while the video plays. Both are
		// restored once it ends.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Tap("wait 0.1");
		Assert.Equal(100, Balance("currency_coin"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}
}
