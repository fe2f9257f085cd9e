using UnityEngine;

public class PlayAudio : MonoBehaviour {
	
	public AudioClip Load;
	public Transform Gun;
	private float volumeSound;

	// Use this for initialization
	void Awake () {
		volumeSound=PlayerPrefs.GetFloat("Sound",1);
	}

	/// <summary>
	/// As in BulletFall, Awake has read the volume before the first enable.
	/// </summary>
	void OnEnable(){
		AudioSource.PlayClipAtPoint(Load, Camera.main.transform.position, volumeSound);
	}

	// Update is called once per frame
	void Update () {
	    
	}
}
