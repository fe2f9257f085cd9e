// Working replacement of Soomla LevelUp (Soomla.Levelup), written from the calls the game makes: worlds and
// levels with their gates, scores and missions. A score keeps a saved record by its id; a record gate
// opens and a record mission completes (giving its rewards once) when that record reaches the desired
// value. State lives in PlayerPrefs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Levelup
{
	public class Gate
	{
		public string ID;
		public Gate(string id) { ID = id; }
		public virtual bool IsOpen() { return PlayerPrefs.GetInt("soomla.gate." + ID) == 1; }
		public void ForceOpen(bool open) { PlayerPrefs.SetInt("soomla.gate." + ID, open ? 1 : 0); }
	}

	public class RecordGate : Gate
	{
		public string AssociatedScoreId;
		public double DesiredRecord;
		public RecordGate(string id, string associatedScoreId, double desiredRecord) : base(id)
		{
			AssociatedScoreId = associatedScoreId;
			DesiredRecord = desiredRecord;
		}
		public override bool IsOpen() { return base.IsOpen() || new Score(AssociatedScoreId).Record >= DesiredRecord; }
	}

	public class Score
	{
		public string ID;
		double temp;
		public Score(string id) { ID = id; }
		public double Record { get { return PlayerPrefs.GetFloat("soomla.record." + ID); } }
		public void SetTempScore(double score) { temp = score; }
		/// <summary>With save, a temp score above the record becomes the record.</summary>
		public void Reset(bool save)
		{
			// A temp score counts only when it is higher than the record; unlike Soomla's Score,
			// this one has no setting for scores where lower is better.
			if (save && temp > Record) {
				PlayerPrefs.SetFloat("soomla.record." + ID, (float)temp);
				SoomlaLevelUp.RecordChanged(ID);
			}
			temp = 0;
		}
	}

	public class Mission
	{
		public string ID, Name;
		public List<Reward> Rewards;
		public Mission(string id, string name, List<Reward> rewards) { ID = id; Name = name; Rewards = rewards; }
		public bool IsCompleted() { return PlayerPrefs.GetInt("soomla.mission." + ID) == 1; }
		internal void Complete()
		{
			if (IsCompleted()) return;
			PlayerPrefs.SetInt("soomla.mission." + ID, 1);
			foreach (Reward r in Rewards)
				if (r.CanGive()) r.Give();
		}
	}

	public class RecordMission : Mission
	{
		public string AssociatedScoreId;
		public double DesiredRecord;
		public RecordMission(string id, string name, List<Reward> rewards, string associatedScoreId, double desiredRecord) : base(id, name, rewards)
		{
			AssociatedScoreId = associatedScoreId;
			DesiredRecord = desiredRecord;
		}
	}

	public class World
	{
		public string ID;
		public Gate Gate;
		public Dictionary<string, World> InnerWorldsMap;
		public Dictionary<string, Score> Scores;
		public List<Mission> Missions;

		public World(string id) : this(id, null, null, null, null) { }
		public World(string id, Gate singleGate, Dictionary<string, World> innerWorlds, Dictionary<string, Score> scores, List<Mission> missions)
		{
			ID = id;
			Gate = singleGate;
			InnerWorldsMap = innerWorlds ?? new Dictionary<string, World>();
			Scores = scores ?? new Dictionary<string, Score>();
			Missions = missions ?? new List<Mission>();
		}
		public void AddInnerWorld(World world) { InnerWorldsMap[world.ID] = world; }
		public World GetInnerWorldAt(int index) { return InnerWorldsMap.Values.ElementAt(index); }
		public void AddScore(Score score) { Scores[score.ID] = score; }
		public bool CanStart() { return Gate == null || Gate.IsOpen(); }
		internal IEnumerable<World> All() { return new[] { this }.Concat(InnerWorldsMap.Values.SelectMany(w => w.All())); }
	}

	public class Level : World
	{
		public Level(string id, Gate gate, Dictionary<string, Score> scores, List<Mission> missions) : base(id, gate, null, scores, missions) { }
	}

	public static class SoomlaLevelUp
	{
		static World root = new World("none");

		public static void Initialize(World mainWorld) { root = mainWorld; }
		public static World GetWorld(string id) { return root.All().FirstOrDefault(w => w.ID == id); }
		public static Level GetLevel(string id) { return GetWorld(id) as Level; }
		public static Gate GetGate(string id) { return root.All().Select(w => w.Gate).FirstOrDefault(g => g != null && g.ID == id); }

		internal static void RecordChanged(string scoreId)
		{
			foreach (RecordMission m in root.All().SelectMany(w => w.Missions).OfType<RecordMission>())
				if (m.AssociatedScoreId == scoreId && new Score(scoreId).Record >= m.DesiredRecord)
					m.Complete();
		}

		internal static void Reset() { root = new World("none"); }
	}
}
