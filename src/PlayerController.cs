using UnityEngine;
using Soomla.Store;

/// <summary>
/// The player: walks by the joystick and fires the bag's gun or throws its bomb, through BagOnGame.
/// Health is 100 + 20 per player_health level and speed grows 10% per player_speed level. Shots and
/// throws start at the "Shadow" child, which holds the Player-tagged collider. Facing right is a scale x
/// of 1.
/// </summary>
public class PlayerController : MonoBehaviour {

	public float speed = 3f;
	public float distanceShot = 15f;
	public float distanceThrow = 6f;
	public LayerMask enemyMask;
	public HealthBar healthBar;
	public GameObject bulletFall;
	public GameObject reload;

	[HideInInspector]
	public bool isDie;
	[HideInInspector]
	public bool bomber;

	public static PlayerController instance;

	private Transform shadow;
	private float maxHealth;
	private float health;
	private Vector2 direction;
	private string weapon;
	private string gun;
	private WeaponStruct weaponInfo;
	private bool canShot = true;

	void Awake(){
		instance = this;
		shadow = transform.FindChild("Shadow");
	}

	void Start(){
		maxHealth = 100 + 20 * StoreInventory.GetGoodUpgradeLevel("player_health");
		health = maxHealth;
		speed *= 1 + 0.1f * StoreInventory.GetGoodUpgradeLevel("player_speed");
		SetWeapon(BagOnGame.instance.weapons[0], false);
	}

	void Update(){
		if(isDie || GameController.instance.isGameOver)
			return;
		transform.position += (Vector3)(direction * speed * Time.deltaTime);
		if(direction.x > 0){
			transform.localScale = new Vector3(1, 1, 1);
		} else if(direction.x < 0){
			transform.localScale = new Vector3(-1, 1, 1);
		}
	}

	/// <summary>
	/// The joystick's direction; zero stops.
	/// </summary>
	public void Move(Vector2 direction){
		this.direction = direction.normalized;
	}

	public void SetWeapon(string id, bool bomber){
		this.bomber = bomber;
		weapon = id;
		if(!bomber && !string.IsNullOrEmpty(id)){
			gun = id;
			weaponInfo = Weapon.GetUpgradeInfo(id);
		}
	}

	/// <summary>
	/// A shot waits the gun's speed after the last; an emptied clip reloads from the next for timeReload.
	/// Without bullets and clips nothing happens.
	/// </summary>
	public void Fire(){
		if(isDie || GameController.instance.isGameOver || !canShot)
			return;
		if(bomber){
			Throw();
			return;
		}
		int bullets = BagOnGame.instance.GetBullet();
		if(bullets < 0)
			return;
		canShot = false;
		if(bullets == 0){
			Reload();
			return;
		}
		bullets = BagOnGame.instance.UpdateBullet();
		Invoke(bullets == 0 ? "Reload" : "CanShot", weaponInfo.speed);
		bulletFall.SetActive(false);
		bulletFall.SetActive(true);
		GameObject.Find("Environment").SendMessage("onShot", SendMessageOptions.DontRequireReceiver);

		// The first enemy on the facing line within range takes the damage, pushed along the shot.
		Vector2 dir = Vector2.right * transform.localScale.x;
		RaycastHit2D hit = Physics2D.Raycast(shadow.position, dir, distanceShot, enemyMask);
		if(hit.collider != null){
			hit.collider.transform.parent.SendMessage("ApplyDamage", (Vector3)(dir * weaponInfo.damage), SendMessageOptions.DontRequireReceiver);
		}
	}

	void Reload(){
		reload.SetActive(false);
		reload.SetActive(true);
		Invoke("Reloaded", weaponInfo.timeReload);
	}

	void Reloaded(){
		BagOnGame.instance.UpdateBullet(true);
		canShot = true;
	}

	void CanShot(){
		canShot = true;
	}

	/// <summary>
	/// Throws the bomb ahead; after the last of its kind the player is back on the gun.
	/// </summary>
	void Throw(){
		int left = BagOnGame.instance.UpdateBomb();
		GameObject bomb = (GameObject)Instantiate(Resources.Load<GameObject>(weapon), shadow.position, Quaternion.identity);
		bomb.GetComponent<BombController>().ActiveThrow(shadow.position + Vector3.right * distanceThrow * transform.localScale.x, transform.localScale.x);
		if(left == 0){
			BagOnGame.instance.SelectBomber(false);
			SetWeapon(gun, false);
		}
	}

	public void ApplyDamage(float damage){
		if(isDie)
			return;
		health = Mathf.Max(health - damage, 0);
		healthBar.SetHealth(health / maxHealth);
		if(health == 0){
			isDie = true;
			GameController.instance.GameOver(false);
		}
	}

	public void Healthy(int value){
		health = Mathf.Min(health + value, maxHealth);
		healthBar.SetHealth(health / maxHealth);
	}

	public float PercentHealth(){
		return health / maxHealth * 100;
	}
}
