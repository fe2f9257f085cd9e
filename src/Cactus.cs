/*
 * Deals 10 damage to the player singleton whenever a collider tagged "Player" touches this object.
 */
using UnityEngine;

public class Cactus : MonoBehaviour {

		void OnCollisionEnter2D(Collision2D other) {
				if("Player".Equals(other.collider.tag)) {
						PlayerController.instance.ApplyDamage(10);
				}
		}
}
