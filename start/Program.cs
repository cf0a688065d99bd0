/*
 * The start example: plays the engine's part on the stand-in engine. It makes the boot scene's
 * object (PlayTrailer_2 with its inspector flags) and runs frames until the game asks for the
 * Loading level, then makes the loading screen's objects, runs a frame and prints the level the
 * game loads next. On a first launch it then saves the new profile, as playing a mission does, so
 * the next start goes to the menu. The argument "escape" presses Escape on the boot scene.
 */
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Console.WriteLine("Profile file: " + Host.PrefsFile);
		bool firstLaunch = PlayerPrefs.GetInt("FirstLaunch") == 0;
		Console.WriteLine(firstLaunch ? "First launch: no saved profile." : "A saved profile exists.");

		// The boot scene: its one object with the inspector's flags.
		GameObject boot = new GameObject("PlayTrailer");
		PlayTrailer_2 trailer = boot.AddComponent<PlayTrailer_2>();
		trailer.m_EnableChartboosetr = true;
		trailer.m_EnablePlayheaven = true;
		trailer.m_EnableFlurry = true;
		trailer.m_EnableInappPurchase = true;
		if (Array.IndexOf(args, "escape") >= 0)
			Input.SetKeyDown(KeyCode.Escape);

		for (int i = 0; i < 100 && !Host.LevelsLoaded.Contains("Loading") && !Host.QuitRequested; i++)
			Host.RunFrame(1f / 30f);
		if (Host.QuitRequested)
		{
			Console.WriteLine("Escape pressed: the game quit.");
			return 0;
		}
		if (!Host.LevelsLoaded.Contains("Loading"))
		{
			Console.WriteLine("The game did not ask for the Loading level.");
			return 1;
		}
		PlayerData player = PlayerData.Instance;
		Console.WriteLine("Boot: intro movie " + string.Join(", ", Host.MoviesPlayed) + " played; tutorial mode " + (Globals.gTutorialMode ? "on" : "off")
			+ "; mission " + player.GetMissionNo() + ", weapons " + player.GetPrimaryWeapon() + " and "
			+ player.GetSecondaryWeapon() + ", health " + player.GetPlayerHealth() + ".");

		// The Loading level: the boot scene goes, the loading screen's objects come.
		Host.UnloadLevel();
		GameObject loading = new GameObject("Loading");
		loading.AddComponent<Loading>().loading_text = Resources.Load("ConfigData/loading_text") as TextAsset;
		SpriteText caption = NewChild("loading_text", loading).AddComponent<SpriteText>();
		SpriteText tip = NewChild("loading_tip", loading).AddComponent<SpriteText>();
		NewChild("loading_title_en", NewChild("loading_title", loading));
		Host.RunFrame(1f / 30f);
		Console.WriteLine("Loading screen: \"" + caption.Text + "\", \"" + tip.Text + "\"");
		Console.WriteLine("Next level: " + Host.LastLevelLoaded);

		if (firstLaunch)
		{
			player.SavePlayerPrefData();
			Console.WriteLine("Profile saved as playing a mission saves it; the next start goes to the menu (delete the profile file to start anew).");
		}
		return 0;
	}

	static GameObject NewChild(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
