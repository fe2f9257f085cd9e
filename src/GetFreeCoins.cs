using UnityEngine;
using Soomla.Store;

/// <summary>
/// Free-coins panel: an AppLovin rewarded video pays 50 coins, as AdColony's does. AppLovin's events come
/// back to this object's RecieEventAppLovin, which also brings time and sound back after the video.
/// </summary>
public class GetFreeCoins : MonoBehaviour {

	/// <summary>
	/// The shop's no-ads offer.
	/// </summary>
	public GameObject noAds;

	public static GetFreeCoins instance;

	void Awake(){
		instance = this;
	}

	void Start(){
		AppLovin.SetUnityAdListener(gameObject.name);
		if(StoreInventory.GetItemBalance("cowboy_no_ads") > 0){
			BoughtNoAds();
		}
	}

	public void ShowRewardedVideo(){
		Time.timeScale = 0;
		AudioListener.volume = 0;
		AppLovin.ShowRewardedInterstitial();
	}

	public void GiveRewardAds(){
		StoreInventory.GiveItem("currency_coin", 50);
	}

	public void BoughtNoAds(){
		noAds.SetActive(false);
	}
}
