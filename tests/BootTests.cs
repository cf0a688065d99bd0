// Starting the game: boot, loading screen, language texts, comic-book intro, FPS overlay.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test begins with Fresh, because the scripts keep their state in statics that would
/// otherwise carry over from an earlier test.
/// </summary>
public class BootTests
{
	/// <summary>
	/// The length of this array sets how many languages the text test loads, counting up from
	/// Languages.English. Each entry also labels the assertion for that index.
	/// </summary>
	static readonly string[] Langs = { "en", "fr", "it", "de", "es", "pt", "jp" };

	// A new process: fresh scene and statics; a fresh profile file unless keepPrefs.
	static void Fresh(bool keepPrefs = false)
	{
		Host.Reset();
		if (!keepPrefs)
			Host.PrefsFile = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid() + ".txt");
		// The private static PlayerData singleton is cleared through reflection, so the next
		// PlayerData.Instance is built again, as it would be in a new process.
		typeof(PlayerData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Globals.gTutorialMode = false;
		Globals.gNextLeveltoLoad = string.Empty;
		Globals.gtxtRresources.Clear();
		ResolutionProcessor.bResProcessorInitiated = false;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Boot()
	{
		PlayTrailer_2 trailer = new GameObject("PlayTrailer").AddComponent<PlayTrailer_2>();
		trailer.m_EnablePlayheaven = true;
		// Three frames of 0.1 s are enough, in these tests, for the boot to ask for the Loading
		// level.
		Host.RunFrames(3, 0.1f);
	}

	[Fact]
	public void FirstLaunchGoesToTheStoryBoardThenTheMenuOnceSaved_EscapeQuits()
	{
		Fresh();
		Boot();
		Assert.Equal(new[] { "Loading" }, Host.LevelsLoaded);
		Assert.True(Globals.gTutorialMode);
		Assert.Equal("StoryBoard", Globals.gNextLeveltoLoad);
		Assert.Contains("_", ResolutionProcessor.resolution_suffix);
		PlayerData player = PlayerData.Instance;
		Assert.Equal(0, player.GetMissionNo());
		Assert.Equal(eWeapons.MP7, player.GetPrimaryWeapon());
		Assert.Equal(eWeapons.BERETTA, player.GetSecondaryWeapon());
		Assert.Equal(100, player.GetPlayerHealth());
		// The profile is saved into PrefsFile, which Fresh(true) keeps. The second boot therefore
		// sees a returning player and expects MenuSystem and no tutorial, instead of StoryBoard.
		player.SavePlayerPrefData();

		Fresh(true);
		Boot();
		Assert.Equal(new[] { "Loading" }, Host.LevelsLoaded);
		Assert.False(Globals.gTutorialMode);
		Assert.Equal("MenuSystem", Globals.gNextLeveltoLoad);

		Assert.False(Host.QuitRequested);
		// A key set down lasts for one frame only, so the frame run next is the one in which
		// Escape is seen.
		Input.SetKeyDown(KeyCode.Escape);
		Host.RunFrame(0.1f);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void LoadingScreenShowsTheCaptionOfTheSavedLanguageAndATip()
	{
		Fresh();
		// Each tuple holds the stored language, the expected caption and the tip label. Japanese
		// expects the English texts.
		foreach (var (lang, caption, tipWord) in new[] { (0, "Loading", "Tip"), ((int)Languages.French, "Chargement", "Astuce"), ((int)Languages.Japnese, "Loading", "Tip") })
		{
			Host.Reset();
			// The language is stored before the Loading object exists, so the first frame of the
			// loading screen reads it.
			PlayerPrefs.SetInt("Language", lang);
			Globals.gNextLeveltoLoad = "MenuSystem";
			GameObject loading = new GameObject("Loading");
			loading.AddComponent<Loading>().loading_text = Resources.Load("ConfigData/loading_text") as TextAsset;
			SpriteText tip = Child("loading_tip", loading).AddComponent<SpriteText>();
			SpriteText text = Child("loading_text", loading).AddComponent<SpriteText>();
			GameObject logo = Child("loading_title_en", Child("loading_title", loading));
			Host.RunFrame(0.1f);
			Assert.Equal(caption, text.Text);
			Assert.StartsWith(tipWord + " : ", tip.Text);
			// The check requires at least two characters after the label. For example, "Tip : " is
			// 6 characters, and the length has to be more than 7.
			Assert.True(tip.Text.Length > tipWord.Length + 4);
			Assert.True(logo.active);
			Assert.Equal("MenuSystem", Host.LastLevelLoaded);
		}
		// The last pass stored Japanese, yet English is read back afterwards. This shows the
		// loading screen wrote English back in place of a language it has no texts for.
		Assert.Equal((int)Languages.English, PlayerPrefs.GetInt("Language"));
	}

	[Fact]
	public void LoadTextResourceFillsEachLanguageSkippingCommentsAndBlankLines()
	{
		Fresh();
		for (int i = 0; i < Langs.Length; i++)
		{
			Globals.LoadTextResource(Languages.English + i);
			// Every language file must give exactly 17 keys once comment and blank lines are left
			// out.
			Assert.Equal(17, Globals.gtxtRresources.Count);
			Assert.DoesNotContain(Globals.gtxtRresources.Keys, k => k.StartsWith("#") || k.Trim() == string.Empty);
			foreach (string key in new[] { "purchase_success_msg", "purchase_fail_msg", "tip_txt", "loading_tip_1", "loading_tip_14" })
				Assert.False(string.IsNullOrEmpty(Globals.gtxtRresources[key]), Langs[i] + " " + key);
		}
		Globals.LoadTextResource(Languages.French);
		Assert.Equal("Astuce", Globals.gtxtRresources["tip_txt"]);
	}

	[Fact]
	public void ComicRevealsIncludedPanelsInTurnTapShowsAllThenTurnsAndLoadsTheMission()
	{
		Fresh();
		PlayerData.Instance.SetMissionNo(1);
		GameObject manager = new GameObject("UIPanelManager");
		manager.AddComponent<comic_book>();
		GameObject[] pages = new GameObject[2];
		for (int p = 0; p < 2; p++)
		{
			pages[p] = Child("Comic_book_page_" + (p + 1), manager);
			pages[p].AddComponent<comic_book_page>();
			for (int i = 1; i <= 3; i++)
				for (int j = 1; j <= 3; j++)
					if (p == 0 || i != 2 || j != 2)	// page 2 has no object for its included panel 2_2
						Child("pase1_panel" + i + "_" + j, pages[p]);
		}
		// This looks up the panel object by name under the given page and reports whether it is
		// active.
		Func<int, string, bool> shown = (p, panel) => Utility.FindTransform(pages[p].transform, "pase1_panel" + panel).gameObject.active;

		// Page 1 (Comic_book_page_1.cb): 1_1, 1_2, 2_1, 3_1, 3_2 in turn; a message waits 0.5 s, a background 1.5 s.
		Host.RunFrame(0.1f);
		Assert.True(pages[0].active);
		Assert.False(pages[1].active);
		Assert.True(shown(0, "1_1"));
		Assert.False(shown(0, "1_2"));
		// The wait after 1_1 ends within six more frames (0.7 s in all), which fits a 0.5 s wait.
		// The wait after 1_2 is still running at 1.7 s and is over by 2.5 s, which fits a 1.5 s
		// wait.
		Host.RunFrames(6, 0.1f);
		Assert.True(shown(0, "1_2"));
		Assert.False(shown(0, "2_1"));
		Host.RunFrames(10, 0.1f);
		Assert.False(shown(0, "2_1"));
		Host.RunFrames(8, 0.1f);
		Assert.True(shown(0, "2_1"));
		Assert.False(shown(0, "3_1"));

		// The first tap shows every included panel of the page at once. The panels that are not
		// included stay hidden.
		pages[0].SendMessage("OnMyTap");
		foreach (string panel in new[] { "1_1", "1_2", "2_1", "3_1", "3_2" })
			Assert.True(shown(0, panel), panel);
		foreach (string panel in new[] { "1_3", "2_2", "2_3", "3_3" })
			Assert.False(shown(0, panel), panel);

		// A tap once all panels are shown turns to the next page and starts revealing from its
		// first panel.
		pages[0].SendMessage("OnMyTap");
		Assert.False(pages[0].active);
		Assert.True(pages[1].active);
		Assert.True(shown(1, "1_1"));
		Assert.False(shown(1, "2_1"));
		Host.RunFrames(3, 0.1f);
		pages[1].SendMessage("OnMyTap");
		Assert.True(shown(1, "3_1"));
		// 1_2 stays hidden even after the tap that shows everything, so it is not among page 2's
		// panels.
		Assert.False(shown(1, "1_2"));
		Assert.Null(Host.LastLevelLoaded);

		pages[1].SendMessage("OnMyTap");
		// A tap on the last page, with every panel shown, loads the mission set earlier; mission 1
		// gives LevelNames[1].
		Assert.Equal(Globals.LevelNames[1], Host.LastLevelLoaded);
	}

	[Fact]
	public void FpsOverlayShowsFpsVersionAndTheDeviceAndQualitySet()
	{
		Fresh();
		GameObject go = new GameObject("FPS");
		go.AddComponent<GameQualitySetting>();
		FPS fps = go.AddComponent<FPS>();
		fps.textStyle = new GUIStyle();
		fps.textStyle1 = new GUIStyle();
		// The second frame ends the 0.5 s interval and starts a new one.
		Host.RunFrames(2, 0.25f);
		Assert.Contains(" 4.00 FPS", Host.GuiLabels);
		Assert.Contains(" V_1.1.15", Host.GuiLabels);
		Assert.Contains(" " + SystemInfo.deviceModel + " -- " + Enum.GetName(typeof(QualityLevel), 0), Host.GuiLabels);
	}
}
