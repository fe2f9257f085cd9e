using UnityEngine;
using UnityEngine.UI;
using Soomla.Levelup;

/// <summary>
/// Root of a level scene, named state_levelN. It shows the missions, records the completed ones in
/// LevelUp through their mission scores, counts kills, and ends the game once: every enemy killed wins,
/// the player's death loses.
/// </summary>
public class GameController : MonoBehaviour {

	public Text[] missionTexts;
	public GameObject[] missionTicks;
	public GameObject result;
	public Text resultTitle;
	public Text killsText;
	public Text coinsText;

	[HideInInspector]
	public string state;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public int totalCoins;
	[HideInInspector]
	public bool isGameOver;

	private int kills;

	public static GameController instance;

	private static EventsHandlerOnPlay eventsHandler;

	void Awake(){
		instance = this;
		string[] scene = Application.loadedLevelName.Split('_');
		state = scene[0];
		level = int.Parse(scene[1].Substring("level".Length));
		if(eventsHandler == null){
			eventsHandler = new EventsHandlerOnPlay();
		}
	}

	/// <summary>
	/// A mission without a title of its own (KillAllEnemy) keeps the scene's.
	/// </summary>
	public void SetMissionText(int mission, string text){
		if(text != null){
			missionTexts[mission].text = text;
		}
	}

	public void onMission0Complete(){
		MissionComplete(0);
	}

	public void onMission1Complete(){
		MissionComplete(1);
	}

	public void onMission2Complete(){
		MissionComplete(2);
	}

	/// <summary>
	/// The mission score's record completes the level's RecordMission, which pays its reward once and
	/// gives the map tile its star; only the first time counts as a newly completed mission.
	/// </summary>
	void MissionComplete(int mission){
		if(!SoomlaLevelUp.GetLevel(GameConfig.GetLevelID(state, level)).Missions[mission].IsCompleted()){
			SetRecord(GameConfig.GetMissionScoreID(state, level, mission), 100);
			DataController.instance.missionsCompleted++;
		}
		missionTicks[mission].SetActive(true);
	}

	void SetRecord(string scoreId, double value){
		Score score = new Score(scoreId);
		score.SetTempScore(value);
		score.Reset(true);
	}

	public void AddKill(int enemyId){
		kills++;
		GameObject.Find("Environment").SendMessage("onKillEnemy", enemyId, SendMessageOptions.DontRequireReceiver);
		if(kills >= GameConfig.EnemyEachLevel(state, level)){
			GameOver(true);
		}
	}

	/// <summary>
	/// A win completes mission 0 and saves the kills as the level's record, which opens the next level.
	/// </summary>
	public void GameOver(bool win){
		if(isGameOver)
			return;
		isGameOver = true;
		BagOnGame.instance.onGameOver();
		if(win){
			onMission0Complete();
			SetRecord(GameConfig.GetScoreID(state, level), kills);
		}
		GameObject.Find("Environment").SendMessage("onGameOver", SendMessageOptions.DontRequireReceiver);
		AchievementOnGame.instance.CheckAchieverment();
		result.SetActive(true);
		resultTitle.text = win ? "YOU WIN" : "YOU LOSE";
		killsText.text = "KILLS: " + kills;
		coinsText.text = "COINS: " + totalCoins;
	}

	public void BackToMap(){
		Application.LoadLevel("map");
	}
}
