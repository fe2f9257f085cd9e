/*
 * Enemy that opens with a barrel throw from distanceThrow range, then fights as a plain melee
 * enemy. InitAI spawns its barrel and swaps distanceAttack to the throw range, keeping the melee
 * range in distanceMele. Until threw is set or the barrel is gone, UpdateState runs its own Attack
 * logic, which triggers Throw. After that it restores the melee range and hands over to the base
 * class. A hit taken before the throw breaks the barrel instead of costing health.
 */
using UnityEngine;
using Soomla.Store;

public class EnemyThrow : EnemyAI {

		public GameObject barrel;
		public Transform barrelPosition;

		private BarrelController bar;
		/// <summary>
		/// Set by Throw or by the first hit; once true, the barrel phase never comes back.
		/// </summary>
		private bool threw = false;

		private float distanceMele;
		public float distanceThrow = 10f;


		protected override void ChangeState()
		{
				AttackState();
		}

		protected override void InitAI ()
		{
				GameObject barrelObject = ((GameObject)Instantiate(barrel,transform.position + Vector3.up,Quaternion.identity));
				bar = barrelObject.GetComponent<BarrelController>();
				bar.barrelTransform = barrelPosition;

				// Saves the melee range before distanceAttack is overwritten with the throw range.
				distanceMele = distanceAttack;
				distanceAttack = distanceThrow;
		}

		protected override void UpdateState ()
		{
				if(threw || bar==null)
				{
						// Restores the melee range once, on both the thrown and the broken-barrel
						// paths.
						if(distanceAttack > distanceMele)
						{
								distanceAttack = distanceMele;
						}

						base.UpdateState();
						return;
				}

				switch (_enemyState) {
				case EnemyState.Attack:
						// Keeps the carried barrel mirrored with the enemy every frame.
						bar.SetScale(transform.localScale.x);
						float dis = Vector3.Distance (_playerTransform.position, _shadowTransform.position);
						if (canAttack && dis > distanceAttack) {
								_agentArrive.StopRadius = distanceAttack - 1f;
								Move(_playerTransform.position);
				
						} else if (canAttack) {
				
				
				
				if(Mathf.Abs(_playerTransform.position.y-transform.position.y) > 0.4f)
				{
					_agentArrive.StopRadius = 0.2f;
					Move(new Vector3(transform.position.x,_playerTransform.position.y,_playerTransform.position.y));
				}
				else
				{
								canAttack = false;
								_agentArrive.StopRadius = distanceAttack;
								Move(transform.position);
								
								Invoke ("CanAttack", speedAttack);
								// Throw only marks the throw as done; ActiveThrow is what releases
								// the barrel.
								Invoke ("Throw", timeAttack);
								_enemyAnimator.SetTrigger("Throw");
							
							float direct = _playerTransform.position.x;
							if(direct - transform.position.x > 0f) {
								transform.localScale = new Vector3 (-scale, scale, 1f);
							} else if(direct - transform.position.x < 0f) {
								transform.localScale = new Vector3 (scale, scale, 1f);
							}
						}
						}
						break;
				default:
						break;
				}
		}

		protected override void ApplyDamage (Vector3 vec_damage)
		{
				if(threw || bar==null)
				{
						base.ApplyDamage(vec_damage);
				}
				else
				{
						// The first hit while carrying the barrel costs no health; it breaks the
						// barrel and switches the enemy to melee range.
						threw = true;
						distanceAttack = distanceMele;
						_enemyAnimator.SetTrigger ("Hit");
						bar.Broken();
				}
		}

		private void Throw()
		{
				threw = true;
				distanceAttack = distanceMele;
		}

		/// <summary>
		/// Plays the attack sound and releases the barrel through BarrelController.ActiveThrow.
		/// </summary>
		public void ActiveThrow()
		{
				if(audioAttack!=null) {
						AudioSource.PlayClipAtPoint(audioAttack, cameraPos,volumeSound);
				}
				bar.ActiveThrow();
		}

}
