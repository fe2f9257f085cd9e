/************************************
OPTION
************************************/
using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour {
	
	public Slider sliderMusic;
	public Slider sliderSound;

	// Use this for initialization
	void Start () {

		// Defaults to 1 when nothing is stored, the same default the other Sound readers in these
		// files use.
		sliderMusic.value = PlayerPrefs.GetFloat ("Music", 1);
		sliderSound.value = PlayerPrefs.GetFloat ("Sound", 1);
	}

	public void setMusic(float value){
		// Clamped to the 0–1 range before it is stored.
		PlayerPrefs.SetFloat ("Music", Mathf.Clamp01 (value));
	}
	
	public void setSound(float value){
		PlayerPrefs.SetFloat ("Sound", Mathf.Clamp01 (value));
	}

	public void ResetData(){
		// Confirmation goes through the popup with the ResetData state; nothing is deleted here.
		Popup.instance.ShowPopupTwo("ARE YOU SURE TO DELETE ALL CURRENT DATA?",
		                            "WARNING", "NO", "YES", Popup.PopupState.ResetData);
	}

	void OnDestroy(){
		// Writes the modified preferences, including both volumes, to disk when this object is
		// destroyed.
		PlayerPrefs.Save();
	}
}
