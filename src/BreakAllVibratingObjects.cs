/*
 * Counts broken objects reported through BreakOne on the static instance, and completes the
 * mission at game over if that count reaches numberBreak.
 */
using UnityEngine;

public class BreakAllVibratingObjects : MissionController {

	//Level 6

	//Including the hidden
	public int numberBreak;

	private int breakObjects;

	public static BreakAllVibratingObjects instance;

	void Awake(){
		instance = this;
		nameMission = "BREAK ALL VIBRATING OBJECTS ON THIS LEVEL";
	}

	public void BreakOne(){
		breakObjects ++;
		Debug.Log("BeakedObiects: " + breakObjects);
	}

	protected override void onGameOver ()
	{
		if(breakObjects >=  numberBreak){
			SetMissionComplete();
		}
	}

}
