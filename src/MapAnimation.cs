using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In the two seconds before a level loads, shows the chosen tile's sprite easing from its place to the
/// middle of the screen, with the level's name.
/// </summary>
public class MapAnimation : MonoBehaviour {

	public Image image;
	public Text title;

	private Vector3 target;

	public static MapAnimation instance;

	void Awake(){
		instance = this;
	}

	public void ActionMap(Sprite sprite, Transform tile, string state, int level){
		image.sprite = sprite;
		image.enabled = true;
		title.text = state.ToUpper() + " - LEVEL " + (level + 1);
		title.enabled = true;
		transform.position = tile.position;
		target = Camera.main.transform.position;
		target.z = transform.position.z;
	}

	void Update(){
		if(image.enabled){
			transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * 3f);
		}
	}
}
