/*
 * Bank offers held as plain data. BankData stores one offer's index, data type, item type,
 * quantity, status and bonus percentage. Bank is a lazily created singleton that fills eight of
 * them from a comma-separated text resource. The first access to Bank.Instance loads and parses
 * the file, so a malformed resource throws there.
 */
using UnityEngine;

public class BankData
{
	private eBankItemsIndex 	m_BankItemIndex;

	private eBankItemsTypes		m_Types;
	private eBankDataTypes		m_DataType;

	private int m_Quantity;
	private eStatus m_Status;

	private int	m_BonusPercentage;

	public BankData()
	{}

	//1. Set Bank item index.
	public void SetBankItemIndex(eBankItemsIndex index)
	{
		m_BankItemIndex = index;
	}
	public eBankItemsIndex GetBankItemIndex()
	{
		return m_BankItemIndex;
	}

	//2. Set Quantity while purchasing.
	public void SetQuantity(int qty)
	{
		m_Quantity = qty;
	}
	public int GetQuantity()
	{
		return m_Quantity;
	}

	//3. Set Bank Items type.
	public void SetBankItemType(eBankItemsTypes  type)
	{
		m_Types = type;
	}
	public eBankItemsTypes GetBankItemType()
	{
		return m_Types;
	}

	//4. Status upgrade.
	public void SetBankItemStatus(eStatus status)
	{
		m_Status = status;
	}
	public eStatus GetBankItemStatus()
	{
		return m_Status;
	}

	//5. Set Bank Data Type.
	public void SetBankDataType(eBankDataTypes type)
	{
		m_DataType = type;
	}
	public eBankDataTypes GetBankDataType()
	{
		return m_DataType;
	}

	//6. Set Bonus Gold Bar Percentage.
	public void SetBonusPercentage(int percentage)
	{
		m_BonusPercentage = percentage;
	}
	public int GetBonusPercentage()
	{
		return m_BonusPercentage;
	}
}
public class Bank
{
	private TextAsset				m_BankItemTextData;
	private static Bank				instance;
	public BankData					[]m_BankData;
	
	private Bank()
	{
		// Eight slots are created up front; the resource may supply at most eight lines, each
		// written into the next slot in order.
		m_BankData  =  new BankData[8];
		for(int bankItemCount = 0; bankItemCount < 8; bankItemCount++)
        {
        	m_BankData[bankItemCount] = new BankData();
        }
		
		// Both branches load the file, so the FirstLaunch preference does not change what is
		// loaded.
		if(PlayerPrefs.GetInt("FirstLaunch") == 0)
		{
			LoadDataFromFile();
		}
		else
		{
			LoadDataFromFile();
		}
	}
	public static Bank Instance
	{
        get
		{
        	if(instance == null)
        	{
           		// Created on the first read of Instance; later reads return the same object.
           		instance = new Bank();
        	}
        	return instance;
        }
    }

	private void LoadDataFromFile()
	{
		m_BankItemTextData = (TextAsset)Utility.LoadResource("ConfigData/BankData_And"
																		,LoadAssetBundles.abMenuPrefabs);
		
		// Each line is one offer: index, data type, item type, quantity, status, bonus percentage,
		// in that order. The enum fields must match names in their enum types or Enum.Parse
		// throws.
		string[] loadedBankData = m_BankItemTextData.ToString().Split('\n');
		int count = 0;
		
		foreach(string str in loadedBankData)
		{
			string[] defaultBankDataItem = str.Split(',');
			
			m_BankData[count].SetBankItemIndex((eBankItemsIndex)System.Enum.Parse(typeof(eBankItemsIndex), defaultBankDataItem[0]));
			m_BankData[count].SetBankDataType((eBankDataTypes)System.Enum.Parse(typeof(eBankDataTypes), defaultBankDataItem[1]));
			m_BankData[count].SetBankItemType((eBankItemsTypes)System.Enum.Parse(typeof(eBankItemsTypes), defaultBankDataItem[2]));
			m_BankData[count].SetQuantity(System.Convert.ToInt32(defaultBankDataItem[3]));
			m_BankData[count].SetBankItemStatus((eStatus)System.Enum.Parse(typeof(eStatus), defaultBankDataItem[4]));
			m_BankData[count].SetBonusPercentage(int.Parse(defaultBankDataItem[5]));
			// Slots beyond the number of lines keep their default values.
			count = count + 1;	
		}	
	}
}
