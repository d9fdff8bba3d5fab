// Stand-in for the Tapjoy plug-in (TapjoyPlugin): no network; the ad service answers unpaid, so points are
// earned only through EarnTapPoints (a test's call). Each call prints one line of what it did.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum TapjoyViewType {
	OFFERWALL
}

public static class TapjoyPlugin {

	// Most of these are never raised here (nothing fails, spends, awards or plays video): no "never used" warning.
#pragma warning disable 414
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;
	public static event Action<int> getTapPointsSucceeded;
	public static event Action getTapPointsFailed;
	public static event Action<int> spendTapPointsSucceeded;
	public static event Action spendTapPointsFailed;
	public static event Action awardTapPointsSucceeded;
	public static event Action awardTapPointsFailed;
	public static event Action<int> tapPointsEarned;
	public static event Action getFullScreenAdSucceeded;
	public static event Action getFullScreenAdFailed;
	public static event Action getDisplayAdSucceeded;
	public static event Action getDisplayAdFailed;
	public static event Action videoAdStarted;
	public static event Action videoAdFailed;
	public static event Action videoAdCompleted;
	public static event Action<TapjoyViewType> viewOpened;
	public static event Action<TapjoyViewType> viewClosed;
	public static event Action showOffersFailed;
#pragma warning restore 414

	private static int m_TapPoints;

	// Host-facing: whether the display ad shows.
	internal static bool DisplayAdShown { get; private set; }

	public static void RequestTapjoyConnect(string appId, string secretKey) {
		Debug.Log("Tapjoy: connect, succeeded");
		if(connectCallSucceeded != null)
			connectCallSucceeded();
	}

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, string> flags) {
		RequestTapjoyConnect(appId, secretKey);
	}

	public static void GetDisplayAd() {
		Debug.Log("Tapjoy: display ad fetched");
		if(getDisplayAdSucceeded != null)
			getDisplayAdSucceeded();
	}

	public static void ShowDisplayAd() {
		DisplayAdShown = true;
		Debug.Log("Tapjoy: display ad shown");
	}

	public static void HideDisplayAd() {
		DisplayAdShown = false;
		Debug.Log("Tapjoy: display ad hidden");
	}

	public static void GetTapPoints() {
		Debug.Log("Tapjoy: tap points " + m_TapPoints);
		if(getTapPointsSucceeded != null)
			getTapPointsSucceeded(m_TapPoints);
	}

	public static void ShowOffers() {
		Debug.Log("Tapjoy: offer wall opened and closed, nothing earned");
		if(viewOpened != null)
			viewOpened(TapjoyViewType.OFFERWALL);
		if(viewClosed != null)
			viewClosed(TapjoyViewType.OFFERWALL);
	}

	public static void ShowFullScreenAd() {
		Debug.Log("Tapjoy: full screen ad, none to show");
	}

	public static void ShowDefaultEarnedCurrencyAlert() {
		Debug.Log("Tapjoy: earned currency alert");
	}

	// Host-facing: the only way points are earned.
	internal static void EarnTapPoints(int points) {
		m_TapPoints += points;
		Debug.Log("Tapjoy: earned " + points + " tap points, balance " + m_TapPoints);
		if(tapPointsEarned != null)
			tapPointsEarned(points);
	}

	// Host-facing: forget the handlers, the shown ad and the balance.
	internal static void Reset() {
		foreach(FieldInfo handlers in typeof(TapjoyPlugin).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			if(typeof(Delegate).IsAssignableFrom(handlers.FieldType))
				handlers.SetValue(null, null);
		DisplayAdShown = false;
		m_TapPoints = 0;
	}
}
