/*
 * Grants one-time rewards at every fifth completed mission from 5 to 80, and posts a Facebook
 * story whose share reward grows with the mission count. CheckAchieverment gives the items through
 * StoreInventory, marks each milestone in PlayerPrefs and stores the panel text and sprite in
 * fields. ShowReward later puts those fields on screen, so CheckAchieverment must run first.
 * ShareFacebook and ShowReward both round the mission count down to a multiple of five and pay 20
 * coins per mission, so the amount shown and the amount paid agree. The mission count and the
 * pending profile action are kept in DataController.
 */
using UnityEngine;
using System.Collections;

using Soomla.Store;
using Soomla.Profile;
using Soomla;
using UnityEngine.UI;

public class AchievementOnGame : MonoBehaviour
{
	public Text shareText;
	public Text title;
	public Image rewardImage;

	public Sprite derringer;
	public Sprite revolver;
	public Sprite repeater;
	public Sprite pocket;
	public Sprite health;
	public Sprite speed;
	public Sprite slot;
	public Sprite clip;
	public Sprite coinsPack;
	public Sprite smoke;
	public Sprite dynamite;
	public Sprite incendiary;

	public AudioClip audioAchievement;

	/// <summary>
	/// Set by CheckAchieverment and read by ShowReward and WaitShow; when several milestones fire
	/// in one call, only the values of the last one remain.
	/// </summary>
	private Sprite rewardSprite;
	private string rewardText;

	/// <summary>
	/// Animator on this panel; every milestone that is granted fires its Show trigger.
	/// </summary>
	Animator goldCupAnimator;

	/// <summary>
	/// Set to whichever instance ran Awake last; no duplicate check is made here.
	/// </summary>
	public static AchievementOnGame instance;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		goldCupAnimator = GetComponent<Animator>();
	}

	void OnDestroy(){
		// Writes the milestone flags and other PlayerPrefs changes to disk when the panel is
		// destroyed.
		PlayerPrefs.Save();
	}

	public void ShowReward(){

		// Plays at the main camera's position with the volume stored under Sound, which is 1 when
		// unset.
		AudioSource.PlayClipAtPoint(audioAchievement, Camera.main.transform.position, PlayerPrefs.GetFloat("Sound", 1));
		rewardImage.sprite = rewardSprite;
		title.text = rewardText;
		// Integer division rounds down first: 23 missions gives 23 / 5 = 4, then 4 * 20 * 5 = 400,
		// the same amount ShareFacebook pays for the 20-mission tier.
		shareText.text = "+" + DataController.instance.missionsCompleted / 5 * AchievementController.CURRENTCY_REWARD_EACH_MISSION * 5 + " COINS";
	}

	/// <summary>
	/// Same as ShowReward after a 0.2 second delay, but leaves shareText unchanged; as a coroutine
	/// it only runs when started with StartCoroutine.
	/// </summary>
	IEnumerator WaitShow(){
		yield return new WaitForSeconds(0.2f);
		AudioSource.PlayClipAtPoint(audioAchievement, Camera.main.transform.position, PlayerPrefs.GetFloat("Sound", 1));
		rewardImage.sprite = rewardSprite;
		title.text = rewardText;
	}

	public void ShareFacebook(){
		Provider provider = Provider.FACEBOOK;

		// When logged out, this call only starts the login and records UPDATESTORY in
		// DataController as the pending action; nothing is posted on this call.
		if(!SoomlaProfile.IsLoggedIn(provider))
		{
			SoomlaProfile.Login(provider);
			DataController.instance.profileState = DataController.ProfileState.UPDATESTORY;
			return;
		}

		// Rounds down to a multiple of five, so 23 becomes 20. This gives one reward id per
		// five-mission tier ("facebook_share_reward20"), paying missions * 20 = 400 coins.
		int missions = DataController.instance.missionsCompleted / 5 * 5;
		Reward  shareReward = new VirtualItemReward("facebook_share_reward" + missions, "Share Reward", "currency_coin", missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION);
		// CanGive is false when this tier's reward can no longer be given, and 0 coins is then
		// recorded. Otherwise the expected coins are stored in DataController and the coin label
		// is hidden.
		if(shareReward.CanGive()){
			DataController.instance.shareRewardCoin = missions * AchievementController.CURRENTCY_REWARD_EACH_MISSION;
			shareText.gameObject.SetActive(false);
		}
		else
			DataController.instance.shareRewardCoin = 0;
		// The reward object is handed to Soomla Profile together with the story post, rather than
		// being given here.
		SoomlaProfile.UpdateStory (provider,
		                           "Complete " + missions + " Missions\u200F",
		                           "Welcome to the Wild West with Mr. Cowboy!\u200F",
		                           "Mr. Cowboy Story",
		                           "DESCRIPTION",
		                           "https://game-page.example/",
		                           "https://images.example/share.png",
		                           "",
		                           shareReward);
	}

	/// <summary>
	/// Each milestone is an independent if, so a count that passes several thresholds at once
	/// grants every unclaimed reward in one call, and the panel shows only the last. Each flag is
	/// set before the items are given, so a milestone pays only once while PlayerPrefs keeps the
	/// flag.
	/// </summary>
	public void CheckAchieverment(){
		int missions = DataController.instance.missionsCompleted;
		Debug.Log("missionCompleted = " + missions);
		if(missions >= 5 && PlayerPrefs.GetInt("achieverment_bonus_5", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_5", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "5 MISSIONS COMPLETED!";
			// The gun pattern gives the gun when its balance is 0. Otherwise it gives the next
			// upgrade while the level is below 3 (level 1 gives gun3_up2), and coins after that.
			// Gun sprites use a 224x128 box; all other sprites use 128x128.
			int level = StoreInventory.GetGoodUpgradeLevel("gun3");
			if(StoreInventory.GetItemBalance("gun3") == 0){
				StoreInventory.GiveItem("gun3", 1);
				rewardText = "DOUBLE BARREL DERRINGER";
				rewardSprite = derringer;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else if(level < 3)
			{
				StoreInventory.GiveItem("gun3_up" + (level + 1), 1);
				rewardText = "UPGRADE OF DOUBLE BARREL DERRINGER";
				rewardSprite = derringer;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 1800);
				rewardText = "1,800 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 10 && PlayerPrefs.GetInt("achieverment_bonus_10", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_10", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "10 MISSIONS COMPLETED!";
			// Health upgrades stop at level 10. Below that the next level's item is given, so
			// level 4 gives player_health_upgrade5.
			int level = StoreInventory.GetGoodUpgradeLevel("player_health");
			if(level >= 10){
				StoreInventory.GiveItem("currency_coin", 5500);
				rewardText = "5,500 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
			else{
				StoreInventory.GiveItem("player_health_upgrade" + (level+1), 1);
				rewardText = "+20 MAX HP";
				rewardSprite = health;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 15 && PlayerPrefs.GetInt("achieverment_bonus_15", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_15", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "15 MISSIONS COMPLETED!";
			// Consumable milestones (smokes, clips, incendiaries, dynamite) give a fixed amount
			// and have no coin alternative.
			StoreInventory.GiveItem("bomb_smoke", 2);
			rewardText = "2 SMOKES";
			rewardSprite = smoke;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}

		if(missions >= 20 && PlayerPrefs.GetInt("achieverment_bonus_20", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_20", 1);
			StoreInventory.GiveItem("gun3_clip", 60);
			goldCupAnimator.SetTrigger("Show");
			title.text = "20 MISSIONS COMPLETED!";
			rewardText = "60 CLIP OF DOUBLE BARREL DERRINGER";
			rewardSprite = clip;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}

		if(missions >= 25 && PlayerPrefs.GetInt("achieverment_bonus_25", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_25", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "25 MISSIONS COMPLETED!";
			StoreInventory.GiveItem("bomb_incendiary", 3);
			rewardText = "3 INCENDIARIES";
			rewardSprite = incendiary;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}

		if(missions >= 30 && PlayerPrefs.GetInt("achieverment_bonus_30", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_30", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "30 MISSIONS COMPLETED!";
			int level = StoreInventory.GetGoodUpgradeLevel("gun0");
			if(level < 3){
				StoreInventory.GiveItem("gun0_up" + (level+1), 1);
				rewardText = "UPGRADE OF POCKET PISTOL";
				rewardSprite = pocket;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 2000);
				rewardText = "2,000 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 35 && PlayerPrefs.GetInt("achieverment_bonus_35", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_35", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "35 MISSIONS COMPLETED!";
			// Unlike the 5-mission block, this one has no balance check and goes straight to the
			// next upgrade, or to coins at level 3 or above.
			int level = StoreInventory.GetGoodUpgradeLevel("gun3");
			if(level < 3){
				StoreInventory.GiveItem("gun3_up" + (level + 1), 1);
				rewardText = "UPGRADE OF DOUBLE BARREL DERRINGER";
				rewardSprite = derringer;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 1800);
				rewardText = "1,800 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 40 && PlayerPrefs.GetInt("achieverment_bonus_40", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_40", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "40 MISSIONS COMPLETED!";
			StoreInventory.GiveItem("bomb_dynamite", 4);
			rewardText = "4 DYNAMITES";
			rewardSprite = dynamite;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}

		if(missions >= 45 && PlayerPrefs.GetInt("achieverment_bonus_45", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_45", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "45 MISSIONS COMPLETED!";
			int level = StoreInventory.GetGoodUpgradeLevel("player_health");
			if(level >= 10){
				StoreInventory.GiveItem("currency_coin", 5500);
				rewardText = "5,500 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
			else{
				StoreInventory.GiveItem("player_health_upgrade" + (level+1), 1);
				rewardText = "+20 MAX HP";
				rewardSprite = health;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 50 && PlayerPrefs.GetInt("achieverment_bonus_50", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_50", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "50 MISSIONS COMPLETED!";
			// No bag gives the bag item, bag upgrade level 1 gives 10,000 coins, and any other
			// level gives the bag upgrade item.
			if(StoreInfo.GetItemByItemId("player_bag").GetBalance() == 0){
				StoreInventory.GiveItem("player_bag", 1);
				rewardText = "+1 SLOT";
				rewardSprite = slot;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
			else if(StoreInventory.GetGoodUpgradeLevel("player_bag") == 1){
				StoreInventory.GiveItem("currency_coin", 10000);
				rewardText = "10,000 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
			else{
				StoreInventory.GiveItem("Player_bag_upgrade", 1);
				rewardText = "+1 SLOT";
				rewardSprite = slot;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 55 && PlayerPrefs.GetInt("achieverment_bonus_55", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_55", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "55 MISSIONS COMPLETED!";
			StoreInventory.GiveItem("gun0_clip", 60);
			rewardText = "60 CLIPS OF POCKET PISTOL";
			rewardSprite = clip;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}

		if(missions >= 60 && PlayerPrefs.GetInt("achieverment_bonus_60", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_60", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "60 MISSIONS COMPLETED!";
			int level = StoreInventory.GetGoodUpgradeLevel("gun4");
			if(StoreInventory.GetItemBalance("gun4") == 0){
				StoreInventory.GiveItem("gun4", 1);
				rewardText = "VOLCANIC REPEATER";
				rewardSprite = repeater;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else if(level < 3)
			{
				StoreInventory.GiveItem("gun4_up" + (level + 1), 1);
				rewardText = "UPGRADE OF VOLCANIC REPEATER";
				rewardSprite = repeater;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 3500);
				rewardText = "3,500 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 65 && PlayerPrefs.GetInt("achieverment_bonus_65", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_65", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "65 MISSIONS COMPLETED!";
			StoreInventory.GiveItem("bomb_smoke", 5);
			rewardText = "5 SMOKES";
			rewardSprite = smoke;
			rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
		}	

		if(missions >= 70 && PlayerPrefs.GetInt("achieverment_bonus_70", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_70", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "70 MISSIONS COMPLETED!";
			int level = StoreInventory.GetGoodUpgradeLevel("gun1");
			if(StoreInventory.GetItemBalance("gun1") == 0){
				StoreInventory.GiveItem("gun1", 1);
				rewardText = "CAVALRY REVOLVER";
				rewardSprite = revolver;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else if(level < 3)
			{
				StoreInventory.GiveItem("gun1_up" + (level + 1), 1);
				rewardText = "UPGRADE OF CAVALRY REVOLVER";
				rewardSprite = revolver;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 3500);
				rewardText = "3,500 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 75 && PlayerPrefs.GetInt("achieverment_bonus_75", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_75", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "75 MISSIONS COMPLETED!";
			// Speed upgrades stop at level 5; at or above it the reward becomes 10,000 coins
			// instead of the next upgrade.
			int level = StoreInventory.GetGoodUpgradeLevel("player_speed");
			if(level >= 5){
				StoreInventory.GiveItem("currency_coin", 10000);
				rewardText = "10,000 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
			else{
				StoreInventory.GiveItem("player_speed_upgrade" + (level+1), 1);
				rewardText = "+10 MAX SPEED";
				rewardSprite = speed;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}

		if(missions >= 80 && PlayerPrefs.GetInt("achieverment_bonus_80", 0) == 0){
			PlayerPrefs.SetInt("achieverment_bonus_80", 1);
			goldCupAnimator.SetTrigger("Show");
			title.text = "80 MISSIONS COMPLETED!";
			int level = StoreInventory.GetGoodUpgradeLevel("gun4");
			// Second repeater milestone: an upgrade while the level is below 3, otherwise 3,500
			// coins.
			if(level < 3){
				StoreInventory.GiveItem("gun4_up" + (level+1), 1);
				rewardText = "UPGRADE OF VOLCANIC REPEATER";
				rewardSprite = repeater;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(224, 128);
			}
			else{
				StoreInventory.GiveItem("currency_coin", 3500);
				rewardText = "3,500 COINS";
				rewardSprite = coinsPack;
				rewardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 128);
			}
		}
	}
}
