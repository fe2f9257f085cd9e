/*
 * Counts completed missions when the game ends and uses that count to set a one-time bonus flag in
 * PlayerPrefs. OnGameOver adds up the first three missions of every level in the world named by
 * state. It then adds the same count for the newMexico and colorado worlds when their gates are
 * open, and passes the total to BonusMission.
 */
using UnityEngine;
using Soomla.Levelup;

public class BonusScript : MonoBehaviour {
		/// <summary>
		/// Set in Awake, so it points at whichever instance woke last.
		/// </summary>
		public static BonusScript instance;
		
		/// <summary>
		/// World prefix passed to GameConfig.GetLevelID; for example "texas" gives the ids
		/// "texas_level0" to "texas_level8".
		/// </summary>
		public string state;
		void Awake()
		{
				instance = this;
		}
		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnGameOver()
		{
    			int missionComplete = 0;
				
				for(int j=0;j<GameConfig.NUMBER_LEVEL_IN_WORLD;j++)
				{
						Mission[] missions = SoomlaLevelUp.GetLevel(GameConfig.GetLevelID(state,j)).Missions.ToArray();
						
						// Only indices 0 to 2 are read, so every level must have at least three
						// missions or the array index throws.
						for(int k = 0;k<3;k++)
						{
								if(missions[k].IsCompleted())
								{
										missionComplete++;
								}
						}
				}
				
				// The worlds are "newMexico_world" and "colorado_world"; their levels are ids such
				// as "newMexico_level0".
				if(SoomlaLevelUp.GetWorld("newMexico_world").Gate.IsOpen())
				{
						for(int j=0;j<GameConfig.NUMBER_LEVEL_IN_WORLD;j++)
						{
								Mission[] missions = SoomlaLevelUp.GetLevel(GameConfig.GetLevelID("newMexico",j)).Missions.ToArray();
								
								for(int k = 0;k<3;k++)
								{
										if(missions[k].IsCompleted())
										{
												missionComplete++;
										}
								}
						}
				}
				if(SoomlaLevelUp.GetWorld("colorado_world").Gate.IsOpen())
				{
						for(int j=0;j<GameConfig.NUMBER_LEVEL_IN_WORLD;j++)
						{
								Mission[] missions = SoomlaLevelUp.GetLevel(GameConfig.GetLevelID("colorado",j)).Missions.ToArray();
								
								for(int k = 0;k<3;k++)
								{
										if(missions[k].IsCompleted())
										{
												missionComplete++;
										}
								}
						}
				}

				BonusMission(missionComplete);

		}

		/// <summary>
		/// Fewer than 5 missions gives nothing; 5 to 9 set the flag to 1 once.
		/// </summary>
		public void BonusMission(int missionCompleted)
		{
				// A count of 10 or more passes this check but fails the next one, so it leaves the
				// flag as it was.
				if(missionCompleted<5)
						return;
				// The default of 0 stands for a flag that has never been set, so the key is
				// written at most once.
				if(missionCompleted<10 && PlayerPrefs.GetInt("bonus_5_mission_completed", 0)==0)
				{
						PlayerPrefs.SetInt("bonus_5_mission_completed",1);
				}
				

		}
}
