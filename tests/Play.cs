using System;
using System.IO;
using System.Linq;
using Soomla.Levelup;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the game through the example's host, with its own saved prefs.
/// An error the game logs fails the test unless the test expects it.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();
	protected bool errorsExpected;

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetOut(log);
		Host.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
		if (!errorsExpected) Assert.DoesNotContain("Error:", log.ToString());
	}

	protected static void Tap(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static void Restart()
	{
		PlayerPrefs.Save();
		Host.Start();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	/// <summary>The text is on screen.</summary>
	protected static bool Shown(string name) { return Engine.Texts().Any(t => t.name == name); }
	protected static bool Answers(string name) { return Engine.Tappable(Find(name)); }
	protected static void Coins(int amount) { StoreInventory.GiveItem("currency_coin", amount); }
	protected static int Balance(string id) { return StoreInventory.GetItemBalance(id); }

	/// <summary>A score record, as a finished level or mission leaves it.</summary>
	protected static void Record(string scoreId, double value)
	{
		Score score = new Score(scoreId);
		score.SetTempScore(value);
		score.Reset(true);
	}

	protected static void BuyGun(string id)
	{
		Tap(id + "_buy BuyOrUpgrade", "UpgradeButton Upgrade");
	}

	protected static void Level(string state, int n)
	{
		Tap(state + "_map" + n + " LoadLevel " + n, "wait 2.1");
		Assert.Equal(state + "_level" + n, Application.loadedLevelName);
	}

	protected static PlayerController Player { get { return PlayerController.instance; } }
	protected static EnemyAI Enemy(int i) { return Find("Enemy" + i).GetComponent<EnemyAI>(); }
	protected static EnemyAI[] Alive { get { return UnityEngine.Object.FindObjectsOfType<EnemyAI>().Where(e => !e.isDie).ToArray(); } }

	/// <summary>A shot's hit on the enemy: ApplyDamage with the damage as a vector.</summary>
	protected static void Hit(EnemyAI enemy, float damage)
	{
		enemy.SendMessage("ApplyDamage", new Vector3(damage, 0, 0));
		Tap("wait 0.2");
	}

	/// <summary>Every enemy shot dead; a carrier's first hit only breaks its barrel.</summary>
	protected static void KillAll()
	{
		for (int i = 0; i < 2; i++) {
			foreach (EnemyAI e in Alive) e.SendMessage("ApplyDamage", new Vector3(100, 0, 0));
			Tap("wait 0.2");
		}
	}
}
