using UnityEngine;

public class BulletFall : MonoBehaviour {
	public Animator ani;
	public AudioClip Shell;
	public Transform Hand;
	private float volumeSound;
	private GameObject shellObject;

	public int state;



	// Use this for initialization
	void Awake () {
	    volumeSound=PlayerPrefs.GetFloat("Sound",1);
	}

	/// <summary>
	/// Awake has read the volume before the first enable.
	/// </summary>
	void OnEnable(){
		ani.Play("bullet");

		AudioSource.PlayClipAtPoint(Shell, Camera.main.transform.position, volumeSound * 0.5f);
	}
}
