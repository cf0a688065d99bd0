/*
 * Storyboard (comic-book intro) settings per mission. storyboardData is a lazily created singleton
 * that reads ConfigData/StoryBoardData, one line per mission: the eMissions name, whether the
 * mission has a storyboard (1 or 0) and whether it shows before the mission starts (1 or 0).
 * Missions the file does not name have neither.
 */
using UnityEngine;

public class storyboardLevelData
{
	private int m_StoryBoardEnable;
	private int m_ShowOnStart;

	public storyboardLevelData(int enable, int showOnStart)
	{
		m_StoryBoardEnable = enable;
		m_ShowOnStart = showOnStart;
	}

	public int GetStoryBoardEnable()
	{
		return m_StoryBoardEnable;
	}

	public int GetShowOnStart()
	{
		return m_ShowOnStart;
	}
}

public class storyboardData
{
	private static storyboardData instance;
	public storyboardLevelData[] m_storyboardLevelData;

	private storyboardData()
	{
		m_storyboardLevelData = new storyboardLevelData[Globals.LevelNames.Length];
		for(int i = 0; i < m_storyboardLevelData.Length; i++)
		{
			m_storyboardLevelData[i] = new storyboardLevelData(0, 0);
		}

		TextAsset storyboardText = (TextAsset)Utility.LoadResource("ConfigData/StoryBoardData", LoadAssetBundles.abMenuPrefabs);
		foreach(string line in storyboardText.ToString().Split('\n'))
		{
			string[] s = line.Split(',');
			int mission = (int)System.Enum.Parse(typeof(eMissions), s[0]);
			m_storyboardLevelData[mission] = new storyboardLevelData(System.Convert.ToInt32(s[1]), System.Convert.ToInt32(s[2]));
		}
	}

	public static storyboardData Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new storyboardData();
			}
			return instance;
		}
	}
}
