using UnityEngine;
using Soomla.Levelup;

public class BonusScript : MonoBehaviour {
		public static BonusScript instance;
		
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
		
		/// <summary>
		/// Counts completed missions across the three worlds. Every level must have at least three
		/// missions, or the index fails.
		/// </summary>
		void OnGameOver()
		{
    			int missionComplete = 0;
				
				for(int j=0;j<GameConfig.NUMBER_LEVEL_IN_WORLD;j++)
				{
						Mission[] missions = ((World)SoomlaLevelUp.GetLevel(GameConfig.GetLevelID(state,j))).Missions.ToArray();
						
						for(int k = 0;k<3;k++)
						{
								if(missions[k].IsCompleted())
								{
										missionComplete++;
								}
						}
				}
				
				// These two lookups pass "newMexico_world" and "colorado_world" as the state,
				// giving ids such as "newMexico_world_level0".
				if(SoomlaLevelUp.GetWorld("newMexico_world").Gate.IsOpen())
				{
						for(int j=0;j<GameConfig.NUMBER_LEVEL_IN_WORLD;j++)
						{
								Mission[] missions = ((World)SoomlaLevelUp.GetLevel(GameConfig.GetLevelID("newMexico_world",j))).Missions.ToArray();
								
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
								Mission[] missions = ((World)SoomlaLevelUp.GetLevel(GameConfig.GetLevelID("colorado_world",j))).Missions.ToArray();
								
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
		/// Fewer than 5 missions gives nothing. The flag is set to 1 only when it is already above
		/// 0, so this call never changes its value.
		/// </summary>
		public void BonusMission(int missionCompleted)
		{
				if(missionCompleted<5)
						return;
				if(missionCompleted<10 && PlayerPrefs.GetInt("bonus_5_mission_completed", 0)>0)
				{
						PlayerPrefs.SetInt("bonus_5_mission_completed",1);
				}
				

		}
}
