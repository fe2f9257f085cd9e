/*
 * Completes the mission at game over if the timer's timeLimit value is no greater than this
 * component's timeLimit.
 */
using UnityEngine;

public class FinishWithin_Seconds : MissionController {

	public int timeLimit;

	//Level 3
	void Awake(){
		nameMission = "COMPLETE WITHIN " + timeLimit + " SECONDS";
	}

	protected override void onGameOver ()
	{
		if(Timer.instance.timeLimit <= timeLimit)
		{
			SetMissionComplete();
		}
	}
}
