/*
 * Holds game state that survives scene loads: completed missions, a played-state name, the pending
 * Soomla Profile action and the coins a share will pay.
 */
using UnityEngine;

public class DataController : MonoBehaviour
{
	public enum ProfileState{
		NONE,
		LIKE,
		SHARE,
		UPDATESTORY,
		UPDATESTATUS,
		UPLOADIMAGE
	}

	public int _missionsCompleted;
	[HideInInspector]
	public int missionsCompleted{
		get{
			return _missionsCompleted;
		}
		set{
			_missionsCompleted = value;
		}
	}

	private string _statePlayedName = "";
	[HideInInspector]
	public string statePlayedName{
		get{
			return _statePlayedName;
		}
		set{
			_statePlayedName = value;
		}
	}

	ProfileState _profileState;
	public ProfileState profileState{
		get{
			return _profileState;
		}
		set{
			_profileState = value;
		}
	}

	public static DataController instance;

	public int shareRewardCoin;

	// Use this for initialization
	void Awake () {
		// The first instance survives scene loads. Any later copy, such as one in a reloaded
		// scene, destroys its own GameObject, so only one set of data is kept.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
		else if(instance != this)
			Destroy(gameObject);
	}

	public void ResetMissionCompleted ()
	{
		_missionsCompleted = 0;
	}
}
