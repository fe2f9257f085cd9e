/*
 * Eases the camera toward a point xOffset ahead of the PlayerController, on the side it faces, two
 * units above it but never below yLimit.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public float xOffset;
	public float yLimit;

	public float damping = 1;

	void Start ()
	{
		target = FindObjectOfType<PlayerController> ().transform;
	}
	
	void Update ()
	{
		// A scale x of exactly 1 counts as facing right, and any other value puts the offset on
		// the left. Lerp by deltaTime * damping closes that fraction of the gap each frame.
		if (target.localScale.x == 1) {
			Vector3 v = new Vector3 (target.position.x + xOffset, Mathf.Max (yLimit, target.position.y + 2), transform.position.z);

			transform.position = Vector3.Lerp (transform.position, v, Time.deltaTime * damping);
		} else {
			Vector3 v = new Vector3 (target.position.x - xOffset, Mathf.Max (yLimit, target.position.y + 2), transform.position.z);
		
			transform.position = Vector3.Lerp (transform.position, v, Time.deltaTime * damping);
		}
	}


}
