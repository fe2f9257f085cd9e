/*
 * Only logs at game over and never calls SetMissionComplete.
 */
using UnityEngine;

public class KillAllEnemy : MissionController {

	protected override void onGameOver ()
	{
		Debug.Log("Misson 0 Complete");
	}

}
