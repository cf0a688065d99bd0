/*
 * The game's enumerations. Values matter where the code stores or indexes by them: Languages
 * indexes the loading screen's caption row, eGrades the GradeData rows, eCoinAllotment the three
 * coin bonus slots, eAchievement and eLeaderBoard the two 25-slot profile arrays (in GameCenter's
 * registration order). Config files name members of eCoinAllotment, eFantasy, eMissions, eWeapons,
 * eMissionObjectives, eGrades, eStatus and the three bank enums, and are parsed by name.
 */

// Saved under the Language key; Unknown is an unset preference.
public enum Languages
{
	Unknown = 0,
	English = 1,
	French,
	Italian,
	German,
	Spanish,
	Portuguese,
	Japnese,
	Language1,
	Language2,
	Language3,
	Language4,
	Language5
}

// Mission grades; GradeData rows 1 to 4 are the grades above D.
public enum eGrades
{
	GRADE_D = 0,
	GRADE_C = 1,
	GRADE_B = 2,
	GRADE_A = 3,
	GRADE_A_PLUS = 4,
	NONE
}

// Slots of PlayerData.m_CoinBonus, which has three.
public enum eCoinAllotment
{
	COINS_PER_KILL = 0,
	COINS_PER_HEADSHOT = 1,
	COINS_PER_PICKUP = 2
}

// Achievements, in GameCenter's registration order (ids 1001 to 1025).
public enum eAchievement
{
	MISSION1_COMPLETED = 0,
	MISSION2_COMPLETED,
	MISSION3_COMPLETED,
	MISSION4_COMPLETED,
	MISSION5_COMPLETED,
	MISSION6_COMPLETED,
	MISSION7_COMPLETED,
	MISSION8_COMPLETED,
	TEN_HEADSHOTS_IN_ROW,
	TOTAL_25_HEADHOTS,
	TOTAL_RELOADER,
	KILL_ENEMIES,
	MEDICS,
	ARMED_TO_THE_TEETH,
	PACK_RAT,
	TOTAL_COINS_PICKUP_BONUS,
	ALL_LEVEL_B,
	ALL_LEVEL_A,
	ALL_LEVEL_A_PLUS,
	DEAD_EYE,
	MISSION9_COMPLETED,
	MISSION10_COMPLETED,
	MISSION11_COMPLETED,
	MISSION12_COMPLETED,
	ALL_OBJECTIVES_COMPLETED
}

// Leaderboards, in GameCenter's registration order (ids 2001 to 2025).
public enum eLeaderBoard
{
	MISSION1_BEST_TIME = 0,
	MISSION2_BEST_TIME,
	MISSION3_BEST_TIME,
	MISSION4_BEST_TIME,
	MISSION5_BEST_TIME,
	MISSION6_BEST_TIME,
	MISSION7_BEST_TIME,
	MISSION8_BEST_TIME,
	MISSION1_TOTAL_KILLS,
	MISSION2_TOTAL_KILLS,
	MISSION3_TOTAL_KILLS,
	MISSION4_TOTAL_KILLS,
	MISSION5_TOTAL_KILLS,
	MISSION6_TOTAL_KILLS,
	MISSION7_TOTAL_KILLS,
	MISSION8_TOTAL_KILLS,
	MISSION9_BEST_TIME,
	MISSION10_BEST_TIME,
	MISSION11_BEST_TIME,
	MISSION9_TOTAL_KILLS,
	MISSION10_TOTAL_KILLS,
	MISSION11_TOTAL_KILLS,
	TIME_ATTACK_MODE_MAX_TIME_SURVIVED,
	TIME_ATTACK_MODE_TOTAL_CAREER_KILLS,
	TIME_ATTACK_MODE_MAX_HEADSHOTS_IN_ROW
}

// Slots in one row of the achievement grid; rows times eAchievementType.MAX is 25.
public enum AchievementRow
{
	HOLE_1,
	HOLE_2,
	HOLE_3,
	HOLE_4,
	HOLE_5,
	NO_OF_HOLES_IN_ACHIEVMENTROW
}

// Rows of the achievement grid.
public enum eAchievementType
{
	ROW_1,
	ROW_2,
	ROW_3,
	ROW_4,
	ROW_5,
	MAX
}

// Objectives of one mission.
public enum eMissionObjectives
{
	OBJECTIVE_1,
	OBJECTIVE_2,
	OBJECTIVE_3,
	OBJECTIVE_4,
	OBJECTIVE_5,
	OBJECTIVE_6,
	NO_OF_OBJECTIVES
}

// The three fantasies (PlayerData.m_FantasyData).
public enum eFantasy
{
	FANTASY_1,
	FANTASY_2,
	FANTASY_3
}

// The twelve missions of a fantasy.
public enum eMissions
{
	MISSION_1,
	MISSION_2,
	MISSION_3,
	MISSION_4,
	MISSION_5,
	MISSION_6,
	MISSION_7,
	MISSION_8,
	MISSION_9,
	MISSION_10,
	MISSION_11,
	MISSION_12
}

// The player's weapons; NONE is an empty slot and outside the 0 to MAX-1 index range.
public enum eWeapons
{
	NONE = -1,
	MP7 = 0,
	BERETTA,
	MAX
}

public enum eWeaponCategory
{
	PRIMARY,
	SECONDARY
}

// Ownership of a weapon or bank offer; the default, LOCKED, is not owned.
public enum eStatus
{
	LOCKED,
	UNLOCKED,
	OWNED,
	EQUIPPED
}

// Item kinds counted per mission and held by the player.
public enum eItemsTypes
{
	AMMO,
	COIN_BAG,
	MEDKIT,
	ITEMS_MAX
}

// Body parts a shot can hit.
public enum eTargetBodyPart
{
	HEAD,
	BODY,
	NO_OF_BODYPARTS
}

public enum eDamageType
{
	DT_BULLET,
	DT_SEMI,
	DT_SHOT_GUN
}

// An enemy's stance, which picks its animation set.
public enum eAnimType
{
	WA_NORMAL,
	WA_CROUCHED
}

public enum eVfxType
{
	Vfx_PickUpBullet,
	Vfx_PickUpCoin
}

// The player's level, from XP.
public enum ePlayerLevelUp
{
	LEVEL_UP_1,
	LEVEL_UP_2,
	LEVEL_UP_3,
	LEVEL_UP_4,
	LEVEL_UP_5,
	LEVEL_UP_6,
	LEVEL_UP_7,
	LEVEL_UP_8,
	LEVEL_UP_9,
	LEVEL_UP_10,
	LEVEL_UP_11,
	LEVEL_UP_12,
	LEVEL_UP_13,
	LEVEL_UP_14,
	LEVEL_UP_15,
	LEVEL_UP_16,
	LEVEL_UP_17,
	LEVEL_UP_18,
	LEVEL_UP_19,
	LEVEL_UP_20
}

// FADE_OUT clears the screen at a level's start, FADE_IN darkens it at the end.
public enum eFadeType
{
	FADE_IN,
	FADE_OUT
}

// Globals.eGameMode; nothing sets it, so the default is the story mode.
public enum GameMode
{
	STORY_MODE,
	ARCADE_MODE
}

// Kinds of notification popup.
public enum NotifyPopUp
{
	NOTIFY_OK
}

public enum pickupType
{
	AMMO,
	COIN,
	HEALTH,
	WEAPON
}

public enum eGameState
{
	MENU,
	INGAME
}

// Shop items.
public enum eItemsIndex
{
	MEDKIT,
	ATTACK_BOOSTER,
	ARMOR
}

public enum eItemsStatus
{
	LOCKED,
	UNLOCKED,
	PURCHASED
}

public enum eArmorType
{
	LIGHT_ARMOR,
	MEDIUM_ARMOR,
	HEAVY_ARMOR
}

// The eight bank offer slots.
public enum eBankItemsIndex
{
	BANK_ITEM_1,
	BANK_ITEM_2,
	BANK_ITEM_3,
	BANK_ITEM_4,
	BANK_ITEM_5,
	BANK_ITEM_6,
	BANK_ITEM_7,
	BANK_ITEM_8
}

// Where an offer is sold.
public enum eBankItemsTypes
{
	IN_APP,
	PLAYHAVEN
}

// What an offer credits.
public enum eBankDataTypes
{
	GOLD_BARS,
	COINS
}

// Element types of Globals' wave and kill bonus lists.
public class WaveEnemyType
{
}

public class KillBonus
{
}
