using UnityEngine;
using Prime31;

[System.Serializable]
public class InterstitialAndRating : MonoBehaviour
{
	[System.NonSerialized]
	public static InterstitialAndRating Instance;

	[System.NonSerialized]
	public static string IdBanner = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	[System.NonSerialized]
	public static string IdInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	[System.NonSerialized]
	public static string IdRewarded = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";
	[System.NonSerialized]
	public static string RateAddress = "market://details?id=com.example.wheeliechallenge";
	
	[System.NonSerialized]
	public static float currTime;	//	for Showing an interstitial
	[System.NonSerialized]
	public static float prevTime;
	
	public virtual void Awake ()
	{
		// Keeps a single instance across scenes; later copies are destroyed before creating any
		// ads.
		if (Instance)
		{
			DestroyObject(gameObject);

			return;
		}

		//	Banner    
		AdMobAndroid.createBanner(IdBanner, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		// Created hidden, so a banner appears only after ShowBanner.
		AdMobAndroid.hideBanner(true);					//	Hide the banner first
        
		//	Interstitial
		AdMobAndroid.requestInterstital(IdInterstitial);

		Instance = this;
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}
		
	public virtual void Start ()
	{
		//	Ideally the banner would be created in Awake, but doing so and hiding it before it loads from Awake 
		//	results in it loading anyway and briefly flashing for about a second.
		AdMobAndroid.hideBanner(true);
	}

	public static void ShowInterstitial()
	{
		if(!InstanceExists())
			return;
		
		// Interstitials are at least 75 seconds apart; prevTime starts at 0, so the first call
		// needs Time.time above 75.
		float waitSec = 75;  //	How many seconds to wait for showing an interstitial
        currTime = Time.time;

		if((currTime - prevTime > waitSec))
		{
			AdMobAndroid.displayInterstital();
			// Requests the next ad right away so one is loaded for the next call.
			AdMobAndroid.requestInterstital(IdInterstitial);	//	create a new Interstitial

            prevTime = currTime;
		}
	}

	public static void ShowBanner()
	{
		if(!InstanceExists())
			return;
		
		AdMobAndroid.hideBanner(false);
	}
	
	public static void HideBanner()
	{
		if(!InstanceExists())
			return;
		
		AdMobAndroid.hideBanner(true);
	}

	public static bool InstanceExists()
	{
		return Instance ? true : false;
	}
	
	public static void RateTheGame()
	{
		// The flag is saved before the store opens, whether or not the player rates.
		PlayerPrefs.SetInt("PlayerHasRated", 1);
		
		Application.OpenURL(RateAddress);
	}
}
