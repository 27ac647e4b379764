/*
 * Static front for ad calls: each method forwards to the ad manager singleton, and the two video
 * methods also keep IsPlayVideo raised from the request until the ad's callback has run.
 */
using UnityEngine;
using System;


public static class ADDataManager
{
	private static bool _isVideoReady = false;

	public static bool IsVideoReady {
		get { return _isVideoReady; }
	}

	/// <summary>
	/// 是否在正常展示视频中
	/// </summary>
	public static bool IsPlayVideo = false;

	public static void ShowBanner(bool isShow)
	{
		TeldanexAdManagr.GetInstance().SetBannerVisiable(isShow);
	}

	public static void ShowNativeAd (bool isShow) {
		if (isShow) {
			TeldanexAdManagr.GetInstance().ShowNativeAd("1");
		}
		else{
			TeldanexAdManagr.GetInstance().HideNativeAd("1");
		}
	}
		

	public static void ShowInterstialAd()
	{
		Debug.Log("展示插屏");
		TeldanexAdManagr.GetInstance().ShowInterstitialAd("1");
	}

	public static void ShowNormalVideo(System.Action<int, string> action)
	{
		// Raised before the request so other code sees a video in progress at once; it is cleared
		// only after the caller's action returns, so the action still reads true.
		IsPlayVideo = true;
		TeldanexAdManagr.GetInstance().ShowVideoAd("1111", (type, desc) =>
		{
			action(type, desc);
			IsPlayVideo = false;
		});
	}

	public static void ShowRewardVideo(System.Action<int, string> action)
	{
		IsPlayVideo = true;
		TeldanexAdManagr.GetInstance().ShowRewardVideo("111", (type, desc) =>
		{
			action(type, desc);
			IsPlayVideo = false;
		});
	}
}
