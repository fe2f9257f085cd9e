// Plain stand-ins for outside services that can't be had here: the Soomla Profile sign-in and social
// service (Soomla.Profile) and the AdColony and AppLovin ad networks. They answer on a later frame, as
// the real services do, counting frames so that an answer comes while the game is paused. Nothing is
// signed in, posted or shown for real.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK, GOOGLE, TWITTER }
	public enum SocialActionType { UPDATE_STATUS, UPDATE_STORY, UPLOAD_IMAGE }

	public class UserProfile
	{
		public Provider Provider;
	}

	public static class ProfileEvents
	{
		public static Action<Provider, string> OnLoginStarted, OnLoginCancelled;
		public static Action<UserProfile, string> OnLoginFinished;
		public static Action<Provider, string, string> OnLoginFailed;
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished, OnSocialActionCancelled;
		public static Action<Provider, SocialActionType, string, string> OnSocialActionFailed;
	}

	public static class SoomlaProfile
	{
		static readonly HashSet<Provider> loggedIn = new HashSet<Provider>();

		public static void Initialize() { }
		public static bool IsLoggedIn(Provider provider) { return loggedIn.Contains(provider); }

		public static void Login(Provider provider, string payload = "")
		{
			Engine.Later(() => Engine.Raise(ProfileEvents.OnLoginStarted, provider, payload));
			Engine.Later(() => {
				loggedIn.Add(provider);
				Engine.Raise(ProfileEvents.OnLoginFinished, new UserProfile { Provider = provider }, payload);
			}, 2);
		}

		/// <summary>Posts, gives the reward handed in if it can still be given, then reports the post done.</summary>
		public static void UpdateStory(Provider provider, string message, string name, string caption, string description,
			string link, string pictureUrl, string payload = "", Reward reward = null)
		{
			Engine.Later(() => {
				if (reward != null && reward.CanGive()) reward.Give();
				Engine.Raise(ProfileEvents.OnSocialActionFinished, provider, SocialActionType.UPDATE_STORY, payload);
			});
		}

		internal static void Reset()
		{
			loggedIn.Clear();
			foreach (FieldInfo f in typeof(ProfileEvents).GetFields()) f.SetValue(null, null);
		}
	}
}

public static class AdColony
{
	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool, string, int> OnV4VCResult;
	static readonly HashSet<string> zones = new HashSet<string>();

	/// <summary>The zones become available on a later frame.</summary>
	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		Engine.Later(() => {
			foreach (string zone in zoneIds)
				if (zones.Add(zone)) Engine.Raise(OnAdAvailabilityChange, true, zone);
		});
	}
	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool ShowVideoAd(string zoneId) { return zones.Contains(zoneId); }
	/// <summary>The rewarded video is watched to the end and its reward reported.</summary>
	public static bool ShowV4VC(bool popup, string zoneId)
	{
		if (zones.Contains(zoneId)) Engine.Later(() => Engine.Raise(OnV4VCResult, true, "coins", 50));
		return zones.Contains(zoneId);
	}

	internal static void Reset()
	{
		zones.Clear();
		OnAdAvailabilityChange = null;
		OnV4VCResult = null;
	}
}

/// <summary>Events reach the listener object as SendMessage("onAppLovinEventReceived", text).</summary>
public static class AppLovin
{
	static string listener;

	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }
	public static void PreloadInterstitial() { Tell("LOADEDINTER", 1); }
	public static void LoadRewardedInterstitial() { Tell("LOADEDREWARDED", 1); }
	/// <summary>The video is watched to the end: the reward is approved, then the video hidden.</summary>
	public static void ShowRewardedInterstitial()
	{
		Tell("REWARDAPPROVEDINFO", 1);
		Tell("HIDDENREWARDED", 2);
	}

	static void Tell(string ev, int frames)
	{
		Engine.Later(() => {
			GameObject go = listener == null ? null : GameObject.Find(listener);
			if (go != null) go.SendMessage("onAppLovinEventReceived", ev, SendMessageOptions.DontRequireReceiver);
		}, frames);
	}

	internal static void Reset() { listener = null; }
}
