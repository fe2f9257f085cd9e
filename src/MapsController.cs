using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Levelup;
using Soomla.Profile;

/// <summary>
/// Root of the map scene and the game's start. The first map load of a run initialises the store, the
/// levels and the profile and subscribes ExampleEventHandler; every load resets the completed missions,
/// which the WorldConfigs below then count.
/// </summary>
public class MapsController : MonoBehaviour {

	public static MapsController instance;

	private static bool initialized;

	void Awake(){
		instance = this;
		if(!initialized){
			initialized = true;
			SoomlaStore.Initialize(new StoreAssets());
			SoomlaLevelUp.Initialize(WorldGenerator.GenerateCustomWorld());
			SoomlaProfile.Initialize();
			new ExampleEventHandler();
		}
	}

	void Start(){
		DataController.instance.ResetMissionCompleted();
	}

	/// <summary>
	/// The map's buttons stop or start answering.
	/// </summary>
	public void EnableTouch(bool touch){
		foreach(Button button in GetComponentsInChildren<Button>()){
			button.interactable = touch;
		}
	}
}
