/*
 * Handles interstitial and rewarded-video ads. An interstitial shows only once it has loaded. A
 * reward resets trials on the Sc_Menu7 beside this component, or else on the current Sc_Play7.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class MonkeyBubbleAdmobHandler : MonoBehaviour {

	public string interstitialAdUnitId = "interstitial-ad-unit";

	private InterstitialAd interstitial;

	public void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd ();
	}

	public void ShowInterstitial () {
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		// A new interstitial is requested after every call, so the first call only starts loading
		// one.
		RequestInterstitial ();
	}

	public void ShowRewardBasedVideo () {
		RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
		if (video.IsLoaded ()) {
			// Subscribed only while a video plays, so handlers of unloaded scenes never get a reward.
			video.OnAdRewarded += OnVideoRewarded;
			video.Show ();
		} else {
			// The pop-up appears only when Sc_Menu7 is on this same object.
			Sc_Menu7 menu = GetComponent<Sc_Menu7> ();
			if (menu != null) {
				menu.videoUnavailablePop.SetActive (true);
			}
		}
	}

	void OnVideoRewarded (object sender, EventArgs args) {
		RewardBasedVideoAd.Instance.OnAdRewarded -= OnVideoRewarded;
		Sc_Menu7 menu = GetComponent<Sc_Menu7> ();
		if (menu != null) {
			menu.ResetTrial ();
		} else if (Sc_Play7.s != null) {
			Sc_Play7.s.OnResetTrail ();
		}
	}
}
