using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Whole seconds since the level started, shown as minutes:seconds; it stops at game over.
/// </summary>
public class Timer : MonoBehaviour {

	public Text text;

	[HideInInspector]
	public int timeLimit;

	private float time;

	public static Timer instance;

	void Awake(){
		instance = this;
	}

	void Update(){
		if(GameController.instance.isGameOver)
			return;
		time += Time.deltaTime;
		timeLimit = (int)time;
		text.text = timeLimit / 60 + ":" + (timeLimit % 60).ToString("00");
	}
}
