/*
 * Completes the mission at game over if onChangeEmpty was received at least once, since the flag
 * is never cleared.
 */
using UnityEngine;

public class ChangeGunWheneverClipsIsEmpty : MissionController {

	//Level 3
	private bool complete;

	void Awake(){
		nameMission = "CHANGE GUN WHENEVER CLIPS IS EMPTY";
	}

	//Call event from PlayerWeapon
	void  onChangeEmpty(){
		complete = true;
	}

	protected override void onGameOver ()
	{
		if(complete){
			SetMissionComplete();
		}
	}

}
