/*
 * Handles profile events around sharing a Facebook story for a coin reward. The constructor
 * subscribes four handlers. When a login finishes in the UPDATESTORY profile state, the story is
 * posted with the mission reward attached. A finished share only reports the amount. A cancelled
 * or failed share gives the same reward directly, if it can still be given.
 */
using System;
using Soomla.Store;
using Soomla.Profile;
using Soomla;

public class EventsHandlerOnPlay {

		/// <summary>
		/// Handlers are added, not replaced, so each new instance subscribes another set.
		/// </summary>
		public EventsHandlerOnPlay()
		{
				ProfileEvents.OnLoginFinished			 += onLoginFinished;
				ProfileEvents.OnSocialActionFinished	 += onSocialActionFinished;
				ProfileEvents.OnSocialActionFailed		 += onSocialActionFailed;
				ProfileEvents.OnSocialActionCancelled	 += onSocialActionCancelled;
		}


		public void onLoginFinished(UserProfile userProfileJson, string payload) {
				UnityEngine.Debug.Log ("onLoginFinished");
				// A login in any other profile state does nothing here.
				if (DataController.instance.profileState == DataController.ProfileState.UPDATESTORY) {


						Provider provider_ = Provider.FACEBOOK;
						// Rounds down to a multiple of 5, e.g. 13 gives 10 and a 200-coin reward.
						// The reward id includes the count, so each step of 5 can be paid once.
						int missionsCompleted = DataController.instance.missionsCompleted/5*5;
						Reward reward = new VirtualItemReward ("facebook_share_reward" + missionsCompleted, "Share Reward", "currency_coin", missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION);

						// When the reward can't be given, shareRewardCoin becomes 0 and the popup
						// in onSocialActionFinished is skipped.
						if (reward.CanGive ()) {
								DataController.instance.shareRewardCoin = missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
						} else {
								DataController.instance.shareRewardCoin = 0;
						}

						// The reward is passed along with the story; this class gives it itself
						// only on the cancel and fail paths.
						SoomlaProfile.UpdateStory (provider_, "Complete " + missionsCompleted + " Missions\u200F", "Welcome to the Wild West with Mr. Cowboy!\u200F", "Mr. Cowboy Story", "DESCRIPTION",
								"https://game-page.example/", "https://game-page.example/story-image.png",
								"", reward);
				}

		}

		public void onSocialActionFinished(Provider provider, SocialActionType action, string payload) {
				if (action.Equals(SocialActionType.UPDATE_STORY)&& DataController.instance.shareRewardCoin!=0)
				{
						Popup.instance.ShowPopup("you've got "+DataController.instance.shareRewardCoin+" coins in your account","","CLOSE");
						AchievementOnGame.instance.shareText.enabled = false;
				}
		}

		public void onSocialActionCancelled(Provider provider, SocialActionType action, string payload) {
				if (action.Equals(SocialActionType.UPDATE_STORY))
				{
						// Uses the same rounding and id as at login; for example 7 missions give
						// facebook_share_reward5, and fewer than 5 give an amount of 0.
						int missionsCompleted = DataController.instance.missionsCompleted/5*5;
						Reward reward = new VirtualItemReward("facebook_share_reward"+missionsCompleted, "Share Reward", "currency_coin", missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION);
						if(reward.CanGive())
						{
								DataController.instance.shareRewardCoin = missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
								
								AchievementOnGame.instance.shareText.enabled = false;
								
								// Pays out even though the share was cancelled.
								reward.Give();
								Popup.instance.ShowPopup("you've got "+DataController.instance.shareRewardCoin+" coins in your account","","CLOSE");
						}
						else
						{
								DataController.instance.shareRewardCoin = 0;
						}
				}
		}

		public void onSocialActionFailed(Provider provider, SocialActionType action, string message, string payload) {
				if (action.Equals(SocialActionType.UPDATE_STORY))
				{
						int missionsCompleted = DataController.instance.missionsCompleted/5*5;
						Reward reward = new VirtualItemReward("facebook_share_reward"+missionsCompleted, "Share Reward", "currency_coin", missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION);
						// Same payout as a cancel, so a failed share still earns the reward.
						if(reward.CanGive())
						{
								DataController.instance.shareRewardCoin = missionsCompleted * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
								
								AchievementOnGame.instance.shareText.enabled = false;
								
								reward.Give();
								Popup.instance.ShowPopup("you've got "+DataController.instance.shareRewardCoin+" coins in your account","","CLOSE");
						}
						else
						{
								DataController.instance.shareRewardCoin = 0;
						}
				}
		}

}
