/*
 * Counts kills of enemyId made while the timer's value lies between startTime and endTime
 * inclusive, and completes the mission at game over once numberEnemy such kills are reached.
 */
using UnityEngine;

public class Kill__BetweenSecond_And_ : MissionController {

	public int numberEnemy;
	//0 jimmy 1 fed 2 luc
	public int enemyId;
	public int startTime;
	public int endTime;

	//latest kill
	private int kill;

	//Level 5
	void Awake(){
		// Any id other than 0 or 1 is named LUC.
		string nameEnemy = enemyId == 0?"JIMMY":(enemyId == 1?"FED":"LUC");
		nameMission = "KILL " + numberEnemy + " " + nameEnemy + " BETWEEN SECONDS " + startTime + " and " + endTime;
	}

	void onKillEnemy(int id){
		if(id != enemyId) return;
		else{
			int currentTime = Timer.instance.timeLimit;
			if(currentTime >= startTime && currentTime <= endTime){
				kill ++;
			}
		}
	}

	protected override void onGameOver ()
	{
		if(kill >= numberEnemy)
		{
			SetMissionComplete();
		}
	}

}
