/*
 * Ranged enemy. InitAI creates one Bullet object for it, SetBullet fires that bullet at each
 * attack target raised to gun height, and OnDestroy removes the bullet along with the enemy.
 */
using UnityEngine;

public class EnemyRange : EnemyAI {

		public Bullet bullet;

		public GameObject shot;

		public Transform gunTransform;
		private float gunHeight;

		protected override void InitAI ()
		{
				bullet = ((GameObject)Instantiate(shot,transform.position,Quaternion.identity)).GetComponent<Bullet>();
				bullet.gunTransform = gunTransform;
		}

		protected override void SetBullet (Vector3 shotPos)
		{
				// Gun height is the gun's distance from the shadow, measured again for each shot.
				gunHeight = Vector3.Distance(gunTransform.position,_shadowTransform.position);
				bullet.Shot(shotPos + Vector3.up*gunHeight);
		}
		private void OnDestroy()
		{
				if(bullet != null)
				{
						Destroy(bullet.gameObject);
				}
		}
}
