/*
 * Plays the first Texas level through the Play helpers and checks walking, shooting, reloading,
 * enemy attacks, barrel carriers, kills, bombs, rewards, health and the win and lose screens. Each
 * test first readies the store with coin, purchase or upgrade taps and then loads the level with
 * Level. It then mixes Tap lines, direct ApplyDamage messages and Engine.Frame calls with asserts
 * on texts, balances and positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static void Place(EnemyAI enemy, float x)
	{
		// Only x is chosen; taking the player's y puts the enemy on the player's row.
		enemy.transform.position = new Vector3(x, Player.transform.position.y, 0);
	}

	/// <summary>
	/// This is the value of the enemy's health bar, which is 1 while the enemy is unhurt, so damage
	/// reads as a fraction of full health.
	/// </summary>
	static float Health(EnemyAI enemy) { return enemy.healthBar.value; }

	[Fact]
	public void ALevelHoldsThePlayerItsMissionsRewardsAndEnemies()
	{
		BuyGun("gun0");
		Level("texas", 0);
		Assert.Equal("texas", GameController.instance.state);
		Assert.Equal(0, GameController.instance.level);
		Assert.Equal(10, Alive.Length);
		Assert.Equal(4, Alive.Select(e => e.GetType()).Distinct().Count());
		Assert.Equal("Player", Player.transform.Find("Shadow").gameObject.tag);
		Assert.Equal("BREAK ALL VIBRATING OBJECTS ON THIS LEVEL", Text("Mission1"));
		Assert.Equal("BUY THE SECOND GUN", Text("Mission2"));
		Assert.True(RandomReward.numRewards > 0);
		// Bullets shows the loaded clip and then the spare clips, so buying gun0 gives a clip of
		// six and five spares.
		Assert.Equal("6 - 5", Text("Bullets"));
		Tap("wait 1");
		Assert.Equal("0:01", Text("Timer"));
	}

	[Fact]
	public void ThePlayerWalksAtTheUpgradedSpeedAndShotsHitTheFirstEnemyOnTheLine()
	{
		Coins(2000 + 3000);
		Tap("SpeedUpgrade UpGrade", "PopupRight OK");
		BuyGun("gun0");
		BuyGun("gun1");
		Level("texas", 0);
		Tap("Player Move 1,0", "wait 1", "Player Move 0,0");
		Assert.InRange(Player.transform.position.x, 3.3f, 3.5f);

		// Enemy 4 stands behind Enemy 0 on the same row. Two shots leave Enemy 0 at 40/60 and
		// Enemy 4 at 1, so the first enemy on the line takes the shots.
		Place(Enemy(0), Player.transform.position.x + 2);
		Place(Enemy(4), Player.transform.position.x + 4);
		Tap("Player Fire", "Player Fire");
		Assert.Equal("5 - 5", Text("Bullets"));
		Assert.Equal(40f / 60, Health(Enemy(0)), 3);
		Assert.Equal(1, Health(Enemy(4)));

		Tap("wait 0.5", "WeaponButton SwitchWeapon", "Player Fire");
		Assert.Equal("0 - 6", Text("Bullets"));
		Tap("wait 1.8", "Player Fire");
		Assert.Equal(10f / 60, Health(Enemy(0)), 3);
		// After the player moves left and stops, the next shot leaves Enemy 0 at 10/60, so it does
		// not reach the enemy on the right.
		Tap("Player Move -1,0", "Player Move 0,0", "wait 0.6", "Player Fire");
		Assert.Equal(10f / 60, Health(Enemy(0)), 3);
	}

	[Fact]
	public void AnEmptiedClipReloadsFromTheNextAndWithoutAmmoNothingFires()
	{
		BuyGun("gun0");
		// Taking four of gun0's five clips leaves one spare (5 - 4 = 1). Emptying the clip shows
		// Reload, the spare refills it to six, and once both are gone firing changes nothing.
		Soomla.Store.StoreInventory.TakeItem("gun0_clip", 4);
		Level("texas", 0);
		Assert.Equal("6 - 1", Text("Bullets"));
		for (int i = 0; i < 6; i++) Tap("Player Fire", "wait 0.5");
		Assert.Equal("0 - 1", Text("Bullets"));
		Assert.NotNull(Find("Reload"));
		Tap("wait 1.5");
		Assert.Equal("6 - 0", Text("Bullets"));
		for (int i = 0; i < 6; i++) Tap("Player Fire", "wait 0.5");
		Assert.Equal("0 - 0", Text("Bullets"));
		Tap("wait 2", "Player Fire");
		Assert.Equal("0 - 0", Text("Bullets"));
	}

	[Fact]
	public void EnemiesComeToThePlayersRowAndShootAndAThrownBarrelHurts()
	{
		Level("texas", 0);
		EnemyRange range = (EnemyRange)Enemy(2);
		bool shotShown = false, barrelHit = false;
		float health = Player.PercentHealth();
		// Frames run one at a time so that each frame can be checked for the ranged enemy's muzzle
		// flash and for a health drop of exactly 15, which the test counts as the barrel's hit.
		for (int i = 0; i < 30 * 10; i++) {
			Engine.Frame();
			shotShown |= range.bullet.fire2.enabled;
			barrelHit |= health - Player.PercentHealth() == 15;
			health = Player.PercentHealth();
		}
		Assert.True(Enemy(0).transform.position.x < 9);
		Assert.True(Enemy(8).transform.position.x < 30);
		Assert.InRange(Enemy(0).transform.position.y - Player.transform.position.y, -0.4f, 0.4f);
		Assert.True(health < 100);
		Assert.True(shotShown);
		Assert.True(barrelHit);
	}

	[Fact]
	public void ACarriersFirstHitBreaksItsBarrelInstead()
	{
		Level("texas", 0);
		// The first hit of 20 on Enemy 7 leaves its bar at 1 and removes the barrel that lay
		// beyond x 30. The second hit then takes 20 of 60.
		Hit(Enemy(7), 20);
		Assert.Equal(1, Health(Enemy(7)));
		Tap("wait 1");
		Assert.DoesNotContain(Object.FindObjectsOfType<BarrelController>(), b => b.transform.position.x > 30);
		Hit(Enemy(7), 20);
		Assert.Equal(40f / 60, Health(Enemy(7)), 3);
	}

	[Fact]
	public void AKillPaysTheEnemysCoinsShowsItsPointsAndAllKillsWin()
	{
		Level("texas", 0);
		Hit(Enemy(2), 100);
		Assert.True(Enemy(2).isDie);
		Assert.Equal(20, Balance("currency_coin"));
		Assert.NotNull(Find("Point(Clone)"));
		Assert.False(GameController.instance.isGameOver);
		KillAll();
		Assert.Equal("YOU WIN", Text("ResultTitle"));
		Assert.Equal("KILLS: 10", Text("ResultKills"));
	}

	[Fact]
	public void BombsAreThrownAheadBlastByDistanceBurnAndGiveBackTheGun()
	{
		Coins(5000 + 150 * 2 + 120);
		BuyGun("gun0");
		Tap("bomb_dynamite_buy Bought", "bomb_dynamite_buy Bought", "bomb_incendiary_buy Bought");
		Tap("Slot2 Select 2", "PopupRight OK", "wait 0.1");
		Tap("Slot1 Select 1", "bomb_dynamite_select SlectBomb", "Slot2 Select 2", "bomb_incendiary_select SlectBomb");
		Level("texas", 0);

		// The dynamite must hurt the enemy at x 6 more than the one at x 8, and it must hurt both.
		Place(Enemy(0), 6);
		Place(Enemy(4), 8);
		Tap("BombButton SwitchBomb");
		Assert.Equal("2", Text("Bombs"));
		Tap("Player Fire", "wait 1.5");
		Assert.Equal("1", Text("Bombs"));
		Assert.True(Health(Enemy(0)) < Health(Enemy(4)));
		Assert.True(Health(Enemy(4)) < 1);

		// Once the dynamite runs out, bomber turns false. Switching then picks the incendiary,
		// whose fire keeps lowering Enemy 8's health over the next two seconds.
		Tap("Player Fire", "wait 1.5");
		Assert.False(Player.bomber);
		Tap("BombButton SwitchBomb");
		Assert.Equal("1", Text("Bombs"));
		Place(Enemy(8), 6);
		Tap("Player Fire", "wait 1.5");
		Assert.NotNull(Object.FindObjectOfType<FireController>());
		float burnt = Health(Enemy(8));
		Tap("wait 2");
		Assert.True(Health(Enemy(8)) < burnt);
		Assert.False(Player.bomber);

		KillAll();
		Assert.Equal(0, Balance("bomb_dynamite"));
		Assert.Equal(0, Balance("bomb_incendiary"));
	}

	[Fact]
	public void RewardsHideUntilThePlayerReachesThemThenPay()
	{
		BuyGun("gun0");
		Level("texas", 0);
		// Damage of 50 leaves room for a health reward to add its full 20 points.
		Player.ApplyDamage(50);
		Tap("wait 1");
		Assert.Empty(Object.FindObjectsOfType<RewardController>());
		int picked = 0;
		// Moves the player 0.8 along the row each frame up to x 60. Each reward is visited as soon
		// as it appears, its effect is checked by the prefix of its name, and it is counted.
		for (float x = 0; x < 60; x += 0.8f) {
			Player.transform.position = new Vector3(x, -1.5f, 0);
			Engine.Frame();
			foreach (RewardController reward in Object.FindObjectsOfType<RewardController>()) {
				int coins = Balance("currency_coin"), total = GameController.instance.totalCoins;
				string bullets = Text("Bullets");
				float health = Player.PercentHealth();
				Player.transform.position = reward.transform.position;
				Tap("wait 0.1");
				picked++;
				if (reward.name.StartsWith("Reward_Coins")) Assert.Equal(Balance("currency_coin") - coins, GameController.instance.totalCoins - total);
				if (reward.name.StartsWith("Reward_Clips")) Assert.NotEqual(bullets, Text("Bullets"));
				if (reward.name.StartsWith("Reward_Health")) Assert.Equal(health + 20, Player.PercentHealth());
			}
		}
		Assert.Equal(RandomReward.numRewards, picked);
		Assert.True(GameController.instance.totalCoins > 0);
	}

	[Fact]
	public void TheCactusHurtsHealthHasAMaxAndDeathLosesTheLevel()
	{
		Coins(1000);
		Tap("HealthUpgrade UpGrade", "PopupRight OK");
		Level("texas", 0);
		Player.transform.position = Find("Cactus").transform.position;
		Tap("wait 0.1");
		// With the health upgrade, the cactus leaves 110 of 120 points, about 91.667 percent.
		// Healing 50 then stops at 100.
		Assert.Equal(110f / 120 * 100, Player.PercentHealth(), 3);
		Player.Healthy(50);
		Assert.Equal(100, Player.PercentHealth());

		Player.ApplyDamage(200);
		Assert.True(Player.isDie);
		Assert.Equal("YOU LOSE", Text("ResultTitle"));
		Vector3 enemy = Enemy(0).transform.position;
		string timer = Text("Timer");
		// After death, two seconds of waiting move no enemy and do not advance the timer.
		Tap("wait 2");
		Assert.Equal(enemy, Enemy(0).transform.position);
		Assert.Equal(timer, Text("Timer"));
	}

	[Fact]
	public void WinningOnceSettlesAmmoSavesTheRecordAndOpensTheNextLevel()
	{
		BuyGun("gun0");
		Level("texas", 0);
		Tap("Player Fire");
		KillAll();
		Assert.Equal("YOU WIN", Text("ResultTitle"));
		// One shot from the clip of six leaves 5 bullets and 5 clips in the store, and the death
		// that follows changes neither.
		Assert.Equal(5, Balance("gun0_bullet"));
		Assert.Equal(5, Balance("gun0_clip"));
		Player.ApplyDamage(200);
		Assert.Equal(5, Balance("gun0_clip"));
		Assert.Equal("YOU WIN", Text("ResultTitle"));

		Tap("BackToMap BackToMap", "wait 0.1");
		Assert.Equal("map", Application.loadedLevelName);
		Assert.True(Answers("texas_map1"));
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndTheBarrelGetsItsPush()
	{
		Level("texas", 0);
		float barrel = Find("RollingBarrel").transform.position.x;
		Tap("Player Move 1,0", "wait 2");
		Assert.True(Camera.main.transform.position.x > 2);
		Assert.True(Find("RollingBarrel").transform.position.x < barrel);
	}
}
