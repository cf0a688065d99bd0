// Tests of the enemies on a level's objects: running to a cover and firing bursts at the player,
// hurt reactions, upper-body aiming and the fire indicator.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	const float DT = 0.05f;

	// A level: the player on layer 8 with a 1x2x1 box at (10,0,10); an enemy with the "_mp7" weapon
	// suffix following a route from (-4,0,0) to a cover at the origin and on to (4,0,0), running at 4
	// units a second along +x.
	GameObject m_player;
	EnemyBase m_enemy;
	Animation m_anim;
	RouteFollowerBase m_follower;
	RouteCover m_cover;
	Vector3 m_start = new Vector3(-4, 0, 0);

	static AnimationClip Clip(Animation anim, string name, float length, WrapMode wrap)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrap;
		anim.AddClip(clip, name);
		return clip;
	}

	static GameObject Child(GameObject parent, string name, Vector3 local)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	void MakeLevel(bool withArrow = true)
	{
		Host.Reset();
		Host.PrefsFile = Path.GetTempFileName();
		EnemyGlobal.gFireMultiplyer = 1.0f;
		EnemyGlobal.gFireIntervalMultiplier = 1.0f;
		EnemyGlobal.gFireDelayMultiplier = 1.0f;
		EnemyGlobal.gEnemyLookatHeight = 1.5f;
		EnemyGlobal.gPlayerLookAtOffset = 0.0f;
		Armor armor = PlayerData.Instance.GetPlayerArmor();
		armor.m_TotalHealth = 0;
		PlayerData.Instance.SetPlayerArmor(armor);

		m_player = new GameObject("Player");
		m_player.layer = 8;
		m_player.transform.position = new Vector3(10, 0, 10);
		BoxCollider box = m_player.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(1, 2, 1);
		CharDamage damage = m_player.AddComponent<CharDamage>();
		if (withArrow)
		{
			MakeArrow(damage);
		}
		MakeRoute();
	}

	// The hurt arrow: the player's weapon camera looks along +z; CameraGUI renders the arrow.
	void MakeArrow(CharDamage damage)
	{
		GameObject weaponCamera = Child(m_player, "WeaponCamera", new Vector3(0, 1.5f, 0));
		weaponCamera.tag = "WeaponCamera";
		new GameObject("CameraGUI").AddComponent<Camera>();
		GameObject arrow = new GameObject("arrow");
		arrow.AddComponent<HurtDirectionController>();
		arrow.AddComponent<EZScreenPlacement>();
		arrow.AddComponent<UIButton>();
		arrow.AddComponent<Renderer>();
		arrow.active = false;
		damage.m_hurtDirectionPrefab = arrow;
	}

	void MakeRoute()
	{
		GameObject follower = new GameObject("follower");
		follower.transform.position = m_start;
		m_follower = follower.AddComponent<RouteFollowerBase>();
		GameObject cover = new GameObject("cover");
		m_cover = cover.AddComponent<RouteCover>();
		m_cover.m_firePerCover = 3;
		m_cover.m_fireDelayMin = 1.0f;
		m_cover.m_fireDelayMax = 1.0f;
		m_cover.m_fireInterval = 0.2f;
		m_cover.m_fireRepeat = 2;
		m_cover.m_coverCount = 1;
		m_cover.m_crouch = true;
		GameObject end = new GameObject("end");
		end.transform.position = new Vector3(4, 0, 0);
		m_follower.m_nodes = new GameObject[] { cover, end };
	}

	void MakeEnemy()
	{
		GameObject enemy = new GameObject("enemy");
		enemy.transform.position = m_start;
		enemy.AddComponent<AudioSource>();
		m_enemy = enemy.AddComponent<EnemyBase>();
		m_enemy.m_follower = m_follower.gameObject;
		m_enemy.m_WeaponAnimPadding = "_mp7";
		m_enemy.m_enemyModel = Child(enemy, "model", Vector3.zero);
		m_anim = m_enemy.m_enemyModel.AddComponent<Animation>();
		m_enemy.m_rootBone = Child(m_enemy.m_enemyModel, "root", new Vector3(0, 1, 0)).transform;
		m_enemy.m_upperBody = Child(m_enemy.m_rootBone.gameObject, "spine", new Vector3(0, 0.3f, 0)).transform;
		m_enemy.m_muzzle = Child(enemy, "muzzle", new Vector3(0, 1.5f, 0));
		m_enemy.m_muzzle.active = false;
		m_enemy.m_tracer = Child(enemy, "tracer", new Vector3(0, 1.5f, 0));
		m_enemy.m_tracer.active = false;
		m_enemy.m_inaccuracy = 0.0f;
		m_enemy.m_damagePerBullet = 5.0f;
		m_enemy.m_fireSound = new AudioClip();
		m_enemy.m_fireSound.length = 0.1f;
		foreach (string name in new string[] { "idle", "run", "crouch_down", "crouch_walk" })
		{
			Clip(m_anim, name + "_mp7", 1.0f, WrapMode.Loop);
		}
		foreach (string name in new string[] { "hurt", "hurt1", "hurt2", "hurt_crouched", "hurt_crouched1", "hurt_crouched2" })
		{
			Clip(m_anim, name, 1.0f, WrapMode.Once);
		}
		m_enemy.m_fireAnim = Clip(m_anim, "fire", 0.1f, WrapMode.Once);
		m_enemy.m_fireAnimCrouched = Clip(m_anim, "fire_crouched", 0.1f, WrapMode.Once);
		m_enemy.m_hurtAnimDefault = Clip(m_anim, "hurt_default", 1.0f, WrapMode.Once);
		m_enemy.m_hurtAnimDefaultCrouched = Clip(m_anim, "hurt_default_crouched", 1.0f, WrapMode.Once);
		m_enemy.m_hurtAnimShotgun = new AnimationClip[] { Clip(m_anim, "hurt_shotgun", 1.0f, WrapMode.Once) };
		m_enemy.m_hurtAnimShotgunCrouched = new AnimationClip[] { Clip(m_anim, "hurt_shotgun_crouched", 1.0f, WrapMode.Once) };
		m_enemy.m_hurtAnimBulletCrouched = new AnimationClip[0];
	}

	int PlayerHealth()
	{
		EnemyGlobal.gPlayerDamage.DumpPlayerHealthArmorData();
		return PlayerData.Instance.GetPlayerHealth();
	}

	int State()
	{
		return CurrentState().GetID();
	}

	// The state the enemy runs now; nothing in the game reads it from outside.
	EnemyState CurrentState()
	{
		return (EnemyState)typeof(EnemyBase).GetField("m_currentState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(m_enemy);
	}

	void RunUntilState(int id, int maxFrames)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			Host.RunFrame(DT);
			if (State() == id)
			{
				break;
			}
		}
		Assert.Equal(id, State());
	}

	[Fact]
	public void EnemyRunsToCoverFiresBurstsAtThePlayerAndMovesOn()
	{
		MakeLevel();
		// A plain node on the way to the cover.
		GameObject plain = new GameObject("plain");
		plain.transform.position = new Vector3(-2, 0, 0);
		m_follower.m_nodes = new GameObject[] { plain, m_follower.m_nodes[0], m_follower.m_nodes[1] };
		MakeEnemy();
		// Each cover shot is doubled, and every other one (even counts left) only draws a tracer;
		// the 1 s delay is halved.
		EnemyGlobal.gFireMultiplyer = 2.0f;
		EnemyGlobal.gFireDelayMultiplier = 2.0f;
		Host.RunFrames(5, DT);
		Assert.Equal(EnemyBase.STATE_RUN, State());
		Assert.True(m_anim.IsPlaying("run_mp7"));

		RunUntilState(EnemyBase.STATE_COVER_CROUCHED, 30);
		Assert.Equal(eAnimType.WA_CROUCHED, m_enemy.GetCurrentAnimType());
		Assert.True(m_anim.IsPlaying("crouch_down_mp7"));
		// Nothing fires within the 0.5 s delay.
		Host.RunFrames(8, DT);
		Assert.False(m_enemy.m_tracer.active);
		Assert.Equal(100, PlayerHealth());

		List<float> shots = new List<float>();
		bool arrowShown = false;
		for (int i = 0; i < 100 && State() != EnemyBase.STATE_RUN; i++)
		{
			Host.RunFrame(DT);
			if (m_enemy.m_tracer.active)
			{
				shots.Add(m_enemy.m_tracer.transform.localScale.z);
				Assert.True(m_enemy.m_muzzle.active);
				Assert.True(m_enemy.audio.isPlaying);
				Assert.Same(m_enemy.m_fireSound, m_enemy.audio.clip);
				Assert.True(m_anim.IsPlaying("fire_crouched"));
			}
			HurtDirectionController arrow = (HurtDirectionController)UnityEngine.Object.FindObjectOfType(typeof(HurtDirectionController));
			arrowShown |= arrow != null && arrow.renderer.enabled;
		}
		// Two bursts of 6 shots; the hits stop at the player's box, the others run 100 units.
		Assert.Equal(12, shots.Count);
		Assert.Equal(6, shots.FindAll(d => d < 20.0f).Count);
		Assert.Equal(100.0f, shots[0]);
		Assert.InRange(shots[1], 13.0f, 14.0f);
		Assert.Equal(70, PlayerHealth());
		// The hit came from behind and to the left of the player's view.
		Assert.True(arrowShown);

		// One sequence is the cover's count: the follower moves on, and at the route's plain last
		// node it plays idle, not run.
		Assert.Equal(EnemyBase.STATE_RUN, State());
		Host.RunFrames(30, DT);
		Assert.Equal(new Vector3(4, 0, 0), m_enemy.transform.position);
		Assert.True(m_anim.IsPlaying("idle_mp7"));
		Assert.False(m_anim.IsPlaying("run_mp7"));
	}

	[Fact]
	public void HurtClipFollowsDamageTypeAndStanceIsNeverRestartedAndHoldsFire()
	{
		MakeLevel();
		m_start = Vector3.zero;
		m_follower.transform.position = m_start;
		MakeEnemy();
		m_cover.m_fireDelayMin = 0.0f;
		m_cover.m_fireDelayMax = 0.0f;
		RunUntilState(EnemyBase.STATE_COVER_CROUCHED, 3);

		EnemyState state = CurrentState();
		state.PlayHurtAnimation(eDamageType.DT_SHOT_GUN, Vector3.forward, 10);
		Assert.True(m_anim.IsPlaying("hurt_shotgun_crouched"));
		Host.RunFrames(4, DT);
		// A hit while the clip plays neither restarts it nor plays another one.
		state.PlayHurtAnimation(eDamageType.DT_BULLET, Vector3.forward, 10);
		Assert.InRange(m_anim["hurt_shotgun_crouched"].time, 0.15f, 0.25f);
		Assert.False(m_anim.IsPlaying("hurt_default_crouched"));
		Assert.True(state.IsHurting());
		// The delay is zero, yet no shot is fired while the clip plays; after it, shots come.
		Host.RunFrames(10, DT);
		Assert.Equal(100, PlayerHealth());
		Host.RunFrames(15, DT);
		Assert.False(state.IsHurting());
		Assert.True(PlayerHealth() < 100);

		// No crouched bullet clips: the stance's default one.
		state.PlayHurtAnimation(eDamageType.DT_BULLET, Vector3.forward, 10);
		Assert.True(m_anim.IsPlaying("hurt_default_crouched"));
		// A standing cover: the standing stance's clips.
		m_cover.m_crouch = false;
		Host.RunFrame(DT);
		Assert.Equal(EnemyBase.STATE_COVER_STANDING, State());
		Assert.Equal(eAnimType.WA_NORMAL, m_enemy.GetCurrentAnimType());
		CurrentState().PlayHurtAnimation(eDamageType.DT_SHOT_GUN, Vector3.forward, 10);
		Assert.True(m_anim.IsPlaying("hurt_shotgun"));
	}

	// The bone's local Euler angles after one frame from rest; animation would pose it each frame.
	Vector3 AimFromRest()
	{
		m_enemy.m_upperBody.localRotation = Quaternion.identity;
		Host.RunFrame(DT);
		return m_enemy.m_upperBody.localRotation.eulerAngles;
	}

	[Fact]
	public void UpperBodyTurnsToTheRouteLookAtWhileRunningAndToThePlayerInCover()
	{
		MakeLevel();
		MakeEnemy();
		GameObject lookAt = new GameObject("lookat");
		lookAt.transform.position = new Vector3(1000, 0, 1000);
		m_follower.m_lookAt = lookAt.transform;
		Host.RunFrames(5, DT);
		Assert.Equal(EnemyBase.STATE_RUN, State());
		// Heading +x (90), look-at at about 45: yaw about 45, no pitch.
		Vector3 euler = AimFromRest();
		Assert.InRange(Mathf.DeltaAngle(euler.x, 45.0f), -0.5f, 0.5f);
		Assert.InRange(Mathf.DeltaAngle(euler.z, 0.0f), -0.01f, 0.01f);

		// In cover it targets the player at (10,0,10): yaw 45 and pitch down to 0.5 below the
		// player's origin from the root bone at height 1: atan2(-1.5, 14.14) = -6.05.
		RunUntilState(EnemyBase.STATE_COVER_CROUCHED, 30);
		euler = AimFromRest();
		Assert.InRange(Mathf.DeltaAngle(euler.x, 45.0f), -0.5f, 0.5f);
		Assert.InRange(Mathf.DeltaAngle(euler.z, -6.05f), -0.1f, 0.1f);
	}

	[Fact]
	public void FireIndicationDrawsTheCenterDotAtTheTracerOnlyWhileItShows()
	{
		MakeLevel(false);
		GameObject startup = new GameObject("Startup");
		startup.AddComponent<GameState>();
		GameObject cam = new GameObject("camera");
		cam.transform.position = new Vector3(0, 1.5f, -10);
		Camera camera = cam.AddComponent<Camera>();
		// The enemy stands at its cover in view and fires at once.
		m_start = Vector3.zero;
		m_follower.transform.position = m_start;
		m_cover.m_fireDelayMin = 0.0f;
		m_cover.m_fireDelayMax = 0.0f;
		MakeEnemy();
		FireIndication indication = m_enemy.gameObject.AddComponent<FireIndication>();
		indication.m_center = new Texture2D(16, 16);
		indication.m_center.name = "center";

		int shotFrames = 0;
		int quietFrames = 0;
		for (int i = 0; i < 40; i++)
		{
			Host.RunFrame(DT);
			if (m_enemy.m_tracer.active == false)
			{
				Assert.Empty(Host.GuiTextures);
				quietFrames++;
				continue;
			}
			Vector3 expected = camera.WorldToScreenPoint(m_enemy.m_tracer.transform.position);
			Assert.Equal(new[] { "center" }, Host.GuiTextures);
			Rect dot = Host.GuiTextureRects[0];
			Assert.Equal(16.0f, dot.width);
			Assert.Equal(expected.x - 2, dot.x + 8, 3);
			Assert.Equal(Screen.height - expected.y, dot.y + 8, 3);
			shotFrames++;
		}
		Assert.True(shotFrames > 0);
		Assert.True(quietFrames > 0);
	}
}
