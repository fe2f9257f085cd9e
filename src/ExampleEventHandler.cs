/*
 * Connects the game to store and social-profile events and turns them into in-game reactions: coin
 * popups, coin display refreshes, unlocking no-ads and re-enabling map touch. Constructing an
 * instance subscribes its methods to the static StoreEvents and ProfileEvents, and from then on
 * the libraries call them. The share-story flow spans several handlers that share
 * DataController.instance.shareRewardCoin. onLoginFinished sets it and posts the story. The later
 * finished, cancelled or failed handler reads or resets it to decide which popup appears.
 */
using Soomla.Store;
using UnityEngine;
using Soomla.Profile;
using Soomla;
using System.Collections.Generic;

public class ExampleEventHandler {

	/// <summary>
	/// Subscriptions are made to static events and are never removed here, so each new instance
	/// adds another full set and every handler then runs once per instance.
	/// </summary>
	public ExampleEventHandler () {
		#region StoreEvents
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnGoodEquipped += onGoodEquipped;
		StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
		StoreEvents.OnGoodUpgrade += onGoodUpgrade;
		StoreEvents.OnBillingSupported += onBillingSupported;
		StoreEvents.OnBillingNotSupported += onBillingNotSupported;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnIabServiceStarted += onIabServiceStarted;
		StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		#endregion
		#region ProfileEvents
		ProfileEvents.OnSocialActionFinished += onSocialActionFinished;
		ProfileEvents.OnSocialActionCancelled += onSocialActionCancelled;
		ProfileEvents.OnSocialActionFailed += onSocialActionFailed;
		ProfileEvents.OnLoginFinished += onLoginFinished;
		ProfileEvents.OnLoginStarted += onLoginStarted;
		ProfileEvents.OnLoginCancelled += onLoginCancelled;
		ProfileEvents.OnLoginFailed += onLoginFailed;
		#endregion
	}

	#region Profile functions
	/// <summary>
	/// Shows the popup only when onLoginFinished or an earlier handler left a nonzero
	/// shareRewardCoin; this method never gives the reward itself.
	/// </summary>
	public void onSocialActionFinished (Provider provider, SocialActionType action, string payload) {
		if (action.Equals (SocialActionType.UPDATE_STORY))
		{
			if (DataController.instance.shareRewardCoin != 0) {
				Popup.instance.ShowPopup ("you've got " + DataController.instance.shareRewardCoin + " coins in your account", string.Empty, "CLOSE");
				return;
			
			}
		}
	}
	
	/// <summary>
	/// A cancelled story post still pays out, using the same reward that onLoginFinished built.
	/// </summary>
	public void onSocialActionCancelled (Provider provider, SocialActionType action, string payload) {
		if (action.Equals (SocialActionType.UPDATE_STORY))
		{
			// Integer division rounds missions down to a multiple of 5. For example, 13 completed
			// gives 10, the ID "facebook_share_reward10" and an amount of 10 times
			// CURRENTCY_REWARD_EACH_MISSION, so each block of five missions has its own reward ID.
			int missions = (DataController.instance.missionsCompleted / 5) * 5;
			VirtualItemReward reward = new VirtualItemReward ("facebook_share_reward" + missions, "Share Reward", "currency_coin", 
			                                               missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION);
			if (reward.CanGive ()) {
				DataController.instance.shareRewardCoin = missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
				reward.Give ();
				Popup.instance.ShowPopup ("you've got " + DataController.instance.shareRewardCoin + " coins in your account", string.Empty, "CLOSE");
			} else {
				// Clearing the amount stops a later onSocialActionFinished from showing a stale
				// coin popup.
				DataController.instance.shareRewardCoin = 0;
			}
		}
	}
	
	/// <summary>
	/// Same payout path as onSocialActionCancelled, so a failed post also tries to grant the
	/// reward.
	/// </summary>
	public void onSocialActionFailed (Provider provider, SocialActionType action, string message, string payload) {
		if (action.Equals (SocialActionType.UPDATE_STORY))
		{
			int missions = (DataController.instance.missionsCompleted / 5) * 5;
			VirtualItemReward reward = new VirtualItemReward ("facebook_share_reward" + missions, "Share Reward", "currency_coin", 
			                                               missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION);
			if (reward.CanGive ()) {
				DataController.instance.shareRewardCoin = missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
				reward.Give ();
				Popup.instance.ShowPopup ("you've got " + DataController.instance.shareRewardCoin + " coins in your account", string.Empty, "CLOSE");
			} else {
				DataController.instance.shareRewardCoin = 0;
			}
		}
	}
	
	public void onLoginStarted (Provider provider, string payload) {
	}
	
	/// <summary>
	/// Any login outcome (finished, cancelled, failed) re-enables map touch.
	/// </summary>
	public void onLoginFinished (UserProfile userProfileJson, string payload) {
		MapsController.instance.EnableTouch (true);
		// Only a login made for sharing continues into posting a story; other logins stop after
		// restoring touch.
		if (DataController.instance.profileState == DataController.ProfileState.UPDATESTORY) {
			Provider pFB = Provider.FACEBOOK;
			int missions = (DataController.instance.missionsCompleted / 5) * 5;
			VirtualItemReward reward = new VirtualItemReward ("facebook_share_reward" + missions, "Share Reward", "currency_coin", 
			                                               missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION);

			// shareRewardCoin is recorded before UpdateStory so the completion handlers know
			// whether a popup is due.
			if (reward.CanGive ()) {
				DataController.instance.shareRewardCoin = missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
			} else {
				DataController.instance.shareRewardCoin = 0;
			}
			// The reward object is passed along with the story instead of being given here.
			SoomlaProfile.UpdateStory(pFB, "Complete " + missions + " Missions\u200F", "Welcome to the Wild West with Mr. Cowboy!\u200F", "Mr. Cowboy Story", "DESCRIPTION", "https://game.example/", "https://cdn.example/story.png", "", reward);
		}
	}
	
	public void onLoginCancelled (Provider provider, string payload) {
		MapsController.instance.EnableTouch (true);
	}
	
	public void onLoginFailed (Provider provider, string message, string payload) {
		MapsController.instance.EnableTouch (true);
	}
	#endregion
	
	
	#region Store Functions
	/// <summary>
	/// Only the no-ads product has a reaction; other real-money purchases are ignored here.
	/// </summary>
	public void onMarketPurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		if (pvi.ID.Equals ("cowboy_no_ads")) {
			GetFreeCoins.instance.BoughtNoAds ();
		}
	}
	
	/// <summary>
	/// This and the other empty store handlers stay subscribed, so their events arrive and are
	/// dropped; behaviour can be added in the bodies.
	/// </summary>
	public void onMarketRefund (PurchasableVirtualItem pvi) {
	
	}
	
	public void onItemPurchased (PurchasableVirtualItem pvi, string payload) {
		Debug.Log("onItemPurchased: " + pvi.ID + ", payload: " + payload);
	}
	
	public void onGoodEquipped (EquippableVG good) {
	
	}
	
	public void onGoodUnequipped (EquippableVG good) {
	
	}
	
	public void onGoodUpgrade (VirtualGood good, UpgradeVG currentUpgrade) {
	
	}
	
	public void onBillingSupported () {
	}
	
	public void onBillingNotSupported () {
	}
	
	public void onMarketPurchaseStarted (PurchasableVirtualItem pvi) {
	}
	
	public void onItemPurchaseStarted (PurchasableVirtualItem pvi) {
	}
	
	public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi) {
	}
	
	public void onUnexpectedErrorInStore (string message) {
	
	}
	
	/// <summary>
	/// The coin display is refreshed on every balance change, including spends where amountAdded is
	/// negative.
	/// </summary>
	public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		CoinsController.UpdateCoins ();
		// Popups appear only for gains of 5000 or more or exactly 500. Other amounts update
		// silently.
		if (amountAdded >= 5000 || amountAdded == 500) {
			// The "#,#" format adds group separators, so 5000 becomes "5,000" in cultures that use
			// a comma.
			string coinInString = amountAdded.ToString ("#,#");
			Popup.instance.ShowPopup ("you've got " + coinInString + " coins in your account", string.Empty, "CLOSE");
		} 
	}
	
	public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded) {
	}
	
	public void onRestoreTransactionsStarted () {
	
	}
	
	public void onRestoreTransactionsFinished (bool success) {
	}
	
	public void onSoomlaStoreInitialized () {
	}
	
	public void onIabServiceStarted () {
		SoomlaStore.StartIabServiceInBg();
	}
	
	public void onIabServiceStopped () {
		SoomlaStore.StopIabServiceInBg();
	}
	#endregion
}
