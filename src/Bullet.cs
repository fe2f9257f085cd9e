/*
 * Draws a shot as two line renderers running from the gun to a hit point. Shot stores the point,
 * and 0.05 s later Wait aims the object. Wait shows fire2 for 0.1 s and sweeps fire1 along the
 * path one unit per physics step.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public Transform gunTransform;
	public LineRenderer fire1;
	public LineRenderer fire2;

	protected int endX;
	protected int i;
	protected Vector3 dir;
	protected Vector3 pos;

	void Start ()
	{
		transform.Rotate(Vector3.up, -90f);
	}

	protected virtual void FixedUpdate ()
	{
		if (fire1.enabled && i <= endX) {
			fire1.transform.localPosition = Vector3.right * i;
			i++;

			if (i > endX)
				fire1.enabled = false;
		}
	}
	
	public void Shot (Vector3 bulletPos)
	{
		pos = bulletPos;
		Invoke ("Wait", 0.05f);
	}

	protected void Wait ()
	{
		transform.position = gunTransform.position;
		fire1.transform.position = Vector3.zero;

		dir = pos - transform.position;
		// The distance is truncated, so 7.8 units gives endX 7; fire1 then moves through i = 0..7
		// and is hidden.
		endX = (int)dir.magnitude;
		i = 0;

		transform.LookAt (pos);
		transform.Rotate (Vector3.up, -90f);
		fire1.enabled = true;
		
		fire2.enabled = true;
		Invoke ("Hide", 0.1f);
	}
	
	void Hide ()
	{
		fire2.enabled = false;
	}
}
