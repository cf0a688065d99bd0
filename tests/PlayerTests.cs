// The player's side on a level's objects, run through the stand-in engine's frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// No shared fixture: each test calls Fresh and then builds just the objects it needs.
/// </summary>
public class PlayerTests
{
	static void Fresh()
	{
		Host.Reset();
		// A new prefs file per run keeps saved values such as checkpoints from leaking between
		// tests.
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid() + ".txt");
		// Statics set by earlier tests, such as arcade or tutorial mode and the open popup, are
		// reset here.
		Globals.gTutorialMode = false;
		Globals.eGameMode = GameMode.STORY_MODE;
		InGameMenuController.currentTutorialPopup = 0;
		// Zero armor health lets damage go straight to health; the checkpoint test sets 20
		// instead.
		Armor armor = Items.Instance.m_ArmorData[0];
		armor.m_TotalHealth = 0;
		PlayerData.Instance.SetPlayerArmor(armor);
	}

	static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	static MissionData Mission()
	{
		PlayerData pd = PlayerData.Instance;
		// The profile's current mission; item counts and times are read from and written to it.
		return pd.m_FantasyData[pd.GetFantasyNo()].m_MissionData[pd.GetMissionNo()];
	}

	// Player with CharDamage and its inactive hurt-arrow prefab, the GUI camera, the weapon camera
	// at the origin looking along +z.
	static CharDamage MakePlayer()
	{
		Make("CameraGUI").AddComponent<Camera>();
		Make("WeaponCamera", "WeaponCamera").AddComponent<Camera>();
		GameObject player = Make("Player");
		player.AddComponent<Rigidbody>();
		CharDamage damage = player.AddComponent<CharDamage>();
		GameObject arrow = Make("HurtArrow");
		arrow.AddComponent<EZScreenPlacement>();
		arrow.AddComponent<UIButton>();
		arrow.AddComponent<Renderer>();
		arrow.AddComponent<HurtDirectionController>();
		// Inactive, so FindObjectOfType skips this prefab and the hurt-arrow asserts see only
		// active arrows.
		arrow.active = false;
		damage.m_hurtDirectionPrefab = arrow;
		return damage;
	}

	// Weapon manager with the MP7 (30 a magazine, 45 left) and the Beretta (12, 24) in use.
	static WeaponManager MakeWeapons()
	{
		WeaponManager manager = Make("WeaponManager", "WeaponManager").AddComponent<WeaponManager>();
		// Order matters: slot 0 is the MP7 and slot 1 the Beretta, matching the
		// WeaponTotalBulletsLeft0 and 1 keys the checkpoint saves.
		manager.weaponsInUse = new GameObject[] { MakeWeapon(eWeapons.MP7, 30, 45), MakeWeapon(eWeapons.BERETTA, 12, 24) };
		return manager;
	}

	static GameObject MakeWeapon(eWeapons index, int perMag, int left)
	{
		GameObject go = Make(index.ToString());
		go.AddComponent<WeaponIndex>().setWeapon = (int)index;
		WeaponBase weapon = go.AddComponent<WeaponBase>();
		weapon.m_BulletsPerMag = perMag;
		weapon.SetTotalBulletsLeft(left);
		return go;
	}

	static T MakePickup<T>(string name) where T : PickupBase
	{
		GameObject go = Make(name);
		T pickup = go.AddComponent<T>();
		GameObject prefab = Make(name + "_model");
		// The model is a child with its own collider and renderer; in arcade mode those two are
		// switched off and back on while the pickup object itself is kept.
		prefab.transform.parent = go.transform;
		prefab.AddComponent<BoxCollider>();
		prefab.AddComponent<Renderer>();
		pickup.pickupPrefab = prefab;
		return pickup;
	}

	static void MakeVfx()
	{
		VfxManager vfx = Make("Vfx").AddComponent<VfxManager>();
		vfx.m_vfxPrefabs = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			vfx.m_vfxPrefabs[i] = Make("vfx" + i);
			vfx.m_vfxPrefabs[i].AddComponent<CFX_AutoDestructShuriken>();
			// Inactive, so FindObjectsOfType counts only effects spawned from them.
			vfx.m_vfxPrefabs[i].active = false;
		}
	}

	static int Health(CharDamage player)
	{
		// The health is dumped into PlayerData first, so the value read back is the player's
		// current one.
		player.DumpPlayerHealthArmorData();
		return PlayerData.Instance.GetPlayerHealth();
	}

	[Fact]
	public void Pickups_AddAmmoCoinsAndCappedHealth_CountThem_AndAreDestroyed()
	{
		Fresh();
		CharDamage player = MakePlayer();
		WeaponManager manager = MakeWeapons();
		MakeVfx();
		PickupAmmo ammo = MakePickup<PickupAmmo>("ammo");
		PickupCoin coin = MakePickup<PickupCoin>("coin");
		PickupHealth med1 = MakePickup<PickupHealth>("med1");
		PickupHealth med2 = MakePickup<PickupHealth>("med2");
		med1.m_health = med2.m_health = 30;
		Host.RunFrame(0.02f);
		MissionData mission = Mission();
		int ammoCount = mission.GetItemCollectedCount(eItemsTypes.AMMO);
		int coinCount = mission.GetItemCollectedCount(eItemsTypes.COIN_BAG);
		int medCount = mission.GetItemCollectedCount(eItemsTypes.MEDKIT);
		// With zero armor, 40 damage leaves 60; med1 adds 30 for 90, and med2's 30 stops at the
		// cap of 100.
		player.OnHurt(40, new Vector3(0, 0, 10), "none", eDamageType.DT_BULLET, Vector3.zero);

		ammo.Use();
		coin.Use();
		med1.Use();
		// The ammo pickup adds two magazines to each weapon in use: 30 × 2 = 60 for the MP7 and 12
		// × 2 = 24 for the Beretta.
		Assert.Equal(45 + 60, manager.weaponsInUse[0].GetComponent<WeaponBase>().GetTotalBulletsLeft());
		Assert.Equal(24 + 24, manager.weaponsInUse[1].GetComponent<WeaponBase>().GetTotalBulletsLeft());
		Assert.Equal(90, Health(player));
		med2.Use();
		Assert.Equal(100, Health(player));
		Assert.Equal(ammoCount + 1, mission.GetItemCollectedCount(eItemsTypes.AMMO));
		Assert.Equal(coinCount + 1, mission.GetItemCollectedCount(eItemsTypes.COIN_BAG));
		Assert.Equal(medCount + 2, mission.GetItemCollectedCount(eItemsTypes.MEDKIT));
		Assert.Equal(2, Object.FindObjectsOfType(typeof(CFX_AutoDestructShuriken)).Length);

		// Destroy takes effect at the frame's end, so the used pickups are gone only after this
		// frame.
		Host.RunFrame(0.02f);
		Assert.False((bool)ammo);
		Assert.False((bool)coin);
		Assert.False((bool)med1);
	}

	[Fact]
	public void Pickups_BobAndSpin_AndInArcadeModeHideThenComeBack()
	{
		Fresh();
		// In arcade mode a used pickup is hidden and comes back instead of being destroyed.
		Globals.eGameMode = GameMode.ARCADE_MODE;
		MakePlayer();
		MakeWeapons();
		MakeVfx();
		PickupAmmo ammo = MakePickup<PickupAmmo>("ammo");
		PickupCoin coin = MakePickup<PickupCoin>("coin");
		// Coin respawn is 2 s: 1.9 s after use it is still hidden and at 2.1 s it is back, while
		// ammo stays hidden until sometime within the next 3 s.
		coin.PICKUP_COIN_RESPAWN_TIME = 2.0f;
		Host.RunFrames(25, 0.02f);
		// At 0.5 s the model has risen above 0.02 and turned; by 1.9 s it is back below, which is
		// the bob.
		Assert.True(ammo.pickupPrefab.transform.position.y > 0.02f);
		Assert.NotEqual(Quaternion.identity, ammo.pickupPrefab.transform.rotation);
		Host.RunFrames(70, 0.02f);
		Assert.True(ammo.pickupPrefab.transform.position.y < 0.02f);

		ammo.Use();
		coin.Use();
		Host.RunFrames(95, 0.02f);
		Assert.False(coin.pickupPrefab.GetComponent<Renderer>().enabled);
		Assert.False(coin.pickupPrefab.GetComponent<BoxCollider>().enabled);
		Host.RunFrames(10, 0.02f);
		Assert.True(coin.pickupPrefab.GetComponent<Renderer>().enabled);
		Assert.False(ammo.pickupPrefab.GetComponent<Renderer>().enabled);
		Host.RunFrames(150, 0.02f);
		Assert.True(ammo.pickupPrefab.GetComponent<Renderer>().enabled);
		Assert.True(ammo.pickupPrefab.GetComponent<BoxCollider>().enabled);
		// The ammo pickup still exists after its use.
		Assert.True((bool)ammo);
	}

	[Fact]
	public void Pickups_TheSoughtOneClosesTutorialPopup1()
	{
		Fresh();
		Globals.gTutorialMode = true;
		MakePlayer();
		MakeWeapons();
		MakeVfx();
		InGameMenuController menu = Make("InGameMenu", "InGameMenu").AddComponent<InGameMenuController>();
		menu.m_tutorialPopup = Make("popup");
		GameObject follower = Make("PlayerFollower");
		PlayerRouteFollower route = follower.AddComponent<PlayerRouteFollower>();
		route.m_nodes = new GameObject[] { Make("node") };
		PickupAmmo other = MakePickup<PickupAmmo>("other");
		PickupAmmo sought = MakePickup<PickupAmmo>("sought");
		// The route follower is set to seek this pickup, and popup 1 is the one open.
		route.m_seekingPickup = sought.gameObject;
		InGameMenuController.currentTutorialPopup = 1;
		Host.RunFrame(0.02f);

		// Using another pickup leaves the popup open; only the sought one closes it, clears the
		// follower's target and hides the popup.
		other.Use();
		Assert.Equal(1, InGameMenuController.currentTutorialPopup);
		sought.Use();
		Assert.Equal(0, InGameMenuController.currentTutorialPopup);
		Assert.Null(route.GetSeekingPickup());
		Assert.False(menu.m_tutorialPopup.active);
	}

	[Fact]
	public void Checkpoint_SavesHealthArmourAndAmmo_AndContinueLoadsThem()
	{
		Fresh();
		Armor armor = Items.Instance.m_ArmorData[0];
		armor.m_TotalHealth = 20;
		// Armor of 20 takes the first 20 of the 30 damage below, so health drops only 10 to 90 and
		// the saved armor is 0.
		PlayerData.Instance.SetPlayerArmor(armor);
		CharDamage player = MakePlayer();
		WeaponManager manager = MakeWeapons();
		Host.RunFrame(0.02f);
		player.OnHurt(30, new Vector3(0, 0, -10), "none", eDamageType.DT_BULLET, Vector3.zero);
		manager.weaponsInUse[0].GetComponent<WeaponBase>().SetTotalBulletsLeft(77);
		Mission().SetTimeSpentInEachLevelInSec(300);
		PlayerData.Instance.SaveCheckPoint("cp_2");
		// The key ends with fantasy and mission number joined by an underscore, 0_0 here.
		Assert.Equal(300, PlayerPrefs.GetInt("TimeSpentInEachLevelInSec0_0"));
		Assert.Equal(90, PlayerPrefs.GetInt("PlayerHealth"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("PlayerArmorTotalHealth"));
		Assert.Equal(77, PlayerPrefs.GetInt("WeaponTotalBulletsLeft0"));
		Assert.Equal(24, PlayerPrefs.GetInt("WeaponTotalBulletsLeft1"));
		Assert.Equal("cp_2", PlayerPrefs.GetString("LastCheckPoint"));

		// Continue: the profile is read back and the level's new player takes its values.
		Host.Reset();
		// Health is set to 1 so only loading can restore it; a 5-point hit then leaves 85 only if
		// the saved 90 came back and the saved zero armor absorbs nothing.
		PlayerData.Instance.SetPlayerHealth(1);
		PlayerData.Instance.LoadPlayerPrefData();
		CharDamage again = MakePlayer();
		Host.RunFrame(0.02f);
		PlayerData.Instance.LoadPlayerDataOnContinue();
		PlayerData.Instance.LoadPlayerArmorData();
		again.OnHurt(5, new Vector3(0, 0, -10), "none", eDamageType.DT_BULLET, Vector3.zero);
		Assert.Equal(85, Health(again));
	}

	[Fact]
	public void Crosshair_SpreadsWithPointerWithinWeaponRange_DecaysAndColours()
	{
		Fresh();
		MakePlayer();
		WeaponManager manager = MakeWeapons();
		WeaponBase weapon = manager.weaponsInUse[0].GetComponent<WeaponBase>();
		GameObject root = Make("Crosshair");
		root.AddComponent<EZScreenPlacement>();
		CrossHairController cross = root.AddComponent<CrossHairController>();
		GameObject[] arms = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			arms[i] = Make("arm" + i);
			arms[i].transform.parent = root.transform;
			arms[i].AddComponent<EZScreenPlacement>();
			arms[i].AddComponent<UIButton>();
		}
		cross.m_topObject = arms[0]; cross.m_bottomObject = arms[1]; cross.m_leftObject = arms[2];
		cross.m_rightObject = arms[3]; cross.m_crossObject = arms[4];
		EZScreenPlacement top = arms[0].GetComponent<EZScreenPlacement>();
		UIButton topButton = arms[0].GetComponent<UIButton>();
		Input.mousePosition = new Vector3(100, 100, 0);
		// The pointer is placed before initialize; later moves are measured from (100,100).
		cross.initialize();
		Host.RunFrame(0.02f);	// before activate nothing moves
		cross.activate();

		Host.RunFrame(0.02f);
		// At rest the top arm sits at 2.5 + 14 + 1.5 = 18; a 10-pixel pointer move raises the last
		// term to 5.4, and the left arm mirrors it on negative x.
		Assert.Equal(2.5f + 14 + 1.5f, top.screenPos.y, 3);
		Input.mousePosition = new Vector3(110, 100, 0);
		Host.RunFrame(0.02f);
		Assert.Equal(2.5f + 14 + 5.4f, top.screenPos.y, 3);
		Assert.Equal(-(2.5f + 14 + 5.4f), arms[2].GetComponent<EZScreenPlacement>().screenPos.x, 3);
		weapon.triggerTime = 10;
		Input.mousePosition = new Vector3(1110, 100, 0);
		Host.RunFrame(0.02f);
		// With triggerTime 10 the 1000-pixel jump lands at 40.5, not far beyond the 10-pixel case;
		// aim mode takes it down to 38.5.
		Assert.Equal(2.5f + 14 + 20 + 4, top.screenPos.y, 3);
		weapon.m_AimModeOn = true;
		Host.RunFrame(0.02f);
		Assert.Equal(2.5f + 14 + 20 + 2, top.screenPos.y, 3);
		weapon.triggerTime = 0;
		weapon.m_AimModeOn = false;
		// One second after the trigger and aim are released, the spread decays back to the resting
		// 18.
		Host.RunFrames(50, 0.02f);
		Assert.Equal(2.5f + 14 + 1.5f, top.screenPos.y, 3);
		Assert.Equal(Color.white, topButton.color);

		GameObject enemy = Make("enemy");
		// Five units ahead of the weapon camera, which looks along +z from the origin; red while
		// the enemy is targeted, cyan with the booster on, white once it is inactive.
		enemy.transform.position = new Vector3(0, 0, 5);
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<EnemyDamage>();
		Host.RunFrame(0.02f);
		Assert.Equal(Color.red, topButton.color);
		EnemyGlobal.gPlayerDamage.m_boosterEnabled = true;
		Host.RunFrame(0.02f);
		Assert.Equal(Color.cyan, topButton.color);
		EnemyGlobal.gPlayerDamage.m_boosterEnabled = false;
		enemy.active = false;
		Host.RunFrame(0.02f);
		Assert.Equal(Color.white, topButton.color);
	}

	[Fact]
	public void HurtArrow_ShowsOnTheHitsSide_HiddenAhead_FadesAndGoes()
	{
		Fresh();
		CharDamage player = MakePlayer();
		Host.RunFrame(0.02f);
		// A hit from +x, the right of the view, places the arrow at screen x above 200; a hit from
		// behind places it below y -100.
		player.OnHurt(5, new Vector3(10, 0, 0), "none", eDamageType.DT_BULLET, Vector3.zero);
		Host.RunFrame(0.02f);
		HurtDirectionController arrow = Object.FindObjectOfType<HurtDirectionController>();
		Assert.True(arrow.GetComponent<Renderer>().enabled);
		Assert.True(arrow.GetComponent<EZScreenPlacement>().screenPos.x > 200);

		player.OnHurt(5, new Vector3(0, 0, -10), "none", eDamageType.DT_BULLET, Vector3.zero);
		Host.RunFrame(0.02f);
		// The second hit still leaves a single arrow in the scene.
		Assert.Single(Object.FindObjectsOfType(typeof(HurtDirectionController)));
		arrow = Object.FindObjectOfType<HurtDirectionController>();
		Assert.True(arrow.GetComponent<Renderer>().enabled);
		Assert.True(arrow.GetComponent<EZScreenPlacement>().screenPos.y < -100);
		Host.RunFrames(25, 0.02f);
		// About half faded 0.52 s after the hit, and gone by 1.12 s.
		Assert.InRange(arrow.GetComponent<UIButton>().color.a, 0.4f, 0.6f);
		Host.RunFrames(30, 0.02f);
		Assert.Null(Object.FindObjectOfType<HurtDirectionController>());

		// A hit from straight ahead still makes an arrow, but with its renderer off.
		player.OnHurt(5, new Vector3(0, 0, 10), "none", eDamageType.DT_BULLET, Vector3.zero);
		Host.RunFrame(0.02f);
		Assert.False(Object.FindObjectOfType<HurtDirectionController>().GetComponent<Renderer>().enabled);
	}

	static MonoBehaviour MakeFader(Type type, eFadeType fade)
	{
		GameObject go = Make("Fader");
		Texture black = new Texture2D(4, 4), logo = new Texture2D(64, 32);
		// Both fader types get the same fields, so the theory runs them through identical steps.
		if (type == typeof(ScreenFader))
		{
			ScreenFader f = go.AddComponent<ScreenFader>();
			f.m_fadeType = fade; f.m_blackTexture = black; f.m_logoTexture = logo;
			return f;
		}
		ScreenFaderTimeUp t = go.AddComponent<ScreenFaderTimeUp>();
		t.m_fadeType = fade; t.m_blackTexture = black; t.m_logoTexture = logo;
		return t;
	}

	[Theory]
	[InlineData(typeof(ScreenFader))]
	[InlineData(typeof(ScreenFaderTimeUp))]
	public void Fader_FadeOutClearsAndRemovesItself(Type type)
	{
		Fresh();
		Make("InGameMenu", "InGameMenu").AddComponent<InGameMenuController>();
		MonoBehaviour fader = MakeFader(type, eFadeType.FADE_OUT);
		Host.RunFrames(145, 0.02f);
		// At 2.9 s the screen is still fully black; at 3.5 s it is half faded, and by 4.1 s the
		// fader is destroyed and the flag read on ScreenFader is cleared for both types.
		Assert.True(ScreenFader.ms_FaderActive);
		Assert.Equal(1f, Host.GuiTextureColors[0].a);
		Host.RunFrames(30, 0.02f);
		Assert.InRange(Host.GuiTextureColors[0].a, 0.3f, 0.7f);
		Host.RunFrames(30, 0.02f);
		Assert.False((bool)fader);
		Assert.False(ScreenFader.ms_FaderActive);
	}

	[Theory]
	[InlineData(typeof(ScreenFader))]
	[InlineData(typeof(ScreenFaderTimeUp))]
	public void Fader_FadeInEndsLevel_GradedLevelledUpSavedBackToMenu(Type type)
	{
		Fresh();
		MakePlayer();
		Make("Grades").AddComponent<GradeCheck>();
		Make("InGameMenu", "InGameMenu").AddComponent<InGameMenuController>();
		PlayerData pd = PlayerData.Instance;
		MissionData mission = Mission();
		// Mission finished in 100 of 300 s with 90 of 100 bullets hitting and no damage taken,
		// which the asserts grade as A+; 420 XP gives level-up 8.
		mission.SetMissionCompleted(0);
		mission.SetDamageTakenByPlayer(0);
		mission.SetMissionElapsedTime(100);
		mission.SetTimeAllotedToFinishMission(300);
		mission.SetTotalBulletsFiredInMission(100);
		mission.SetTotalBulletsHitTargetInMission(90);
		pd.SetXPEarned(420);
		MonoBehaviour fader = MakeFader(type, eFadeType.FADE_IN);
		Host.RunFrames(115, 0.02f);
		// No level has loaded at 2.3 s; by 2.8 s "Loading" has loaded with MenuSystem as the next
		// level.
		Assert.Null(Host.LastLevelLoaded);
		Host.RunFrames(25, 0.02f);

		Assert.Equal("Loading", Host.LastLevelLoaded);
		Assert.Equal("MenuSystem", Globals.gNextLeveltoLoad);
		Assert.False((bool)fader);
		Assert.Equal(1, mission.IsMissionCompleted());
		Assert.Equal(eGrades.GRADE_A_PLUS, mission.GetGradeEarned());
		Assert.Equal(ePlayerLevelUp.LEVEL_UP_8, pd.GetPlayerLevelUpState());
		string key = pd.GetFantasyNo() + "_" + pd.GetMissionNo();
		Assert.Equal(1, PlayerPrefs.GetInt("MissionCompleted" + key));
		Assert.Equal((int)eGrades.GRADE_A_PLUS, PlayerPrefs.GetInt("GradeEarned" + key));
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = 0.4f;
		return clip;
	}

	[Fact]
	public void Footsteps_PlayEachSurfacesClipAtItsVolume_NotOverAPlayingOne()
	{
		Fresh();
		// Every expected volume below is halved by this setting.
		Globals.gSoundVol = 0.5f;
		GameObject player = Make("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerRigidMover>();
		FootStepsRigidbody steps = player.AddComponent<FootStepsRigidbody>();
		steps.concrete = new[] { Clip("concrete") };
		steps.wood = new[] { Clip("wood") };
		steps.dirt = new[] { Clip("dirt") };
		steps.metal = new[] { Clip("metal") };
		steps.common = new[] { Clip("common") };
		Host.RunFrame(0.02f);
		AudioSource audio = player.audio;
		// tag, speed, clip, volume before gSoundVol
		var cases = new (string, float, string, float)[] { ("Concrete", 4, "concrete", 1), ("Untagged", 4, "concrete", 1),
			("Concrete", 7, "concrete", 0.3f), ("Wood", 4, "wood", 0.1f), ("Wood", 7, "wood", 0.3f), ("Dirt", 4, "dirt", 0.1f),
			("Dirt", 7, "dirt", 0.3f), ("Metal", 4, "metal", 0.1f), ("Metal", 7, "metal", 0.3f),
			("Common", 4, "common", 1), ("Common", 7, "common", 0.3f) };
		// Untagged ground falls back to concrete; speed 7 plays at 0.3 on every surface, while
		// speed 4 plays at 1 on concrete and common and 0.1 on the rest.
		foreach (var (tag, speed, clip, volume) in cases)
		{
			// Stopped before each case, because a playing clip blocks a new one, as the last part
			// shows.
			audio.Stop();
			player.rigidbody.velocity = new Vector3(speed, 0, 0);
			// The ground object's tag picks the surface and its clips.
			player.SendMessage("OnCollisionStay", new Collision(Make("ground", tag)));
			Assert.True(audio.isPlaying);
			Assert.Equal(clip, audio.clip.name);
			Assert.Equal(volume * 0.5f, audio.volume, 4);
		}

		// The common run's clip still plays: a wood walk waits for it to end.
		player.rigidbody.velocity = new Vector3(4, 0, 0);
		GameObject wood = Make("ground", "Wood");
		player.SendMessage("OnCollisionStay", new Collision(wood));
		Assert.Equal("common", audio.clip.name);
		// The clips are 0.4 s long; 0.5 s of frames lets the common clip end, so the next contact
		// plays wood.
		Host.RunFrames(25, 0.02f);
		player.SendMessage("OnCollisionStay", new Collision(wood));
		Assert.Equal("wood", audio.clip.name);
	}
}
