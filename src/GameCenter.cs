/*
 * Maps every achievement and leaderboard enum value to a pair of service ids, and forwards unlocks
 * and scores to PlayPhone and analytics. InitGameCenter fills both tables and must run exactly
 * once before UnlockAchievement or the submit methods. With PlayPhone enabled, looking up a key
 * that was never registered throws KeyNotFoundException, and a second InitGameCenter call throws
 * ArgumentException because Dictionary.Add rejects duplicate keys. A private chain signs in the
 * local user through Unity's Social API, then loads friends and logs each result.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenter
{
	/// <summary>
	/// A value type copied into the tables. The compiler requires both fields of each local to be
	/// assigned before it is passed to Add.
	/// </summary>
	struct MissionStructure
	{
		public string GameCenter_Id;
		public int PlayPhone_Id;
	}
	
	/// <summary>
	/// Keyed by eAchievement; every value UnlockAchievement can receive needs an entry here.
	/// </summary>
	private Dictionary<eAchievement, MissionStructure> d_Achievement = new Dictionary<eAchievement, MissionStructure>();
	/// <summary>
	/// Keyed by eLeaderBoard; both submit methods read it.
	/// </summary>
	private Dictionary<eLeaderBoard, MissionStructure> d_Leaderboard = new Dictionary<eLeaderBoard, MissionStructure>();

	

	public GameCenter()
	{		
	}
	
	public void InitGameCenter()
	{
		/////////////////////////////////////////////////////////////
		MissionStructure mission_1;
		// Achievement ids follow registration order: string suffix n pairs with numeric id 1000 +
		// n, for n from 1 to 25.
		mission_1.GameCenter_Id = "TRAchievement1";
		mission_1.PlayPhone_Id = 1001;
		d_Achievement.Add(eAchievement.MISSION1_COMPLETED, mission_1);
		
		MissionStructure mission_2;
		mission_2.GameCenter_Id = "TRAchievement2";
		mission_2.PlayPhone_Id = 1002;
		d_Achievement.Add(eAchievement.MISSION2_COMPLETED, mission_2);

		//3
		MissionStructure mission_3;
		mission_3.GameCenter_Id = "TRAchievement3";
		mission_3.PlayPhone_Id = 1003;
		d_Achievement.Add(eAchievement.MISSION3_COMPLETED, mission_3);

		//4
		MissionStructure mission_4;
		mission_4.GameCenter_Id = "TRAchievement4";
		mission_4.PlayPhone_Id = 1004;
		d_Achievement.Add(eAchievement.MISSION4_COMPLETED, mission_4);

		//5
		MissionStructure mission_5;
		mission_5.GameCenter_Id = "TRAchievement5";
		mission_5.PlayPhone_Id = 1005;
		d_Achievement.Add(eAchievement.MISSION5_COMPLETED, mission_5);

		//6
		MissionStructure mission_6;
		mission_6.GameCenter_Id = "TRAchievement6";
		mission_6.PlayPhone_Id = 1006;
		d_Achievement.Add(eAchievement.MISSION6_COMPLETED, mission_6);

		//7
		MissionStructure mission_7;
		mission_7.GameCenter_Id = "TRAchievement7";
		mission_7.PlayPhone_Id = 1007;
		d_Achievement.Add(eAchievement.MISSION7_COMPLETED, mission_7);

		//8
		MissionStructure mission_8;
		mission_8.GameCenter_Id = "TRAchievement8";
		mission_8.PlayPhone_Id = 1008;
		d_Achievement.Add(eAchievement.MISSION8_COMPLETED, mission_8);

		//9
		MissionStructure achievement_1;
		// The sequence continues after the eight missions, so these non-mission achievements take
		// 9 to 20. The numbers follow registration order, not mission numbers.
		achievement_1.GameCenter_Id = "TRAchievement9";
		achievement_1.PlayPhone_Id = 1009;
		d_Achievement.Add(eAchievement.TEN_HEADSHOTS_IN_ROW, achievement_1);

		//10
		MissionStructure achievement_2;
		achievement_2.GameCenter_Id = "TRAchievement10";
		achievement_2.PlayPhone_Id = 1010;
		d_Achievement.Add(eAchievement.TOTAL_25_HEADHOTS, achievement_2);

		//11
		MissionStructure achievement_3;
		achievement_3.GameCenter_Id = "TRAchievement11";
		achievement_3.PlayPhone_Id = 1011;
		d_Achievement.Add(eAchievement.TOTAL_RELOADER, achievement_3);

		//12
		MissionStructure achievement_4;
		achievement_4.GameCenter_Id = "TRAchievement12";
		achievement_4.PlayPhone_Id = 1012;
		d_Achievement.Add(eAchievement.KILL_ENEMIES, achievement_4);

		//13
		MissionStructure achievement_5;
		achievement_5.GameCenter_Id = "TRAchievement13";
		achievement_5.PlayPhone_Id = 1013;
		d_Achievement.Add(eAchievement.MEDICS, achievement_5);

		//14
		MissionStructure achievement_6;
		achievement_6.GameCenter_Id = "TRAchievement14";
		achievement_6.PlayPhone_Id = 1014;
		d_Achievement.Add(eAchievement.ARMED_TO_THE_TEETH, achievement_6);

		//15
		MissionStructure achievement_7;
		achievement_7.GameCenter_Id = "TRAchievement15";
		achievement_7.PlayPhone_Id = 1015;
		d_Achievement.Add(eAchievement.PACK_RAT, achievement_7);

		//16
		MissionStructure achievement_8;
		achievement_8.GameCenter_Id = "TRAchievement16";
		achievement_8.PlayPhone_Id = 1016;
		d_Achievement.Add(eAchievement.TOTAL_COINS_PICKUP_BONUS, achievement_8);

		//17
		MissionStructure achievement_9;
		achievement_9.GameCenter_Id = "TRAchievement17";
		achievement_9.PlayPhone_Id = 1017;
		d_Achievement.Add(eAchievement.ALL_LEVEL_B, achievement_9);

		//18
		MissionStructure achievement_10;
		achievement_10.GameCenter_Id = "TRAchievement18";
		achievement_10.PlayPhone_Id = 1018;
		d_Achievement.Add(eAchievement.ALL_LEVEL_A, achievement_10);

		//19
		MissionStructure achievement_11;
		achievement_11.GameCenter_Id = "TRAchievement19";
		achievement_11.PlayPhone_Id = 1019;
		d_Achievement.Add(eAchievement.ALL_LEVEL_A_PLUS, achievement_11);

		//20
		MissionStructure achievement_12;
		achievement_12.GameCenter_Id = "TRAchievement20";
		achievement_12.PlayPhone_Id = 1020;
		d_Achievement.Add(eAchievement.DEAD_EYE, achievement_12);
		
		//21
		MissionStructure mission_9;
		mission_9.GameCenter_Id = "TRAchievement21";
		mission_9.PlayPhone_Id = 1021;
		// Later missions come after the other achievements, so MISSION9_COMPLETED gets suffix 21
		// and 1021, not 9.
		d_Achievement.Add(eAchievement.MISSION9_COMPLETED, mission_9);

		//22
		MissionStructure mission_10;
		mission_10.GameCenter_Id = "TRAchievement22";
		mission_10.PlayPhone_Id = 1022;
		d_Achievement.Add(eAchievement.MISSION10_COMPLETED, mission_10);

		//23
		MissionStructure mission_11;
		mission_11.GameCenter_Id = "TRAchievement23";
		mission_11.PlayPhone_Id = 1023;
		d_Achievement.Add(eAchievement.MISSION11_COMPLETED, mission_11);

		//24
		MissionStructure mission_12;
		mission_12.GameCenter_Id = "TRAchievement24";
		mission_12.PlayPhone_Id = 1024;
		d_Achievement.Add(eAchievement.MISSION12_COMPLETED, mission_12);

		//25
		MissionStructure mission_13;
		mission_13.GameCenter_Id = "TRAchievement25";
		mission_13.PlayPhone_Id = 1025;
		// ALL_OBJECTIVES_COMPLETED closes the achievement range at 25 and 1025.
		d_Achievement.Add(eAchievement.ALL_OBJECTIVES_COMPLETED, mission_13);
		
		/////////////////////////////////////////////////////////////
		MissionStructure mission_time;
		// Leaderboards use the same scheme in the 2000 range: suffix n pairs with 2000 + n.
		mission_time.GameCenter_Id = "TRLeaderboard1";
		mission_time.PlayPhone_Id = 2001;
		d_Leaderboard.Add(eLeaderBoard.MISSION1_BEST_TIME, mission_time);

		MissionStructure mission_time_1;
		mission_time_1.GameCenter_Id = "TRLeaderboard2";
		mission_time_1.PlayPhone_Id = 2002;
		d_Leaderboard.Add(eLeaderBoard.MISSION2_BEST_TIME, mission_time_1);
		
		MissionStructure mission_time_2;
		mission_time_2.GameCenter_Id = "TRLeaderboard3";
		mission_time_2.PlayPhone_Id = 2003;
		d_Leaderboard.Add(eLeaderBoard.MISSION3_BEST_TIME, mission_time_2);

		MissionStructure mission_time_3;
		mission_time_3.GameCenter_Id = "TRLeaderboard4";
		mission_time_3.PlayPhone_Id = 2004;
		d_Leaderboard.Add(eLeaderBoard.MISSION4_BEST_TIME, mission_time_3);
		
		MissionStructure mission_time_4;
		mission_time_4.GameCenter_Id = "TRLeaderboard5";
		mission_time_4.PlayPhone_Id = 2005;
		d_Leaderboard.Add(eLeaderBoard.MISSION5_BEST_TIME, mission_time_4);
		
		MissionStructure mission_time_5;
		mission_time_5.GameCenter_Id = "TRLeaderboard6";
		mission_time_5.PlayPhone_Id = 2006;
		d_Leaderboard.Add(eLeaderBoard.MISSION6_BEST_TIME, mission_time_5);
		
		MissionStructure mission_time_6;
		mission_time_6.GameCenter_Id = "TRLeaderboard7";
		mission_time_6.PlayPhone_Id = 2007;
		d_Leaderboard.Add(eLeaderBoard.MISSION7_BEST_TIME, mission_time_6);
		
		MissionStructure mission_time_7;
		mission_time_7.GameCenter_Id = "TRLeaderboard8";
		mission_time_7.PlayPhone_Id = 2008;
		d_Leaderboard.Add(eLeaderBoard.MISSION8_BEST_TIME, mission_time_7);
	
		MissionStructure mission_headShot;
		mission_headShot.GameCenter_Id = "TRLeaderboard9";
		mission_headShot.PlayPhone_Id = 2009;
		// Entries 9 to 16 are keyed by the TOTAL_KILLS values for missions 1 to 8.
		d_Leaderboard.Add(eLeaderBoard.MISSION1_TOTAL_KILLS, mission_headShot);

		MissionStructure mission_headShot_1;
		mission_headShot_1.GameCenter_Id = "TRLeaderboard10";
		mission_headShot_1.PlayPhone_Id = 2010;
		d_Leaderboard.Add(eLeaderBoard.MISSION2_TOTAL_KILLS, mission_headShot_1);
		
		MissionStructure mission_headShot_2;
		mission_headShot_2.GameCenter_Id = "TRLeaderboard11";
		mission_headShot_2.PlayPhone_Id = 2011;
		d_Leaderboard.Add(eLeaderBoard.MISSION3_TOTAL_KILLS, mission_headShot_2);

		MissionStructure mission_headShot_3;
		mission_headShot_3.GameCenter_Id = "TRLeaderboard12";
		mission_headShot_3.PlayPhone_Id = 2012;
		d_Leaderboard.Add(eLeaderBoard.MISSION4_TOTAL_KILLS, mission_headShot_3);
		
		MissionStructure mission_headShot_4;
		mission_headShot_4.GameCenter_Id = "TRLeaderboard13";
		mission_headShot_4.PlayPhone_Id = 2013;
		d_Leaderboard.Add(eLeaderBoard.MISSION5_TOTAL_KILLS, mission_headShot_4);
		
		MissionStructure mission_headShot_5;
		mission_headShot_5.GameCenter_Id = "TRLeaderboard14";
		mission_headShot_5.PlayPhone_Id = 2014;
		d_Leaderboard.Add(eLeaderBoard.MISSION6_TOTAL_KILLS, mission_headShot_5);
		
		MissionStructure mission_headShot_6;
		mission_headShot_6.GameCenter_Id = "TRLeaderboard15";
		mission_headShot_6.PlayPhone_Id = 2015;
		d_Leaderboard.Add(eLeaderBoard.MISSION7_TOTAL_KILLS, mission_headShot_6);
		
		MissionStructure mission_headShot_7;
		mission_headShot_7.GameCenter_Id = "TRLeaderboard16";
		mission_headShot_7.PlayPhone_Id = 2016;
		d_Leaderboard.Add(eLeaderBoard.MISSION8_TOTAL_KILLS, mission_headShot_7);
		
		//New 17
		MissionStructure mission_time_8;
		mission_time_8.GameCenter_Id = "TRLeaderboard17";
		mission_time_8.PlayPhone_Id = 2017;
		// Missions 9 to 11 are appended after entry 16. Best times take 17 to 19, then total kills
		// take 20 to 22.
		d_Leaderboard.Add(eLeaderBoard.MISSION9_BEST_TIME, mission_time_8);
		
		//New 18
		MissionStructure mission_time_9;
		mission_time_9.GameCenter_Id = "TRLeaderboard18";
		mission_time_9.PlayPhone_Id = 2018;
		d_Leaderboard.Add(eLeaderBoard.MISSION10_BEST_TIME, mission_time_9);
		
		//New 19
		MissionStructure mission_time_10;
		mission_time_10.GameCenter_Id = "TRLeaderboard19";
		mission_time_10.PlayPhone_Id = 2019;
		d_Leaderboard.Add(eLeaderBoard.MISSION11_BEST_TIME, mission_time_10);
		
		//New 20
		MissionStructure mission_headShot_8;
		mission_headShot_8.GameCenter_Id = "TRLeaderboard20";
		mission_headShot_8.PlayPhone_Id = 2020;
		d_Leaderboard.Add(eLeaderBoard.MISSION9_TOTAL_KILLS, mission_headShot_8);
		
		//New 21
		MissionStructure mission_headShot_9;
		mission_headShot_9.GameCenter_Id = "TRLeaderboard21";
		mission_headShot_9.PlayPhone_Id = 2021;
		d_Leaderboard.Add(eLeaderBoard.MISSION10_TOTAL_KILLS, mission_headShot_9);
		
		//New 22
		MissionStructure mission_headShot_10;
		mission_headShot_10.GameCenter_Id = "TRLeaderboard22";
		mission_headShot_10.PlayPhone_Id = 2022;
		d_Leaderboard.Add(eLeaderBoard.MISSION11_TOTAL_KILLS, mission_headShot_10);
		
		//New 23
		MissionStructure mission_time_11;
		mission_time_11.GameCenter_Id = "TRLeaderboard23";
		mission_time_11.PlayPhone_Id = 2023;
		// The last three entries, 23 to 25, belong to the time-attack keys.
		d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_MAX_TIME_SURVIVED, mission_time_11);
		
		//New 24
		MissionStructure mission_headShot_11;
		mission_headShot_11.GameCenter_Id = "TRLeaderboard24";
		mission_headShot_11.PlayPhone_Id = 2024;
		d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_TOTAL_CAREER_KILLS, mission_headShot_11);
		
		//New 25
		MissionStructure mission_headShot_12;
		mission_headShot_12.GameCenter_Id = "TRLeaderboard25";
		mission_headShot_12.PlayPhone_Id = 2025;
		d_Leaderboard.Add(eLeaderBoard.TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW, mission_headShot_12);	
	}
		
	void Authenticate()
	{
		Globals.DEBUG_LOG("***************************GAME CENTER Authenticate");
		
		// Sign-in is asynchronous; its result arrives in ConfirmAuthenticated.
		Social.localUser.Authenticate(ConfirmAuthenticated);
	}
	
	void ConfirmAuthenticated(bool success)
	{
		if(success)
		{
			Globals.DEBUG_LOG("SUCESS  GAME CENTER SUCESS  ");
			
			Globals.DEBUG_LOG("***************************GAME CENTER Authenticate F/B");
			// Friends are requested only after a successful sign-in; a failure only logs.
			Social.localUser.LoadFriends(ConfirmFriendsLoaded);
		}		
		else
		{
			Globals.DEBUG_LOG("FAILED  GAME CENTER FAILED  ");
		}		
	}
	
	void ConfirmFriendsLoaded(bool success)
	{
		Globals.DEBUG_LOG("***************************GAME CENTER ConfirmFriendsLoaded ");

	}
	
	public bool IsUserLoggedIn()
	{
		// Always returns true, without asking the Social API.
		return true;
	}
	
	public void ReportProgress(string achievementId, double progress)
	{		
		// Only writes a log line.
		Globals.DEBUG_LOG("***************************GAME CENTER ReportProgress ");
	}
	
	/// <summary>
	/// Sets PlayerData's m_GameCenterAchievement at the enum's integer value, so that array must be
	/// at least as long as the enum. Then it notifies ClariticsManager with the session id, the
	/// constant 10 and the enum name. A Flurry event follows when Globals.gFlurry is set, and a
	/// PlayPhone unlock when Globals.gPlayPhone is set.
	/// </summary>
	public void UnlockAchievement(eAchievement id)
	{
		PlayerData.Instance.m_GameCenterAchievement[(int)id] = 1;

		Globals.DEBUG_LOG("GameCenter .......   UnlockAchievement()...........!" + id + " Achievement name>>"+ id );
		
		ClariticsManager.Instance.NotifyAchievement(ClariticsManager.Instance.SessionId, 10, "" + id );
		
		if(Globals.gFlurry)
		{
			Dictionary<string, string> flurryDic = new Dictionary<string, string>();
			// The event carries one parameter whose value is the enum name.
			flurryDic.Add(" ", "" + id);
			FlurryAndroid.logEvent( "Achievement", flurryDic);
		}
		
		if(Globals.gPlayPhone)
		{
			CPlayphone.UnlockAchievement( d_Achievement[id].PlayPhone_Id );
		}
	}
	
	public void SubmitMissionBestTimeScores(eLeaderBoard id, int sec)
	{
		Globals.DEBUG_LOG("SubmitMissionBestTimeScores() id : " + id + " sec : " + sec);
		if(Globals.gPlayPhone)
		{
			// Seconds are multiplied by 1000 before sending, so 95 s goes out as 95000. Inputs
			// above about 2147483 s overflow int.
			CPlayphone.SubmitLeaderboardScore( d_Leaderboard[id].PlayPhone_Id, sec*1000 );
		}
	}
	
	public void SubmitMissionTotalKills(eLeaderBoard id, int count)
	{
		Globals.DEBUG_LOG("SubmitMissionTotalKills() id : " + id + " count : " + count);
		if(Globals.gPlayPhone)
		{
			// Kill counts go to PlayPhone unscaled.
			CPlayphone.SubmitLeaderboardScore( d_Leaderboard[id].PlayPhone_Id, count );
		}
	}	
}
