/*
 * Shop item data. Armor is a value type that describes a piece of armour. ItemsData holds one
 * item's index, count, type, status, armour, gold bar and coin prices and unlock level through
 * paired setters and getters.
 */
using UnityEngine;

public struct Armor
{
	public eArmorType	m_ArmorIndex;
	public float		m_TotalHealth;
	public float		m_DamageAbsorb;
	public float		m_HealthReduction;
	public string		m_Name;
	public float		m_MaxHealth;
	
	/// <summary>
	/// Copies all six fields from armor and logs five of them, leaving this struct equal to the
	/// source.
	/// </summary>
	public void Copy(Armor armor)
	{
		m_ArmorIndex = armor.m_ArmorIndex;
		m_TotalHealth = armor.m_TotalHealth;
		m_DamageAbsorb = armor.m_DamageAbsorb;
		m_HealthReduction = armor.m_HealthReduction;
		m_MaxHealth	= armor.m_MaxHealth;
		m_Name = armor.m_Name;
		Globals.DEBUG_LOG("m_ArmorIndex   "+ m_ArmorIndex);
		Globals.DEBUG_LOG("m_TotalHealth   "+ m_TotalHealth);
		Globals.DEBUG_LOG("m_DamageAbsorb   "+ m_DamageAbsorb);
		Globals.DEBUG_LOG("m_HealthReduction   "+ m_HealthReduction);
		Globals.DEBUG_LOG("m_Name   "+ m_Name);
	}
}
public class ItemsData
{
	private eItemsIndex			m_Itemtype;
	private int					m_Count;
	
	private eItemsTypes			m_Types;
	
	/// <summary>
	/// Armor is a struct, so SetArmour stores a copy and GetArmour returns one; to change the
	/// stored armour, edit the returned value and pass it back to SetArmour.
	/// </summary>
	private Armor				m_Armour;
	private eItemsStatus		m_Status;
	
	/// <summary>
	/// An item carries both a gold bar price and a coin price; nothing here chooses between them.
	/// </summary>
	private int					m_CostInGoldBar;
	private int					m_CostInCoins;
	
	/// <summary>
	/// Stored as given; no level check is made in this class.
	/// </summary>
	private int					m_ItemUnLocklevel;
	
	public ItemsData()
	{}
	
	//1. Set Item index.
	public void SetItemIndex(eItemsIndex index)
	{
		m_Itemtype = index;
	}
	public eItemsIndex GetItemIndex()
	{
		return m_Itemtype;
	}
	
	//2. set item unlock level
	public void SetItemUnLocklevel(int lvl)
	{
		m_ItemUnLocklevel = lvl;
	}
	
	public int GetItemUnLocklevel()
	{
		return m_ItemUnLocklevel;
	}
	
	//3. Set Item count.
	public void SetItemCount(int count)
	{
		m_Count = count;
	}
	public int GetItemCount()
	{
		return m_Count;
	}
	
	
	//4. Set Items type.
	public void SetItemType(eItemsTypes  type)
	{
		m_Types = type;
	}
	public eItemsTypes GetItemType()
	{
		return m_Types;
	}

	//5. Set Items Status.
	public void SetItemStatus(eItemsStatus status)
	{
		m_Status = status;
	}
	
	
	public eItemsStatus GetItemStatus()
	{
		return m_Status;
	}

	
	//6.set Armour
	public void SetArmour(Armor armour)
	{
		m_Armour = armour;
	}
	public Armor GetArmour()
	{
		return m_Armour;
	}
	
	//7. Set item cost in goldBar.
	public void SetItemCostInGoldBar(int goldBar)
	{
		m_CostInGoldBar = goldBar;
	}
	public int GetItemCostInGoldBar()
	{
		return m_CostInGoldBar;
	}
	
	//8. Set Item cost in coins.
	public void SetItemCostInCoins(int coins)
	{
		m_CostInCoins = coins;
	}
	public int GetItemCostInCoins()
	{
		return m_CostInCoins;
	}
}
