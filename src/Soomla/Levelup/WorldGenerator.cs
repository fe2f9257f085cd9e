/*
 * Builds the Soomla LevelUp world tree: a main world holding one world per state, in order. Each
 * state world holds levels numbered from 0, and each level carries a score, three record missions
 * that pay coins, and a gate. A state's first level shares the state world's gate, which opens
 * from the previous state's level 8 score; later levels open from the previous level's score in
 * the same state.
 */
using System.Collections.Generic;
using Soomla.Levelup;
using Soomla;

/// <summary>
///  Custome world
/// </summary>
namespace Soomla.Levelup {
	public class WorldGenerator {
		/// <summary>
		/// Generates the custom world.
		/// </summary>
		/// <returns>The custom world.</returns>
		public static World GenerateCustomWorld(int levels=GameConfig.NUMBER_LEVEL_IN_WORLD) {
			//Create a new world 
			World mainW = new World("main_world");
			//foreach all state
			mainW.AddInnerWorld(CreateStateWorld(mainW, "texas",levels));
			mainW.AddInnerWorld(CreateStateWorld(mainW, "newMexico",levels));
			mainW.AddInnerWorld(CreateStateWorld(mainW, "colorado",levels));
			return mainW;
		}
		/// <summary>
		/// Create state 
		/// </summary>
		/// <returns>The state world.</returns>
		/// <param name="mainWorld">Main world.</param>
		/// <param name="state">State.</param>
		static World CreateStateWorld(World mainWorld, string state,int levels){
			// The number of states already added locates the previous state, so the order of
			// AddInnerWorld calls in GenerateCustomWorld sets the unlock chain, and the first
			// state gets no gate.
			int i = mainWorld.InnerWorldsMap.Count;
			Gate lastWorldGate = null;
			if (i > 0) {
				string lastState=mainWorld.GetInnerWorldAt(i-1).ID.Replace("_world",string.Empty);
				lastWorldGate = new RecordGate (state+"_world_gate", 
				              lastState+"_level8_score",GameConfig.EnemyEachLevel(lastState,8));
			}
			Score st = new Score (state+"_score");
			World state_ = new World (state + "_world", lastWorldGate,null,null,null);
			state_.AddScore (st);
			for (int j = 0; j < levels; j++) {
				// Integer math: with a bonus of 100, missions 0 and 1 pay 100·3/10 = 30 coins and
				// mission 2 pays 30·4/3 = 40.
				int coin = GameConfig.BonusEachLevel(state,j)*3/10;
				Reward mission0_reward_ = new VirtualItemReward(state + "_level" + j + "_mission0_reward","Gate Reward","currency_coin", coin );
				Score mission0_score_ = new Score (state + "_level" + j + "_mission0_score");
				Reward mission1_reward_ = new VirtualItemReward(state + "_level" + j + "_mission1_reward","Mission1 Reward","currency_coin", coin );
				Score mission1_score_ = new Score (state + "_level" + j + "_mission1_score");
				coin=coin*4/3;
				Reward mission2_reward_ = new VirtualItemReward(state + "_level" + j + "_mission2_reward","Mission2 Reward","currency_coin", coin);
				Score mission2_score_ = new Score (state + "_level" + j + "_mission2_score");


				Score ls = new Score(state + "_level" + j+"_score");
				//mission j
				Mission m0 = new RecordMission (state+"_level" + j + "_mission0", "Mission 0", new List<Reward> (){mission0_reward_},
					mission0_score_.ID,100);

				Mission m1 = new RecordMission (state+"_level" + j + "_mission1", "Mission 1", new List<Reward> (){mission1_reward_},
					mission1_score_.ID,100);

				Mission m2 = new RecordMission (state+"_level" + j + "_mission2", "Mission 2", new List<Reward> (){mission2_reward_},
					mission2_score_.ID,100);


				Gate gate;
				//If j = 0 -> last gate of previous state 
				if (j == 0) {
					gate = lastWorldGate;
				} else {
					//open gate world if completed previous mission
					gate = new RecordGate (state + "_level" + j + "_gate", state + "_level" + (j - 1) + "_score",GameConfig.EnemyEachLevel(state,j-1));
				}

				//state_level0
				Level level_ = new Level (state + "_level" + j, gate, 
					new Dictionary<string,Score>(){{ls.ID,ls}},new List<Mission>(){m0,m1,m2});

				state_.AddInnerWorld (level_);
			}
			return state_;
		}
	}
}
