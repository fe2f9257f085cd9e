/*
 * Counts PickReward messages and completes the mission at game over once the count reaches
 * RandomReward.numRewards.
 */
using UnityEngine;

public class TakeAllReward : MissionController {

	private int pick;

	//Level 4
	void Awake(){
		nameMission = "TAKE ALL REWARDS";
	}

	protected override void onGameOver ()
	{
		if(pick >= RandomReward.numRewards)
		{
			SetMissionComplete();
		}
	}

	void PickReward(){
		pick ++;
	}
}
