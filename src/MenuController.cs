/*
 * The main menu's controller, in the part that the store listener and the credits use. It shows
 * the notification popup (the menu's child NotificationPopup, whose SpriteText holds the message,
 * and its child NotificationTitle with the title), tells whether the running purchase was started
 * from PlayHaven, and credits a bought Bank offer to the player's profile. The offer for a product
 * is the one whose index name (BANK_ITEM_1 ... BANK_ITEM_8) ends the product id, in any case.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
	// Set by the menu while a purchase started from a PlayHaven content unit runs.
	public bool IsDoingPlayphoneInApp = false;

	private GameObject m_NotificationPopup;
	private SpriteText m_NotificationMsg;
	private SpriteText m_NotificationTitle;

	// Finds the popup under the menu (it is made when the scene has none) and hides it.
	public void InitNotificationMenu()
	{
		Transform popup = Utility.FindTransform(transform, "NotificationPopup");
		if(popup == null)
		{
			popup = new GameObject("NotificationPopup").transform;
			popup.parent = transform;
			popup.gameObject.AddComponent<SpriteText>();
			GameObject title = new GameObject("NotificationTitle");
			title.transform.parent = popup;
			title.AddComponent<SpriteText>();
		}
		m_NotificationPopup = popup.gameObject;
		m_NotificationMsg = popup.GetComponent<SpriteText>();
		m_NotificationTitle = Utility.FindTransform(popup, "NotificationTitle").GetComponent<SpriteText>();
		m_NotificationPopup.SetActiveRecursively(false);
	}

	// Every caller passes a NOTIFY_OK popup without a callback; the popup stays up until the next init.
	public void ShowNotificationPopup(NotifyPopUp type, string message, string title, System.Action callback)
	{
		Globals.DEBUG_LOG("MenuController -> ShowNotificationPopup() " + type + " : " + message);
		if(m_NotificationPopup == null)
		{
			InitNotificationMenu();
		}
		m_NotificationMsg.Text = message;
		m_NotificationTitle.Text = title;
		m_NotificationPopup.SetActiveRecursively(true);
	}

	public void UpdateGoldAndCoinOnPurchase(string productId)
	{
		BankData offer = GetBankOffer(productId);
		if(offer == null)
		{
			Globals.DEBUG_LOG("MenuController -> no bank offer for " + productId);
			return;
		}

		int quantity = offer.GetQuantity() + offer.GetQuantity() * offer.GetBonusPercentage() / 100;
		PlayerData playData = PlayerData.Instance;
		if(offer.GetBankDataType() == eBankDataTypes.GOLD_BARS)
		{
			playData.IncrementGoldBarOwnedByValue(quantity);
		}
		else
		{
			playData.IncrementCoinsOwnedByValue(quantity);
		}
		playData.SaveCoinAndGoldBarData();
	}

	public void UpdateGoldAndCoin_OnPlayHavenPurchase(string productId)
	{
		UpdateGoldAndCoinOnPurchase(productId);
		IsDoingPlayphoneInApp = false;
	}

	public void PlayhavenPurchaseCancel()
	{
		IsDoingPlayphoneInApp = false;
	}

	public void PlayhavenPurchaseFail()
	{
		IsDoingPlayphoneInApp = false;
	}

	private BankData GetBankOffer(string productId)
	{
		foreach(BankData offer in Bank.Instance.m_BankData)
		{
			if(productId.ToUpper().EndsWith(offer.GetBankItemIndex().ToString()))
			{
				return offer;
			}
		}
		return null;
	}
}
