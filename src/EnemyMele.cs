/*
 * Melee enemy that always stays in Attack and never hides, whatever its health.
 */
using UnityEngine;

public class EnemyMele : EnemyAI {


		protected override void ChangeState()
		{
				AttackState();
		}
}
