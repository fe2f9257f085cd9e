/*
 * Runs an enemy through a small state machine. Attack chases the player's shadow and strikes, Hide
 * runs to cover beside the nearest obstacle, HideAttack steps out level with the player to strike,
 * and Panic wanders briefly. Update runs UpdateState while both sides live and no hit stun
 * applies; otherwise it plays the knockback slide. Invoke timers pace attacks, and damage calls
 * ChangeState to choose a state from the remaining health. Subclasses hook in through InitAI,
 * SetBullet, UpdateState, ChangeState and ApplyDamage.
 */
using UnityEngine;
using Steer2D;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Profile;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof (Arrive))]
[RequireComponent(typeof (Rigidbody2D))]
public class EnemyAI : MonoBehaviour {
		/// <summary>
		/// Passed to GameController.instance.AddKill when this enemy dies.
		/// </summary>
		public int emenyID;
		/// <summary>
		/// Delay in seconds between starting an attack and the Attack call that lands it.
		/// </summary>
		public float timeAttack;
		public int coinReward;
		/// <summary>
		/// Layer mask for the attack raycast; only colliders on these layers can stop the ray or
		/// take the hit.
		/// </summary>
		public LayerMask mark;
		[HideInInspector]
		public bool isDie;

		public AudioClip audioDie;
		public AudioClip audioHit;
		public AudioClip audioAttack;
		public GameObject point;



		public Slider healthBar;

		/// <summary>
		/// When true, the attack ray runs level at this enemy's own height instead of aiming at the
		/// player.
		/// </summary>
		public bool justHhitStraight;

		protected enum EnemyState
		{
				Attack,
				Hide,
				HideAttack,
				Panic,
		}

		protected EnemyState _enemyState;

				
		protected Transform _playerTransform;
		/// <summary>
		/// Distances and rays are measured between this Shadow child and the player's Shadow child,
		/// not between the root transforms.
		/// </summary>
		protected Transform _shadowTransform;

		/// <summary>
		/// Cover point set by FindObstaclesPos, already shifted one unit away from the player.
		/// </summary>
		protected Vector3 _obstaclePos;

		protected float volumeSound;
		protected Vector3 cameraPos;

				
		protected bool isHit;

		protected Arrive _agentArrive;
		protected Animator _enemyAnimator;

				//attack
				public float accuracy = 0.5f;
		/// <summary>
		/// Cooldown in seconds before canAttack is set again, so a larger value means slower
		/// attacks.
		/// </summary>
		public float speedAttack = 1f;
		public float damage = 10f;
		/// <summary>
		/// The Arrive stop radius is kept one unit short of this range, so a chasing enemy halts
		/// inside striking distance.
		/// </summary>
		public float distanceAttack = 10f;

		public float maxHealth = 100f;
		protected float currentHealth;
		protected float isHitTime = 0.5f;


		protected bool canAttack = true;
		protected bool canHit = true;
		protected float scale;


		/// <summary>
		/// Knockback timer: set to 0.35 on a hit and counted down by Update while the slide runs.
		/// </summary>
		protected float bounce;
		protected Vector3 vec_damage = Vector3.zero;
		private Vector3 directorMovePanic = Vector3.zero;

		void Start ()
		{
				// Needs a PlayerController in the scene; its Shadow child is the point the enemy
				// chases and aims at.
				_playerTransform = FindObjectOfType<PlayerController> ().transform.FindChild("Shadow");

				_shadowTransform = transform.FindChild("Shadow");

				_agentArrive = GetComponent<Arrive>();
				_enemyAnimator = GetComponent<Animator>();

				_agentArrive.StopRadius = distanceAttack - 1f;

				currentHealth = maxHealth;

				// At full health ChangeState starts in Attack.
				ChangeState ();

				scale = transform.localScale.x;
				healthBar.value = 1f;

				cameraPos = Camera.main.transform.position;
				volumeSound = PlayerPrefs.GetFloat("Sound",1f);
				// Runs after every field above is set, so subclasses can read distanceAttack and
				// the transforms.
				InitAI ();
		}

		protected virtual void InitAI() {
		}

		void Update ()
		{

				// If the player is dead and this enemy is neither hit nor dead, neither branch
				// runs and the enemy stays where it is.
				if(!isDie && !isHit && !PlayerController.instance.isDie)
				{
						UpdateState();
				}
				else if(isHit || isDie)
				{
						// With bounce starting at 0.35, the slide lasts about 0.35 s and its speed
						// falls linearly to zero; it also runs after death.
						if(bounce>=0f)
						{
								transform.Translate(vec_damage*bounce*Time.deltaTime);
								bounce-=Time.deltaTime;
						}
				}
				
		}

		protected virtual void UpdateState()
		{
				switch (_enemyState) {
				case EnemyState.Attack:

						float dis = Vector3.Distance (_playerTransform.position, _shadowTransform.position);
						if (canAttack && dis > distanceAttack) {
								_agentArrive.StopRadius = distanceAttack - 1f;
								Move(_playerTransform.position);
								_enemyAnimator.SetBool("Run",true);

						} else if (canAttack) {



				// In range but more than 0.4 units off vertically: first close the height gap with
				// a tight 0.2 stop radius.
				if(Mathf.Abs(_playerTransform.position.y-transform.position.y) > 0.4f)
				{
					_agentArrive.StopRadius = 0.2f;
					Move(new Vector3(transform.position.x,_playerTransform.position.y,_playerTransform.position.y));
					_enemyAnimator.SetBool("Run",true);
				}
				else
				{
								// Stand still, reopen attacks after speedAttack, and land the
								// strike through Attack after timeAttack.
								canAttack = false;
								_agentArrive.StopRadius = distanceAttack;
								Move(transform.position);
								
								Invoke ("CanAttack", speedAttack);
								Invoke ("Attack", timeAttack);
								_enemyAnimator.SetTrigger("Attack");
								_enemyAnimator.SetBool("Run",false);
						}
							 
							float direct = _playerTransform.position.x;
							// A positive x scale faces left, so a player on the right gets a
							// negated scale; equal x leaves the facing unchanged.
							if(direct - transform.position.x > 0f) {
								transform.localScale = new Vector3 (-scale, scale, 1f);
							} else if(direct - transform.position.x < 0f) {
								transform.localScale = new Vector3 (scale, scale, 1f);
							}
						}
						else
						{
								_enemyAnimator.SetBool("Run",false);
						}
						break;
				case EnemyState.Hide:
						if(Move(_obstaclePos))
						{
								_enemyState = EnemyState.HideAttack;
						}
						break;
				case EnemyState.HideAttack:
						float dis2 = Vector3.Distance (_playerTransform.position, _shadowTransform.position);
						
						if (canAttack && dis2 < distanceAttack) {
								// Keeps the cover's x and z but takes the player's y; for example
								// cover (3, 1, 1) and player y 2.5 give poss (0, 1.5, 0) and
								// target (3, 2.5, 1).
								Vector3 poss = _playerTransform.position.y * Vector3.up;
								poss.y-=_obstaclePos.y;
								if(Move (_obstaclePos + poss))
								{
										canAttack = false;
										Move (transform.position);
										
										Invoke ("CanAttack", speedAttack);
										Invoke ("Attack", timeAttack);
										_enemyAnimator.SetTrigger("Attack");
										_enemyAnimator.SetBool("Run", false);
										DirectedAtPosition (_playerTransform.position);
								}
						} else {
								// During cooldown, or with the player out of range, the enemy
								// returns behind cover and HideAttack resumes once it gets there.
								_enemyState = EnemyState.Hide;
						}
						
						break;
				case EnemyState.Panic:
						if(Move(directorMovePanic))
						{
								_enemyState = EnemyState.Attack;
						}
						break;
				default:
						break;
				}
		}

		protected void AttackState()
		{
				_agentArrive.StopRadius = distanceAttack - 1f;
				_enemyState = EnemyState.Attack;
		}

		protected void Hide()
		{
				_enemyState = EnemyState.Hide;

				_agentArrive.StopRadius = 0.5f;
				// With no cover found, FindObstaclesPos returns the current position, Move reports
				// arrival at once, and the enemy goes back to Attack.
				if (Move (FindObstaclesPos ())) {
						AttackState();
				}
		}

		/// <summary>
		/// Picks the nearest Obstacles object within 10 units; Vector3.zero in _obstaclePos means
		/// none was found.
		/// </summary>
		protected Vector3 FindObstaclesPos()
		{
				float dis = 10f;
				Obstacles[] list = FindObjectsOfType<Obstacles>();
				_obstaclePos = Vector3.zero;
				for(int i=0;i<list.Length;i++)
				{
						float dis_cur = Vector3.Distance(list[i].transform.position,transform.position);
						if(dis_cur < dis)
						{
								dis = dis_cur;
								_obstaclePos = list[i].transform.position;
						}
				}

				if(_obstaclePos != Vector3.zero)
				{
						// Shifts one unit to the side of the obstacle away from the player; for
						// example obstacle x 4 with player x 1 gives cover at x 5.
						if(_obstaclePos.x>_playerTransform.position.x)
						{
								_obstaclePos+=Vector3.right;
								return _obstaclePos;
						}
						else
						{
								_obstaclePos+=Vector3.left;
								return _obstaclePos;
						}
				}
				return transform.position;

		}



		/// <summary>
		/// Returns true once within 0.2 units, so Move(transform.position) halts the agent and
		/// returns true.
		/// </summary>
		protected bool Move(Vector3 target)
		{
				DirectedAtPosition (target);
				_agentArrive.TargetPoint = target;
				return Vector3.Distance (target, transform.position) < 0.2f;
		}

		/// <summary>
		/// Restores normal speed and ends Panic on the next UpdateState, because the target becomes
		/// the current position.
		/// </summary>
		private void PanicEnd()
		{
				GetComponent<SteeringAgent>().MaxVelocity = 2f;
				directorMovePanic = transform.position;
		}

		/// <summary>
		/// CancelInvoke restarts the 1.5 s timer if panic is triggered again; the wander point lies
		/// up to 2 units away.
		/// </summary>
		private void MovePanic()
		{
				Debug.Log("MovePanic");
				_enemyState = EnemyState.Panic;
				GetComponent<SteeringAgent>().MaxVelocity = 1f;
				CancelInvoke("PanicEnd");
				Invoke("PanicEnd",1.5f);
				directorMovePanic = (Vector3)Random.insideUnitCircle*2f+transform.position;
				directorMovePanic.z = directorMovePanic.y;
		}

		private void DirectedAtPosition(Vector3 target)
		{
				if(target.x - transform.position.x > 0f) {
						transform.localScale = new Vector3 (-scale, scale, 1f);
						healthBar.direction = Slider.Direction.RightToLeft;
				} else if(target.x - transform.position.x < 0f) {
						transform.localScale = new Vector3 (scale, scale, 1f);
						healthBar.direction = Slider.Direction.LeftToRight;
				}
		}

		/// <summary>
		/// Runs timeAttack seconds after the attack starts, so the facing and the target are
		/// recomputed from where the player is now.
		/// </summary>
		protected virtual void Attack()
		{
				if(audioAttack!=null) {
						AudioSource.PlayClipAtPoint(audioAttack, cameraPos,volumeSound);
				}

				DirectedAtPosition (_playerTransform.position);

		Vector3 targetPosition;
		if(justHhitStraight) {
				targetPosition = new Vector3(_playerTransform.position.x,transform.position.y,transform.position.y);
		}else {
				targetPosition = new Vector3(_playerTransform.position.x,_playerTransform.position.y,_playerTransform.position.y);
		} 
				// The ray reaches 5 units past distanceAttack; only the first collider in mark
				// counts, and it deals damage only if it is tagged Player.
				RaycastHit2D hitInfo = Physics2D.Raycast (_shadowTransform.position, targetPosition - _shadowTransform.position, distanceAttack + 5, mark);

		// The bullet visual fires whether or not the ray hits anything.
		SetBullet(targetPosition);
		Debug.DrawLine (_shadowTransform.position, targetPosition, Color.red,0.5f);
		if (hitInfo.collider == null)
				return;

				if ("Player".Equals (hitInfo.collider.tag)) {
						PlayerController.instance.ApplyDamage (damage);
				}
		}

		protected virtual void SetBullet(Vector3 shotPos)
		{

		}

		private void CanAttack()
		{
				canAttack = true;
		}

		private void Hitted()
		{
				if(!isDie)
						isHit = false;
		}

		public void CanHit()
		{
				canHit = true;
		}
		/// <summary>
		/// With maxHealth 100, a health of 60 gives Attack, 30 gives Hide or Attack with equal
		/// odds, and 10 gives Hide.
		/// </summary>
		protected virtual void ChangeState()
		{
				if(currentHealth >= maxHealth*0.5f)
				{
						AttackState();
				}
				else if(currentHealth >= maxHealth*0.2f)
				{
						if(Random.value > 0.5f)
						{
								Hide();
						}
						else
								AttackState();

						
				}
				else
				{
						Hide();
				}
		}

		/// <summary>
		/// The vector's magnitude is the damage and its direction is the knockback; for example (6,
		/// 8, 0) deals 10 damage.
		/// </summary>
		protected virtual void ApplyDamage (Vector3 vec_damage)
		{
				if(isDie || !canHit)
				{
						return;
				}
				// Any hit within 0.1 s of the last counted one is ignored.
				canHit = false;
				Invoke ("CanHit", 0.1f);
				bounce = 0.35f;
				this.vec_damage = vec_damage;

				float damage = vec_damage.magnitude;
		// A hit cancels a pending strike, but canAttack still comes back through the CanAttack
		// timer.
		CancelInvoke("Attack");

		currentHealth = Mathf.Max(currentHealth - damage,0f);
				healthBar.value = currentHealth/maxHealth;

				_enemyAnimator.SetBool("Run",false);
				Move(transform.position);
				ChangeState();


				// Health at or below 0.5 counts as dead, so a sliver of less than half a point
				// also kills.
				if (currentHealth <= 0.5f) 
				{
						isDie = true;
						// Damage pushing right means the hitter is on the left, and a positive
						// scale faces left, so the enemy dies facing the hit.
						if (vec_damage.x > 0) {
								transform.localScale = Vector3.one*scale;
						} else {
								transform.localScale = new Vector3 (-1f, 1f, 1f)*scale;
						}

						_enemyAnimator.SetBool ("Die", true);
						_shadowTransform.gameObject.layer = 2;//Die;
						_agentArrive.enabled = false;
						GameController.instance.AddKill(emenyID);

			StoreInventory.GiveItem ("currency_coin", coinReward);
				AudioSource.PlayClipAtPoint(audioDie,cameraPos,volumeSound);

						

						healthBar.enabled = false;

						Destroy(gameObject,1.5f);//điểm
						GameObject pointe = Instantiate(point,healthBar.transform.position,Quaternion.identity) as GameObject;
						
				pointe.SendMessage("SetPoint", coinReward,SendMessageOptions.DontRequireReceiver);
						Destroy(pointe, 1.5f);
				} 
				else 
				{
						AudioSource.PlayClipAtPoint(audioHit,cameraPos,volumeSound);
						_enemyAnimator.SetTrigger ("Hit");
						// Hit stun blocks UpdateState until Hitted runs isHitTime seconds later.
						isHit = true;
						Invoke ("Hitted", isHitTime);

				}
		}

		/// <summary>
		/// Damage with no canHit gate, no knockback and no ChangeState; death needs health to reach
		/// exactly 0.
		/// </summary>
		protected virtual void ApplyDamageFire (float damage)
		{
				if(isDie)
				{
						return;
				}

				Debug.Log("ApplyDamageFire");

				currentHealth = Mathf.Max(currentHealth - damage,0f);
				healthBar.value = currentHealth/maxHealth;


				if (currentHealth <= 0f) 
				{

						isDie = true;
						// Facing comes from the vector stored by the last ApplyDamage, which is
						// zero if there was none.
						if (vec_damage.x > 0) {
								transform.localScale = Vector3.one*scale;
						} else {
								transform.localScale = new Vector3 (-1f, 1f, 1f)*scale;
						}

						_enemyAnimator.SetBool ("Die", true);
						_shadowTransform.gameObject.layer = 2;//Die;
						_agentArrive.enabled = false;
						GameController.instance.AddKill(emenyID);

			StoreInventory.GiveItem("currency_coin",coinReward);
				AudioSource.PlayClipAtPoint(audioDie,cameraPos,volumeSound);

						

						healthBar.enabled = false;
						Destroy(gameObject,1.5f);//điểm
						GameObject pointe = Instantiate(point,healthBar.transform.position,Quaternion.identity) as GameObject;
						
				pointe.SendMessage("SetPoint", coinReward,SendMessageOptions.DontRequireReceiver);
						Destroy(pointe, 1.5f);
				} 
		}



}
