/*
 * Names the mission from percent and completes it at game over when the player's health percentage
 * is at least that value.
 */
using UnityEngine;

public class FinishMoreThan_Health : MissionController {

	public float percent;

	//Level 2
	void Awake(){
		nameMission = "COMPLETE WITH MORE THAN " + percent + "% HEALTH";
	}

	protected override void onGameOver ()
	{
		if(PlayerController.instance.PercentHealth() >= percent){
			SetMissionComplete();
		}
	}
}
