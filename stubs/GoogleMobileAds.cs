// Stand-in for the ad service: an interstitial loads at once; a rewarded video is loaded only by an
// explicit LoadAd call, and showing it raises OnAdRewarded.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd()
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Interstitial shown: " + adUnitId);
		}
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;

		string loadedAdUnitId;

		public event EventHandler OnAdRewarded;

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null) instance = new RewardBasedVideoAd();
				return instance;
			}
		}

		public void LoadAd(string adUnitId)
		{
			loadedAdUnitId = adUnitId;
		}

		public bool IsLoaded()
		{
			return loadedAdUnitId != null;
		}

		public void Show()
		{
			if (loadedAdUnitId == null) return;
			Debug.Log("Rewarded video shown: " + loadedAdUnitId);
			loadedAdUnitId = null;
			if (OnAdRewarded != null) OnAdRewarded(this, EventArgs.Empty);
		}
	}
}
