/*
 * Pushes its 2D rigidbody horizontally once at start by z.
 */
using UnityEngine;

public class barrelfore : MonoBehaviour {

	public float z;

	void Start () {
		this.rigidbody2D.AddForce(new Vector2(z, 0));
	}
	
	void Update () {
	
	}
}
