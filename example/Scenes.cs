// The scenes and prefabs the game's scripts expect, built in code as the Unity editor would have saved
// them: objects, components and wired fields, with blank placeholder sprites. The map scene is "map";
// each level scene is state_levelN.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static builders that stand in for saved scenes. Register names each scene and its builder.
/// Assets fills the static prefab fields point, shot and barrel. Enemy reads those fields when a
/// level is built, so Assets must have run before any level scene is built, or the enemies get null
/// prefabs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order matters: Map builds the worlds in this order, and Level uses a state's index here
	/// to number its level across all states.
	/// </summary>
	public static readonly string[] states = { "texas", "newMexico", "colorado" };
	/// <summary>
	/// The player's Shadow sits on layer 8 and each enemy's Shadow on layer 9. The masks built from
	/// these are 1 &lt;&lt; 9 = 512 for the player's raycast and 1 &lt;&lt; 8 = 256 for the
	/// enemies.
	/// </summary>
	public const int PlayerLayer = 8, EnemyLayer = 9;

	/// <summary>Each kind of mission besides KillAllEnemy; level k of the 27 carries kinds 2k and 2k+1.</summary>
	static readonly Type[] missions = {
		typeof(BreakAllVibratingObjects), typeof(BuyTheSecondGun), typeof(ChangeGunWheneverClipsIsEmpty),
		typeof(FinishMoreThan_Health), typeof(FinishWithin_Clips), typeof(FinishWithin_Seconds),
		typeof(Kill__BetweenSecond_And_), typeof(Kill__Consecutively), typeof(Kill___3Shot), typeof(TakeAllReward)
	};
	/// <summary>
	/// Enemy picks these in turn with i % 4 and casts the result to EnemyAI, so every type listed
	/// must be EnemyAI or derive from it.
	/// </summary>
	static readonly Type[] enemies = { typeof(EnemyAI), typeof(EnemyMele), typeof(EnemyRange), typeof(EnemyThrow) };
	/// <summary>
	/// The first five are guns, shown as Items rows in the shop, and the last three are bombs,
	/// shown as BombItems rows. Bomb also registers each bomb id as a GameObject prefab, which
	/// PlayerController.Throw loads by the same id.
	/// </summary>
	static readonly string[] items = { "gun0", "gun1", "gun2", "gun3", "gun4", "bomb_smoke", "bomb_dynamite", "bomb_incendiary" };
	/// <summary>
	/// Set only in Assets and read only in Enemy.
	/// </summary>
	static GameObject point, shot, barrel;

	/// <summary>
	/// Every level scene shares the Level builder, which tells the levels apart by parsing the
	/// loaded scene's name.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("map", Map);
		foreach (string state in states)
			for (int i = 0; i < GameConfig.NUMBER_LEVEL_IN_WORLD; i++)
				Engine.AddScene(GameConfig.GetLevelID(state, i), Level);
		Engine.Build(Assets);
	}

	// ---- building blocks ----

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// The position is set after parenting, so x and y are relative to the parent, or to the
		// world when the parent is null.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Each call makes a fresh object. To put a second component on the same object, callers use
	/// AddComponent on the returned component's gameObject.
	/// </summary>
	static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// The text defaults to empty, and Program's "texts" command skips empty texts, so blank labels
	/// stay silent until the game writes to them.
	/// </summary>
	static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// The Image sits on the Button's own object, which is why callers fetch it with
	/// GetComponent&lt;Image&gt;. The name given here is what a typed "object method" line finds
	/// with GameObject.Find.
	/// </summary>
	static Button Tap(string name, Transform parent)
	{
		Button b = Add<Button>(name, parent);
		b.gameObject.AddComponent<Image>();
		return b;
	}

	static Image Picture(string name, Transform parent)
	{
		// The object is created with a RectTransform, so the cast of its transform in Achievements
		// holds.
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.parent = parent;
		return go.AddComponent<Image>();
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		Engine.Prefab(go);
		return go;
	}

	static Image[] Stars(Transform parent, int first, int count)
	{
		Image[] stars = new Image[count];
		// For example, Stars(u, 1, 3) names the images Star1, Star2 and Star3, and Stars(t, 0, 10)
		// names them Star0 to Star9.
		for (int i = 0; i < count; i++) stars[i] = Add<Image>("Star" + (first + i), parent);
		return stars;
	}

	// ---- assets in Resources ----

	static void Assets()
	{
		foreach (string id in items) {
			Engine.AddResource(id, Art(id));
			// Each item gets two sprites: its own id and the id with "2" appended, for example
			// gun0 and gun02.
			Engine.AddResource(id + "2", Art(id + "2"));
		}
		point = Prefab("Point");
		Engine.AddResource("Point", point);
		// Coins and clips both use the base RewardController, and only health uses the
		// RewardHealth subtype.
		Reward<RewardController>("Reward_Coins");
		Reward<RewardHealth>("Reward_Health");
		Reward<RewardController>("Reward_Clips");
		GameObject trigger = Prefab("TriggerReward");
		trigger.AddComponent<TriggerReward>();
		BoxCollider2D box = trigger.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		// The trigger is a thin vertical strip, 0.5 wide and 10 tall.
		box.size = new Vector2(0.5f, 10);
		Engine.AddResource("TriggerReward", trigger);

		GameObject effect = Prefab("BombEffect");
		GameObject fire = Prefab("Fire");
		FireController burn = fire.AddComponent<FireController>();
		burn.damage = 10;
		// The fire gets exactly three Flame children, filling the emiters array index by index.
		burn.emiters = new ParticleEmitter[3];
		for (int i = 0; i < 3; i++) burn.emiters[i] = Add<ParticleEmitter>("Flame" + i, fire.transform);
		// Each bomb gets its damage and radius. Only the incendiary bomb gets the Fire prefab as
		// its burst; the other two get null.
		Bomb("bomb_smoke", 10, 6, effect, null);
		Bomb("bomb_dynamite", 50, 3.5f, effect, null);
		Bomb("bomb_incendiary", 10, 3.5f, effect, fire);

		shot = Prefab("Shot");
		Bullet bullet = shot.AddComponent<Bullet>();
		bullet.fire1 = Add<LineRenderer>("Fire1", shot.transform);
		bullet.fire2 = Add<LineRenderer>("Fire2", shot.transform);
		// The barrel is not registered as a resource. Thrower enemies reach it only through the
		// barrel field.
		barrel = Prefab("Barrel");
		barrel.AddComponent<Animator>();
		barrel.AddComponent<CircleCollider2D>().isTrigger = true;
		barrel.AddComponent<BarrelController>().damage = 15;
	}

	static void Reward<T>(string name) where T : RewardController
	{
		GameObject go = Prefab(name);
		// The collider keeps its default settings, so unlike the bomb blast and the reward trigger
		// it is not a trigger.
		go.AddComponent<CircleCollider2D>();
		go.AddComponent<T>();
		Engine.AddResource(name, go);
	}

	static void Bomb(string id, float damage, float radius, GameObject effect, GameObject burst)
	{
		GameObject go = Prefab(id);
		CircleCollider2D blast = go.AddComponent<CircleCollider2D>();
		blast.isTrigger = true;
		// The blast circle starts disabled, so the prefab as built overlaps nothing until
		// something enables it.
		blast.enabled = false;
		BombController bomb = go.AddComponent<BombController>();
		bomb.damage = damage;
		bomb.radius = radius;
		bomb.bombEffect = effect;
		bomb.burst = burst;
		Add<SpriteRenderer>("Sprite", go.transform).sprite = Art(id);
		Engine.AddResource(id, go);
	}

	// ---- what both scenes have ----

	static Popup Common()
	{
		// The MainCamera tag is what Camera.main looks up, and Level uses Camera.main right after
		// Common returns, so Common must run first.
		Add<Camera>("Main Camera", null).tag = "MainCamera";
		Add<DataController>("DataController", null);
		Label("Coins", null).gameObject.AddComponent<CoinsController>();
		Popup popup = Add<Popup>("Popup", null);
		popup.panel = Obj("PopupPanel", popup.transform);
		Transform t = popup.panel.transform;
		popup.title = Label("PopupTitle", t);
		popup.message = Label("PopupMessage", t);
		popup.oneButton = Obj("PopupOne", t);
		// popup.button receives the button's Text label, not the Button itself. The same holds for
		// left and right.
		popup.button = Label("PopupButtonText", Tap("PopupButton", popup.oneButton.transform).transform);
		popup.twoButtons = Obj("PopupTwo", t);
		popup.left = Label("PopupLeftText", Tap("PopupLeft", popup.twoButtons.transform).transform);
		popup.right = Label("PopupRightText", Tap("PopupRight", popup.twoButtons.transform).transform);
		Tap("PopupClose", t);
		// The panel is hidden last, after every child exists. GameObject.Find skips inactive
		// objects, so typed commands cannot reach the popup's buttons until the panel is shown.
		popup.panel.SetActive(false);
		return popup;
	}

	// ---- the map: three states of nine levels, the shop, free coins, achievements and options ----

	static void Map()
	{
		Popup popup = Common();
		GameObject maps = Obj("Maps", null);
		maps.AddComponent<MapsController>();
		foreach (string state in states) {
			WorldConfig world = Add<WorldConfig>(state, maps.transform);
			world.state = state;
			world.mapName = state + "_map";
			world.numMap = GameConfig.NUMBER_LEVEL_IN_WORLD;
			for (int i = 0; i < world.numMap; i++) {
				// Tiles are named mapName plus index, for example texas_map0, and are spaced 2
				// apart along x.
				LevelConfig tile = Add<LevelConfig>(world.mapName + i, world.transform, i * 2, 0);
				tile.map = tile.gameObject.AddComponent<Image>();
				tile.map.sprite = Art(tile.name);
				tile.button = tile.gameObject.AddComponent<Button>();
				tile.lockIcon = Label(tile.name + "_lock", tile.transform, "LOCKED").gameObject;
				tile.stars = Label(tile.name + "_stars", tile.transform);
			}
		}
		MapAnimation animation = Add<MapAnimation>("MapAnimation", null);
		animation.image = animation.gameObject.AddComponent<Image>();
		// MapAnimation.Update moves the object only while the image is enabled, so the animation
		// stays still until ActionMap enables it.
		animation.image.enabled = false;
		animation.title = Label("MapAnimationTitle", animation.transform);
		animation.title.enabled = false;

		GameObject noAds = Shop(popup);
		GameObject free = Obj("FreeCoins", null);
		free.AddComponent<GetFreeCoins>().noAds = noAds;
		// GetFreeCoins registers its object's name with AppLovin as the listener. The event
		// receiver must therefore share the FreeCoins object.
		free.AddComponent<RecieEventAppLovin>();
		popup.freeCoins = Obj("FreeCoinsPanel", free.transform);
		Label("FreeCoinsTitle", popup.freeCoins.transform, "FREE COINS");
		AdColonyManager ads = popup.freeCoins.AddComponent<AdColonyManager>();
		ads.video = Tap("AdColonyVideo", popup.freeCoins.transform).GetComponent<Image>();
		ads.result = Tap("AdColonyResult", popup.freeCoins.transform).GetComponent<Image>();
		Tap("AppLovinVideo", popup.freeCoins.transform);
		popup.freeCoins.SetActive(false);

		Achievements();
		Option option = Add<Option>("Options", null);
		option.sliderMusic = Add<Slider>("MusicSlider", option.transform);
		option.sliderSound = Add<Slider>("SoundSlider", option.transform);
		Tap("ResetButton", option.transform);
	}

	/// <summary>The shop; returns the no-ads offer.</summary>
	static GameObject Shop(Popup popup)
	{
		Transform shop = Obj("Shop", null).transform;
		Sprite full = Art("star_full"), empty = Art("star_empty");

		// There is one upgrade popup for the whole shop. It starts hidden, and every gun row and
		// the Popup point at it.
		UpgradeWeapon upgrade = Add<UpgradeWeapon>("UpgradeWeapon", shop);
		Transform u = upgrade.transform;
		upgrade.nameItems = Label("UpgradeName", u);
		upgrade.icon = Add<Image>("UpgradeIcon", u);
		upgrade.clipSize = Label("UpgradeClipSize", u);
		upgrade.damage = Label("UpgradeDamage", u);
		upgrade.reloadTime = Label("UpgradeReload", u);
		upgrade.shotTime = Label("UpgradeShot", u);
		upgrade.clipPrize = Label("UpgradeClipPrice", u);
		upgrade.button = Label("UpgradeButtonText", Tap("UpgradeButton", u).transform);
		Image[] stars = Stars(u, 1, 3);
		upgrade.star1 = stars[0];
		upgrade.star2 = stars[1];
		upgrade.star3 = stars[2];
		upgrade.startFull = full;
		upgrade.startEmpty = empty;
		Tap("UpgradeClose", u);
		upgrade.gameObject.SetActive(false);
		popup.upgradeWeapon = upgrade.gameObject;

		for (int i = 0; i < 5; i++) {
			string id = items[i];
			// Gun rows stack downward at y = -i, and the bomb rows below continue the same column
			// from y = -5 to -7.
			Items row = Add<Items>(id, shop, 0, -i);
			Transform t = row.transform;
			row.itemID = id;
			row.upgradePopup = upgrade;
			row.startFull = full;
			row.nameItems = Label(id + "_name", t);
			row.icon = Add<Image>(id + "_icon", t);
			row.backGround = row.gameObject.AddComponent<Image>();
			row.tick = Add<Image>(id + "_tick", t);
			row.clip = Label(id + "_clipSize", t);
			row.numberOfClip = Label(id + "_clips", t);
			row.damage = Label(id + "_damage", t);
			row.reloadTime = Label(id + "_reload", t);
			row.shotTime = Label(id + "_shot", t);
			row.clipPrize = Label(id + "_clipPrice", t);
			row.buy = Tap(id + "_buy", t);
			Label(id + "_buyText", row.buy.transform);
			row.buyClip = Tap(id + "_buyClip", t);
			Tap(id + "_select", t);
			stars = Stars(t, 1, 3);
			row.star1 = stars[0];
			row.star2 = stars[1];
			row.star3 = stars[2];
		}
		for (int i = 5; i < 8; i++) {
			string id = items[i];
			BombItems row = Add<BombItems>(id, shop, 0, -i);
			Transform t = row.transform;
			row.itemID = id;
			row.nameItems = Label(id + "_name", t);
			row.icon = Add<Image>(id + "_icon", t);
			row.backGround = row.gameObject.AddComponent<Image>();
			row.tick = Add<Image>(id + "_tick", t);
			row.numberOfBomb = Label(id + "_count", t);
			row.damage = Label(id + "_damage", t);
			row.bombPrize = Label(id + "_price", t);
			row.range = Label(id + "_range", t);
			row.timeExist = Label(id + "_time", t);
			row.buy = Tap(id + "_buy", t);
			Tap(id + "_select", t);
		}

		BagOnShop bag = Add<BagOnShop>("Bag", shop);
		bag.weaponSlot = new Image[4];
		bag.borderSlot = new Image[4];
		bag.numBullet = new Text[4];
		for (int i = 0; i < 4; i++) {
			Button slot = Tap("Slot" + i, bag.transform);
			bag.weaponSlot[i] = slot.GetComponent<Image>();
			bag.borderSlot[i] = Add<Image>("Slot" + i + "_border", slot.transform);
			bag.numBullet[i] = Label("Slot" + i + "_count", slot.transform);
		}
		// The purchasable labels go on the third and fourth slots, indexes 2 and 3. The fields
		// count slots from one, hence slot3Buy and slot4Buy.
		bag.slot3Buy = Label("Slot2_buy", bag.weaponSlot[2].transform, "5,000 COINS").gameObject;
		bag.slot4Buy = Label("Slot3_buy", bag.weaponSlot[3].transform, "10,000 COINS").gameObject;
		bag.weaponRenderer = Add<SpriteRenderer>("BagWeapon", bag.transform);

		SlotStore slots = Add<SlotStore>("SlotStore", shop);
		slots.full = full;
		// These star arrays are not stored. SlotStore gets Star2 and Star3, HealthStore gets Star0
		// to Star9, and SpeedStore gets Star0 to Star4.
		Stars(slots.transform, 2, 2);
		slots.upgrade = Tap("SlotUpgrade", slots.transform);
		slots.coins = Label("SlotPrice", slots.transform);

		HealthStore health = Add<HealthStore>("HealthStore", shop);
		health.full = full;
		Stars(health.transform, 0, 10);
		health.upgrade = Tap("HealthUpgrade", health.transform);
		health.coins = Label("HealthPrice", health.transform);
		health.healthProfile = Label("Health", health.transform);

		SpeedStore speed = Add<SpeedStore>("SpeedStore", shop);
		speed.full = full;
		Stars(speed.transform, 0, 5);
		speed.upgrade = Tap("SpeedUpgrade", speed.transform);
		speed.coins = Label("SpeedPrice", speed.transform);
		speed.speedProfile = Label("Speed", speed.transform);

		Button noAds = Tap("NoAds", shop);
		// This is the same item id that GetFreeCoins.Start checks the balance of before hiding
		// this offer.
		noAds.gameObject.AddComponent<Pack>().itemID = "cowboy_no_ads";
		Label("NoAdsText", noAds.transform, "NO ADS");
		return noAds.gameObject;
	}

	static void Achievements()
	{
		AchievementController a = Add<AchievementController>("Achievements", null);
		Transform t = a.transform;
		a.missionCompletedText = Label("AchievementMissions", t);
		a.rewardText = Label("AchievementReward", t);
		a.missionsCompletedButtonText = Label("AchievementsButtonText", t);
		a.missionsCompletedShareText = Label("AchievementShare", t);
		a.rewardImage = Add<Image>("AchievementImage", t);
		a.backgroundReward = (RectTransform)Picture("AchievementBackground", t).transform;
		a.panel = Obj("Cups", t).transform;
		// There are sixteen cup frames, "Image 0" to "Image 15", each holding a child image named
		// GoldCup.
		for (int i = 0; i < 16; i++) Add<Image>("GoldCup", Add<Image>("Image " + i, a.panel).transform);
		a.derringer = Art("derringer");
		a.revolver = Art("revolver");
		a.repeater = Art("repeater");
		a.pocket = Art("pocket");
		a.health = Art("health");
		a.speed = Art("speed");
		a.slot = Art("slot");
		a.clip = Art("clip");
		a.smoke = Art("smoke");
		a.dynamite = Art("dynamite");
		a.incendiary = Art("incendiary");
	}

	// ---- a level ----

	static void Level()
	{
		// For example, a scene named texas_level3 gives state texas and n = 3, parsed the same way
		// as in GameController.Awake.
		string[] scene = Application.loadedLevelName.Split('_');
		int n = int.Parse(scene[1].Substring("level".Length));
		int count = (int)GameConfig.EnemyEachLevel(scene[0], n);
		// Enemies stand at x = 12 + 4i, so end lies 4 past the last one. With count 5, end is 32
		// and the enemies stand at 12, 16, 20, 24 and 28.
		float end = 12 + 4 * count;

		Common();
		CameraFollow follow = Camera.main.gameObject.AddComponent<CameraFollow>();
		follow.xOffset = 3;
		follow.yLimit = -10;

		GameController game = Add<GameController>("GameController", null);
		game.missionTexts = new Text[3];
		game.missionTicks = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			game.missionTexts[i] = Label("Mission" + i, game.transform);
			// The ticks start hidden. GameController.MissionComplete activates the tick whose
			// index matches the completed mission.
			game.missionTicks[i] = Label("Mission" + i + "Done", game.transform, "DONE").gameObject;
			game.missionTicks[i].SetActive(false);
		}
		// This text is fixed here because SetMissionText ignores a null title, and KillAllEnemy
		// has no title of its own.
		game.missionTexts[0].text = "KILL ALL ENEMIES";
		game.result = Obj("Result", game.transform);
		game.resultTitle = Label("ResultTitle", game.result.transform);
		game.killsText = Label("ResultKills", game.result.transform);
		game.coinsText = Label("ResultCoins", game.result.transform);
		Tap("BackToMap", game.result.transform);
		game.result.SetActive(false);

		// PlayerController.Awake finds the child named Shadow and fires its raycasts from there. A
		// hit sends ApplyDamage to the hit collider's parent, which is why each enemy's collider
		// sits on a Shadow child of the enemy.
		PlayerController player = Add<PlayerController>("Player", null, 0, -1.5f);
		GameObject shadow = Obj("Shadow", player.transform);
		shadow.tag = "Player";
		shadow.layer = PlayerLayer;
		shadow.AddComponent<CircleCollider2D>().radius = 0.4f;
		player.enemyMask = 1 << EnemyLayer;
		player.healthBar = player.gameObject.AddComponent<HealthBar>();
		player.healthBar.head = Obj("Head", player.transform, 0, 2).transform;
		BulletFall shell = Add<BulletFall>("Shell", player.transform);
		shell.ani = shell.gameObject.AddComponent<Animator>();
		shell.Hand = player.transform;
		player.bulletFall = shell.gameObject;
		// Shell and Reload start inactive. PlayerController toggles each off and then on to
		// restart it.
		player.bulletFall.SetActive(false);
		PlayAudio reload = Add<PlayAudio>("Reload", player.transform);
		reload.Gun = player.transform;
		player.reload = reload.gameObject;
		player.reload.SetActive(false);

		Timer timer = Add<Timer>("Timer", null);
		timer.text = timer.gameObject.AddComponent<Text>();

		BagOnGame bag = Add<BagOnGame>("BagHUD", null);
		bag.buttonSwitch = Tap("WeaponButton", bag.transform).GetComponent<Image>();
		bag.bombSwitch = Tap("BombButton", bag.transform).GetComponent<Image>();
		bag.bulletText = Label("Bullets", bag.transform);
		bag.bombText = Label("Bombs", bag.transform);
		bag.borderGun = Add<Image>("GunBorder", bag.transform);
		bag.borderBomb = Add<Image>("BombBorder", bag.transform);

		// GameController and PlayerController message this object by the name Environment, so the
		// name must stay.
		GameObject environment = Obj("Environment", null);
		environment.AddComponent<KillAllEnemy>().mission = 0;
		int k = Array.IndexOf(states, scene[0]) * GameConfig.NUMBER_LEVEL_IN_WORLD + n;
		// For example, newMexico level 3 with nine levels a world gives k = 12. Slot 1 then takes
		// missions[24 % 10], FinishWithin_Clips, and slot 2 takes missions[5],
		// FinishWithin_Seconds.
		for (int slot = 1; slot < 3; slot++) Mission(environment, missions[(2 * k + slot - 1) % missions.Length], slot);

		RandomReward rewards = Add<RandomReward>("Rewards", null);
		rewards.minX = 4;
		rewards.maxX = end;
		rewards.minY = -3;
		rewards.maxY = 0;
		// Obstacles stand every 40 units short of end. With count 5, end is 32, so the level gets
		// none.
		for (float x = 40; x < end; x += 40) Add<Obstacles>("Obstacle" + x, null, x, -2);
		Add<Cactus>("Cactus", null, 5, -3).gameObject.AddComponent<BoxCollider2D>();
		barrelfore rolling = Add<barrelfore>("RollingBarrel", null, 30, -3);
		rolling.z = -30;
		rolling.gameObject.AddComponent<Rigidbody2D>();
		rolling.gameObject.AddComponent<CircleCollider2D>();

		AchievementOnGame achievement = Add<AchievementOnGame>("AchievementPanel", null);
		// This registers an event on the Show clip that calls ShowReward at time 1.
		achievement.gameObject.AddComponent<Animator>().AddEvent("Show", "ShowReward", 1);
		achievement.shareText = Label("ShareCoins", achievement.transform);
		achievement.title = Label("AchievementTitle", achievement.transform);
		achievement.rewardImage = Picture("AchievementImage", achievement.transform);
		Tap("Share", achievement.transform);
		achievement.derringer = Art("derringer");
		achievement.revolver = Art("revolver");
		achievement.repeater = Art("repeater");
		achievement.pocket = Art("pocket");
		achievement.health = Art("health");
		achievement.speed = Art("speed");
		achievement.slot = Art("slot");
		achievement.clip = Art("clip");
		achievement.coinsPack = Art("coins");
		achievement.smoke = Art("smoke");
		achievement.dynamite = Art("dynamite");
		achievement.incendiary = Art("incendiary");

		// Enemies are spaced 4 apart from x = 12, and their heights cycle through -3, -2, -1 and
		// 0.
		for (int i = 0; i < count; i++) Enemy(i, 12 + 4 * i, -3 + i % 4);
	}

	static void Mission(GameObject environment, Type kind, int slot)
	{
		// The cast requires every kind to derive from MissionController. The slot number is the
		// index GameController uses for the mission's text, tick and onMissionNComplete.
		MissionController mission = (MissionController)environment.AddComponent(kind);
		mission.mission = slot;
		// Kinds without a case here, such as BuyTheSecondGun, ChangeGunWheneverClipsIsEmpty and
		// TakeAllReward, keep their field defaults.
		switch (mission) {
		case BreakAllVibratingObjects m: m.numberBreak = 3; break;
		case FinishMoreThan_Health m: m.percent = 50; break;
		case FinishWithin_Clips m: m.numberEnemy = 3; break;
		case FinishWithin_Seconds m: m.timeLimit = 90; break;
		case Kill__BetweenSecond_And_ m: m.numberEnemy = 2; m.enemyId = 0; m.startTime = 5; m.endTime = 60; break;
		case Kill__Consecutively m: m.numberEnemy = 2; m.enemyId = 1; break;
		case Kill___3Shot m: m.enemyId = new[] { 0, 1, 2 }; break;
		}
	}

	/// <summary>The four kinds in turn; ids 0 jimmy, 1 fed, 2 luc.</summary>
	static void Enemy(int i, float x, float y)
	{
		EnemyAI enemy = (EnemyAI)Obj("Enemy" + i, null, x, y).AddComponent(enemies[i % 4]);
		Transform t = enemy.transform;
		// Here i % 4 runs 0, 1, 2, 3, so the ids run 0, 1, 2, 0. The fourth kind, EnemyThrow,
		// therefore shares id 0 with EnemyAI.
		enemy.emenyID = i % 4 % 3;
		enemy.timeAttack = 0.5f;
		enemy.speedAttack = 1.5f;
		enemy.damage = 5;
		enemy.maxHealth = 60;
		// The reward grows with kind: 10, 15, 20 and 25 coins.
		enemy.coinReward = 10 + 5 * (i % 4);
		// Only the second kind, EnemyMele, attacks from close range, at 1.5; the others attack
		// from 8.
		enemy.distanceAttack = i % 4 == 1 ? 1.5f : 8;
		enemy.mark = 1 << PlayerLayer;
		enemy.point = point;
		enemy.GetComponent<Steer2D.SteeringAgent>().MaxVelocity = 2;
		GameObject shadow = Obj("Shadow", t);
		shadow.tag = "Enemy";
		// Layer 9 is what the player's enemyMask selects, so the player's shots can hit this
		// collider.
		shadow.layer = EnemyLayer;
		shadow.AddComponent<CircleCollider2D>();
		enemy.healthBar = Add<Slider>("HealthBar", t, 0, 2);
		EnemyRange range = enemy as EnemyRange;
		if (range != null) {
			range.shot = shot;
			range.gunTransform = Obj("Gun", t, -0.5f, 0.5f).transform;
		}
		EnemyThrow thrower = enemy as EnemyThrow;
		if (thrower != null) {
			thrower.barrel = barrel;
			thrower.barrelPosition = Obj("BarrelHold", t, 0, 1.2f).transform;
			// This registers an event on the Throw clip that calls ActiveThrow at time 0.3.
			thrower.GetComponent<Animator>().AddEvent("Throw", "ActiveThrow", 0.3f);
		}
	}
}
