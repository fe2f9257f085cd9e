/*
 * Shows a mission-milestone panel of 16 cups, one per five missions. Awake stores the instance and
 * caches each cup image from the panel's children named "Image 0" through "Image 15". Start writes
 * the completed count out of 81 one second later. CheckAchievement reads the count from
 * DataController, sets the share-reward label, blackens the cups not yet reached, then calls
 * ShowDescription. ShowDescription moves the highlight from the last shown cup to the chosen one
 * and fills in that milestone's text, sprite and background size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla;

public class AchievementController : MonoBehaviour {

	public Text missionCompletedText;
	public Text rewardText;
	public Text missionsCompletedButtonText;
	public Text missionsCompletedShareText;

	public Image rewardImage;
	public RectTransform backgroundReward;
	public Transform panel;

	public Sprite derringer;
	public Sprite revolver;
	public Sprite repeater;
	public Sprite pocket;
	public Sprite health;
	public Sprite speed;
	public Sprite slot;
	public Sprite clip;
	public Sprite smoke;
	public Sprite dynamite;
	public Sprite incendiary;

	public static AchievementController instance;

	private Image[] goldCup;
	public const int CURRENTCY_REWARD_EACH_MISSION = 20;

	/// <summary>
	/// Milestone shown last. It starts at 5, so the first ShowDescription call resets cup 0's frame
	/// to white before highlighting the new cup.
	/// </summary>
	private int lastId = 5;

	void Awake(){
		instance = this;
		goldCup = new Image[16];
		for (int i = 0; i < 16; i++) {

			goldCup [i] = panel.FindChild ("Image " + i).FindChild("GoldCup").GetComponent<Image> ();
		}
	}

	void Start(){
		StartCoroutine (SetMissionCompletedText ());
	}

	IEnumerator SetMissionCompletedText(){
		// The completed count is read from DataController only after this one-second wait.
		yield return new WaitForSeconds (1);
		missionsCompletedButtonText.text = DataController.instance.missionsCompleted + "/81";
	}
	void Update(){

	}

	public void CheckAchievement(){
		int missions = DataController.instance.missionsCompleted;

		// Integer division gives the number of milestones reached. For example, 23 missions gives
		// id 4, so cups 0 to 3 are reached.
		int id = missions / 5;

		if (id != 0) {

			Reward reward; 
			// The reward key ends with the milestone count, and the amount grows with it. For
			// example, id 4 gives "facebook_share_reward20" worth 4*20*5 = 400 coins. When CanGive
			// is false, the label is hidden.
			reward = new VirtualItemReward("facebook_share_reward" + id*5,"Share Reward","currency_coin",id*CURRENTCY_REWARD_EACH_MISSION*5);
			if (reward.CanGive ()) {
				missionsCompletedShareText.text = "+" + id * CURRENTCY_REWARD_EACH_MISSION * 5 + " COINS";
			} else {
				missionsCompletedShareText.enabled = false;
			}
		} else {
			missionsCompletedShareText.enabled = false;
		}
		// Only cups from index id upward are blackened. With 80 or 81 missions, id is 16 and no
		// cup changes.
		for (int i = id; i<16; i++){
			goldCup[i].color = Color.black;
		}
		// Shows the highest milestone reached. With fewer than five missions, id is 0, so the
		// first milestone (5) is shown instead.
		ShowDescription (Mathf.Max (id * 5, 5));
	}


	/// <summary>
	/// id must be a multiple of 5 from 5 to 80, because the cup index is id/5-1. For example, 35
	/// maps to cup 6.
	/// </summary>
	public void ShowDescription(int id = 5){
		goldCup [lastId / 5 - 1].transform.parent.GetComponent<Image>().color = Color.white;
		goldCup [id / 5 - 1].transform.parent.GetComponent<Image>().color = new Color (214f/255, 188f/255, 142f/255);
		lastId = id;

		// Milestones above the current count drop the word COMPLETED.
		if (id > DataController.instance.missionsCompleted) {
			missionCompletedText.text = id + " MISISONS";
		} else {
			missionCompletedText.text = id + " MISISONS COMPLETED";
		}

		// Weapon rewards get a 224-wide background and other items a 128 square. A value matching
		// no branch keeps the previous reward text and sprite.
		if (id == 10 || id == 45) {
			rewardText.text = "REWARD:\n+20 MAX HEALTH";
			rewardImage.sprite = health;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 5) {
			rewardText.text = "REWARD:\nDOUBLE BARREL DERRINGER\n(UPGRADE IF AVAILABLE)";
			rewardImage.sprite = derringer;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} else if (id == 15) {
			rewardText.text = "REWARD:\n+2 SMOKES";
			rewardImage.sprite = smoke;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 20) {
			rewardText.text = "REWARD:\n+60 CLIPS OF DOUBLE BARREL DERRINGER";
			rewardImage.sprite = clip;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 25) {
			rewardText.text = "REWARD:\n+3 INCENDIARIES";
			rewardImage.sprite = incendiary;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 30) {
			rewardText.text = "REWARD:\nUPGRADE OF POCKET PISTOL";
			rewardImage.sprite = pocket;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} else if (id == 35) {
			rewardText.text = "REWARD:\nUPGRADE OF DOUBLE BARREL DERRINGER";
			rewardImage.sprite = derringer;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} else if (id == 40) {
			rewardText.text = "REWARD:\n+4 DYNAMITES";
			rewardImage.sprite = dynamite;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 50) {
			rewardText.text = "REWARD:\n+1 SLOT";
			rewardImage.sprite = slot;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 55) {
			rewardText.text = "REWARD:\n+60 CLIPS OF POCKET PISTOL";
			rewardImage.sprite = clip;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 60) {
			rewardText.text = "REWARD:\nVOLCANIC REPEATER\n(UPGRADE IF AVAILABLE)";	
			rewardImage.sprite = repeater;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} else if (id == 65) {
			rewardText.text = "REWARD:\n+4 SMOKES";
			rewardImage.sprite = smoke;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} else if (id == 70) {
			rewardText.text = "REWARD:\nCAVALRY REVOLVER\n(UPGRADE IF AVAILABLE)";	
			rewardImage.sprite = revolver;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} 
		else if (id == 75) {
			rewardText.text = "REWARD:\n+10 MAX SPEED";
			rewardImage.sprite = speed;
			backgroundReward.sizeDelta = new Vector2 (128, 128);
		} 
		else if (id == 80) {
			rewardText.text = "REWARD:\nUPGRADE OF VOLCANIC REPEATER";	
			rewardImage.sprite = repeater;
			backgroundReward.sizeDelta = new Vector2 (224, 128);
		} 
	}
}
