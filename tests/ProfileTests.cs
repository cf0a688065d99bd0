// The player's profile: new game, save and continue, career statistics, achievements and
// scores, bank offers, mission grade and player level.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	// A fresh prefs file and scene, and no singleton left from an earlier test.
	static void Start()
	{
		// Each call builds a new file name from a fresh Guid, so prefs saved by one test are never
		// read back by another.
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid() + ".txt");
		Host.Reset();
		// The four singletons are cleared here, before any Instance is touched, so the first
		// Instance access in the test builds a new object over the new prefs file.
		Fresh(typeof(PlayerData));
		Fresh(typeof(Weapon));
		Fresh(typeof(Items));
		Fresh(typeof(Bank));
	}

	static void Fresh(Type type)
	{
		// This looks up a non-public static field named "instance" and sets it to null. If a type
		// has no such field, GetField returns null and the test fails on SetValue.
		type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	static MissionData Mission(int fantasy, int mission)
	{
		// The fantasy index is applied first, then the mission index. The tests reach as far as
		// fantasy 2, mission 11.
		return PlayerData.Instance.m_FantasyData[fantasy].m_MissionData[mission];
	}

	[Fact]
	public void NewGameSetsStartingValuesAndAppliesConfigData()
	{
		Start();
		PlayerData p = PlayerData.Instance;

		// A new game is expected to start with two med kits and two attack boosters, and with the
		// first ArmorData entry as the player's armor.
		Assert.Equal(2, p.GetNoOfMedKitsAvailiable());
		Assert.Equal(2, p.GetNoOfAttackBoosterAvailiable());
		Assert.Equal(Items.Instance.m_ArmorData[0].m_Name, p.GetPlayerArmor().m_Name);
		Assert.Equal(Items.Instance.m_ArmorData[0].m_TotalHealth, p.GetPlayerArmor().m_TotalHealth);
		// On a new profile even the last mission used here has no grade.
		Assert.Equal(eGrades.NONE, Mission(2, 11).GetGradeEarned());
		Assert.Equal(0, p.GetTotalBulletsFiredInAllMission());
		// CoinData, MissionData and ObjectiveData.
		Assert.Equal(20, p.m_CoinBonus[(int)eCoinAllotment.COINS_PER_HEADSHOT]);
		Assert.Equal(300, Mission(0, 0).GetTimeAllotedToFinishMission());
		Assert.Equal(200, Mission(0, 0).m_MissionObjectives[(int)eMissionObjectives.OBJECTIVE_2].CoinBonus);
	}

	[Fact]
	public void SavedProfileAndWeaponsAreReadBackByTheNextRun()
	{
		Start();
		string file = Host.PrefsFile;
		PlayerData p = PlayerData.Instance;
		// The values set from here on cover the profile, one mission's record, an achievement and
		// a leaderboard slot, so that the reload below checks each kind of saved data.
		p.SetTotalKills(7);
		p.IncrementNoOfMedKitUsed();
		p.SetPrimaryWeapon(eWeapons.MP7);
		p.SetPlayerHealth(80);
		Armor armor = p.GetPlayerArmor();
		armor.m_TotalHealth = 12;
		p.SetPlayerArmor(armor);
		p.SetLastCheckPoint("checkpoint_2");
		Mission(0, 3).SetNoOfEnemyKilled(12);
		Mission(0, 3).SetGradeEarned(eGrades.GRADE_A);
		Mission(0, 3).SetMissionElapsedTime(140.5f);
		Mission(0, 3).SetBestTimeToCompleteMissionInSecs(120);
		Mission(0, 3).SetTimeSpentInEachLevelInSec(500);
		Mission(0, 3).setObjectiveCompleted(1, 1);
		p.m_GameCenter.UnlockAchievement(eAchievement.MEDICS);
		p.m_GameCenterLeaderBoard[3] = 95;
		p.SavePlayerPrefData();
		// The key is expected to end in the fantasy and mission indexes joined by an underscore,
		// so fantasy 0, mission 3 gives the suffix 0_3.
		Assert.Equal(500, PlayerPrefs.GetInt("TimeSpentInEachLevelInSec0_3"));
		Mission(0, 3).SetTimeSpentInEachLevelInSec(600);
		// The level time is changed after the full save and stored only through
		// SaveTotalTimeSpentInLevel. The reload then expects 600, not 500, so this narrower save
		// alone is enough to persist it.
		p.SaveTotalTimeSpentInLevel();
		Weapon.Instance.m_Weapons[(int)eWeapons.BERETTA].SetWeaponStatus(eStatus.OWNED);
		Weapon.Instance.m_Weapons[(int)eWeapons.MP7].SetTotalBulletsLeft(90);
		Weapon.Instance.SaveWeaponPrefData();

		// The next run: the prefs come back from the file into new singletons.
		Host.PrefsFile = file;
		// Only PlayerData and Weapon are rebuilt. Items and Bank keep their instances from this
		// run.
		Fresh(typeof(PlayerData));
		Fresh(typeof(Weapon));
		p = PlayerData.Instance;

		Assert.Equal(7, p.GetTotalKills());
		Assert.Equal(1, p.GetNoOfMedKitsUsed());
		// Using one med kit is recorded as a use, but the reloaded count available is still
		// expected to be two.
		Assert.Equal(2, p.GetNoOfMedKitsAvailiable());
		Assert.Equal(eWeapons.MP7, p.GetPrimaryWeapon());
		Assert.Equal(80, p.GetPlayerHealth());
		Assert.Equal(12, p.GetPlayerArmor().m_TotalHealth);
		Assert.Equal("checkpoint_2", p.GetLastCheckPoint());
		Assert.True(p.IsLoadingSavedGame());
		Assert.Equal(12, Mission(0, 3).GetNoOfEnemyKilled());
		Assert.Equal(eGrades.GRADE_A, Mission(0, 3).GetGradeEarned());
		Assert.Equal(140.5f, Mission(0, 3).GetMissionElapsedTime());
		Assert.Equal(120, Mission(0, 3).GetBestTimeToCompleteMissionInSecs());
		// Only fantasy 0, mission 3 has a level time, so the total play time equals its 600
		// seconds.
		Assert.Equal(600, p.GetTotalGamePlayTime());
		Assert.Equal(1, p.TotalObjectivesCompleted());
		Assert.Equal(1, p.m_GameCenterAchievement[(int)eAchievement.MEDICS]);
		Assert.Equal(95, p.m_GameCenterLeaderBoard[3]);
		Assert.Equal(eStatus.OWNED, Weapon.Instance.m_Weapons[(int)eWeapons.BERETTA].GetWeaponStatus());
		Assert.Equal(90, Weapon.Instance.m_Weapons[(int)eWeapons.MP7].GetTotalBulletsLeft());
		// The config data is applied on the load path too.
		Assert.Equal(300, Mission(0, 0).GetTimeAllotedToFinishMission());
	}

	[Fact]
	public void CareerStatisticsSumAndAverageThePlayedMissions()
	{
		Start();
		PlayerData p = PlayerData.Instance;
		// The accuracies are 25/50 = 0.5 here and 151/200 = 0.755 for fantasy 1, mission 0.
		Mission(0, 0).SetTotalBulletsFiredInMission(50);
		Mission(0, 0).SetTotalBulletsHitTargetInMission(25);
		Mission(1, 0).SetTotalBulletsFiredInMission(200);
		Mission(1, 0).SetTotalBulletsHitTargetInMission(151);
		Mission(0, 0).SetNoOfEnemyKilled(4);
		Mission(2, 11).SetNoOfEnemyKilled(6);
		// MP7 has the highest primary count (5) and Beretta the highest secondary count (9).
		// Beretta's 9 is also the highest count overall.
		p.SetWeaponUsedCount((int)eWeapons.MP7, 5);
		p.SetWeaponUsedCount((int)eWeapons.BERETTA, 9);
		Weapon.Instance.m_Weapons[(int)eWeapons.BERETTA].SetWeaponStatus(eStatus.LOCKED);

		Assert.Equal(250, p.GetTotalBulletsFiredInAllMission());
		// The kills are 4 in fantasy 0, mission 0 plus 6 in fantasy 2, mission 11, which gives 10.
		Assert.Equal(10, p.GetTotalEnemiesKilledInAllMission());
		// 0.5 and 0.755 average to 0.6275, truncated to 0.62; unplayed missions are left out.
		Assert.Equal(0.62f, p.GetAllMissionAccuracy(), 4);
		Assert.Equal((int)eWeapons.MP7, p.GetMostUsedPrimaryWeapon());
		Assert.Equal((int)eWeapons.BERETTA, p.GetMostUsedSecondaryWeapon());
		Assert.Equal((int)eWeapons.BERETTA, p.GetMostUsedWeaponInMission());
		// Beretta is locked just before this check, and the expected count of owned weapons is
		// one.
		Assert.Equal(1, p.GetNoOfWeaponOwned());
	}

	[Fact]
	public void AchievementsAndScoresReachTheServicesGlobalsName()
	{
		Start();
		// These recorders are static and would still hold entries from earlier tests, so they are
		// emptied before anything is counted.
		FlurryAndroid.Sent.Clear();
		ClariticsManager.Sent.Clear();
		CPlayphone.Achievements.Clear();
		CPlayphone.Scores.Clear();
		GameCenter gc = PlayerData.Instance.m_GameCenter;
		try
		{
			Globals.gFlurry = true;
			Globals.gPlayPhone = true;
			gc.UnlockAchievement(eAchievement.MISSION9_COMPLETED);
			gc.SubmitMissionBestTimeScores(eLeaderBoard.MISSION2_BEST_TIME, 95);
			gc.SubmitMissionTotalKills(eLeaderBoard.MISSION9_TOTAL_KILLS, 30);

			Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.MISSION9_COMPLETED]);
			Assert.Contains("Achievement 10 MISSION9_COMPLETED", ClariticsManager.Sent);
			Assert.Equal("Achievement", FlurryAndroid.Sent[0].Key);
			Assert.Contains("MISSION9_COMPLETED", FlurryAndroid.Sent[0].Value.Values);
			Assert.Equal(new[] { 1021 }, CPlayphone.Achievements);
			Assert.Equal(2002, CPlayphone.Scores[0].Key);
			// The best time of 95 is expected at the Playphone service as 95000, a thousand times
			// larger, while the kill count of 30 is passed on unchanged.
			Assert.Equal(95000, CPlayphone.Scores[0].Value);
			Assert.Equal(2020, CPlayphone.Scores[1].Key);
			Assert.Equal(30, CPlayphone.Scores[1].Value);

			// With Flurry and Playphone off, only the profile and analytics hear of it.
			Globals.gFlurry = false;
			Globals.gPlayPhone = false;
			gc.UnlockAchievement(eAchievement.MEDICS);
			gc.SubmitMissionTotalKills(eLeaderBoard.MISSION1_TOTAL_KILLS, 3);
			Assert.Equal(1, PlayerData.Instance.m_GameCenterAchievement[(int)eAchievement.MEDICS]);
			Assert.Contains("Achievement 10 MEDICS", ClariticsManager.Sent);
			// With both flags off, the Flurry and Playphone records keep the counts from the first
			// half: one event, one achievement and two scores.
			Assert.Single(FlurryAndroid.Sent);
			Assert.Single(CPlayphone.Achievements);
			Assert.Equal(2, CPlayphone.Scores.Count);
		}
		finally
		{
			// The flags are reset in finally so that a failed assertion cannot leave them on for
			// later tests.
			Globals.gFlurry = false;
			Globals.gPlayPhone = false;
		}
	}

	[Fact]
	public void BankReadsItsEightOffers()
	{
		Start();
		BankData[] offers = Bank.Instance.m_BankData;

		// The sixth offer sits at index 5 and the eighth at index 7.
		Assert.Equal(8, offers.Length);
		Assert.Equal(eBankItemsIndex.BANK_ITEM_6, offers[5].GetBankItemIndex());
		Assert.Equal(eBankDataTypes.COINS, offers[5].GetBankDataType());
		Assert.Equal(eBankItemsTypes.IN_APP, offers[5].GetBankItemType());
		Assert.Equal(12500, offers[5].GetQuantity());
		Assert.Equal(eStatus.UNLOCKED, offers[5].GetBankItemStatus());
		Assert.Equal(10, offers[5].GetBonusPercentage());
		Assert.Equal(eBankItemsTypes.PLAYHAVEN, offers[7].GetBankItemType());
	}

	// The player and the level's GradeCheck, after its Start has run through the frames, on a
	// mission with 15 damage of 100 health, 140 s of 300 s and 100 shots fired.
	static GradeCheck StartGradeCheck(out MissionData mission)
	{
		Start();
		new GameObject("Player").AddComponent<CharDamage>();
		GradeCheck grade = new GameObject("GradeCheck").AddComponent<GradeCheck>();
		// Three frames of 0.1 s are run before any mission values are set, and the values are
		// changed only after that.
		Host.RunFrames(3, 0.1f);
		mission = Mission(0, 0);
		mission.SetDamageTakenByPlayer(15);
		mission.SetMissionElapsedTime(140);
		mission.SetTotalBulletsFiredInMission(100);
		return grade;
	}

	[Fact]
	public void MissionIsGradedAndPlayerLevelledFromGradeData()
	{
		GradeCheck grade = StartGradeCheck(out MissionData mission);
		// 85 hits of 100 shots.
		mission.SetTotalBulletsHitTargetInMission(85);
		// With 85 of 100 shots on target, 15 damage of 100 health and 140 of 300 seconds used, the
		// top grade is expected.
		Assert.Equal(eGrades.GRADE_A_PLUS, grade.CheckForGradeResult());

		PlayerData.Instance.SetXPEarned(420);
		// With 420 XP earned, the level-up check is expected to set level-up state 8.
		grade.CheckForPlayerLevelUp();
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_8, PlayerData.Instance.GetPlayerLevelUpState());
	}

	[Fact]
	public void GradeRowsNeedAccuracyAboveTheirFloorAndAllThreeLimits()
	{
		GradeCheck grade = StartGradeCheck(out MissionData mission);
		// Exactly 80 is not above the top row's 80: the next row, A, is met.
		mission.SetTotalBulletsHitTargetInMission(80);
		Assert.Equal(eGrades.GRADE_A, grade.CheckForGradeResult());
		// Over time for every row but C's full allotment; more than C's allows gives D.
		mission.SetMissionElapsedTime(300);
		// At exactly 300 seconds, the full time allotted, the expected grade is C.
		Assert.Equal(eGrades.GRADE_C, grade.CheckForGradeResult());
		mission.SetMissionElapsedTime(301);
		Assert.Equal(eGrades.GRADE_D, grade.CheckForGradeResult());
		// Nothing fired counts as no accuracy.
		mission.SetMissionElapsedTime(140);
		mission.SetTotalBulletsFiredInMission(0);
		// With no shots fired there is no accuracy to compare, so even at 140 seconds the grade
		// falls to D.
		Assert.Equal(eGrades.GRADE_D, grade.CheckForGradeResult());
	}
}
