/*
 * Holds the player's profile as one lazily created shared object: counters for currency,
 * experience, kills, reloads, med kits, attack boosters and armour use, the chosen weapons and
 * armour, and a grid of per-mission statistics held in FantasyData entries. The constructor
 * allocates every array, then either writes starting values through InitPlayerData when the
 * FirstLaunch preference reads zero or restores them through LoadPlayerPrefData, and finally
 * overlays values parsed from the CoinData, MissionData and ObjectiveData text assets. Gameplay
 * code changes the counters through the Set and Increment methods. SavePlayerPrefData writes every
 * mission, while SaveCheckPoint writes only the current fantasy and mission plus the global
 * values. Save and load must build identical key strings, because PlayerPrefs returns zero or an
 * empty string for a key it has never stored.
 */
using UnityEngine;

/// <summary>
/// The constructor is private, so the only instance is the one the static Instance property
/// creates; every caller shares its state.
/// </summary>
public class PlayerData 
{
	/// <summary>
	/// Stays null until the first read of Instance, which builds the object and so triggers the
	/// preference load and the config parsing.
	/// </summary>
	private static PlayerData instance = null;
	/// <summary>
	/// Starts empty. IsLoadingSavedGame treats any other value as a saved game. SaveCheckPoint sets
	/// it and LoadPlayerPrefData restores it from the LastCheckPoint key.
	/// </summary>
	private string m_lastCheckPoint = string.Empty;
	
	//player statistics	
	private int m_CoinsOwned;
	private int m_CoinsEarned;
	private int m_GoldBarOwned;
	private int m_TotalXPEarned;
	
	/// <summary>
	/// Three entries, one per fantasy. Each one's m_MissionData is indexed by mission number, and
	/// each entry is built with the count at the same index of m_MissionCountPerFantasy.
	/// </summary>
	public FantasyData[] m_FantasyData;
	
	/// <summary>
	/// Init, load and full-save loops run to these counts. The aggregate statistics getters loop
	/// over a literal 3 by 12, so the two kinds of loop cover the same missions only while every
	/// entry here is 12.
	/// </summary>
	public int[] m_MissionCountPerFantasy;
	
	private int m_PlayerHealth;
	
	public Armor m_PlayerArmor;	
	
	/// <summary>
	/// Indexed by the integer value of an eCoinAllotment member that LoadCoinValues reads from
	/// CoinData. It has three slots, so any member named in that asset must have a value of 0, 1 or
	/// 2.
	/// </summary>
	public int[] m_CoinBonus;
	
	private TextAsset CoinData;
	private TextAsset m_MissionData;
    private TextAsset m_ObjectiveData;
	
	private eWeapons m_PrimaryWeapon;
	private eWeapons m_SecondaryWeapon;
	private eWeaponCategory m_ActiveWeapon;
	
	private int m_FirstLaunch;	

	/// <summary>
	/// Together with m_MissionNo, this selects the single grid cell that
	/// SavePlayerCheckPointPrefData writes. Both must be in range for m_FantasyData and its
	/// m_MissionData when a checkpoint is saved.
	/// </summary>
	private int m_FantasyNo ;
	private int m_MissionNo ;
	private int[] m_ItemsAvaliable;
	
	/// <summary>
	/// Copied from the current fantasy and mission numbers by SaveCheckPoint, and persisted so that
	/// a later launch knows which mission to continue.
	/// </summary>
	private int m_ToBeContinueFantasyNo;
	private int m_ToBeContinueMissionNo;
	
	private ePlayerLevelUp m_PlayerLevelUpState;

    //player statistics

    private int m_NoOfMedKitsUsed;
	private int m_NoOfMedKitAvailiable;
	private int m_NoOfAttackBoosterUsed;
	private int m_NoOfAttackBoosterAvailiable;
	private int m_NoOfTimesArmorUsed;	
	/// <summary>
	/// One count per eWeapons value, shared across all missions. It is stored under WeaponUsedCount
	/// plus the weapon index, with no fantasy or mission part in the key.
	/// </summary>
	private int[] m_WeaponUsedCount;
	
	/// <summary>
	/// Created and initialised in the constructor before any preferences are read.
	/// </summary>
	public GameCenter m_GameCenter;
	private int m_TotalKills;
	private int m_ReloadCount;
    
	public int[] m_IngameTutorialScreenCnt;
	public bool m_TutorialModeActive = false;
	
	public int m_enemyCnt = 0;
	
	/// <summary>
	/// Both arrays hold 25 entries. The save, load and init loops run to
	/// AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW times eAchievementType.MAX, so that product must
	/// not exceed 25.
	/// </summary>
	public int[] m_GameCenterAchievement;
	public int[] m_GameCenterLeaderBoard;

    //player walk speed modification at the beginning of the super speed game mode
    public static float m_playerWalkSpeed = 2.1f;
    public static float m_playerRunSpeed = 4.1f;
    public static float m_playerCrouchSpeed = 1.1f;
    public static float m_playerVarianceSpeed = 1.0f;

	// this bool indicates if user character is in cover state or not, which  
	// will be used by enemy so they dont fire at player
	bool m_crouched = false;
	
	public string m_Device_Name;
	public string m_QualityLevel;
	
	/// <summary>
	/// Sets if character has crouched.
	/// this bool indicates if user character is in cover state or not, which  
	/// will be used by enemy so they dont fire at player
	/// </summary>
	public void SetCoverStatus(bool status)
	{
		m_crouched = status;
	}
	
	/// <summary>
	/// Reset the cover status.
	/// </summary>
	public void ResetCover()
	{
		m_crouched = false;	
	}
	
	/// <summary>
	/// Toggles the crouch status.
	/// </summary>
	public void CrouchButton()
	{
		// Flips the flag instead of setting it, so an unmatched call leaves the cover state
		// inverted until SetCoverStatus or ResetCover sets it outright.
		m_crouched = !m_crouched;
	}
	
	/// <summary>
	/// Determines whther player is currently in the cover state or not.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is in cover; otherwise, <c>false</c>.
	/// </returns>
	public bool IsInCover()
	{
		return m_crouched;	
	}
	
	public static PlayerData Instance
	{
		get 
		{
			// The object is created on the first access only. Later reads return the same
			// instance, so the constructor's preference and asset loading runs once per run of the
			// program.
			if (instance == null)
				instance = new PlayerData();
			return instance;
		}
	}
	
	/// <summary>
	/// The order of steps matters here. Arrays and the armour object are allocated first, then the
	/// saved state is either initialised or loaded into them, and last the config tables are parsed
	/// into the same arrays.
	/// </summary>
	PlayerData ()
	{
		m_enemyCnt = 0;
		m_TutorialModeActive = false;
		
		m_MissionCountPerFantasy = new int[3];
		m_CoinBonus = new int[3];

		m_GameCenterAchievement = new int[25];
		m_GameCenterLeaderBoard = new int[25];

		// The GameCenter object is built and initialised before InitPlayerData or
		// LoadPlayerPrefData fill the achievement and leaderboard arrays.
		m_GameCenter = new GameCenter();
		m_GameCenter.InitGameCenter();
		
		// These counts must be set before the FantasyData entries are built below, because each
		// FantasyData receives its mission count at construction.
		m_MissionCountPerFantasy[0] = 12;
		m_MissionCountPerFantasy[1] = 12;
		m_MissionCountPerFantasy[2] = 12;
		
		m_NoOfMedKitsUsed = 0;
		m_NoOfMedKitAvailiable = 0;
		
		// Both weapons start as NONE. InitPlayerData or LoadPlayerPrefData overwrite them a few
		// lines later.
		SetPrimaryWeapon(eWeapons.NONE);
		SetSecondaryWeapon(eWeapons.NONE); 
		
		// This must exist before InitPlayerData or LoadPlayerPrefData run, because SetPlayerArmor
		// copies into this object instead of replacing it.
		m_PlayerArmor = new Armor();
		
		//Multiplayer -> Tutrorial pop-up screen for in-game power Object
		m_IngameTutorialScreenCnt = new int[5];
		for(int i=0;i<5; i++)
			m_IngameTutorialScreenCnt[i] = 0;

        // Sized by eItemsTypes.ITEMS_MAX, so each item type's integer value is its index.
        m_ItemsAvaliable = new int[(int)eItemsTypes.ITEMS_MAX];
        m_FantasyData = new FantasyData[3];

		m_WeaponUsedCount = new int[(int)eWeapons.MAX];
		// Builds each fantasy with the mission count from the same index, giving three fantasies
		// of 12 missions with the values above.
		for(int i= 0;i < 3 ; i++)
			m_FantasyData[i] = new FantasyData(m_MissionCountPerFantasy[i]);
	//For Tutorial Mode
		if(PlayerPrefs.GetInt("TutorialMode") ==0)
		{
			m_TutorialModeActive = false;
			// Writes TutorialMode as nonzero, so this branch runs only on a launch where the key
			// was still zero.
			PlayerPrefs.SetInt("TutorialMode", 123);
		}else{
			m_TutorialModeActive = false;
		}
		m_TutorialModeActive = false;
		
		// FirstLaunch becomes nonzero only when SavePlayerPrefData or SavePlayerCheckPointPrefData
		// run. Until one of them has run, every launch takes the InitPlayerData path and starts
		// from the starting values.
		if(PlayerPrefs.GetInt("FirstLaunch") == 0)
		{
			Globals.DEBUG_LOG("InitPlayerData");
			InitPlayerData();
		}else{
			Globals.DEBUG_LOG("LoadPlayerPrefData");
			LoadPlayerPrefData();
		}
		
		// The config tables are parsed after the saved data, so the values they set on each
		// mission are applied on both the new-game path and the load path.
		LoadCoinValues();		
		LoadMissionData();
	}

	public string GetLastCheckPoint()
	{
		return m_lastCheckPoint;
	}
	
	public void SetLastCheckPoint(string str)
	{
		m_lastCheckPoint = str;
	}
	
//Check point from here	
	public Armor GetPlayerArmor()
	{
		return m_PlayerArmor;	
	}
	
	/// <summary>
	/// Copies the fields into the existing m_PlayerArmor, so any reference earlier taken from
	/// GetPlayerArmor sees the new values. The debug line reads armor.m_ArmorIndex first, so a null
	/// argument throws there.
	/// </summary>
	public void SetPlayerArmor(Armor armor)
	{
		Globals.DEBUG_LOG(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+armor.m_ArmorIndex);
		m_PlayerArmor.Copy(armor);
	}

	/// <summary>
	/// Records the continue point, asks the player's CharDamage component and the WeaponManager
	/// component to dump their data, stores the checkpoint name, and then writes the preferences.
	/// It needs EnemyGlobal.gPlayer and EnemyGlobal.gWeaponManager to be set.
	/// </summary>
	public void SaveCheckPoint(string point)
	{
		Globals.DEBUG_LOG("PlayerData -> SaveCheckPoint()");
	//Set the continue to retain values
		SetToBeContinueFantasyNo(GetFantasyNo());
		SetToBeContinueMissionNo(GetMissionNo());
		
		//Dump Player Health Data
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().DumpPlayerHealthArmorData();
		
		//Dump Weapon Data
		EnemyGlobal.gWeaponManager.GetComponent<WeaponManager>().dumpData();
		
		// Must come before SavePlayerCheckPointPrefData, which writes GetLastCheckPoint under
		// LastCheckPoint.
		SetLastCheckPoint(point);
		
		SavePlayerCheckPointPrefData();
		// Weapon preferences are kept by the Weapon singleton and written separately from the
		// player keys.
		Weapon.Instance.SaveWeaponPrefData();
	}
	
	/// <summary>
	/// Both loaders read through EnemyGlobal.gPlayer's CharDamage component, so the player object
	/// must exist when they are called.
	/// </summary>
	public void LoadPlayerDataOnContinue()
	{
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().LoadPlayerHealthData();
	}
	
	public void LoadPlayerArmorData()
	{
		EnemyGlobal.gPlayer.GetComponent<CharDamage>().LoadPlayerArmorData();	
	}
	
//Check point to here

	public void SetNoOfTimesArmorUsed(int val)
	{
		m_NoOfTimesArmorUsed = val;
	}
	
	public int GetNoOfTimesArmorUsed()
	{
		return m_NoOfTimesArmorUsed;
	}
	
	public void IncrementNoOfTimesArmorUsed()
	{
		m_NoOfTimesArmorUsed++;	
	}
	
	public void SetTotalKills(int val)
	{
		m_TotalKills = val;
	}
	
	public int GetTotalKills()
	{
		return m_TotalKills;
	}
	
	public void IncrementTotalKills()
	{
		m_TotalKills++;	
	}
	

	public int GetReloadingCount()
	{
		return m_ReloadCount;
	}
	
	public void SetReloadingCount(int cnt)
	{
		m_ReloadCount = cnt;
	}
	
	public void IncrementReloadingCount()
	{
		m_ReloadCount++;	
	}
	
	public int GetCoinsOwned()
	{
		return m_CoinsOwned;
	}
	
	public void SetCoinsOwned(int coins)
	{
		m_CoinsOwned = coins;
	}
	
	/// <summary>
	/// Coins earned from play go through here and SetCoinsOwned.
	/// </summary>
	public void IncrementCoinsOwnedByValue(int coins)
	{
		m_CoinsOwned+=coins;
	}

	public int GetNoOfMedKitsUsed()
	{
		return m_NoOfMedKitsUsed;
	}
	
	public void SetNoOfMedKitsUsed(int cnt)
	{
		m_NoOfMedKitsUsed = cnt;
	}
	
	public void IncrementNoOfMedKitUsed()
	{
		m_NoOfMedKitsUsed++;	
	}
	
	/// <summary>
	/// weaponType must be from 0 to eWeapons.MAX minus 1. The get, set and increment methods do no
	/// range check.
	/// </summary>
	public int GetWeaponUsedCount(int weaponType)
	{
		return m_WeaponUsedCount[weaponType];
	}
	
	public void SetWeaponUsedCount(int weaponType,int count)
	{
		m_WeaponUsedCount[weaponType] = count;
	}
	
	public void IncrementWeaponUsedCount(int weaponType)
	{
		m_WeaponUsedCount[weaponType]++;	
	}
	
	/// <summary>
	/// Scans every weapon in Weapon.Instance, starting with the first PRIMARY one, and keeps the
	/// one with the highest use count. Ties keep the earlier index because the comparison is
	/// strict. For example, primaries 2, 4 and 6 with counts 5, 5 and 7 give 2, then 2 again, then
	/// 6. It returns -1 when no weapon is PRIMARY.
	/// </summary>
	public int GetMostUsedPrimaryWeapon()
	{
		Weapon weapon = Weapon.Instance;
		
		int index = -1; // Initialize -1 so index if first iteration enters...	
		
		for(int i = 0; i < (int)eWeapons.MAX ; i++)
		{
			if(weapon.m_Weapons[i].GetWeaponCategory() == eWeaponCategory.PRIMARY)
			{
				if(index == -1)
				{
					index = i;	
				}
				// On the first match, index has just been set to i, so this comparison is false.
				// From then on it replaces index only with a strictly larger count.
				if(m_WeaponUsedCount[index] < m_WeaponUsedCount[i])
				{
					index = i;
				}
			}
		}
		
		return index;
	}
	
	/// <summary>
	/// Same scan as GetMostUsedPrimaryWeapon, restricted to SECONDARY weapons. It gives the same
	/// tie rule and returns -1 when none match.
	/// </summary>
	public int GetMostUsedSecondaryWeapon()
	{
		Weapon weapon = Weapon.Instance;
		
		int index = -1; // Initialize -1 so index if first iteration enters...	
		
		for(int i = 0; i < (int)eWeapons.MAX ; i++)
		{	
			if( weapon.m_Weapons[i].GetWeaponCategory() == eWeaponCategory.SECONDARY)
			{
				if(index == -1)
				{
					index = i;	
				}
				if(m_WeaponUsedCount[index] < m_WeaponUsedCount[i])
				{
					index = i;
				}
			}
		}
		
		return index;
	}
	
	public int GetNoOfMedKitsAvailiable()
	{
		return m_NoOfMedKitAvailiable;
	}
	public void SetNoOfMedKitsAvailiable(int cnt)
	{
		m_NoOfMedKitAvailiable = cnt;
	}
	
	public void IncrementNoOfMedKitsAvailiableByValue(int val)
	{
		m_NoOfMedKitAvailiable+=val;
	}
	
	/// <summary>
	/// Has no lower bound. A call when the count is 0 leaves it at -1, so callers check
	/// availability first. The attack booster decrement below behaves the same way.
	/// </summary>
	public void DecrementNoOfMedKitsAvailiable()
	{
		m_NoOfMedKitAvailiable--;
	}
	public int GetNoOfAttackBoosterUsed()
	{
		return m_NoOfAttackBoosterUsed;
	}
	
	public void SetNoOfAttackBoosterUsed(int cnt)
	{
		m_NoOfAttackBoosterUsed = cnt;
	}
	
	public void IncrementNoOfAttackBoosterUsed()
	{
		m_NoOfAttackBoosterUsed++;	
	}
	public int GetNoOfAttackBoosterAvailiable()
	{
		return m_NoOfAttackBoosterAvailiable;
	}
	
	public void SetNoOfAttackBoosterAvailiable(int cnt)
	{
		m_NoOfAttackBoosterAvailiable = cnt;
	}
	
	public void IncrementNoOfAttackBoosterAvailiableByValue(int val)
	{
		m_NoOfAttackBoosterAvailiable+=val;
	}
	
	public void DecrementNoOfAttackBoosterAvailiable()
	{
		m_NoOfAttackBoosterAvailiable--;
	}
		
	public int GetGoldBarOwned()
	{
		return m_GoldBarOwned;
	}
	
	public void SetGoldBarOwned(int goldbar)
	{
		m_GoldBarOwned = goldbar;
	}
	
	public void IncrementGoldBarOwnedByValue(int goldbar)
	{
		m_GoldBarOwned+=goldbar;
	}
	
	public int GetCoinsEarned()
	{
		return m_CoinsEarned;
	}
	
	public void SetCoinsEarned(int coins)
	{
		m_CoinsEarned = coins;
	}
	
	public void IncrementCoinsEarnedByValue(int coins)
	{
		m_CoinsEarned+=coins;
	}

	public int GetXPEarned()
	{
		return m_TotalXPEarned;
	}
	
	public void SetXPEarned(int xp)
	{
		m_TotalXPEarned = xp;
	}
	
	public void IncrementXPEarnedByValue(int xp)
	{
		m_TotalXPEarned += xp;
	}
	
	/// <summary>
	/// itemType indexes m_ItemsAvaliable directly, so it must be an eItemsTypes value below
	/// ITEMS_MAX.
	/// </summary>
	public int GetAvaliableItemCount(int itemType)
	{
		return m_ItemsAvaliable[itemType];
	}
	
	public void SetAvaliableItemCount(int itemType,int count)
	{
		m_ItemsAvaliable[itemType] = count;
	}
	
	public void IncrementAvaliableItemCount(int itemType)
	{
		m_ItemsAvaliable[itemType]++;
	}
	
	public void AddAvaliableItemCount(int itemType, int count)
	{
		m_ItemsAvaliable[itemType]+= count;
	}
	
	public int GetPlayerHealth()
	{
		return m_PlayerHealth;
	}
	
	public void SetPlayerHealth(int health)
	{
		m_PlayerHealth = health;
	}

	public eWeapons GetPrimaryWeapon()
	{
		return m_PrimaryWeapon;
	}
	
	public void SetPrimaryWeapon(eWeapons weapon)
	{
		Globals.DEBUG_LOG("SetPrimaryWeapon weapon"+weapon);
		m_PrimaryWeapon = weapon;
	}
	
	public eWeapons GetSecondaryWeapon()
	{
		return m_SecondaryWeapon;
	}
	
	public void SetSecondaryWeapon(eWeapons weapon)
	{
		m_SecondaryWeapon = weapon;
	}
	
	public eWeaponCategory GetActiveWeapon()
	{
		return m_ActiveWeapon;
	}
	
	public void SetActiveWeapon(eWeaponCategory weapon)
	{
		m_ActiveWeapon = weapon;
	}	

	public int GetFantasyNo()
	{
		return m_FantasyNo;
	}
	
	public void SetFantasyNo(int no)
	{
		m_FantasyNo = no;
	}	
	
	public int GetMissionNo()
	{
		return m_MissionNo;
	}
	
	public void SetMissionNo(int no)
	{
		m_MissionNo = no;
	}		
	
	public int GetToBeContinueFantasyNo()
	{
		return m_ToBeContinueFantasyNo;
	}
	
	public void SetToBeContinueFantasyNo(int no)
	{
		m_ToBeContinueFantasyNo = no;
	}	
	
	public int GetToBeContinueMissionNo()
	{
		return m_ToBeContinueMissionNo;
	}
	
	public void SetToBeContinueMissionNo(int no)
	{
		m_ToBeContinueMissionNo = no;
	}
	
	public ePlayerLevelUp GetPlayerLevelUpState()
	{
		return m_PlayerLevelUpState;
	}
	
	public void SetPlayerLevelUpState(ePlayerLevelUp state)
	{
		m_PlayerLevelUpState = state;
	}	
	
	/// <summary>
	/// This group of wrappers returns the same values as the underlying getters.
	/// </summary>
	public int GetTotalMedkitUsedInMission()
	{
		return this.GetNoOfMedKitsUsed();
	}
	
	public int GetTotalNoOfBoosterUsed()
	{
		return this.GetNoOfAttackBoosterUsed();		
	}
	
	public int GetNoOfTimesArmorEquipped()
	{
		return this.GetNoOfTimesArmorUsed();	
	}
	
	public int GetTotalPlayerCoin()
	{
		return GetCoinsOwned();
	}
	
	public int GetTotalPlayerGold()
	{
		return GetGoldBarOwned();
	}
	/// <summary>
	/// Sums over a fixed 3 by 12 grid, which requires every fantasy to have at least 12 entries in
	/// m_MissionData. The other all-mission totals below use the same bounds.
	/// </summary>
	public int GetTotalEnemiesKilledInAllMission()
	{
		int total = 0;
		
		for(int i=0; i<3;i++)
		{
			for(int j= 0; j<12; j++)
			{
				total+= m_FantasyData[i].m_MissionData[j].GetNoOfEnemyKilled();
			}
		}
		
		return total;
	}
	
	/// <summary>
	/// Adds each mission's best streak. The result is a sum of streaks, not the single longest one,
	/// so two missions with streaks of 3 and 4 give 7.
	/// </summary>
	public int GetTotalHeadShotInARowInAllMission()
	{
		int total = 0;
		
		for(int i=0; i<3;i++)
		{
			for(int j= 0; j<12; j++)
			{
				total+= m_FantasyData[i].m_MissionData[j].GetMaxHeadShotInRow();
			}
		}
		
		return total;	
	}
	
	public int GetTotalHeadShotInAllMission()
	{
		int total = 0;
		
		for(int i=0; i<3;i++)
		{
			for(int j= 0; j<12; j++)
			{
				total += m_FantasyData[i].m_MissionData[j].GetTargetBodyPartShotCount((int)eTargetBodyPart.HEAD);
			}
		}
		
		return total;			
	}
	
	public int GetTotalBulletsFiredInAllMission()
	{
		int cnt = 0;
		
		for(int i = 0;i<3; i++)
		{
			for(int j = 0;j<12;j++)
			{
				cnt+= m_FantasyData[i].m_MissionData[j].GetTotalBulletsFiredInMission();	
			}
		}
		
		return cnt;
	}
	
	/// <summary>
	/// Averages only missions whose accuracy is above zero, then truncates to two decimals. For
	/// example, accuracies 0.5 and 0.755 average to 0.6275, which becomes Floor(62.75) / 100 =
	/// 0.62. With no qualifying mission, the method returns 0.
	/// </summary>
	public float GetAllMissionAccuracy()
	{
		float val = 0;
		int mCnt = 0;
		
		for(int i=0; i<3;i++)
		{
			for(int j= 0; j<12; j++)
			{
				// Missions with zero accuracy, whether unplayed or without a hit, are left out of
				// both the sum and the divisor, so they do not pull the average down.
				if(m_FantasyData[i].m_MissionData[j].GetMissionAccuracy() > 0)
				{
					mCnt ++;
					val+= m_FantasyData[i].m_MissionData[j].GetMissionAccuracy();
				}
			}
		}
		
		if(mCnt != 0)
		{
			val /=mCnt;	
		}
		
		val = Mathf.Floor(val*100)/100;
		
		return val;
	}
	
	/// <summary>
	/// Compares the most used primary and secondary weapons and returns the index of the busier
	/// one, or -1 when that weapon's count is zero. Both helpers must find a weapon of their
	/// category, since their result is used as an array index here.
	/// </summary>
	public int GetMostUsedWeaponInMission()
	{
		int pW = GetMostUsedPrimaryWeapon();
		int sW = GetMostUsedSecondaryWeapon();
		
		int index = 0;
		
		// A tie goes to the primary weapon, so counts of 4 and 4 return the primary index.
		if(m_WeaponUsedCount[pW] > m_WeaponUsedCount[sW])
		{
			index = pW;	
		}else if(m_WeaponUsedCount[pW] < m_WeaponUsedCount[sW])
		{
			index = sW;
		}else if(m_WeaponUsedCount[pW] == m_WeaponUsedCount[sW]){
			index = pW;
		}
		else
		{
			index = 0;
		}
		
		if(m_WeaponUsedCount[index] > 0)
		{
			return index;
		}
		else
		{
			return -1;
		}
	}

	public int GetNoOfDeathsInAllMissions()
	{
		int cnt = 0;
		
		for(int i = 0;i<3; i++)
		{
			for(int j = 0;j<12;j++)
			{
				cnt+= m_FantasyData[i].m_MissionData[j].GetNoOfDeaths();	
			}
		}
		
		return cnt;
	}
	
	/// <summary>
	/// Adds the stored completion flag of each mission. The result is a count of missions only
	/// while each flag holds 0 or 1, as InitPlayerData sets it.
	/// </summary>
	public int GetTotalMissionsCompleted()
	{
		int count = 0;
		
		
		for(int f =0 ; f < 3 ; f++)
		{
			for(int i =0 ; i < 12 ; i++)
			{
				count+= m_FantasyData[f].m_MissionData[i].IsMissionCompleted();
			}
		}
	return count;
		
	}
	
	public int GetNoOfMissionUnlocks()
	{
		return Globals.gLevelsUnlocked;
	}
	
	/// <summary>
	/// Counts only objectives whose flag equals exactly 1. Any other stored value is not counted.
	/// </summary>
	public int TotalObjectivesCompleted()
	{
		int count = 0;
		
		for(int f = 0; f < 3 ;f++)
		{
			for(int i = 0;i < 12 ;i++ )
			{
				for(int j = 0;j < (int)eMissionObjectives.NO_OF_OBJECTIVES ; j ++)
				{
					if(m_FantasyData[f].m_MissionData[i].IsObjectiveCompleted(j) == 1)
					{
						count++;
					}
				}
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Total seconds summed over all 36 mission slots.
	/// </summary>
	public int GetTotalGamePlayTime()
	{
		int total = 0;
		
		for(int f =0; f<3; f++)
		{
			for(int i=0; i<12;i++)
			{
				total += m_FantasyData[f].m_MissionData[i].GetTimeSpentInEachLevelInSec();
			}
		}
		
		
		
		return total;
	}
	
	/// <summary>
	/// Sums every item type's collected count in every mission, giving one total with no split by
	/// type.
	/// </summary>
	public int GetTotalItemsFoundInAllMissions()
	{
		int total = 0;
		
		for(int f =0; f<3; f++)
		{
			for(int i=0; i<12;i++)
			{
				for(int j=0; j<(int)eItemsTypes.ITEMS_MAX ; j++)
				{
					total += m_FantasyData[f].m_MissionData[i].GetItemCollectedCount((eItemsTypes)j);
				}
			}
		}
		
		return total;
	}
	
	/// <summary>
	/// Counts both OWNED and EQUIPPED weapons, so an equipped weapon is counted once and not left
	/// out.
	/// </summary>
	public int GetNoOfWeaponOwned()
	{
		Weapon weaponObject = Weapon.Instance;
		int noOfWeaponOwned = 0;
		
		for(int i = 0; i < (int)eWeapons.MAX; i++)
		{
			if( (weaponObject.m_Weapons[i].GetWeaponStatus() == eStatus.OWNED) || (weaponObject.m_Weapons[i].GetWeaponStatus() == eStatus.EQUIPPED) )
			noOfWeaponOwned++;
		}
		
		return noOfWeaponOwned;
	}
	
	public int GetTotalXpEarnedInAllMission()
	{
		return GetXPEarned();
	}
	
	/// <summary>
	/// Always returns -1.
	/// </summary>
	public int getStatistics19()
	{
		return -1;
	}

	/// <summary>
	/// Writes the global counters plus only the mission at the current fantasy and mission numbers,
	/// so statistics for other missions stay as last written by SavePlayerPrefData.
	/// </summary>
	public void SavePlayerCheckPointPrefData()
	{
		Globals.DEBUG_LOG("SavePlayerCheckPointPrefData");
		
		// Any nonzero FirstLaunch makes the next constructor run take the LoadPlayerPrefData path.
		m_FirstLaunch = 555;
		
		PlayerPrefs.SetFloat("PrefVersionNo", 0.01f);
		PlayerPrefs.SetInt("FirstLaunch",m_FirstLaunch);
		PlayerPrefs.SetInt("CoinsOwned",GetCoinsOwned());
		PlayerPrefs.SetInt("CoinsEarned",GetCoinsEarned());
		PlayerPrefs.SetInt("GoldBarOwned",GetGoldBarOwned());
		
		PlayerPrefs.SetInt("TotalXPEarned",GetXPEarned());
	
		
		int f = GetFantasyNo();
		int m = GetMissionNo();
		
		for(int i= 0;i< (int)eTargetBodyPart.NO_OF_BODYPARTS;++i) 
		{
			// Key example: fantasy 1, mission 3 and body part 2 give ShotBodyPart_1_3_2.
			// LoadPlayerPrefData builds the same string to read it back.
			PlayerPrefs.SetInt("ShotBodyPart_"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetTargetBodyPartShotCount(i));
		}
		
		for(int i = 0; i < (int)eWeapons.MAX;++i )
		{
			PlayerPrefs.SetInt("TotalShotFired_"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetWeaponShotCount(i));
			// This prefix has no underscore before the fantasy number, for example
			// TotalShotHitTarget1_3_0. The load code uses the same spelling, and the two must stay
			// in step.
			PlayerPrefs.SetInt("TotalShotHitTarget"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetWeaponTargetShotCount(i));
			
			// Weapon use counts are global, so the same key gets the same value no matter which
			// mission is current.
			PlayerPrefs.SetInt("WeaponUsedCount"+i,GetWeaponUsedCount(i));
		}
		
		for(int j = 0 ; j < (int)eItemsTypes.ITEMS_MAX ; ++j)
		{
			PlayerPrefs.SetInt("ItemsFoundCount"+f+"_"+m+"_"+j,m_FantasyData[f].m_MissionData[m].GetItemCollectedCount((eItemsTypes)j));
		}
		
		for(int i =0; i<(int)eMissionObjectives.NO_OF_OBJECTIVES; ++i)
		{
			PlayerPrefs.SetInt("ObjectiveCompleted"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].IsObjectiveCompleted(i));
		}
		
		PlayerPrefs.SetInt("DeathCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfDeaths());
		PlayerPrefs.SetInt("MissionCompleted"+f+"_"+m,m_FantasyData[f].m_MissionData[m].IsMissionCompleted());
		PlayerPrefs.SetInt("MissionCompletionCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionCompletionCount());
		PlayerPrefs.SetInt("BestTimeToCompleteMissionInSecs"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetBestTimeToCompleteMissionInSecs());
		PlayerPrefs.SetInt("GradeEarned"+f+"_"+m,(int)m_FantasyData[f].m_MissionData[m].GetGradeEarned());
		PlayerPrefs.SetInt("TotalEnemyKilled"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfEnemyKilled());
		PlayerPrefs.SetInt("MaxKillMultiplier"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMaxKillMultiplier());
		PlayerPrefs.SetInt("MaxHeadShotInRow"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMaxHeadShotInRow());
		PlayerPrefs.SetInt("TimeSpentInEachLevelInSec"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTimeSpentInEachLevelInSec());
		PlayerPrefs.SetInt("NoOfAchievementUnlocked"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfAchievementUnlocked());
		PlayerPrefs.SetInt("NoOfTimeMissionPlayed"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfTimeMissionPlayed());
		PlayerPrefs.SetInt("MissionFailureCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionFailureCount());
		PlayerPrefs.SetFloat("MissionElapsedTime"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionElapsedTime());
		PlayerPrefs.SetInt("TotalBulletsHitTargetInMission"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTotalBulletsHitTargetInMission());
		PlayerPrefs.SetInt("TotalBulletsFiredInMission"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTotalBulletsFiredInMission());
		PlayerPrefs.SetInt("AllObjectivesCompleted"+f+"_"+m,m_FantasyData[f].m_MissionData[m].IsAllObjectivesCompleted());

		// Enums are stored as their integer values and cast back on load.
		PlayerPrefs.SetInt("PrimaryWeapon",(int)GetPrimaryWeapon());
		PlayerPrefs.SetInt("SecondaryWeapon",(int)GetSecondaryWeapon());		
		PlayerPrefs.SetInt("ActiveWeapon",(int)GetActiveWeapon());
		
		PlayerPrefs.SetInt("PlayerHealth",GetPlayerHealth());
		PlayerPrefs.SetString("LastCheckPoint",GetLastCheckPoint());

		PlayerPrefs.SetInt("ToBeContinueFantasyNo",GetToBeContinueFantasyNo());
		PlayerPrefs.SetInt("ToBeContinueMissionNo",GetToBeContinueMissionNo());
		
		PlayerPrefs.SetInt("ReloadingCount",GetReloadingCount());
		PlayerPrefs.SetInt("Totalkills",GetTotalKills());
		
		//Save Armor data
		Armor playerarmor = GetPlayerArmor();
		// The armour is saved field by field, and LoadPlayerPrefData restores it field by field
		// into the existing armour object.
		PlayerPrefs.SetInt("PlayerArmorIndex",(int)playerarmor.m_ArmorIndex);
		PlayerPrefs.SetFloat("PlayerArmorTotalHealth", playerarmor.m_TotalHealth);
		PlayerPrefs.SetFloat("PlayerArmorMaxHealth", playerarmor.m_MaxHealth);
		PlayerPrefs.SetFloat("PlayerDamageAbsorb", playerarmor.m_DamageAbsorb);
		PlayerPrefs.SetFloat("PlayerHealthReduction", playerarmor.m_HealthReduction);
		PlayerPrefs.SetString("PlayerArmorName", playerarmor.m_Name);
		
		PlayerPrefs.SetInt("NoOfMedKitsUsed",GetNoOfMedKitsUsed());
		PlayerPrefs.SetInt("NoOfMedKitAvailiable",GetNoOfMedKitsAvailiable());
		PlayerPrefs.SetInt("NoOfAttackBoosterAvailiable", GetNoOfAttackBoosterAvailiable());
		PlayerPrefs.SetInt("NoOfAttackBoosterUsed",GetNoOfAttackBoosterUsed());
		PlayerPrefs.SetInt("NoOfTimesArmorUsed",GetNoOfTimesArmorUsed());

	}
	
	/// <summary>
	/// Writes the global values and every mission slot up to m_MissionCountPerFantasy, using the
	/// same key patterns as the checkpoint save.
	/// </summary>
	public void SavePlayerPrefData()
	{
		Globals.DEBUG_LOG("SavePlayerPref");
		
		m_FirstLaunch = 555;
		
		PlayerPrefs.SetFloat("PrefVersionNo", 0.01f);
		PlayerPrefs.SetInt("FirstLaunch",m_FirstLaunch);
		
		PlayerPrefs.SetInt("CoinsOwned",GetCoinsOwned());
		PlayerPrefs.SetInt("CoinsEarned",GetCoinsEarned());
		PlayerPrefs.SetInt("GoldBarOwned",GetGoldBarOwned());
		
		PlayerPrefs.SetInt("TotalXPEarned",GetXPEarned());
		
		//Achievements
		for(int a = 0; a < (int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX; ++a)
		{
			PlayerPrefs.SetInt("GameCenterAchievement_"+a,m_GameCenterAchievement[a]);
		}
		
		for (int l=0;l<(int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX;l++)
		{		
			PlayerPrefs.SetInt("GameCenterLeaderBoard_"+l,m_GameCenterLeaderBoard[l]);
		}
		
		for(int f =0 ; f < 3 ; ++f)
		{
			// Writes each mission's keys in turn, with the mission count taken from
			// m_MissionCountPerFantasy for each fantasy.
			for( int m = 0; m < m_MissionCountPerFantasy[f];++m )
			{
				for(int i= 0;i< (int)eTargetBodyPart.NO_OF_BODYPARTS;++i) 
				{
					PlayerPrefs.SetInt("ShotBodyPart_"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetTargetBodyPartShotCount(i));
				}
				
				for(int i = 0; i < (int)eWeapons.MAX;++i )
				{
					PlayerPrefs.SetInt("TotalShotFired_"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetWeaponShotCount(i));
					PlayerPrefs.SetInt("TotalShotHitTarget"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].GetWeaponTargetShotCount(i));
					
					// Rewritten on every mission pass with the same global value, because the key
					// does not depend on the fantasy or the mission.
					PlayerPrefs.SetInt("WeaponUsedCount"+i,GetWeaponUsedCount(i));
				}
				
				for(int j = 0 ; j < (int)eItemsTypes.ITEMS_MAX ; ++j)
				{
					PlayerPrefs.SetInt("ItemsFoundCount"+f+"_"+m+"_"+j,m_FantasyData[f].m_MissionData[m].GetItemCollectedCount((eItemsTypes)j));
				}
				
				for(int i =0; i<(int)eMissionObjectives.NO_OF_OBJECTIVES; ++i)
				{
					PlayerPrefs.SetInt("ObjectiveCompleted"+f+"_"+m+"_"+i,m_FantasyData[f].m_MissionData[m].IsObjectiveCompleted(i));
				}
				
				PlayerPrefs.SetInt("DeathCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfDeaths());
				PlayerPrefs.SetInt("MissionCompleted"+f+"_"+m,m_FantasyData[f].m_MissionData[m].IsMissionCompleted());
				PlayerPrefs.SetInt("MissionCompletionCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionCompletionCount());
				PlayerPrefs.SetInt("BestTimeToCompleteMissionInSecs"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetBestTimeToCompleteMissionInSecs());
				PlayerPrefs.SetInt("GradeEarned"+f+"_"+m,(int)m_FantasyData[f].m_MissionData[m].GetGradeEarned());
				PlayerPrefs.SetInt("TotalEnemyKilled"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfEnemyKilled());
				PlayerPrefs.SetInt("MaxKillMultiplier"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMaxKillMultiplier());
				PlayerPrefs.SetInt("MaxHeadShotInRow"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMaxHeadShotInRow());
				PlayerPrefs.SetInt("TimeSpentInEachLevelInSec"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTimeSpentInEachLevelInSec());
				PlayerPrefs.SetInt("NoOfAchievementUnlocked"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfAchievementUnlocked());
				PlayerPrefs.SetInt("NoOfTimeMissionPlayed"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetNoOfTimeMissionPlayed());
				PlayerPrefs.SetInt("MissionFailureCount"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionFailureCount());
				PlayerPrefs.SetFloat("MissionElapsedTime"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetMissionElapsedTime());
				PlayerPrefs.SetInt("TotalBulletsHitTargetInMission"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTotalBulletsHitTargetInMission());
				PlayerPrefs.SetInt("TotalBulletsFiredInMission"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTotalBulletsFiredInMission());
				PlayerPrefs.SetInt("AllObjectivesCompleted"+f+"_"+m,m_FantasyData[f].m_MissionData[m].IsAllObjectivesCompleted());
			}
		}
		
		PlayerPrefs.SetInt("PrimaryWeapon",(int)GetPrimaryWeapon());
		PlayerPrefs.SetInt("SecondaryWeapon",(int)GetSecondaryWeapon());		
		PlayerPrefs.SetInt("ActiveWeapon",(int)GetActiveWeapon());
		
		PlayerPrefs.SetInt("PlayerHealth",GetPlayerHealth());
		PlayerPrefs.SetString("LastCheckPoint",GetLastCheckPoint());

		PlayerPrefs.SetInt("ToBeContinueFantasyNo",GetToBeContinueFantasyNo());
		PlayerPrefs.SetInt("ToBeContinueMissionNo",GetToBeContinueMissionNo());
		
		PlayerPrefs.SetInt("ReloadingCount",GetReloadingCount());
		PlayerPrefs.SetInt("Totalkills",GetTotalKills());
		
		//Save Armor data
		Armor playerarmor = GetPlayerArmor();
		PlayerPrefs.SetInt("PlayerArmorIndex",(int)playerarmor.m_ArmorIndex);
		PlayerPrefs.SetFloat("PlayerArmorTotalHealth", playerarmor.m_TotalHealth);
		PlayerPrefs.SetFloat("PlayerArmorMaxHealth", playerarmor.m_MaxHealth);
		PlayerPrefs.SetFloat("PlayerDamageAbsorb", playerarmor.m_DamageAbsorb);
		PlayerPrefs.SetFloat("PlayerHealthReduction", playerarmor.m_HealthReduction);
		PlayerPrefs.SetString("PlayerArmorName", playerarmor.m_Name);
		
		PlayerPrefs.SetInt("NoOfMedKitsUsed",GetNoOfMedKitsUsed());
		PlayerPrefs.SetInt("NoOfMedKitAvailiable",GetNoOfMedKitsAvailiable());
		
		PlayerPrefs.SetInt("NoOfAttackBoosterAvailiable", GetNoOfAttackBoosterAvailiable());
		PlayerPrefs.SetInt("NoOfAttackBoosterUsed",GetNoOfAttackBoosterUsed());
		PlayerPrefs.SetInt("NoOfTimesArmorUsed",GetNoOfTimesArmorUsed());

	}
	
	/// <summary>
	/// Reports a saved game whenever a checkpoint name has been set or loaded. Instance and this
	/// are the same object, since Instance is the only place that creates one.
	/// </summary>
	public bool IsLoadingSavedGame()
	{
		if(Instance.GetLastCheckPoint() == string.Empty)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Reads back every key that SavePlayerPrefData writes. Keys that were never written come back
	/// as zero or an empty string, so a profile saved only through a checkpoint loads zeros for the
	/// other missions.
	/// </summary>
	public void LoadPlayerPrefData()
	{
		Globals.DEBUG_LOG("LoadPlayerPrefData");
		
		SetCoinsOwned(PlayerPrefs.GetInt("CoinsOwned"));
		SetCoinsEarned(PlayerPrefs.GetInt("CoinsEarned"));
		SetGoldBarOwned(PlayerPrefs.GetInt("GoldBarOwned"));
		
		SetXPEarned(PlayerPrefs.GetInt("TotalXPEarned"));
		
		// AutoAimOn is written by InitPlayerData. Any value other than 1 turns auto aim off.
		int autoAimVal = PlayerPrefs.GetInt("AutoAimOn");
		
		if(autoAimVal == 1)
		{
			Globals.gIsAutoAimOn = true;	
		}else{
			Globals.gIsAutoAimOn = false;	
		}
		

		for(int a = 0; a < (int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX; ++a)
		{
			m_GameCenterAchievement[a] = PlayerPrefs.GetInt("GameCenterAchievement_"+a);
		}
		
		for (int l=0;l<(int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX;l++)
		{
			m_GameCenterLeaderBoard[l] = PlayerPrefs.GetInt("GameCenterLeaderBoard_"+l);
		}
		
		for(int f =0 ; f < 3 ; ++f)
		{
			for( int m = 0; m < m_MissionCountPerFantasy[f];++m )
			{
				for(int i= 0;i< (int)eTargetBodyPart.NO_OF_BODYPARTS;++i) 
				{
					m_FantasyData[f].m_MissionData[m].SetTargetBodyPartShotCount(i,PlayerPrefs.GetInt("ShotBodyPart_"+f+"_"+m+"_"+i));
				}
				
				for(int i = 0; i < (int)eWeapons.MAX;++i )
				{
					m_FantasyData[f].m_MissionData[m].SetWeaponShotCount(i,PlayerPrefs.GetInt("TotalShotFired_"+f+"_"+m+"_"+i));
					m_FantasyData[f].m_MissionData[m].SetWeaponTargetShotCount(i,PlayerPrefs.GetInt("TotalShotHitTarget"+f+"_"+m+"_"+i));
					
					// Reread for every mission from the same global key, so the last read leaves
					// the same value as the first.
					SetWeaponUsedCount(i,PlayerPrefs.GetInt("WeaponUsedCount"+i));
				}
				
				for(int j = 0 ; j < (int)eItemsTypes.ITEMS_MAX ; ++j)
				{
					m_FantasyData[f].m_MissionData[m].SetItemCollectedCount((eItemsTypes)j,PlayerPrefs.GetInt("ItemsFoundCount"+f+"_"+m+"_"+j));
				}
				
				for(int i =0; i<(int)eMissionObjectives.NO_OF_OBJECTIVES; ++i)
				{
					m_FantasyData[f].m_MissionData[m].setObjectiveCompleted(i,PlayerPrefs.GetInt("ObjectiveCompleted"+f+"_"+m+"_"+i));
				}
				
				m_FantasyData[f].m_MissionData[m].SetNoOfDeaths(PlayerPrefs.GetInt("DeathCount"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMissionCompleted(PlayerPrefs.GetInt("MissionCompleted"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMissionCompletionCount(PlayerPrefs.GetInt("MissionCompletionCount"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetBestTimeToCompleteMissionInSecs(PlayerPrefs.GetInt("BestTimeToCompleteMissionInSecs"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetGradeEarned((eGrades)(PlayerPrefs.GetInt("GradeEarned"+f+"_"+m)));
				m_FantasyData[f].m_MissionData[m].SetNoOfEnemyKilled(PlayerPrefs.GetInt("TotalEnemyKilled"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMaxKillMultiplier(PlayerPrefs.GetInt("MaxKillMultiplier"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMaxHeadShotInRow(PlayerPrefs.GetInt("MaxHeadShotInRow"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetTimeSpentInEachLevelInSec(PlayerPrefs.GetInt("TimeSpentInEachLevelInSec"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetNoOfAchievementUnlocked(PlayerPrefs.GetInt("NoOfAchievementUnlocked"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetNoOfTimeMissionPlayed(PlayerPrefs.GetInt("NoOfTimeMissionPlayed"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMissionFailureCount(PlayerPrefs.GetInt("MissionFailureCount"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetMissionElapsedTime(PlayerPrefs.GetFloat("MissionElapsedTime"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsHitTargetInMission(PlayerPrefs.GetInt("TotalBulletsHitTargetInMission"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsFiredInMission(PlayerPrefs.GetInt("TotalBulletsFiredInMission"+f+"_"+m));
				m_FantasyData[f].m_MissionData[m].SetAllObjectivesCompleted(PlayerPrefs.GetInt("AllObjectivesCompleted"+f+"_"+m));
			}
		}
		
		// The stored integers are cast straight back to enums, with no check that they name a
		// member.
		SetPrimaryWeapon((eWeapons)PlayerPrefs.GetInt("PrimaryWeapon"));
		SetSecondaryWeapon((eWeapons)PlayerPrefs.GetInt("SecondaryWeapon"));	
		SetActiveWeapon((eWeaponCategory)PlayerPrefs.GetInt("ActiveWeapon"));
		
		SetPlayerHealth(PlayerPrefs.GetInt("PlayerHealth"));
		// Restoring the name here is what lets IsLoadingSavedGame report a saved game after a
		// relaunch.
		SetLastCheckPoint(PlayerPrefs.GetString("LastCheckPoint"));

		SetToBeContinueFantasyNo(PlayerPrefs.GetInt("ToBeContinueFantasyNo"));
		SetToBeContinueMissionNo(PlayerPrefs.GetInt("ToBeContinueMissionNo"));
		
		SetReloadingCount(PlayerPrefs.GetInt("ReloadingCount"));
		SetTotalKills(PlayerPrefs.GetInt("Totalkills"));
		
		SetNoOfMedKitsUsed(PlayerPrefs.GetInt("NoOfMedKitsUsed"));
		SetNoOfMedKitsAvailiable(PlayerPrefs.GetInt("NoOfMedKitAvailiable"));
		SetNoOfAttackBoosterAvailiable(PlayerPrefs.GetInt("NoOfAttackBoosterAvailiable"));
		SetNoOfAttackBoosterUsed(PlayerPrefs.GetInt("NoOfAttackBoosterUsed"));
		SetNoOfTimesArmorUsed(PlayerPrefs.GetInt("NoOfTimesArmorUsed"));	
		
		//Load Armor Data
		Armor playerArmor = GetPlayerArmor();
		// Writes directly into the shared armour object, then passes that same object to
		// SetPlayerArmor.
		playerArmor.m_ArmorIndex = (eArmorType)PlayerPrefs.GetInt("PlayerArmorIndex");
		playerArmor.m_TotalHealth = PlayerPrefs.GetFloat("PlayerArmorTotalHealth");
		playerArmor.m_MaxHealth = PlayerPrefs.GetFloat("PlayerArmorMaxHealth");
		playerArmor.m_DamageAbsorb = PlayerPrefs.GetFloat("PlayerDamageAbsorb");
		playerArmor.m_HealthReduction = PlayerPrefs.GetFloat("PlayerHealthReduction");
		playerArmor.m_Name = PlayerPrefs.GetString("PlayerArmorName");
		SetPlayerArmor(playerArmor);
		
	}
	
	/// <summary>
	/// Sets up a new profile. It turns auto aim on, clears achievements and every mission
	/// statistic, copies the starter armour, and gives 2 med kits, 2 attack boosters, 2250 coins
	/// and no gold. It does not set FirstLaunch, so these values stay in memory only until a save
	/// runs.
	/// </summary>
	public void InitPlayerData()
	{
		// Auto aim is forced on here and written as 1 below, so LoadPlayerPrefData restores it as
		// on.
		Globals.gIsAutoAimOn = true;
		
		if(Globals.gIsAutoAimOn)
		{
			PlayerPrefs.SetInt("AutoAimOn",1);
		}else{
			PlayerPrefs.SetInt("AutoAimOn",0);
		}
		
		m_TotalXPEarned = 0;
		
		//Achievements
		for(int a = 0; a < (int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX; ++a)
		{
			m_GameCenterAchievement[a] = 0;
		}
		
		for (int l=0;l<(int)AchievementRow.NO_OF_HOLES_IN_ACHIEVMENTROW*(int)eAchievementType.MAX;l++)
		{
			// Leaderboard slots 11 and above start at 99999 and lower slots start at 0. For
			// example, slot 10 gets 0 and slot 11 gets 99999.
			if(l>=11){
				m_GameCenterLeaderBoard[l]=99999;
			}else{
				m_GameCenterLeaderBoard[l]=0;
			}
		}

		// Every mission slot is reset, including both bullet counter pairs and the completion
		// flags that GetTotalMissionsCompleted and TotalObjectivesCompleted read.
		for(int f =0 ; f < 3 ; ++f)
		{
			for( int m = 0; m < m_MissionCountPerFantasy[f];++m )
			{
				for(int i= 0;i< (int)eTargetBodyPart.NO_OF_BODYPARTS;++i) 
				{
					m_FantasyData[f].m_MissionData[m].SetTargetBodyPartShotCount(i,0);
				}
				
				for(int i = 0; i < (int)eWeapons.MAX;++i )
				{
					m_FantasyData[f].m_MissionData[m].SetWeaponShotCount(i,0);
					m_FantasyData[f].m_MissionData[m].SetWeaponTargetShotCount(i,0);
					
					SetWeaponUsedCount(i,0);
				}
				
				for(int j = 0 ; j < (int)eItemsTypes.ITEMS_MAX ; ++j)
				{
					m_FantasyData[f].m_MissionData[m].SetItemCollectedCount((eItemsTypes)j,0);
				}
				
				for(int i =0; i<(int)eMissionObjectives.NO_OF_OBJECTIVES; ++i)
				{
					m_FantasyData[f].m_MissionData[m].setObjectiveCompleted(i,0);
				}
				
				m_FantasyData[f].m_MissionData[m].SetNoOfDeaths(0);
				m_FantasyData[f].m_MissionData[m].SetMissionCompletionCount(0);
				m_FantasyData[f].m_MissionData[m].SetBestTimeToCompleteMissionInSecs(0);
				m_FantasyData[f].m_MissionData[m].SetGradeEarned(eGrades.NONE);
				m_FantasyData[f].m_MissionData[m].SetNoOfEnemyKilled(0);
				m_FantasyData[f].m_MissionData[m].SetMaxKillMultiplier(0);
				m_FantasyData[f].m_MissionData[m].SetMaxHeadShotInRow(0);
				m_FantasyData[f].m_MissionData[m].SetGradeEarned(eGrades.NONE);
				m_FantasyData[f].m_MissionData[m].SetMissionGrade(eGrades.NONE);
				m_FantasyData[f].m_MissionData[m].SetTimeSpentInEachLevelInSec(0);
				m_FantasyData[f].m_MissionData[m].SetNoOfAchievementUnlocked(0);
				m_FantasyData[f].m_MissionData[m].SetNoOfTimeMissionPlayed(0);
				m_FantasyData[f].m_MissionData[m].SetMissionFailureCount(0);
				
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsFiredInMission(0);
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsHitTargetInMission(0);
				
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsFired(0);
				m_FantasyData[f].m_MissionData[m].SetTotalBulletsHitTarget(0);
				
				m_FantasyData[f].m_MissionData[m].SetMissionCompleted(0);
				m_FantasyData[f].m_MissionData[m].SetAllObjectivesCompleted(0);
			}
		}
		// Items.Instance must already hold its armour table, because entry 0 is copied in as the
		// starter armour.
		SetPlayerArmor(Items.Instance.m_ArmorData[0]);
		 //Initialized player for new game
		SetNoOfMedKitsUsed(0);
		SetNoOfMedKitsAvailiable(2);
		SetReloadingCount(0);
		SetTotalKills(0);
		SetNoOfAttackBoosterAvailiable(2);
		SetNoOfAttackBoosterUsed(0);
		SetNoOfTimesArmorUsed(0);
		
		SetCoinsOwned(2250);
		SetCoinsEarned(2250);
		
		SetGoldBarOwned(0);
		
		SetPrimaryWeapon(eWeapons.NONE);
		SetSecondaryWeapon(eWeapons.NONE);
		
		// The active category is PRIMARY even though both weapon slots are NONE at this point.
		SetActiveWeapon(eWeaponCategory.PRIMARY);
	}
	
	/// <summary>
	/// Each line of CoinData is read as two comma-separated fields: an eCoinAllotment member name
	/// and an integer. For example, a line naming a member whose value is 1, followed by 50, sets
	/// m_CoinBonus[1] to 50.
	/// </summary>
	public void LoadCoinValues()
	{
		//  Read Coin data......
		CoinData = (TextAsset)Utility.LoadResource("ConfigData/CoinData",LoadAssetBundles.abMenuPrefabs);
		
		// Every line, including an empty one left by a trailing newline, goes to Enum.Parse, which
		// throws on text that names no member. The asset must therefore contain only data lines.
		string[] CoinDataLines = CoinData.ToString().Split('\n');
		foreach(string line in CoinDataLines)
		{
			string[] s = line.Split(',');
			//Special usage of Enums
     		m_CoinBonus[(int)System.Enum.Parse(typeof(eCoinAllotment), s[0])] = System.Convert.ToInt32(s[1]);
		}
	}
	
	/// <summary>
	/// MissionData lines give the fantasy, mission and recommended weapon names in columns 0 to 2.
	/// Columns 4 to 7 hold the allotted time, collectables, enemies and gold bar bonus as integers,
	/// and column 8 holds the difficulty text. Column 3 is not read. ObjectiveData lines give the
	/// fantasy, mission, objective name and coin bonus.
	/// </summary>
	public void LoadMissionData()
	{
		//  Read Mission Data...
		m_MissionData = (TextAsset)Utility.LoadResource("ConfigData/MissionData",LoadAssetBundles.abMenuPrefabs);
		m_ObjectiveData = (TextAsset)Utility.LoadResource("ConfigData/ObjectiveData",LoadAssetBundles.abMenuPrefabs);
		
		string[] missionDataLines = m_MissionData.ToString().Split('\n');
		
		foreach(string line in missionDataLines)
		{
			string[] s = line.Split(',');
			// Each column is applied to the cell chosen by parsing the fantasy and mission names,
			// so every line needs at least nine fields or the index read throws.
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetRecommenedWeaponName((eWeapons)System.Enum.Parse(typeof(eWeapons), s[2]));
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetTimeAllotedToFinishMission(System.Convert.ToInt32(s[4]));
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetTotalCollectablesInMission(System.Convert.ToInt32(s[5]));
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetTotalEnemiesInTheMission(System.Convert.ToInt32(s[6]));
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetGoldBarBonus(System.Convert.ToInt32(s[7]));
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].SetDifficultyLevel(s[8]);
		}
		
		string[] objectiveDataLines = m_ObjectiveData.ToString().Split('\n');
		
		foreach(string line in objectiveDataLines)
		{
			string[] s = line.Split(',');
			// Sets the coin bonus of one objective, chosen by the fantasy, mission and
			// eMissionObjectives names in the first three fields.
			m_FantasyData[(int)System.Enum.Parse(typeof(eFantasy), s[0])].m_MissionData[(int)System.Enum.Parse(typeof(eMissions), s[1])].m_MissionObjectives[(int)System.Enum.Parse(typeof(eMissionObjectives), s[2])].CoinBonus = System.Convert.ToInt32(s[3]);
		}
	}
	
	/// <summary>
	/// Writes only the three currency keys.
	/// </summary>
	public void SaveCoinAndGoldBarData()
	{
		PlayerPrefs.SetInt("CoinsOwned",GetCoinsOwned());
		PlayerPrefs.SetInt("CoinsEarned",GetCoinsEarned());
		PlayerPrefs.SetInt("GoldBarOwned",GetGoldBarOwned());
	}
	
	public void SaveTotalTimeSpentInLevel()
	{
		for( int f = 0; f < 3 ; ++f)
		{
			for( int m = 0; m < m_MissionCountPerFantasy[f];++m )
			{
				PlayerPrefs.SetInt("TimeSpentInEachLevelInSec"+f+"_"+m,m_FantasyData[f].m_MissionData[m].GetTimeSpentInEachLevelInSec());
			}
		}
	}
	
	/// <summary>
	/// Delegates to the Weapon singleton. No player keys are written.
	/// </summary>
	public void SaveWeaponData()
	{
		Weapon.Instance.SaveWeaponPrefData();
	}
	
	/// <summary>
	/// Writes the same armour and consumable keys as the full save, so a later LoadPlayerPrefData
	/// picks them up without a full save.
	/// </summary>
	public void SaveItemData()
	{
	Globals.DEBUG_LOG("SaveItemData");
	
	//Save Armor data
	Armor playerarmor = GetPlayerArmor();
	PlayerPrefs.SetInt("PlayerArmorIndex",(int)playerarmor.m_ArmorIndex);
	PlayerPrefs.SetFloat("PlayerArmorTotalHealth", playerarmor.m_TotalHealth);
	PlayerPrefs.SetFloat("PlayerArmorMaxHealth", playerarmor.m_MaxHealth);
	PlayerPrefs.SetFloat("PlayerDamageAbsorb", playerarmor.m_DamageAbsorb);
	PlayerPrefs.SetFloat("PlayerHealthReduction", playerarmor.m_HealthReduction);
	PlayerPrefs.SetString("PlayerArmorName", playerarmor.m_Name);
	
	PlayerPrefs.SetInt("NoOfMedKitsUsed",GetNoOfMedKitsUsed());
	PlayerPrefs.SetInt("NoOfMedKitAvailiable",GetNoOfMedKitsAvailiable());
	
	PlayerPrefs.SetInt("NoOfAttackBoosterAvailiable", GetNoOfAttackBoosterAvailiable());
	PlayerPrefs.SetInt("NoOfAttackBoosterUsed",GetNoOfAttackBoosterUsed());
	PlayerPrefs.SetInt("NoOfTimesArmorUsed",GetNoOfTimesArmorUsed());
	
	}
	
	/// <summary>
	/// Points the current fantasy and mission at fantasy 1, mission 0. The continue numbers are
	/// left untouched.
	/// </summary>
	public void SetArcadeMode()
	{
		m_FantasyNo = 1;
		m_MissionNo = 0;
	}
}
