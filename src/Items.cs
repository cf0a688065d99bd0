/*
 * The shop's items as a lazily created singleton. m_ArmorData holds one Armor per eArmorType,
 * read from the ConfigData/ArmorData text resource (armour type, total health, damage absorb,
 * health reduction, name, max health on each line); entry 0 is the starter armour.
 */
using UnityEngine;

public class Items
{
	private TextAsset				m_ArmorTextData;
	private static Items			instance;
	public Armor					[]m_ArmorData;
	
	private Items()
	{
		m_ArmorData = new Armor[System.Enum.GetValues(typeof(eArmorType)).Length];
		LoadDataFromFile();
	}
	
	public static Items Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new Items();
			}
			return instance;
		}
	}
	
	private void LoadDataFromFile()
	{
		m_ArmorTextData = (TextAsset)Utility.LoadResource("ConfigData/ArmorData",LoadAssetBundles.abMenuPrefabs);
		
		string[] loadedArmorData = m_ArmorTextData.ToString().Split('\n');
		
		foreach(string str in loadedArmorData)
		{
			string[] s = str.Split(',');
			int index = (int)System.Enum.Parse(typeof(eArmorType), s[0]);
			
			m_ArmorData[index].m_ArmorIndex = (eArmorType)index;
			m_ArmorData[index].m_TotalHealth = System.Convert.ToSingle(s[1], System.Globalization.CultureInfo.InvariantCulture);
			m_ArmorData[index].m_DamageAbsorb = System.Convert.ToSingle(s[2], System.Globalization.CultureInfo.InvariantCulture);
			m_ArmorData[index].m_HealthReduction = System.Convert.ToSingle(s[3], System.Globalization.CultureInfo.InvariantCulture);
			m_ArmorData[index].m_Name = s[4];
			m_ArmorData[index].m_MaxHealth = System.Convert.ToSingle(s[5], System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
