/*
 * Drives a barrel that rides on a holder transform until it is thrown, then swings along a
 * circular arc and breaks. Before ActiveThrow, Update copies barrelTransform's position and
 * rotation. After it, Update moves the barrel tangent to a circle around a centre below it, and
 * breaks it once it falls 3.5 units below the throw height. Hitting the player, taking damage or
 * falling that low all lead to Broken, which stops movement and destroys the object.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour
{
	[HideInInspector]
	public Transform barrelTransform;
	
	public float damage;
	public AudioClip brokenAudio;
	
	bool threw;
	bool broken;
	Vector3 center;
	
	float barrelScale;
	float barrelHigh;

	void OnEnable ()
	{
		barrelScale = transform.localScale.x;
	}

	public void SetScale (float scale)
	{
		// Only the sign of scale is used, to choose the facing; the size stays the value captured
		// in OnEnable.
		transform.localScale = new Vector3 (scale > 0 ? barrelScale : -barrelScale, barrelScale, barrelScale);
	}
	
	public void ActiveThrow ()
	{
		GetComponent<Animator> ().SetTrigger ("Throw");

		barrelHigh = transform.position.y - 3.5f;
		
		threw = true;
		transform.rotation = Quaternion.identity;
		// The centre sits 15 units below the barrel and 2 units behind its facing direction, which
		// sets the radius of the arc followed in Update.
		center = new Vector3 (transform.position.x - (transform.localScale.x < 0 ? -2 : 2), transform.position.y - 15, transform.position.z);
	}

	public void Broken ()
	{
		if (brokenAudio != null) {
			AudioSource.PlayClipAtPoint (brokenAudio, Camera.main.transform.position, PlayerPrefs.GetFloat ("Sound", 1));
		}

		GetComponent<Animator> ().speed = 2;
		GetComponent<Animator> ().SetTrigger ("Broken");
		// broken stops Update and keeps ApplyDamage from breaking the barrel twice. The collider
		// is turned off so the player is not hit again before the one-second destroy.
		broken = true;
		GetComponent<Collider2D> ().enabled = false;
		Destroy (gameObject, 1);
	}

	void ApplyDamage (float damage)
	{
		if (!broken)
			Broken ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (broken) {
			return;
		}
		
		if (!threw) {
			transform.position = barrelTransform.position;
			
			// A mirrored barrel negates the z rotation so it tilts the other way.
			if (transform.localScale.x > 0)
				transform.rotation = barrelTransform.rotation;
			else
				transform.rotation = new Quaternion (0, 0, -barrelTransform.rotation.z, barrelTransform.rotation.w);
		} else {
			Debug.DrawLine (new Vector3 (center.x, center.y, transform.position.z), transform.position);
			Debug.DrawLine (transform.position, transform.position - Vector3.right * 10);
			
			// (center.y - y, x - center.x) is the radius vector turned 90 degrees, so moving along
			// it traces a circle around the centre at 14 units per second. Flipped barrels reverse
			// this direction.
			Vector3 dir = new Vector3 (center.y - transform.position.y, transform.position.x - center.x, transform.position.z).normalized;
			
			if (transform.localScale.x < 0)
                dir = new Vector3(-dir.x, -dir.y, dir.z);
			
			transform.Translate (dir * Time.deltaTime * 14);
			
			if (transform.position.y < barrelHigh)
				Broken ();
			
			Debug.DrawRay (transform.position, dir);
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		// Contact with the player both breaks the barrel and deals its damage through
		// PlayerController.instance.
		if ("Player".Equals (other.tag)) {
			Broken ();
			
			PlayerController.instance.ApplyDamage (damage);
		}
	}
}
