using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla.Levelup;

public class WorldConfig : MonoBehaviour {
	/// <summary>
	/// Number of map need load
	/// </summary>
	public int numMap;
	private bool isShowAd;
	public string state = "texas";
	/// <summary>
	/// Name of map, that rely on texas, new mexico, ...
	/// </summary>
	public string mapName = "texas_map";
	/// <summary>
	/// List missions of world
	/// </summary>
	List<LevelConfig> levels = new List<LevelConfig>();

	void Awake(){
	}
	// Use this for initialization
	void Start () {
		StartCoroutine(SetOpenMaps());
	}

	/// <summary>
	/// Waits one frame end so child LevelConfig objects and the SOOMLA level tree exist before they
	/// are queried.
	/// </summary>
	IEnumerator SetOpenMaps(){
		yield return new WaitForEndOfFrame();
		// Children must be named mapName plus index, e.g. "texas_map0"; a missing child leaves a
		// null entry in levels.
		for (int i = 0; i < numMap; i++) {
			levels.Add(transform.FindChild(mapName + i.ToString()).
				GetComponent<LevelConfig>());
			levels[i].UnLockLevel(SoomlaLevelUp.GetLevel(state + "_level" + i).CanStart());
			for(int j = 0; j< 3;  j++)
			{
				// Each completed mission adds one star step, so three completed missions give
				// SetStars(3).
				if(SoomlaLevelUp.GetLevel(GameConfig.GetLevelID(state,i) ).Missions[j].IsCompleted())
				{
					levels[i].SetStars(j+1);
					// MapsController resets this counter on each map load, so each completed
					// mission counts once.
					DataController.instance.missionsCompleted++;
				}
			}
		}
		CoinsController.UpdateCoins();
	}

	void OnDestroy()
	{
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	// Update is called once per frame
	void Update () {
	    
	}

	public void LoadLevel(int i){
		// Only levels whose gate is open can load; a locked level ignores the tap.
		if (SoomlaLevelUp.GetLevel(state + "_level" + i).CanStart()) {
			// Touch is disabled for the two seconds before the scene changes so a second level
			// cannot be chosen.
			transform.parent.GetComponent<MapsController>().EnableTouch(false);

			StartCoroutine(LoadMap(i));

			DataController.instance.statePlayedName = state;
			LevelConfig el = levels.ToArray()[i];

			MapAnimation.instance.ActionMap(el.map.sprite, el.map.transform, state, i);
		}
	}

	IEnumerator LoadMap(int i){
		yield return new WaitForSeconds(2);
		//Load level ( state_level0,...)
		Application.LoadLevel(state + "_level" + i);
	}

	public void UnLockALLLevel(){
		// Texas level 0 has no gate, so only other states force open their first level's world
		// gate.
		if (!"texas".Equals (state)) {
			SoomlaLevelUp.GetLevel (state + "_level0").Gate.ForceOpen (true);
			levels [0].UnLockLevel (true);
		}
		// Starts at 1 because level 0 uses the state world gate, not a per-level gate.
		for (int i = 1; i < numMap; i++) {
			SoomlaLevelUp.GetGate (state + "_level" + i + "_gate").ForceOpen (true);
			levels[i].UnLockLevel (true);
		}
	}
}
