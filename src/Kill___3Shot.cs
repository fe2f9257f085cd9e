/*
 * Builds a mission name from the three enemyId entries and tracks, through onKillEnemy, a chain of
 * kills with ids 0, 1, 2 in that order, completing the mission at game over once the chain reaches
 * 3. onKillEnemy2 instead counts each id at most once while the shot count from onShot is at most
 * 3, and restarts the run on a repeat.
 */
using UnityEngine;

public class Kill___3Shot : MissionController {

	//0 jimmy 1 fed 2 luc
	public int[] enemyId;

	//latest kill
	private int kill;
	private int shot;
	private int currentEnemyId;

	private bool[] enemyKilled;

	void Awake(){
		
		enemyKilled = new bool[3];
		string nameEnemy;
		// Needs at least three entries. Equal first and second give "3 X" or "2 X and Y";
		// otherwise equal second and third give "X and 2 Y"; any other combination uses the three
		// fixed names.
		if(enemyId[0] == enemyId[1]){
			if(enemyId[0] == enemyId[2]){
				nameEnemy = "3 " + GetEnemyName(enemyId[0]);
			} else {
				nameEnemy = "2 " + GetEnemyName(enemyId[0]) + " and " + GetEnemyName(enemyId[2]);
			}
		} else if(enemyId[1] == enemyId[2]){
			nameEnemy = GetEnemyName(enemyId[0]) + " and 2 " + GetEnemyName(enemyId[1]);
		} else {
			nameEnemy = "JIMMY, FED AND LUC";
		}

		nameMission = "KILL " + nameEnemy + " CONSECUTIVELY";
	}

	string GetEnemyName(int id){
		return id == 0?"JIMMY":(id == 1?"FED":"LUC");
	}

	void onKillEnemy(int id){
		Debug.Log("Onkill enemy");
		// After a full chain, further kills are ignored, so the result holds until game over.
		// Example: kills 0, 1, 2 move the chain to 1, 2, 3, while kills 0, 2 move it to 1 and then
		// back to 0.
		if(kill == 3) return;
		if(id == 0){
			kill = 1;
		} else if (id == 1 && kill == 1){
			kill = 2;
		} else if (id == 2 && kill == 2){
			kill = 3;
		} else {
			kill = 0;//break;
		}
	}

	//search in 3 shot
	void onKillEnemy2(int id){
		if(kill == 3) return;
		if(id == 0){
			// On a repeat id, or after the third shot, the run restarts with this kill as its
			// first: shot goes to 1 and the other two flags are cleared.
			if(!enemyKilled[0] && shot <= 3){
				enemyKilled[0] = true;
				kill ++;
			} else {
				enemyKilled[1] = false;
				enemyKilled[2] = false;
				kill = 1;
				shot = 1;
			}
		}  else if (id == 1){
			if(!enemyKilled[1] && shot <= 3){
				enemyKilled[1] = true;
				kill ++;
			} else {
				enemyKilled[0] = false;
				enemyKilled[2] = false;
				kill = 1;
				shot = 1;
			}
		} else if (id == 2){
			if(!enemyKilled[2] && shot <= 3){
				enemyKilled[2] = true;
				kill ++;
			} else {
				enemyKilled[0] = false;
				enemyKilled[1] = false;
				kill = 1;
				shot = 1;
			}
		}
	}

	void onShot(){
		shot ++;
	}

	protected override void onGameOver ()
	{
		if(kill >= 3)
		{
			SetMissionComplete();
		}
	}
}
