/*
 * Moves a thrown bomb along a circular arc from its spawn point to a target, then breaks it. On
 * breaking, a sound and an effect play, the 2D collider is switched on for 0.2 seconds so that
 * enemy triggers receive falloff damage, and the object is destroyed. ActiveThrow must run first,
 * because it sets the start, target, arc midpoint and damage curve that Update and
 * OnTriggerEnter2D read.
 */
using UnityEngine;
using System.Collections;

public class BombController : MonoBehaviour {

	[HideInInspector]
	public Transform bombTransform;
	public float damage;
	public float radius = 3f;
	public float effectTime = 0.5f;
	public GameObject bombEffect;
	private bool threw;
	public GameObject burst;
	private bool broken;
	public AudioClip brokenAudio;
	private Vector3 center;
	private float bombScale;
	private float bombHigh;

	private float centerR = 3f;

	#region New throw
	private Vector3 centerPoint;
	private Vector3 myPosition;
	private Vector3 targetPosition;
	private float parabolDamage;
	#endregion

	public void SetScale(float scale){
		transform.localScale =  new Vector3(scale > 0?bombScale:-bombScale, bombScale, bombScale);
	}

	public void ActiveThrow(Vector3 position, float scale = 1){
		GetComponent<CircleCollider2D>().radius = radius;
		// Coefficient of the falloff curve damage + d²·parabolDamage, which gives full damage at
		// distance 0 and none at radius; with damage 100 and radius 3 it is about -11.1, so an
		// enemy 1.5 away takes 100 - 2.25·11.1 = 75.
		parabolDamage = -damage/radius/radius;
		targetPosition = position;
		transform.localScale = new Vector3(scale, 1,1);
		bombHigh = transform.position.y - 3.5f;
		threw = true;


		// The arc's center is placed on the perpendicular bisector of start and target, so both
		// points sit on the same circle.
		centerPoint = (this.transform.position + targetPosition)/2f;
		myPosition = this.transform.position;
	}

	IEnumerator Broken(){
		if(brokenAudio != null){
			AudioSource.PlayClipAtPoint(brokenAudio, Camera.main.transform.position, PlayerPrefs.GetFloat("Sound", 1));
		}
		Destroy(Instantiate(bombEffect, transform.position, Quaternion.identity), effectTime);
		// Set before the first yield, so Update stops moving the bomb and cannot start this
		// coroutine a second time.
		broken = true;
		// The collider stays on only during the 0.2 second wait, which limits when
		// OnTriggerEnter2D can deal damage.
		GetComponent<Collider2D>().enabled = true;
		GetComponentInChildren<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		if(burst != null){
			Instantiate(burst, transform.position + new Vector3(0,0,5f), Quaternion.identity);
		}
		GetComponent<Collider2D>().enabled = false;

		Destroy(this.gameObject);
}

	void Update(){
		if(threw && !broken){
			Vector3 mySpeedVector = targetPosition - myPosition;
			Vector3 deltaVector = Vector3.Cross(Vector3.up, mySpeedVector);
			// For a throw in the XY plane this is (vx·vy, -vx², 0) scaled to centerR:
			// perpendicular to the chord and on its lower side, which puts the arc's center there.
			Vector3 normalVector = Vector3.Cross(deltaVector, mySpeedVector).normalized * centerR;
			Vector3 rotateCenterVector = this.transform.position - (centerPoint + normalVector);
			// Tangent of that circle at the bomb's position; translating along it at 14 units per
			// second traces the arc.
			Vector3 rotateVector = Vector3.Cross(deltaVector, rotateCenterVector).normalized;

			this.transform.Translate(rotateVector * Time.deltaTime *14f);
			// Breaks once the bomb drops below the straight line through start and target, which
			// happens as it reaches the target end of the arc.
			if(this.transform.position.y < mySpeedVector.y/mySpeedVector.x*(this.transform.position.x - myPosition.x)
			   + myPosition.y){
				StartCoroutine(Broken());
			}

			Debug.DrawRay(myPosition, mySpeedVector, Color.red);
			Debug.DrawRay(centerPoint, normalVector, Color.blue);
			Debug.DrawRay(centerPoint + normalVector, rotateCenterVector, Color.green);
			Debug.DrawRay(transform.position, rotateVector);
		}
	}

	void OnTriggerEnter2D(Collider2D other){	
		if("Enemy".Equals(other.tag)){
			Vector2 point = this.transform.position;
			Vector2 colliderPoint = other.transform.position;
			Vector3 vec_damage = colliderPoint - point;
			Debug.Log("vec_damage magnitude = " + vec_damage.magnitude);

			vec_damage = ((Mathf.Pow(vec_damage.magnitude, 2) * parabolDamage) + damage) * vec_damage.normalized;
			// The direction from bomb to enemy, scaled by the falloff amount, goes to the enemy's
			// parent; there is no error if nothing there handles ApplyDamage.
			other.transform.parent.SendMessage("ApplyDamage", vec_damage,SendMessageOptions.DontRequireReceiver);
		}
	}
}
