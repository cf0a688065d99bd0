// The menu: store purchase events, PlayHaven rewards, credits and the GUI effects.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and calls Dispose after it, so every test starts with
/// m_menu unset and builds its own scene through Fresh.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Set only by MakeMenu; Dispose skips teardown when it is still null, as it is in the button
	/// and fade tests, which never build the menu.
	/// </summary>
	GameObject m_menu;

	// A new run: fresh scene, profile file, profile and texts, as the boot leaves them.
	static void Fresh()
	{
		Host.Reset();
		// A new file name for each run keeps each test's saved values apart, so gold or coins
		// saved by one test never show up in another's profile.
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid() + ".txt");
		// Clears PlayerData's private static instance by reflection, so the next
		// PlayerData.Instance access does not return the previous test's profile object.
		typeof(PlayerData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Globals.gPlayheaven = true;
		// The assertions compare popups with entries of Globals.gtxtRresources, so the English
		// texts must be loaded before any message is raised.
		Globals.LoadTextResource(Languages.English);
	}

	// The menu scene's objects: menu with its controller, the store listener and PHReward, and the credits list.
	MenuController MakeMenu()
	{
		m_menu = new GameObject("menu");
		m_menu.AddComponent<IABAndroidEventListener>();
		m_menu.AddComponent<PHReward>();
		// Put under the menu so the credits test can find it by name through
		// Utility.FindTransform.
		GameObject credits = new GameObject("credits");
		credits.transform.parent = m_menu.transform;
		credits.AddComponent<UIScrollList>();
		credits.AddComponent<CreditScroller>();
		return m_menu.AddComponent<MenuController>();
	}

	// Host.Reset sends no OnDisable: destroy the menu so its listener leaves the billing events.
	public void Dispose()
	{
		if (m_menu)
		{
			UnityEngine.Object.Destroy(m_menu);
			// Object.Destroy only takes effect at the end of a frame, so one zero-length frame is
			// run to finish it before the next test.
			Host.RunFrame(0f);
		}
	}

	static string Popup(MenuController menu)
	{
		Transform popup = Utility.FindTransform(menu.transform, "NotificationPopup");
		// Null when the popup is inactive, so an expected message only matches while the popup is
		// actually shown.
		return popup.gameObject.active ? popup.GetComponent<SpriteText>().Text : null;
	}

	[Fact]
	public void BillingUnsupported_ShowsTheFailMessage()
	{
		Fresh();
		MenuController menu = MakeMenu();
		Host.RunFrames(25, 0.1f);
		IABAndroidManager.RaiseBillingSupported(false);
		// Unsupported billing is expected both to be stored in the global flag and to show the
		// fail message.
		Assert.False(Globals.AndriodbillingSupportedEvent);
		Assert.Equal(Globals.gtxtRresources["purchase_fail_msg"], Popup(menu));
	}

	[Fact]
	public void PurchaseSucceeded_ReportsCreditsAndSaves_CancelAndFailShowTheFailMessage()
	{
		Fresh();
		// This device id must come back as the imi parameter of the reported URL.
		PlayerPrefs.SetString("device_id", "dev42");
		MenuController menu = MakeMenu();
		Host.RunFrame(0.1f);
		PlayerData player = PlayerData.Instance;
		int gold = player.GetGoldBarOwned();

		IABAndroidManager.RaisePurchaseSucceeded("bank_item_2");
		Assert.Equal(Globals.gtxtRresources["purchase_success_msg"], Popup(menu));
		// A success sends exactly one web request, naming the Android product page, the device and
		// the product id.
		string url = Assert.Single(Host.WwwRequests);
		Assert.Contains("enterProductAndroid.php", url);
		Assert.Contains("imi=dev42", url);
		Assert.Contains("pid=bank_item_2", url);
		Assert.Equal(gold + 27, player.GetGoldBarOwned());	// 25 and its 10% bonus
		// The same total in PlayerPrefs shows the credit is saved at once.
		Assert.Equal(gold + 27, PlayerPrefs.GetInt("GoldBarOwned"));

		// A purchase from PlayHaven credits its offer and ends the PlayHaven purchase.
		int coins = player.GetCoinsOwned();
		// Marks the purchase as a PlayHaven one; a success for bank_item_8 must credit 5000 coins
		// and clear the flag.
		menu.IsDoingPlayphoneInApp = true;
		IABAndroidManager.RaisePurchaseSucceeded("bank_item_8");
		Assert.Equal(coins + 5000, player.GetCoinsOwned());
		Assert.False(menu.IsDoingPlayphoneInApp);

		// Called before the cancel and fail cases so each starts from the menu's initial
		// notification state.
		menu.InitNotificationMenu();
		menu.IsDoingPlayphoneInApp = true;
		IABAndroidManager.RaisePurchaseCancelled("bank_item_2");
		Assert.Equal(Globals.gtxtRresources["purchase_fail_msg"], Popup(menu));
		Assert.False(menu.IsDoingPlayphoneInApp);

		menu.InitNotificationMenu();
		menu.IsDoingPlayphoneInApp = true;
		IABAndroidManager.RaisePurchaseFailed("bank_item_2");
		Assert.Equal(Globals.gtxtRresources["purchase_fail_msg"], Popup(menu));
		Assert.False(menu.IsDoingPlayphoneInApp);
		// Gold is still gold + 27: only the success credited the account.
		Assert.Equal(gold + 27, player.GetGoldBarOwned());
	}

	[Fact]
	public void PlayHavenRewards_AddGoldOrCoinsAndSave_OtherNamesChangeNothing()
	{
		Fresh();
		MakeMenu();
		Host.RunFrame(0.1f);
		PlayerData player = PlayerData.Instance;
		// Baselines are read after the first frame rather than assumed, since the fresh profile
		// sets its own starting amounts.
		int gold = player.GetGoldBarOwned(), owned = player.GetCoinsOwned(), earned = player.GetCoinsEarned();

		// SendMessage reaches PHReward on the menu object by method name.
		m_menu.SendMessage("OnPlayHavenRewardGiven", new PlayHaven.Reward { name = "gold_reward", quantity = 5 });
		m_menu.SendMessage("OnPlayHavenRewardGiven", new PlayHaven.Reward { name = "coin_reward", quantity = 100 });
		// An unknown reward name; the totals below show it changes neither gold nor coins.
		m_menu.SendMessage("OnPlayHavenRewardGiven", new PlayHaven.Reward { name = "gem_reward", quantity = 7 });
		Assert.Equal(gold + 5, player.GetGoldBarOwned());
		Assert.Equal(owned + 100, player.GetCoinsOwned());
		// A coin reward raises both owned and earned coins by its quantity.
		Assert.Equal(earned + 100, player.GetCoinsEarned());
		Assert.Equal(gold + 5, PlayerPrefs.GetInt("GoldBarOwned"));
		Assert.Equal(owned + 100, PlayerPrefs.GetInt("CoinsOwned"));
		Assert.Equal(earned + 100, PlayerPrefs.GetInt("CoinsEarned"));
	}

	[Fact]
	public void Credits_ScrollAfterSetStartScroll_HoldOnTouch_WrapAtTheEnd()
	{
		Fresh();
		MakeMenu();
		UIScrollList list = Utility.FindTransform(m_menu.transform, "credits").GetComponent<UIScrollList>();
		Host.RunFrames(5, 1f);
		// Without SetStartScroll the list stays at 0 even after 5 s.
		Assert.Equal(0f, list.ScrollPosition);

		list.GetComponent<CreditScroller>().SetStartScroll();
		Host.RunFrames(10, 1f);
		// Ten 1 s frames reach 0.3: 0.03 a second.
		Assert.Equal(0.3f, list.ScrollPosition, 3);

		// Any touch, even a default one, holds the scroll: ten more seconds leave it at 0.3.
		Input.touches = new Touch[1];
		Host.RunFrames(10, 1f);
		Assert.Equal(0.3f, list.ScrollPosition, 3);

		Input.touches = new Touch[0];
		// One more 1 s step of 0.03 would pass 1.0; the list wraps to 0 instead.
		list.ScrollPosition = 0.99f;
		Host.RunFrame(1f);
		Assert.Equal(0f, list.ScrollPosition);
	}

	[Fact]
	public void ButtonRollOver_ScalesAHoveredOrPressedButtonAndRestoresIt()
	{
		Fresh();
		UIButton button = new GameObject("button").AddComponent<UIButton>();
		button.transform.localScale = new Vector3(2f, 2f, 2f);
		button.gameObject.AddComponent<ButtonRollOver>();
		// A first frame runs before any state change, so the NORMAL case can return the button to
		// its starting scale of 2.
		Host.RunFrame(0.1f);
		button.controlState = UIButton.CONTROL_STATE.OVER;
		Host.RunFrame(0.1f);
		// The hovered scale is a fixed 1.1, not a multiple of the starting 2; pressed keeps the
		// same 1.1.
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), button.transform.localScale);
		button.controlState = UIButton.CONTROL_STATE.ACTIVE;
		Host.RunFrame(0.1f);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), button.transform.localScale);
		button.controlState = UIButton.CONTROL_STATE.NORMAL;
		Host.RunFrame(0.1f);
		Assert.Equal(new Vector3(2f, 2f, 2f), button.transform.localScale);
	}

	[Fact]
	public void GlowingButton_PulsesBetweenItsBounds_SetEnableFixesTheColour()
	{
		Fresh();
		UIButton button = new GameObject("button").AddComponent<UIButton>();
		GlowingButton glow = button.gameObject.AddComponent<GlowingButton>();
		// Start inverted so the first sampled red sets both bounds.
		float low = 1f, high = 0f;
		for (int i = 0; i < 40; i++)
		{
			Host.RunFrame(0.05f);
			low = Mathf.Min(low, button.color.r);
			high = Mathf.Max(high, button.color.r);
		}
		Assert.InRange(low, 0.1f, 0.21f);	// 0.2 to 1.0 for a button, 0.1 a step past
		Assert.InRange(high, 0.99f, 1.11f);

		glow.SetEnable(false);
		Host.RunFrames(5, 0.05f);
		// Disabled pins all four channels at 0.2; enabling sets white at once, with no frame in
		// between.
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 0.2f), button.color);
		glow.SetEnable(true);
		Assert.Equal(new Color(1f, 1f, 1f, 1f), button.color);
	}

	[Fact]
	public void EZGUIFadeOUT_FadesItsTextDownAndDeactivatesTheObject()
	{
		Fresh();
		SpriteText text = new GameObject("text").AddComponent<SpriteText>();
		new GameObject("child").transform.parent = text.transform;
		text.gameObject.AddComponent<EZGUIFadeOUT>();
		Host.RunFrames(3, 0.1f);
		Assert.True(text.gameObject.active);
		// After 0.3 s the red has dropped to between 0.6 and 0.9; 0.4 s later the object and its
		// child are both inactive.
		Assert.InRange(text.color.r, 0.6f, 0.9f);
		Host.RunFrames(4, 0.1f);
		Assert.False(text.gameObject.active);
		Assert.False(text.transform.GetChild(0).gameObject.active);
	}

	[Fact]
	public void FadeInOut_FadesTheButtonAlphaInOrOutOverASecond()
	{
		Fresh();
		UIButton button = new GameObject("button").AddComponent<UIButton>();
		FadeInOut fade = button.gameObject.AddComponent<FadeInOut>();
		Host.RunFrame(0.1f);
		fade.FadeIn();
		// FadeIn snaps alpha to 0; 0.5 s later it is 0.5, a rate of 1 a second.
		Assert.Equal(0f, button.color.a);
		Host.RunFrames(5, 0.1f);
		Assert.Equal(0.5f, button.color.a, 3);
		Host.RunFrames(6, 0.1f);
		Assert.True(button.color.a >= 1f);
		fade.FadeOut();
		// FadeOut starts from full alpha and reaches 0 within 1.1 s, while red stays 1, so only
		// alpha fades.
		Assert.Equal(1f, button.color.a);
		Host.RunFrames(11, 0.1f);
		Assert.True(button.color.a <= 0f);
		Assert.Equal(1f, button.color.r);
	}
}
