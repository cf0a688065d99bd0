using System;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;

public class Globals  {
	public static float arcadeModeTimeRemaining;
	public static int ARCADE_MODE_INITIAL_TIME;
	public static GameMode eGameMode;
	public static int timeBonusOnHeadShot;
	public static int timeBonusOnBodyShot;
	public static List<WaveEnemyType> waveEnemyTypeList;
	public static List<KillBonus> enemyKillBonus;

	public static Dictionary<string,string> gtxtRresources = new Dictionary<string,string>();
	public static float gMusicVol = 0.5f;
	public static float gSoundVol = 0.5f;

	public static float gDefaultMouseSensitivity = 0.8f;
	public static float gMouseSensitivity = gDefaultMouseSensitivity;
	public static float gMinMouseSensitivity = 0.5f;
	public static float gMaxMouseSensitivity = 1.5f;

	public static bool gHideAllNodes = true;

	public static float gInvokeTime = 0.1f;
	
	public static bool iSASSETBUNDLES_Enable = true;

	public static bool g_bIsSBOnEndEnabled = false;

	public static bool isHDScreen = true;
	public static bool isHDGPU = false;
	public static bool moveToLevelSectionScreen = false;
	public static string currentResumepoint = "-1";
	public static bool isFirstResumepointAchived = false;
	public static bool isFirstResumepointReached = false;

	public static bool isStoryBoardEnable = true;


	public static string gCurrentLevel = string.Empty;
	public static string gNextLeveltoLoad = string.Empty;
	public static int gLevelsUnlocked = 1;
	public static int gTotalLevels = 12;
	public static int gCurrentLevelNo = 0;
	public static bool bIsGameSaved = false;
	public static bool bIsMissionCompiled = false;
    public static bool AndriodbillingSupportedEvent=false;
	public static int CONV_RATE = 500;
	public static bool CheatEnable = false;
 	public static string AndriodpackName = string.Empty;


	//Ads
	public static bool gChartbooster = true;
	public static bool gPlayheaven = true;	
	public static bool gTapJoy = false;
	public static bool gFlurry = false;
	public static bool gInappPurchase = true;
	public static bool gApsalar = false;
	public static bool gPlayPhone = false;

	public static bool gTutorialMode = false;
	public static bool gIsAutoAimOn = true;
	public static bool bNewInGameMenu = false;
	public static bool gIsfacebookAvailable = true;
	public static bool gIsGameCenterAvailable = false;
	public static bool gIsFlurryAndroid = true;
	public static bool gIsLocalizationSupported = true;
	public static bool gIsGMGAvailable = true;

	public static int gCurrentLanguage = 1;
	public static string[] LevelNames = {"L1_RecallCenter_part1","L1_RecallCenter_part2","L2_RedLightArea_part1","L2_RedLightArea_part2","L3_Apartment_Part1","L3_Apartment_Part2","L4_RoofTop_part1","L4_RoofTop_part2","L5_FreeWay_Part1","L5_FreeWay_Part2","L5_FreeWay_Part3","L7_Chinafall_part1"};
	public static string[] TimeTrialLevelNames={"Time_Attack_mode_level_V_1.1"};
	
	//Achievements and highscores for arcade
	public static int TOTAL_BONUS_TIME = 0;
	public static int totalHeadShotCoins = 0;
	public static int totalBodyShotCoins = 0;
 	public static int showArcadeModeTimeBonus = -1;
	public static bool m_bNewRecordHeadShotsPopupShown = false;
	public static bool gIsMoreGamesAvailable = true;
	//Some Track Variables
	public static int m_iCurrentMissionMaxContinuousHeadshots = 0;
	
	public static void InitScreen()
	{
		if(Screen.width>600)
		{
			isHDScreen = true;
		}
		else
		{
			isHDScreen = false;
		}
	}

	public static void InitGPU()
	{

	}

		
	public static void DeletePlayerPrefs()
	{
		PlayerPrefs.DeleteKey("LevelsUnlocked");
		PlayerPrefs.DeleteKey("lastLevel");
		
		PlayerPrefs.DeleteKey("sound_volume");
		PlayerPrefs.DeleteKey("music_volume");
		PlayerPrefs.DeleteKey("mouse_sensitivity");
		PlayerPrefs.DeleteKey("TR_LVL_UNLOCK");

		gMusicVol = 0.5f;
		gSoundVol = 0.5f;
		
		gMouseSensitivity = gDefaultMouseSensitivity;
	}
	
	public static void SetMouseSensitivity(float v)
	{
		float x = v * gMaxMouseSensitivity;
		gMouseSensitivity = x;
	}

	public static float GetMouseSensitivity()
	{
		float x = gMouseSensitivity/gMaxMouseSensitivity;
		return x;
	}

    public static  void DEBUG_LOG(System.Object str)
    {
#if DEBUG_ON
       UnityEngine.Debug.Log(str);
#endif   
    }


    public static void DEBUG_LOG(System.Object str ,System.Object obj)
    {
#if DEBUG_ON
        UnityEngine.Debug.Log(str + obj);
#endif
    }
    public static void LoadTextResource(Languages language)
   	{
    
		string[] resources;
		switch(language)
		{
			case Languages.English:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.en",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.French:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.fr",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Italian:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.it",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.German:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.de",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Spanish:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.es",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Portuguese:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Japnese:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.jp",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Language1:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Language2:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Language3:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Language4:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			case Languages.Language5:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.pt",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
			default:
				resources = (Utility.LoadResource("ConfigData/lang/text_resource.en",LoadAssetBundles.abMenuPrefabs) as TextAsset).text.Split('\n');
				break;
		}
		
		Globals.gtxtRresources.Clear();
		foreach(string str in resources)
		{
			if(!(str.StartsWith("#") || str.Trim()==string.Empty)){
				string key = str.Substring(0,str.IndexOf(','));
				string value = str.Substring(str.IndexOf(',')+1);
				gtxtRresources.Add(key,value); 
			}
		}
   }   
   	
}
