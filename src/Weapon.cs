/*
 * The player's weapons. WeaponData holds one weapon's category, status, maximum bullets and the
 * bullets left that the checkpoint dumps. Weapon is a lazily created singleton with one entry per
 * eWeapons value, read from the ConfigData/WeaponData text resource (weapon, category, status,
 * maximum bullets on each line). SaveWeaponPrefData writes each weapon's status and bullets left,
 * and once they have been written, the next run reads them back over the file's values.
 */
using UnityEngine;

public class WeaponData
{
	private eWeaponCategory		m_Category;
	private eStatus				m_Status;
	private int					m_MaxBulletsAvailiable;
	private int					m_TotalBulletsLeft;
	
	public WeaponData()
	{}
	
	public void SetWeaponCategory(eWeaponCategory category)
	{
		m_Category = category;
	}
	public eWeaponCategory GetWeaponCategory()
	{
		return m_Category;
	}
	
	public void SetWeaponStatus(eStatus status)
	{
		m_Status = status;
	}
	public eStatus GetWeaponStatus()
	{
		return m_Status;
	}
	
	public void SetMaxBulletsAvailiable(int bullets)
	{
		m_MaxBulletsAvailiable = bullets;
	}
	public int GetMaxBulletsAvailiable()
	{
		return m_MaxBulletsAvailiable;
	}
	
	public void SetTotalBulletsLeft(int bullets)
	{
		m_TotalBulletsLeft = bullets;
	}
	public int GetTotalBulletsLeft()
	{
		return m_TotalBulletsLeft;
	}
}

public class Weapon
{
	private TextAsset				m_WeaponTextData;
	private static Weapon			instance;
	public WeaponData				[]m_Weapons;
	
	private Weapon()
	{
		m_Weapons = new WeaponData[(int)eWeapons.MAX];
		for(int i = 0; i < (int)eWeapons.MAX; i++)
		{
			m_Weapons[i] = new WeaponData();
		}
		
		LoadDataFromFile();
		
		// WeaponPrefSaved is set by the first SaveWeaponPrefData.
		if(PlayerPrefs.GetInt("WeaponPrefSaved") != 0)
		{
			LoadWeaponPrefData();
		}
	}
	
	public static Weapon Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new Weapon();
			}
			return instance;
		}
	}
	
	private void LoadDataFromFile()
	{
		m_WeaponTextData = (TextAsset)Utility.LoadResource("ConfigData/WeaponData",LoadAssetBundles.abMenuPrefabs);
		
		string[] loadedWeaponData = m_WeaponTextData.ToString().Split('\n');
		
		foreach(string str in loadedWeaponData)
		{
			string[] s = str.Split(',');
			WeaponData weapon = m_Weapons[(int)System.Enum.Parse(typeof(eWeapons), s[0])];
			
			weapon.SetWeaponCategory((eWeaponCategory)System.Enum.Parse(typeof(eWeaponCategory), s[1]));
			weapon.SetWeaponStatus((eStatus)System.Enum.Parse(typeof(eStatus), s[2]));
			weapon.SetMaxBulletsAvailiable(System.Convert.ToInt32(s[3]));
		}
	}
	
	public void SaveWeaponPrefData()
	{
		Globals.DEBUG_LOG("SaveWeaponPrefData");
		
		PlayerPrefs.SetInt("WeaponPrefSaved",1);
		
		for(int i = 0; i < (int)eWeapons.MAX; i++)
		{
			PlayerPrefs.SetInt("WeaponStatus"+i,(int)m_Weapons[i].GetWeaponStatus());
			PlayerPrefs.SetInt("WeaponTotalBulletsLeft"+i,m_Weapons[i].GetTotalBulletsLeft());
		}
	}
	
	public void LoadWeaponPrefData()
	{
		Globals.DEBUG_LOG("LoadWeaponPrefData");
		
		for(int i = 0; i < (int)eWeapons.MAX; i++)
		{
			m_Weapons[i].SetWeaponStatus((eStatus)PlayerPrefs.GetInt("WeaponStatus"+i));
			m_Weapons[i].SetTotalBulletsLeft(PlayerPrefs.GetInt("WeaponTotalBulletsLeft"+i));
		}
	}
}
