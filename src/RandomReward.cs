/*
 * Scatters a level's reward pickups. On Start it copies the inspector bounds into static fields,
 * then splits the level's reward budget into random chunks that become coin, clip or health
 * rewards. Each reward is spawned from a Resources prefab, which then receives it through
 * SetValue.
 */
using UnityEngine;

public class RandomReward : MonoBehaviour {

    public float minX,maxX,minY,maxY;
    /// <summary>
    /// Static copies let the RewardBonus constructor, which has no RandomReward instance, read the
    /// bounds; they hold values only once Start has run.
    /// </summary>
    public static float _minX, _maxX, _minY, _maxY;
    public struct RewardBonus
    {
        public string type;
        public int value;
        public Vector2 position;
        public RewardBonus(string _type, int _value,float _dis)
        {
            type = _type;
            value = _value;
            // _dis is a fraction of the x range, and y is random within the vertical band.
            position = new Vector2(_dis*(_maxX-_minX)+_minX, Random.Range(_minY, _maxY));
        }
    }
    public static int numRewards;
	// Use this for initialization
	void Start () {
        _minX = minX;
        _maxX = maxX;
        _minY = minY;
        _maxY = maxY;
        numRewards = 0;
        RandomRewards();
	}

    // Update is called once per frame
    void Update()
    {

	}
    float CaculateClipByCoins(int coins,int size,float damage)
    {
        return (6 * coins / (size * damage));
    }
    /// <summary>
    /// Picks the type from the chunk's share of the range: below 0.5 gives coins, below 0.8 gives
    /// clips, otherwise health. The x fraction is dis plus the share already spent; with range 100,
    /// budget 70 and coins 20 it is 0.2+1-0.7=0.5.
    /// </summary>
    RewardBonus GetTypeReward(ref int coins,int range,int budget)
    {
        float dis = (float)coins/range;
        if (dis<0.5f)
        {
            // A remainder under 10 cannot fund another chunk, so it is folded into this coin
            // reward.
            if (budget - coins < 10)
            {
                return new RewardBonus("currency_coin", budget, dis + 1f - (float)budget / range);
            }
            return new RewardBonus("currency_coin", coins, dis + 1f - (float)budget / range);
        }
        else if (dis < 0.8f)
        {
            string id = BagOnGame.instance.GetRandomWeaponID();
            WeaponStruct weapon = Weapon.GetUpgradeInfo(id);
            // For example, coins 50, clip size 6 and damage 4 give 12.5 clips, which truncates to
            // 12, and coins is trimmed to 48, a multiple of 12.
            float clips=CaculateClipByCoins(coins,weapon.clipSize,weapon.damage);
            clips = Mathf.Max(1, clips);
            coins = coins - (coins % (int)clips);
            return new RewardBonus(id, (int)clips, dis+1f - (float)budget / range);
        }
        // Health costs a fixed 40 of the budget, reported back through the ref parameter.
        coins = 40;
        return new RewardBonus("Health", 20, dis);
    }
    public void RandomRewards()
    {
        int range = GameConfig.RewardEachLevel(GameController.instance.state, GameController.instance.level);
        
        int budget = range;
        int minCoins = 10;
        while (budget >= minCoins)
        {
            // Unity's int Range excludes the upper bound, so a chunk stays below the budget unless
            // the budget is exactly 10.
            int coins = Random.Range(minCoins, budget);
            int temp = coins ;
            RewardBonus rw1 =GetTypeReward(ref coins,range,budget);
            if ("Health".Equals(rw1.type))
            {
                
                // What is left of the chunk after health's 40 becomes a second reward at once.
                temp = temp - coins;
                budget = budget - coins;
                RewardBonus rw2 = GetTypeReward(ref temp, range, budget);
                SpawnReward(rw2);
                budget = budget - temp;
                SpawnReward(rw1);
            }
            else
            {
                SpawnReward(rw1);
                budget = budget - coins;
            }
        }
    }
    void SpawnReward(RewardBonus reward)
    {
        numRewards++;
        string str;
        if ("currency_coin".Equals(reward.type))
        {
            str = "Coins";
        }
        else if ("Health".Equals(reward.type))
        {
            str = "Health";
        }
        else
        {
            str = "Clips";
        }
        GameObject rb=(GameObject)Instantiate(Resources.Load("Reward_" + str), reward.position, Quaternion.identity);
        rb.SendMessage("SetValue", reward, SendMessageOptions.DontRequireReceiver);
    }
    
}
