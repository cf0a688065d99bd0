/*
 * Values shared by the enemies and the player's side. The animation names and fire multipliers are
 * tuning; the references name the level's objects and are set by each of them when it wakes:
 * CharDamage (gPlayer, gPlayerDamage, gPlayerMask), WeaponManager (gWeaponManager), VfxManager
 * (gVfxManager) and PlayerRouteFollower (gPlayerFollower).
 */
using UnityEngine;

public class EnemyGlobal
{
	// Clip names an enemy's model holds; gAnimNone means no clip.
	public static string gAnimNone = "none";
	public static string gAnimIdle = "idle";
	public static string gAnimRun = "run";
	public static string gAnimCrouchDown = "crouch_down";
	public static string gAnimCrouchWalk = "crouch_walk";
	public static string gAnimHurt = "hurt";
	public static string gAnimHurt1 = "hurt1";
	public static string gAnimHurt2 = "hurt2";
	public static string gAnimHurtCrouched = "hurt_crouched";
	public static string gAnimHurtCrouched1 = "hurt_crouched1";
	public static string gAnimHurtCrouched2 = "hurt_crouched2";
	/// <summary>
	/// Number of hurt clips per stance that EnemyState picks from.
	/// </summary>
	public static int gAnimHurtCount = 3;
	
	// Burst tuning: shots per burst are multiplied, fire interval and delay are divided.
	public static float gFireMultiplyer = 1.0f;
	public static float gFireIntervalMultiplier = 1.0f;
	public static float gFireDelayMultiplier = 1.0f;
	
	/// <summary>
	/// Height above the player's origin that enemies aim at and check sight to.
	/// </summary>
	public static float gEnemyLookatHeight = 1.5f;
	/// <summary>
	/// Degrees added to the yaw of an enemy's upper body when it aims.
	/// </summary>
	public static float gPlayerLookAtOffset = 0.0f;
	
	public static GameObject gPlayer;
	public static CharDamage gPlayerDamage;
	/// <summary>
	/// The player's layer number; a ray that hits an object on it has hit the player.
	/// </summary>
	public static int gPlayerMask = 8;
	public static WeaponManager gWeaponManager;
	public static VfxManager gVfxManager;
	public static PlayerRouteFollower gPlayerFollower;
}
