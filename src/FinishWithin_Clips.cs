/*
 * Counts UseOneClip messages and completes the mission at game over if the count is at most
 * numberEnemy, the limit shown in the mission text.
 */
using UnityEngine;

public class FinishWithin_Clips : MissionController {

	//remain clips
	public int numberEnemy;
	private int clips;

	//Level 5
	void Awake(){
		nameMission = "COMPLETE WITHIN " + numberEnemy + " CLIPS" ;
	}

	void UseOneClip(){
		clips ++;
	}

	protected override void onGameOver ()
	{
		if(clips <=  numberEnemy)
		{
			SetMissionComplete();
		}
	}
}
