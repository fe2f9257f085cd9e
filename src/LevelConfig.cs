using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level tile of the map, named mapName + index under its WorldConfig.
/// </summary>
public class LevelConfig : MonoBehaviour {

	public Image map;
	public Button button;
	public GameObject lockIcon;
	public Text stars;

	/// <summary>
	/// A locked tile shows its lock and its button stops answering.
	/// </summary>
	public void UnLockLevel(bool unlock){
		lockIcon.SetActive(!unlock);
		button.enabled = unlock;
	}

	public void SetStars(int number){
		stars.text = new string('*', number);
	}
}
