/*
 * Shows AdColony video and rewarded-video (V4VC) ads and pays 50 coins for a rewarded view. Start
 * sets the app and zone ids, configures AdColony with both zones and subscribes to its
 * availability and reward events. The two button images stay hidden until AdColony reports their
 * zone as available.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;

public class AdColonyManager : MonoBehaviour
{
	public Image video;
	public Image result;

	public string appVersion = "version:1.0,store:google";
	private string appId = "";
	private string zoneString = "";
	private string zoneResult = "";
	
	void Start ()
	{
		// Must run before Configure, which reads appId and both zone ids.
		ConfigureZoneString ();
		video.enabled = false;
		result.enabled = false;
		AdColony.Configure (appVersion, appId, new string[]{ zoneString, zoneResult });
		AdColony.OnAdAvailabilityChange += OnAdAvailabilityChange;
		AdColony.OnV4VCResult += onV4VCResult;
	}

	void Update ()
	{

	}
	
	public void ShowAdColonyVideo ()
	{
		if (AdColony.IsVideoAvailable (zoneString)) {
			Debug.Log (gameObject.name + " triggered playing a video ad.");
			AdColony.ShowVideoAd (zoneString);
		} else {
			Debug.Log (gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
		}
	}

	public void ShowAdColonyResult ()
	{
		if (AdColony.IsV4VCAvailable (zoneResult)) {
			Debug.Log (gameObject.name + " triggered playing a video ad.");
			AdColony.ShowV4VC (false, zoneResult);
		} 
		else{
			Debug.Log (gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
		}
	}
	
	public void ConfigureZoneString ()
	{
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneString = "YOUR_ADCOLONY_VIDEO_ZONE_ID";
		zoneResult = "YOUR_ADCOLONY_V4VC_ZONE_ID";
	}
	
	/// <summary>
	/// This handler only ever enables an image; false availability, or an unknown zone, is just
	/// logged.
	/// </summary>
	public void OnAdAvailabilityChange (bool availability, string zoneId) {
		if (availability && zoneId == zoneString) {
			video.enabled = true;
		} else {
			if(availability && zoneId == zoneResult)
			{
				result.enabled = true;
			}
			else {
				Debug.Log("zone ID = " + zoneId);
			}
		}
	}
	
	public void onV4VCResult ( bool success, string currencyName, int currencyAwarded ){
		// Pays a fixed 50 coins through the Soomla store, whatever amount AdColony reports, then
		// shows a thank-you popup.
		StoreInventory.GiveItem("currency_coin", 50);
		Popup.instance.ShowPopup("thanks for watching the video. you earnd 50 coins", "", "CLOSE");
	}
}
