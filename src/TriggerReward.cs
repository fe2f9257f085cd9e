using UnityEngine;

/// <summary>
/// Lies before a hidden reward: when the player reaches it, the reward shows again and this goes away.
/// </summary>
public class TriggerReward : MonoBehaviour {

	private GameObject reward;

	public void SetReward(GameObject reward){
		this.reward = reward;
	}

	void OnTriggerEnter2D(Collider2D other){
		if("Player".Equals(other.tag)){
			if(reward != null){
				reward.SetActive(true);
			}
			Destroy(gameObject);
		}
	}
}
