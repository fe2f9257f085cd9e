/*
 * Completes the mission when the bag's second weapon slot is non-empty, checked once at the end of
 * the first frame and again at game over.
 */
using UnityEngine;
using System.Collections;

public class BuyTheSecondGun : MissionController {

	//Level 5
	void Awake(){
		nameMission = "BUY THE SECOND GUN";
	}

	protected override void Start(){
		base.Start();
		StartCoroutine(CheckSecondGun());
	}

	IEnumerator CheckSecondGun(){
		// Defers the check to the end of the frame in which Start ran.
		yield return new WaitForEndOfFrame();
		if(!string.IsNullOrEmpty(BagOnGame.instance.weapons[1])){
			SetMissionComplete();
		}
	}

	protected override void onGameOver ()
	{
		//use second gun
		if(!string.IsNullOrEmpty(BagOnGame.instance.weapons[1])){
			SetMissionComplete();
		}
	}
}
