// Stand-ins for the ad, billing and leaderboard services (not rebuilt): each call is logged.
// The rewarded ad plays to its end at once; billing always answers unpaid and grants nothing.
using UnityEngine;

public class UnityAds20
{
	public static UnityAds20 _UnityAdInstance = new UnityAds20 ();
	/// <summary>Set when a rewarded ad has been watched to its end; the revive scripts wait for it.</summary>
	public static bool isRespawn_back;

	public void ShowRewardedAd ()
	{
		Debug.Log ("ad: rewarded ad watched");
		isRespawn_back = true;
	}
}

public class AdMobManager
{
	public static AdMobManager _AdMobInstance = new AdMobManager ();

	public void showInterstitial ()
	{
		Debug.Log ("ad: interstitial shown");
	}
}

public class Purchaser
{
	public const string kProductIDConsumable_coin100 = "coin100";
	public const string kProductIDConsumable_coin300 = "coin300";
	public const string kProductIDConsumable_coin500 = "coin500";
	public const string kProductIDConsumable_coin1000 = "coin1000";
	public const string kProductIDConsumable_coin3000 = "coin3000";
	public const string kProductIDNonConsumable_noadd = "noads";
	public static Purchaser instance = new Purchaser ();

	public void BuyConsumable (string productId)
	{
		Debug.Log ("purchase: " + productId + " refused (unpaid)");
	}
}

public static class _GoogleService
{
	public static void ShowLeaderBoard (string id)
	{
		Debug.Log ("leaderboard: show " + id);
	}

	public static void SubmitScore (long score, string id)
	{
		Debug.Log ("leaderboard: submit " + score + " to " + id);
	}
}
