/*
 * Counts kills of enemyId in a row. A kill of another id resets the run unless numberEnemy was
 * already reached, so a finished streak is kept until game over.
 */
using UnityEngine;

public class Kill__Consecutively : MissionController {

	public int numberEnemy;
	//0 jimmy 1 fed 2 luc
	public int enemyId;

	//latest kill
	private int kill;

	void Awake(){
		string nameEnemy = enemyId == 0?"JIMMY":(enemyId == 1?"FED":"LUC");
		nameMission = "KILL " + numberEnemy + " " + nameEnemy + " CONSECUTIVELY";
	}

	void onKillEnemy(int id){
		if(id == enemyId){
			kill ++;
		} else if(kill < numberEnemy){
			kill = 0;//break;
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
