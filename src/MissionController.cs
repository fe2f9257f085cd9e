/*
 * Base for mission components: Start copies level and state from GameController and shows
 * nameMission in slot mission, so subclasses set nameMission in Awake. SetMissionComplete reports
 * to the GameController callback for mission 0, 1 or 2, and any other value does nothing.
 */
using UnityEngine;

public class MissionController : MonoBehaviour {

	public int mission;
	protected string nameMission;
	protected int level;
	protected string state;

	protected virtual void Start(){
		level =GameController.instance.level;
		state=GameController.instance.state;
		GameController.instance.SetMissionText(mission, nameMission);
	}

	protected virtual void onGameOver(){
	}

	protected void SetMissionComplete(){
		switch(mission){
		case 0:
			GameController.instance.onMission0Complete();
			break;
		case 1:
			GameController.instance.onMission1Complete();
			break;
		case 2:
			GameController.instance.onMission2Complete();
			break;
		}
	}

}
