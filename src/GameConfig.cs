/*
 * Static tables and id builders for levels and worlds. Each world, called a state, has nine
 * levels. Enemy values come from fixed per-level tables, while rewards and bonuses scale a
 * per-level base by the state ratio and truncate to int. The id helpers build the level, gate,
 * score and mission keys; BonusScript uses GetLevelID.
 */
using UnityEngine;

public static class GameConfig{
		public const int NUMBER_LEVEL_IN_WORLD = 9;

		public const float WEAPON_DAMAGE_BASIC = 10f;

		/// <summary>
		/// Returns a table value plus 5; for example texas level 8 gives 26 + 5 = 31. Any state
		/// other than texas or newMexico uses the last table, a level outside 0 to 8 gets the level
		/// 0 value, and a null state throws.
		/// </summary>
		public static double EnemyEachLevel(string state,int lv)
		{
				if(state.Equals("texas"))
				{
						switch (lv)
						{
						case 0:
								return  5+5;
						case 1:
								return 10+5;
						case 2:
								return 15+5;

						case 3:
								return 9+5;
						case 4:
								return 13+5;
						case 5:
								return 18+5;

						case 6:
								return 13+5;
						case 7:
								return 19+5;
						case 8:
								return 26+5;
								
						default:
								return 5+5;
						}
				}
				else if(state.Equals("newMexico"))
				{
						switch (lv)
						{
						case 0:
								return  15+5;
						case 1:
								return 23+5;
						case 2:
								return 32+5;
								
						case 3:
								return 19+5;
						case 4:
								return 25+5;
						case 5:
								return 32+5;
								
						case 6:
								return 25+5;
						case 7:
								return 34+5;
						case 8:
								return 44+5;
								
						default:
								return 15+5;
						}
				}
				switch (lv)
				{
				case 0:
						return  19+5;
				case 1:
						return 31+5;
				case 2:
						return 44+5;
						
				case 3:
						return 26+5;
				case 4:
						return 35+5;
				case 5:
						return 45+5;
						
				case 6:
						return 35+5;
				case 7:
						return 47+5;
				case 8:
						return 61+5;
						
				default:
						return 19+5;
				}
		}
		//lv = 0,1,2,3,4,5,6,7,8
		//cứ 4 nhiệm vụ thưởng vào cuối 60, 80, 100 (* tham số y)
		public static int RewardEachLevel(string state, int lv)
		{
				// For example newMexico level 5 gives (int)(80 × 1.5) = 120; negative levels fall
				// in the first tier.
				float stateRatio = GetStateRatio(state);
				if(lv<4)
						return (int)(60*stateRatio);
				else if(lv<7)
						return (int)(80*stateRatio);
				else 
						return (int)(100*stateRatio);
		}
		
		/// <summary>
		/// The base rises from 100 to 600 with the level and is scaled the same way; for example
		/// colorado level 7 gives 500 × 2.0 = 1000.
		/// </summary>
		public static int BonusEachLevel(string state, int lv)
		{
				float stateRatio = GetStateRatio(state);
				switch (lv)
				{
				case 0:
						return (int)(100*stateRatio);
						
				case 1:
						return (int)(150*stateRatio);
						
				case 2:
						return (int)(200*stateRatio);
						
				case 3:
						return (int)(250*stateRatio);
						
				case 4:
						return (int)(300*stateRatio);
						
				case 5:
						return (int)(350*stateRatio);
						
				case 6:
						return (int)(400*stateRatio);
						
				case 7:
						return (int)(500*stateRatio);

				case 8:
						return (int)(600*stateRatio);
						
				default:
						return (int)(100*stateRatio);
				}
		}
		
		/// <summary>
		/// An unknown or null state gets the same 1.0 ratio as texas.
		/// </summary>
		public static float GetStateRatio(string state)
		{
				switch (state) {
				case "texas":
						return 1.0f;

				case "newMexico":
						return 1.5f;

				case "colorado":
						return 2.0f;

				default:
						return 1.0f;
				}
		}
		/**
     * state_lx_missionx
     */
		public static string GetLevelID(string state, int level)
		{
				// For example ("newMexico", 0) gives "newMexico_level0", the form BonusScript
				// looks up.
				return state + "_level" + level;
		}

		public static string GetGateID(string state, int level)
		{
				return state + "_level" + level + "_gate";
		}

		public static string GetScoreID(string state, int level)
		{
				return state + "_level" + level + "_score";
		}
		
		public static string GetMissionID(string state, int level, int mission)
		{
				return state + "_level" + level + "_mission" + mission;
		}
		
		public static string GetMissionScoreID(string state, int level, int mission)
		{
				// For example ("texas", 2, 1) gives "texas_level2_mission1_score"; every helper
				// here shares the "state_levelN" prefix.
				return state + "_level" + level + "_mission" + mission + "_score";
		}
}
