/*
 * The in-game menu of a level (the object tagged InGameMenu). It closes the tutorial popup, and
 * EndLevel closes the mission: it is marked completed with the grade of the level's GradeCheck,
 * the player is levelled up, the profile is saved and the game goes back to the menu through the
 * Loading level.
 */
using UnityEngine;

public class InGameMenuController : MonoBehaviour
{
	/// <summary>
	/// Number of the tutorial popup on screen; 0 while none is.
	/// </summary>
	public static int currentTutorialPopup = 0;
	/// <summary>
	/// The popup on screen, which bounces to draw the eye.
	/// </summary>
	public GameObject m_tutorialPopup;
	
	public void disableTutorial()
	{
		currentTutorialPopup = 0;
		if(m_tutorialPopup)
			m_tutorialPopup.SetActiveRecursively(false);
	}
	
	public void resetBounceEffect()
	{
		if(m_tutorialPopup)
			m_tutorialPopup.transform.localScale = Vector3.one;
	}
	
	public void EndLevel()
	{
		PlayerData playerData = PlayerData.Instance;
		MissionData mission = playerData.m_FantasyData[playerData.GetFantasyNo()].m_MissionData[playerData.GetMissionNo()];
		GradeCheck gradeCheck = (GradeCheck)FindObjectOfType(typeof(GradeCheck));
		
		eGrades grade = gradeCheck.CheckForGradeResult();
		Globals.DEBUG_LOG("EndLevel grade " + grade);
		mission.SetMissionCompleted(1);
		mission.SetMissionCompletionCount(mission.GetMissionCompletionCount() + 1);
		mission.SetMissionGrade(grade);
		mission.SetGradeEarned(grade);
		gradeCheck.CheckForPlayerLevelUp();
		
		playerData.SavePlayerPrefData();
		
		Globals.gNextLeveltoLoad = "MenuSystem";
		Application.LoadLevel("Loading");
	}
}
