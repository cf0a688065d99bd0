/*
 * Grades a finished mission and sets the player's level from XP. StartEx runs through Invoke after
 * Globals.gInvokeTime. It loads grade thresholds from a text resource, then caches PlayerData, the
 * current mission and the player's max health. CheckForGradeResult and CheckForPlayerLevelUp
 * depend on those cached values, so calling them earlier fails. Grades are tried from the highest
 * threshold row down, and the first row the mission meets wins.
 */
using UnityEngine;

public class GradeCheck : MonoBehaviour 
{
	public struct Grade
	{
		public float m_DamageTaken;
		public float m_TimeLimit;
		public int m_MissionAccuracy;
		public int m_GradeBonus;
	}
	/// <summary>
	/// Indexed by the integer value of the eGrades name on each data line. CheckForGradeResult
	/// reads rows 4 down to 1, and a mission that meets none of them gets GRADE_D.
	/// </summary>
	public Grade[] m_Grades = new Grade[5];
	private PlayerData m_PlayerData;
	private int m_PlayerMaxHealth;

	private TextAsset 				m_GradesData;
	private MissionData m_CurrentMission;

	void Start () 
	{
		// Until StartEx runs, m_PlayerData and m_CurrentMission are still null.
		Invoke("StartEx", Globals.gInvokeTime);
	
	}
	void StartEx()
	{
		LoadMissionData();

		m_PlayerData = PlayerData.Instance;

		m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[m_PlayerData.GetMissionNo()];

		m_PlayerMaxHealth = EnemyGlobal.gPlayer.GetComponent<CharDamage>().GET_MAX_HEALTH();
	}
	void Update () 
	{
	
	}

	public eGrades CheckForGradeResult()
	{
		Globals.DEBUG_LOG(" Damage Taken "+m_CurrentMission.GetDamageTakenByPlayer()+
							" Elapsed Timr  "+m_CurrentMission.GetMissionElapsedTime()+
							" MissionAccuracy "+m_CurrentMission.GetAccuracy());

		// A row passes only if all three hold: damage taken is at most m_DamageTaken times max
		// health, elapsed time is at most m_TimeLimit times the allotted time, and accuracy is
		// strictly above m_MissionAccuracy. Example: row 4 at 0.2, 0.5 and 80, with max health 100
		// and 300 s allotted. Then 15 damage in 140 s at 85 accuracy gives GRADE_A_PLUS, while
		// exactly 80 accuracy fails that row.
		if (m_CurrentMission.GetDamageTakenByPlayer() <= (m_Grades[4].m_DamageTaken*m_PlayerMaxHealth) &&
		    m_CurrentMission.GetMissionElapsedTime() <= (m_Grades[4].m_TimeLimit*(m_CurrentMission.GetTimeAllotedToFinishMission())) &&
		    m_CurrentMission.GetAccuracy() > m_Grades[4].m_MissionAccuracy)
		{
			return eGrades.GRADE_A_PLUS;
		}
		else if (m_CurrentMission.GetDamageTakenByPlayer() <= (m_Grades[3].m_DamageTaken*m_PlayerMaxHealth) &&
		    m_CurrentMission.GetMissionElapsedTime() <= (m_Grades[3].m_TimeLimit*(m_CurrentMission.GetTimeAllotedToFinishMission())) &&
		    m_CurrentMission.GetAccuracy() > m_Grades[3].m_MissionAccuracy)
		{
			return eGrades.GRADE_A;
		}
		else if (m_CurrentMission.GetDamageTakenByPlayer() <= (m_Grades[2].m_DamageTaken*m_PlayerMaxHealth)  &&
		    m_CurrentMission.GetMissionElapsedTime() <= (m_Grades[2].m_TimeLimit*(m_CurrentMission.GetTimeAllotedToFinishMission())) &&
		    m_CurrentMission.GetAccuracy() > m_Grades[2].m_MissionAccuracy)
		{
			return eGrades.GRADE_B;
		}
		else if(m_CurrentMission.GetDamageTakenByPlayer() <= (m_Grades[1].m_DamageTaken*m_PlayerMaxHealth) &&
		    m_CurrentMission.GetMissionElapsedTime() <= (m_Grades[1].m_TimeLimit*(m_CurrentMission.GetTimeAllotedToFinishMission())) &&
		    m_CurrentMission.GetAccuracy() > m_Grades[1].m_MissionAccuracy)
		{
			return eGrades.GRADE_C;
		}
		return eGrades.GRADE_D;
	}

	public void LoadMissionData()
	{
		m_GradesData = (TextAsset)Utility.LoadResource("ConfigData/GradeData"
																		,LoadAssetBundles.abMenuPrefabs);

		// Each line holds a grade name, damage fraction, time fraction, accuracy and bonus. The
		// name must parse as eGrades, and its value must be below 5 to fit m_Grades. Fractions are
		// parsed with a dot in any culture, and a later line with the same name overwrites an
		// earlier one.
		string[] loadedGradeData = m_GradesData.ToString().Split('\n');

		foreach(string str in loadedGradeData)
		{
			string[] defaultGradedata = str.Split(',');
			
			m_Grades[(int)System.Enum.Parse(typeof(eGrades), defaultGradedata[0])].m_DamageTaken
			= (float)System.Convert.ToDouble(defaultGradedata[1], System.Globalization.CultureInfo.InvariantCulture);

			m_Grades[(int)System.Enum.Parse(typeof(eGrades), defaultGradedata[0])].m_TimeLimit
			= (float)System.Convert.ToDouble(defaultGradedata[2], System.Globalization.CultureInfo.InvariantCulture);

			m_Grades[(int)System.Enum.Parse(typeof(eGrades), defaultGradedata[0])].m_MissionAccuracy
			= System.Convert.ToInt32(defaultGradedata[3]);

			m_Grades[(int)System.Enum.Parse(typeof(eGrades), defaultGradedata[0])].m_GradeBonus
			= System.Convert.ToInt32(defaultGradedata[4]);
		}
	}

	public void CheckForPlayerLevelUp()
	{
		// The first threshold matched from the top wins. Steps are 50 XP apart except level 2,
		// which covers 50 to 149; for example, 420 XP gives LEVEL_UP_8 and 1000 or more gives
		// LEVEL_UP_20.
		if(m_PlayerData.GetXPEarned() >= 1000)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_20);
		}
		else if (m_PlayerData.GetXPEarned() >= 950)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_19);
		}
		else if (m_PlayerData.GetXPEarned() >= 900)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_18);
		}
		else if (m_PlayerData.GetXPEarned() >= 850)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_17);
		}
		else if (m_PlayerData.GetXPEarned() >= 800)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_16);
		}
		else if (m_PlayerData.GetXPEarned() >= 750)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_15);
		}
		else if (m_PlayerData.GetXPEarned() >= 700)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_14);
		}
		else if (m_PlayerData.GetXPEarned() >= 650)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_13);
		}
		else if (m_PlayerData.GetXPEarned() >= 600)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_12);
		}	
		else if (m_PlayerData.GetXPEarned() >= 550)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_11);
		}
		else if (m_PlayerData.GetXPEarned() >= 500)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_10);
		}
		else if (m_PlayerData.GetXPEarned() >= 450)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_9);
		}
		else if (m_PlayerData.GetXPEarned() >= 400)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_8);
		}
		else if (m_PlayerData.GetXPEarned() >= 350)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_7);
		}
		else if (m_PlayerData.GetXPEarned() >= 300)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_6);
		}
		else if (m_PlayerData.GetXPEarned() >= 250)
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_5);
		}
		else if (m_PlayerData.GetXPEarned() >= 200)
		{
			Globals.DEBUG_LOG("LEVEL_UP_4");
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_4);
		}
		else if (m_PlayerData.GetXPEarned() >= 150)
		{
			Globals.DEBUG_LOG("LEVEL_UP_3");
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_3);
		}
		else if (m_PlayerData.GetXPEarned() >= 50)
		{
			Globals.DEBUG_LOG("LEVEL_UP_2");
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_2);
		}
		else
		{
			m_PlayerData.SetPlayerLevelUpState(ePlayerLevelUp.LEVEL_UP_1);
		}
		Globals.DEBUG_LOG("PLAYER LEVEL == " + m_PlayerData.GetPlayerLevelUpState()+ "   "+m_PlayerData.GetXPEarned());
	}
}
