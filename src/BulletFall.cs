using UnityEngine;

public class BulletFall : MonoBehaviour {
	public Animator ani;
	public AudioClip Shell;
	public Transform Hand;
	private float volumeSound;
	private GameObject shellObject;

	public int state;



	// Use this for initialization
	void Start () {
	    volumeSound=PlayerPrefs.GetFloat("Sound",1);
	}

	/// <summary>
	/// OnEnable can run before Start on first enable, when volumeSound is still 0, so that first
	/// shell plays silently.
	/// </summary>
	void OnEnable(){
		ani.Play("bullet");

		AudioSource.PlayClipAtPoint(Shell, Camera.main.transform.position, volumeSound * 0.5f);
	}
}
