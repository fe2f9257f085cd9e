using UnityEngine;

public class Obstacles : MonoBehaviour {

	public bool hided;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
