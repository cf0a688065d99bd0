/*
 * Runs the startup scene. It plays the logo movie, copies the inspector toggles into Globals,
 * starts the SDKs that are enabled, opens an analytics session, initializes billing and runs
 * one-time resets keyed on PlayerPrefs. Leaving the scene happens in OnApplicationPause: on resume
 * after the movie it sets Globals.gNextLeveltoLoad and loads "Loading". A first run also turns on
 * tutorial mode and resets the player to the first mission.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System;



public class PlayTrailer_2 : MonoBehaviour {

	/// <summary>
	/// Set by PlayMovie; OnApplicationPause acts only once this is true, so resumes before the
	/// movie started are ignored.
	/// </summary>
	bool trailerPlayed;

	/// <summary>
	/// Inspector toggles; Start copies them into Globals, and other classes read the Globals
	/// copies.
	/// </summary>
	public bool m_EnableTapjoy;
	public bool m_EnableChartboosetr;
	public bool m_EnablePlayheaven;
	public bool m_EnableFlurry;
	public bool m_EnableInappPurchase;
	public bool m_CheatEnable;

	public bool m_EnableApsalar;
	public bool m_EnablePlayphone;

	private Transform tPlayHavenManager;

	PlayerData obj_playerData;
	storyboardData obj_sbd;



	public static GameObject goPlayheaven;


	void Start () {

		Globals.DEBUG_LOG (" memaroy size "+SystemInfo.graphicsMemorySize+"name of garphics device "+SystemInfo.graphicsDeviceName+"system memory size "+SystemInfo.systemMemorySize);
		
		// Invoke defers PlayMovie, so the rest of Start completes before the movie call.
		Invoke("PlayMovie", 0.0f);	

		// The resolution suffix is computed once; SceneEndLoading and ScreenFader later test
		// ResolutionProcessor.resolution_suffix.
		if(!ResolutionProcessor.bResProcessorInitiated)
		{
		ResolutionProcessor.init_resolution_Suffix();
		}

		obj_playerData = PlayerData.Instance;
		obj_sbd = storyboardData.Instance;

		Globals.gTapJoy = m_EnableTapjoy;
		Globals.gChartbooster = m_EnableChartboosetr;
		Globals.gPlayheaven = m_EnablePlayheaven;
		Globals.gFlurry = m_EnableFlurry;

		// This runs after the copy of m_EnablePlayheaven and overrides it. A device reporting 512
		// MB or less has the flag turned off, so the prefab below is never created there; at 1024
		// MB the inspector value stands.
		if(SystemInfo.systemMemorySize <=512)
		{
			Globals.gPlayheaven = false;
		}

		Globals.gPlayPhone = m_EnablePlayphone;
		Globals.gApsalar = m_EnableApsalar;
		Globals.gInappPurchase = m_EnableInappPurchase;
		Globals.CheatEnable = m_CheatEnable;

		//=============================Globals updation done...================================
		
		Globals.DEBUG_LOG (" Globals.gPlayheaven : "+Globals.gPlayheaven);
	

		//============================================================================================
		// =========================== code to call before imterstitial display starts ===============
		if(Globals.gPlayheaven)
		{
			Globals.DEBUG_LOG("Playhaven gameobject loaded PlayHavenManager_and !");
			GameObject.Instantiate(Utility.LoadResource("SDK_Prefabs/PlayHavenManager_and", LoadAssetBundles.abResources));
		}
		//============================================================================================

		Debug.Log("Flurry----------------> :"+ Globals.gFlurry);


		if (Globals.gFlurry)
		{
			Debug.Log ("Here in Flurry Android Intialization..........!");
			Debug.Log ("Here in Flurry Normal Android Intialization..........!");
			FlurryAndroid.onStartSession ("FLURRY_API_KEY");

		}

		
		if(Globals.gTapJoy)
		{
			// The next two lines are required for AndroidJavaObject
			AndroidJNI.AttachCurrentThread();
			
			TapjoyPlugin.EnableLogging(true);
			TapjoyPlugin.SetCallbackHandler("menu");
			TapjoyPlugin.RequestTapjoyConnect("TAPJOY_APP_ID", "TAPJOY_SECRET_KEY");
			TapjoyPlugin.InitVideoAd();
			TapjoyPlugin.SetEarnedPointsNotifier();
			TapjoyPlugin.SetUserDefinedColorWithIntValue(21913);

		}

		
		if(Globals.gPlayPhone)
		{
			CPlayphone.init();
		}

		Globals.DEBUG_LOG ("CLARITICS Google Play......");

		ClariticsManager.Instance.Initialize("CLARITICS_APP_KEY",SystemInfo.deviceUniqueIdentifier);
		DontDestroyOnLoad(ClariticsManager.Instance);
		ClariticsManager.Instance.NotifyNewSession(ClariticsManager.Instance.SessionId, 10, 10, ClariticsManager.Gender.Unknown, " ");

		// "firstLaunch" in lower case is a different key from "FirstLaunch" below. It defaults to
		// 0 when absent and is then set to -1, so NotifyNewUser runs once per set of saved
		// preferences.
		if(PlayerPrefs.GetInt("firstLaunch",0)==0)
		{
			ClariticsManager.Instance.NotifyNewUser (ClariticsManager.Instance.SessionId, SystemInfo.deviceUniqueIdentifier, "GooglePlay");
			PlayerPrefs.SetInt ("firstLaunch", -1);
		}

		Globals.DEBUG_LOG("????????????????????????????????IABAndroidIABAndroidIABAndroidIABAndroidIABAndroid");

		//Google Play public key
		IABAndroid.init("GOOGLE_PLAY_PUBLIC_KEY");


		// GetInt returns 0 for a missing key, so objective progress is wiped once and the flag is
		// then set to 1.
		if( PlayerPrefs.GetInt("DVD_UPDATE_FIRST_LAUNCH")==0)
		{
			ResetObjectiveData();
			PlayerPrefs.SetInt("DVD_UPDATE_FIRST_LAUNCH",1);
		}


		// This class only reads "FirstLaunch". While it reads 0, every start turns on tutorial
		// mode and resets progress through InitGameParameter.
		if(PlayerPrefs.GetInt("FirstLaunch") == 0)
		{
			Globals.gTutorialMode = true;

			Debug.LogError("Globals.gTutorialMode :"+Globals.gTutorialMode);
			InitGameParameter();
		}

	}



	/// <summary>
	/// Resets progress to fantasy 0, mission 0 and the default loadout, then chooses the first
	/// scene. The scene is StoryBoard when that mission's storyboard data has both flags equal to
	/// 1, otherwise LevelNames[0]. It needs obj_playerData and obj_sbd, which Start assigns before
	/// calling it.
	/// </summary>
	void InitGameParameter()
	{

		obj_playerData.SetFantasyNo(0);
		obj_playerData.SetMissionNo(0);
		
		// The index is read after SetMissionNo(0), so mission 0's storyboard entry is used.
		int iStoryBoardEnable = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetStoryBoardEnable();
		int iShowOnStart = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetShowOnStart();
		
		Globals.gCurrentLevelNo = 0;
		Globals.InitScreen();
		
		Globals.DEBUG_LOG ("PlayerData.Instance.GetMissionNo()::"+PlayerData.Instance.GetMissionNo());
		Globals.DEBUG_LOG("iStoryBoardEnable::"+iStoryBoardEnable+"iShowOnStart::"+iShowOnStart);
		
		
		if(iStoryBoardEnable==1 && iShowOnStart==1)
		{
			Globals.gNextLeveltoLoad = "StoryBoard";
			Globals.isStoryBoardEnable = true;
		}
		else
		{
			Globals.gNextLeveltoLoad = Globals.LevelNames[PlayerData.Instance.GetMissionNo()];
		}
		
		
		obj_playerData.SetPrimaryWeapon(eWeapons.MP7);
		obj_playerData.SetSecondaryWeapon(eWeapons.BERETTA);
		obj_playerData.SetPlayerHealth(100);
		obj_playerData.SetLastCheckPoint("");

	}

	void OnApplicationPause(bool pause) 
	{		
		
		Debug.Log("OnApplicationPause called....................\n");
		
		// Only resume (pause false) is handled. For a new player it picks StoryBoard or the
		// current mission's level with the same test as InitGameParameter, but without resetting
		// the mission; a returning player gets "MenuSystem".
		if(!pause)
		{
			Debug.Log("OnApplicationPause");
			
			if(trailerPlayed)
			{
				if(PlayerPrefs.GetInt("FirstLaunch") == 0)
				{
					Debug.Log("first launch");
					
					int iStoryBoardEnable = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetStoryBoardEnable();
					int iShowOnStart = obj_sbd.m_storyboardLevelData[obj_playerData.GetMissionNo()].GetShowOnStart();
					
					Globals.gCurrentLevelNo = 0;
					
					Globals.DEBUG_LOG ("PlayerData.Instance.GetMissionNo()::"+PlayerData.Instance.GetMissionNo());
					Globals.DEBUG_LOG("iStoryBoardEnable::"+iStoryBoardEnable+"iShowOnStart::"+iShowOnStart);
					
					
					if(iStoryBoardEnable==1 && iShowOnStart==1)
					{
						Globals.gNextLeveltoLoad = "StoryBoard";
						Globals.isStoryBoardEnable = true;
					}
					else
					{
						Globals.gNextLeveltoLoad = Globals.LevelNames[PlayerData.Instance.GetMissionNo()];
					}
				}
				else
				{
					Debug.Log("first launch");
					Globals.gNextLeveltoLoad = "MenuSystem";
				}
				
				// Globals.gNextLeveltoLoad is always set before this load, on both branches.
				Application.LoadLevel("Loading");
			}
		}
	}






	void Update () {
	
		// Escape, which is also the Android back key, quits the app from this scene.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Globals.DEBUG_LOG ("Play Trailer :: Quit Application.........!");
			Application.Quit();
		}


	}

	void PlayMovie()
	{
		Debug.Log("PlayMovie called....................\n\n");
		// The flag is set before the movie call, so the resume that follows playback passes the
		// check in OnApplicationPause.
		trailerPlayed = true;
		iPhoneUtils.PlayMovie ("logo.mp4", Color.black, iPhoneMovieControlMode.CancelOnInput,iPhoneMovieScalingMode.AspectFit);
		 
	}




	/// <summary>
	/// Stores the id under "device_id", the key that IABAndroidEventListener puts into its purchase
	/// request URL.
	/// </summary>
	void set_UDID(string udid) 
	{
		Globals.DEBUG_LOG ("Setting udid..............");

		PlayerPrefs.SetString("device_id", udid);	
		Globals.DEBUG_LOG ("Get udid>> " +PlayerPrefs.GetString("device_id"));
		
	}

	/// <summary>
	/// Uses the low-resolution prefab folder when the suffix contains "480_". It spawns
	/// LoadingObject, waits delay seconds, then loads "Loading".
	/// </summary>
	IEnumerator SceneEndLoading(float delay)
	{

		Globals.DEBUG_LOG ("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!:::SceneEndLoading11");

		string Menubg = "MenuPrefab/";

		if(ResolutionProcessor.resolution_suffix.Contains("480_"))
		{
			Menubg = "MenuPrefab_LD/";
		}

		GameObject obj = GameObject.Instantiate(Utility.LoadResource(Menubg + "LoadingObject",LoadAssetBundles.abMenuPrefabs)) as GameObject;
		obj.name = "LoadingObject";

		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Loading");

	}


	/// <summary>
	/// Clears saved and in-memory progress for fantasies 0 to 2 and each mission up to that
	/// fantasy's m_MissionCountPerFantasy count, with six objectives per mission. For example,
	/// fantasy 1, mission 2, objective 3 deletes "ObjectiveCompleted1_2_3".
	/// </summary>
	void ResetObjectiveData()
	{
		
		Globals.DEBUG_LOG("Here in ResetObjectiveData().............................!");
		
		for(int iFantasyType = 0; iFantasyType<3; iFantasyType++)		//3 fantasies
		{
			for(int j=0;j<PlayerData.Instance.m_MissionCountPerFantasy[iFantasyType];j++)
			{
				for(int k = 0; k < 6; k++)
				{
					Globals.DEBUG_LOG("Deleting objectives...............!"+k);
					PlayerPrefs.DeleteKey(("ObjectiveCompleted"+iFantasyType+"_"+j+"_"+k));
				}
				
				
				for(int m = 0;m<6;m++)
				{
					PlayerData.Instance.m_FantasyData[iFantasyType].m_MissionData[j].setObjectiveCompleted(m,0);
				}
				
				PlayerPrefs.DeleteKey(("MissionCompleted"+iFantasyType+"_"+j));
				PlayerPrefs.DeleteKey(("MissionCompletionCount"+iFantasyType+"_"+j));
				PlayerPrefs.DeleteKey("AllObjectivesCompleted" + iFantasyType + "_" + j);
				PlayerPrefs.DeleteKey("GradeEarned" + iFantasyType + "_" + j);
			}
			PlayerPrefs.DeleteKey("TR_LVL_UNLOCK");
		}
	}

}
