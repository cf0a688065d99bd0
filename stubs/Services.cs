/*
 * Stand-ins for the outside services the game calls: Google Play billing (IABAndroid,
 * IABAndroidManager), Flurry analytics, PlayHaven rewards, Tapjoy, Claritics analytics, PlayPhone
 * achievements and scores, and a Cartoon FX effect component.
 * None touches the network. Billing answers unpaid: it raises no event by itself, only a test's
 * own Raise call does. The analytics and score stand-ins keep what they were sent in public static
 * lists so a run can read it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Stands in for the Google Play billing plugin's event hub.
public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	// Called by tests only, as the store would report.
	public static void RaiseBillingSupported(bool isSupported)
	{
		if (billingSupportedEvent != null) billingSupportedEvent(isSupported);
	}

	public static void RaisePurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId);
	}

	public static void RaisePurchaseCancelled(string productId)
	{
		if (purchaseCancelledEvent != null) purchaseCancelledEvent(productId);
	}

	public static void RaisePurchaseFailed(string productId)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(productId);
	}

}

// Stands in for the Google Play billing plugin; init keeps the key and raises nothing.
public static class IABAndroid
{
	public static string publicKey;

	public static void init(string key)
	{
		publicKey = key;
	}
}

// Stands in for Flurry analytics; each logged event is kept in Sent as its name and parameters.
public static class FlurryAndroid
{
	public static string apiKey;
	public static List<KeyValuePair<string, Dictionary<string, string>>> Sent = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void onStartSession(string key)
	{
		apiKey = key;
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		Sent.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
	}
}

// Stands in for the PlayHaven SDK's reward type.
public static class PlayHaven
{
	public class Reward
	{
		public string name;
		public int quantity;
	}
}

// Stands in for the Tapjoy plugin; every call does nothing.
public static class TapjoyPlugin
{
	public static void EnableLogging(bool enable)
	{
	}

	public static void SetCallbackHandler(string handlerName)
	{
	}

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
	}

	public static void InitVideoAd()
	{
	}

	public static void SetEarnedPointsNotifier()
	{
	}

	public static void SetUserDefinedColorWithIntValue(int color)
	{
	}
}

// Stands in for Claritics analytics. Instance is a component on its own object, so
// DontDestroyOnLoad takes it; each notification is kept in Sent as one line.
public class ClariticsManager : MonoBehaviour
{
	public enum Gender
	{
		Unknown
	}

	public static List<string> Sent = new List<string>();
	private static ClariticsManager s_instance;
	private string m_sessionId = "";

	public static ClariticsManager Instance
	{
		get
		{
			if (!s_instance)
			{
				s_instance = new GameObject("ClariticsManager").AddComponent<ClariticsManager>();
			}
			return s_instance;
		}
	}

	public string SessionId
	{
		get { return m_sessionId; }
	}

	public void Initialize(string appKey, string deviceId)
	{
		m_sessionId = deviceId + "_session";
	}

	public void NotifyNewSession(string sessionId, int a, int b, Gender gender, string extra)
	{
		Sent.Add("NewSession " + sessionId);
	}

	public void NotifyNewUser(string sessionId, string userId, string store)
	{
		Sent.Add("NewUser " + userId + " " + store);
	}

	public void NotifyAchievement(string sessionId, int points, string achievement)
	{
		Sent.Add("Achievement " + points + " " + achievement);
	}
}

// Stands in for PlayPhone; unlocked achievement ids and submitted (board id, score) pairs are kept.
public static class CPlayphone
{
	public static List<int> Achievements = new List<int>();
	public static List<KeyValuePair<int, int>> Scores = new List<KeyValuePair<int, int>>();

	public static void init()
	{
	}

	public static void UnlockAchievement(int id)
	{
		Achievements.Add(id);
	}

	public static void SubmitLeaderboardScore(int id, int score)
	{
		Scores.Add(new KeyValuePair<int, int>(id, score));
	}
}

// Stands in for Cartoon FX's self-destroying particle effect; SetType keeps the effect type.
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public int type;

	public void SetType(int t)
	{
		type = t;
	}
}
