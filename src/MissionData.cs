/*
 * Statistics and settings of one mission: shots per body part and per weapon, items collected,
 * objectives, deaths, grades, times and bullet counters, which PlayerData saves and loads, plus
 * the values MissionData and ObjectiveData config lines set (recommended weapon, allotted time,
 * collectables, enemies, gold bar bonus, difficulty, coin bonus per objective). Accuracy is the
 * bullets that hit a target over the bullets fired in the mission.
 */
using UnityEngine;

/// <summary>
/// One entry per eMissionObjectives slot; because the array holds structs, setObjectiveCompleted
/// writes straight into the array element, whereas changing a local copy taken out of the array
/// would leave the stored entry unchanged.
/// </summary>
public struct MissionObjective
{
	public int CoinBonus;
	/// <summary>
	/// 0 until setObjectiveCompleted stores a value; IsObjectiveCompleted hands the int back
	/// unchanged rather than as a bool.
	/// </summary>
	public int m_Completed;
}

/// <summary>
/// PlayerData keeps one MissionData per fantasy and mission in
/// m_FantasyData[fantasy].m_MissionData[mission], and gameplay code reaches the current one through
/// GetFantasyNo and GetMissionNo; the setters store values as given, with no range checks or
/// clamping.
/// </summary>
public class MissionData
{
	public MissionObjective[] m_MissionObjectives;
	
	/// <summary>
	/// Indexed by eTargetBodyPart, so valid parts are 0 (HEAD) and 1 (BODY); passing
	/// NO_OF_BODYPARTS throws IndexOutOfRangeException.
	/// </summary>
	private int[] m_TargetBodyPartShotCount;
	/// <summary>
	/// This array and the next are indexed by eWeapons from 0 to MAX-1; eWeapons.NONE is -1, so
	/// passing it throws instead of being ignored.
	/// </summary>
	private int[] m_WeaponShotCount;
	private int[] m_WeaponTargetShotCount;
	private int[] m_ItemCollectedCount;
	private int[] m_ItemCollectedLocal;
	
	private int m_NoOfDeaths;
	/// <summary>
	/// An int flag; EndLevel stores 1 when the mission ends, and it stays 0 until then.
	/// </summary>
	private int m_MissionCompleted;
	/// <summary>
	/// EndLevel reads this count and writes it back plus one, so it counts every completion, not
	/// only the first.
	/// </summary>
	private int m_MissionCompletionCount;
	private int m_BestTimeToCompleteMissionInSecs;
	/// <summary>
	/// Both grades start as NONE, which means no grade yet; EndLevel sets both to the grade
	/// GradeCheck returns.
	/// </summary>
	private eGrades m_GradeEarned;
	private eGrades m_MissionGrade;
	private int m_NoOfEnemyKilled;
	private int m_MaxKillMultiplier;
	private int m_MaxHeadShotInRow;
	private int m_TimeSpentInEachLevelInSec;
	private int m_NoOfAchievementUnlocked;
	private int m_NoOfTimeMissionPlayed;
	private int m_MissionFailureCount;
	private float m_MissionElapsedTime;
	/// <summary>
	/// CharDamage.OnHurt adds the full hit here, including the part the armour soaks up: a hit of
	/// 30 against 10 armour points leaves armour at 0, takes 20 from health and adds 30 to this
	/// total.
	/// </summary>
	private float m_DamageTakenByPlayer;
	private int m_AllObjectivesCompleted;
	
	/// <summary>
	/// The two InMission counters are the only ones the accuracy methods read; the two overall
	/// counters below can only be set, not read back.
	/// </summary>
	private int m_TotalBulletsFiredInMission;
	private int m_TotalBulletsHitTargetInMission;
	private int m_TotalBulletsFired;
	private int m_TotalBulletsHitTarget;
	
	//Config data
	private eWeapons m_RecommenedWeapon;
	private int m_TimeAllotedToFinishMission;
	private int m_TotalCollectablesInMission;
	private int m_TotalEnemiesInTheMission;
	private int m_GoldBarBonus;
	private string m_DifficultyLevel;
	
	/// <summary>
	/// Array sizes come from the enum counts: 6 objectives, 2 body parts, 2 weapons and 3 item
	/// types. Every counter starts at 0, while the grades and the recommended weapon start at their
	/// NONE markers.
	/// </summary>
	public MissionData()
	{
		m_MissionObjectives = new MissionObjective[(int)eMissionObjectives.NO_OF_OBJECTIVES];
		m_TargetBodyPartShotCount = new int[(int)eTargetBodyPart.NO_OF_BODYPARTS];
		m_WeaponShotCount = new int[(int)eWeapons.MAX];
		m_WeaponTargetShotCount = new int[(int)eWeapons.MAX];
		m_ItemCollectedCount = new int[(int)eItemsTypes.ITEMS_MAX];
		m_ItemCollectedLocal = new int[(int)eItemsTypes.ITEMS_MAX];
		m_GradeEarned = eGrades.NONE;
		m_MissionGrade = eGrades.NONE;
		m_RecommenedWeapon = eWeapons.NONE;
		m_DifficultyLevel = string.Empty;
	}
	
	public int GetTargetBodyPartShotCount(int part)
	{
		return m_TargetBodyPartShotCount[part];
	}
	public void SetTargetBodyPartShotCount(int part, int count)
	{
		m_TargetBodyPartShotCount[part] = count;
	}
	
	public int GetWeaponShotCount(int weapon)
	{
		return m_WeaponShotCount[weapon];
	}
	public void SetWeaponShotCount(int weapon, int count)
	{
		m_WeaponShotCount[weapon] = count;
	}
	
	public int GetWeaponTargetShotCount(int weapon)
	{
		return m_WeaponTargetShotCount[weapon];
	}
	public void SetWeaponTargetShotCount(int weapon, int count)
	{
		m_WeaponTargetShotCount[weapon] = count;
	}
	
	public int GetItemCollectedCount(eItemsTypes type)
	{
		return m_ItemCollectedCount[(int)type];
	}
	public void SetItemCollectedCount(eItemsTypes type, int count)
	{
		m_ItemCollectedCount[(int)type] = count;
	}
	public void IncrementItemCollectedCount(eItemsTypes type)
	{
		m_ItemCollectedCount[(int)type]++;
	}
	
	// Items collected in the current play of the mission; not saved.
	public void IncrementItemCollectedLocal(eItemsTypes type)
	{
		m_ItemCollectedLocal[(int)type]++;
	}
	
	public int IsObjectiveCompleted(int objective)
	{
		return m_MissionObjectives[objective].m_Completed;
	}
	public void setObjectiveCompleted(int objective, int completed)
	{
		m_MissionObjectives[objective].m_Completed = completed;
	}
	
	public int IsAllObjectivesCompleted()
	{
		return m_AllObjectivesCompleted;
	}
	public void SetAllObjectivesCompleted(int completed)
	{
		m_AllObjectivesCompleted = completed;
	}
	
	public int GetNoOfDeaths()
	{
		return m_NoOfDeaths;
	}
	public void SetNoOfDeaths(int count)
	{
		m_NoOfDeaths = count;
	}
	
	public int IsMissionCompleted()
	{
		return m_MissionCompleted;
	}
	public void SetMissionCompleted(int completed)
	{
		m_MissionCompleted = completed;
	}
	
	public int GetMissionCompletionCount()
	{
		return m_MissionCompletionCount;
	}
	public void SetMissionCompletionCount(int count)
	{
		m_MissionCompletionCount = count;
	}
	
	public int GetBestTimeToCompleteMissionInSecs()
	{
		return m_BestTimeToCompleteMissionInSecs;
	}
	public void SetBestTimeToCompleteMissionInSecs(int secs)
	{
		m_BestTimeToCompleteMissionInSecs = secs;
	}
	
	public eGrades GetGradeEarned()
	{
		return m_GradeEarned;
	}
	public void SetGradeEarned(eGrades grade)
	{
		m_GradeEarned = grade;
	}
	
	public void SetMissionGrade(eGrades grade)
	{
		m_MissionGrade = grade;
	}
	
	public int GetNoOfEnemyKilled()
	{
		return m_NoOfEnemyKilled;
	}
	public void SetNoOfEnemyKilled(int count)
	{
		m_NoOfEnemyKilled = count;
	}
	
	public int GetMaxKillMultiplier()
	{
		return m_MaxKillMultiplier;
	}
	public void SetMaxKillMultiplier(int count)
	{
		m_MaxKillMultiplier = count;
	}
	
	public int GetMaxHeadShotInRow()
	{
		return m_MaxHeadShotInRow;
	}
	public void SetMaxHeadShotInRow(int count)
	{
		m_MaxHeadShotInRow = count;
	}
	
	public int GetTimeSpentInEachLevelInSec()
	{
		return m_TimeSpentInEachLevelInSec;
	}
	public void SetTimeSpentInEachLevelInSec(int secs)
	{
		m_TimeSpentInEachLevelInSec = secs;
	}
	
	public int GetNoOfAchievementUnlocked()
	{
		return m_NoOfAchievementUnlocked;
	}
	public void SetNoOfAchievementUnlocked(int count)
	{
		m_NoOfAchievementUnlocked = count;
	}
	
	public int GetNoOfTimeMissionPlayed()
	{
		return m_NoOfTimeMissionPlayed;
	}
	public void SetNoOfTimeMissionPlayed(int count)
	{
		m_NoOfTimeMissionPlayed = count;
	}
	
	public int GetMissionFailureCount()
	{
		return m_MissionFailureCount;
	}
	public void SetMissionFailureCount(int count)
	{
		m_MissionFailureCount = count;
	}
	
	public float GetMissionElapsedTime()
	{
		return m_MissionElapsedTime;
	}
	public void SetMissionElapsedTime(float secs)
	{
		m_MissionElapsedTime = secs;
	}
	
	public float GetDamageTakenByPlayer()
	{
		return m_DamageTakenByPlayer;
	}
	public void SetDamageTakenByPlayer(float damage)
	{
		m_DamageTakenByPlayer = damage;
	}
	
	public int GetTotalBulletsFiredInMission()
	{
		return m_TotalBulletsFiredInMission;
	}
	public void SetTotalBulletsFiredInMission(int count)
	{
		m_TotalBulletsFiredInMission = count;
	}
	
	public int GetTotalBulletsHitTargetInMission()
	{
		return m_TotalBulletsHitTargetInMission;
	}
	public void SetTotalBulletsHitTargetInMission(int count)
	{
		m_TotalBulletsHitTargetInMission = count;
	}
	
	public void SetTotalBulletsFired(int count)
	{
		m_TotalBulletsFired = count;
	}
	
	public void SetTotalBulletsHitTarget(int count)
	{
		m_TotalBulletsHitTarget = count;
	}
	
	/// <summary>
	/// Bullets that hit over bullets fired, from 0 to 1; 0 when nothing was fired.
	/// </summary>
	public float GetMissionAccuracy()
	{
		// Without this guard a mission with no shots fired would divide by zero and return NaN.
		if(m_TotalBulletsFiredInMission == 0)
			return 0;
		
		// The cast makes the division a float division; with plain int division, 45 hits out of 60
		// fired would give 0 instead of 0.75.
		return (float)m_TotalBulletsHitTargetInMission/m_TotalBulletsFiredInMission;
	}
	
	/// <summary>
	/// The same ratio in percent, as GradeData's accuracy column gives it.
	/// </summary>
	public float GetAccuracy()
	{
		// Same guard as in GetMissionAccuracy, so a mission with no shots fired scores 0 percent.
		if(m_TotalBulletsFiredInMission == 0)
			return 0;
		
		// Multiplying by 100.0f first turns the sum into float arithmetic: 45 hits out of 60 fired
		// gives 4500 / 60 = 75.
		return m_TotalBulletsHitTargetInMission*100.0f/m_TotalBulletsFiredInMission;
	}
	
	/// <summary>
	/// Until a config line calls this setter, the weapon stays eWeapons.NONE, meaning no weapon is
	/// recommended.
	/// </summary>
	public void SetRecommenedWeaponName(eWeapons weapon)
	{
		m_RecommenedWeapon = weapon;
	}
	
	public int GetTimeAllotedToFinishMission()
	{
		return m_TimeAllotedToFinishMission;
	}
	public void SetTimeAllotedToFinishMission(int secs)
	{
		m_TimeAllotedToFinishMission = secs;
	}
	
	public void SetTotalCollectablesInMission(int count)
	{
		m_TotalCollectablesInMission = count;
	}
	
	public void SetTotalEnemiesInTheMission(int count)
	{
		m_TotalEnemiesInTheMission = count;
	}
	
	public void SetGoldBarBonus(int bonus)
	{
		m_GoldBarBonus = bonus;
	}
	
	public void SetDifficultyLevel(string level)
	{
		m_DifficultyLevel = level;
	}
}
