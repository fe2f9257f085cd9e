using UnityEngine;

public class PlayAudio : MonoBehaviour {
	
	public AudioClip Load;
	public Transform Gun;
	private float volumeSound;

	// Use this for initialization
	void Start () {
		volumeSound=PlayerPrefs.GetFloat("Sound",1);
	}

	/// <summary>
	/// As in BulletFall, the first enable may come before Start and play at volume 0.
	/// </summary>
	void OnEnable(){
		AudioSource.PlayClipAtPoint(Load, Camera.main.transform.position, volumeSound);
	}

	// Update is called once per frame
	void Update () {
	    
	}
}
