/*
 * Ammo pickup. On use it runs the shared tutorial check, adds whole magazines to the reserve of
 * the first two weapons in use, plays a pickup effect and counts the item for the mission. In
 * arcade mode it turns off every collider and renderer on itself and its children and records the
 * time. Update then waits out the respawn delay and turns them back on, skipping the base bob and
 * spin meanwhile. In other modes the object is destroyed after one use.
 */
using UnityEngine;

public class PickupAmmo : PickupBase
{
	/// <summary>
	/// True between an arcade pickup and its respawn; while set, Update only runs the countdown.
	/// </summary>
	private bool m_bDisabled;
	private float m_fDisabledTime;
	/// <summary>
	/// Seconds, measured against Time.timeSinceLevelLoad, before a hidden pack reappears.
	/// </summary>
	public float PICKUP_AMMO_RESPAWN_TIME = 5.0f;
	public int m_Magazine = 2;					// How many magazines do we add to our ammo.
	
	public override void Use ()
	{
		Globals.DEBUG_LOG("~!@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		// Runs the tutorial hand-off in PickupBase before any ammo is added.
		base.Use ();
		
		// Number of weapons in use.
		int qty = EnemyGlobal.gWeaponManager.weaponsInUse.Length;

		// Go through our weapons in use and increment ammo.
		if (qty >= 1)
		{
			// Find out how many bullets the weapon has per mag.
			int bullets = EnemyGlobal.gWeaponManager.weaponsInUse[0].GetComponent<WeaponBase>().GetBulletsPerMag();

			// How many mags will we give them?
			int amountToIncrement = bullets * m_Magazine;

			// Get current total bullets.
			int totalbullets = EnemyGlobal.gWeaponManager.weaponsInUse[0].GetComponent<WeaponBase>().GetTotalBulletsLeft() + amountToIncrement;

			// totalbullets is the current reserve plus bullets times m_Magazine. For example, 30
			// bullets per magazine with m_Magazine 2 adds 60, so a reserve of 45 becomes 105 when
			// written back below.
			int selectedWeapon = EnemyGlobal.gWeaponManager.weaponsInUse[0].GetComponent<WeaponIndex>().setWeapon;
			int newBulletWithReserve = Weapon.Instance.m_Weapons[selectedWeapon].GetMaxBulletsAvailiable() - bullets;

			// Set the new total bullets.
			EnemyGlobal.gWeaponManager.weaponsInUse[0].GetComponent<WeaponBase>().SetTotalBulletsLeft(totalbullets);
		}
		// Same top-up for the second weapon in use; weapons past index 1 get nothing, and with no
		// weapon in use no ammo is added.
		if (qty >= 2)
		{
			// Find out how many bullets the weapon has per mag.
			int bullets = EnemyGlobal.gWeaponManager.weaponsInUse[1].GetComponent<WeaponBase>().GetBulletsPerMag();
			
			// How many mags will we give them?
			int amountToIncrement = bullets * m_Magazine;
			
			// Get current total bullets.
			int totalbullets = EnemyGlobal.gWeaponManager.weaponsInUse[1].GetComponent<WeaponBase>().GetTotalBulletsLeft() + amountToIncrement;

			int selectedWeapon = EnemyGlobal.gWeaponManager.weaponsInUse[1].GetComponent<WeaponIndex>().setWeapon;
			int newBulletWithReserve = Weapon.Instance.m_Weapons[selectedWeapon].GetMaxBulletsAvailiable() - bullets;
			
			// Set the new total bullets.
			EnemyGlobal.gWeaponManager.weaponsInUse[1].GetComponent<WeaponBase>().SetTotalBulletsLeft(totalbullets);
		}
		// GetVfx may return nothing, so the effect is only configured and placed when an object
		// comes back.
		GameObject hPickUpAmmoVfx =  EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_PickUpBullet);
		
		if (hPickUpAmmoVfx)
		{
			CFX_AutoDestructShuriken script = hPickUpAmmoVfx.GetComponent<CFX_AutoDestructShuriken>();
			script.SetType(3);
			hPickUpAmmoVfx.transform.position = transform.position;
		}

		// Both mission counters go up on every use, including arcade pickups that later respawn.
		m_CurrentMission.IncrementItemCollectedCount(eItemsTypes.AMMO);
		m_CurrentMission.IncrementItemCollectedLocal(eItemsTypes.AMMO);

		// If we are arcade mode then deactivate the pickup - otherwise destroy it.
		if (Globals.eGameMode == GameMode.ARCADE_MODE && !m_bDisabled)
		{
			// A Use that arrives while m_bDisabled is already set takes the destroy branch, even
			// in arcade mode.
			m_bDisabled = true;

			SetAmmoPackState(false);
			// Update measures the respawn delay from this stamp.
			m_fDisabledTime = Time.timeSinceLevelLoad;
		}
		else
			Destroy (transform.gameObject);
	}
	
	public override void Update()
	{
		// If we are disabled then we need to count down to when we want to respawn the ammo pack.
		if (m_bDisabled)
		{
			// Example: taken at 12.0 s with the default 5.0 s, the pack returns on the first frame
			// at or after 17.0 s.
			if (Time.timeSinceLevelLoad - m_fDisabledTime >= PICKUP_AMMO_RESPAWN_TIME)
			{
				m_bDisabled = false;
				m_fDisabledTime = 0.0f;
	
				SetAmmoPackState(true);
			}
		}
		else
		{
			// Bob and spin only run while the pack is visible.
			base.Update();
		}
	}

	private void SetAmmoPackState(bool bState)
	{
		// GetComponentsInChildren includes this object's own components; inactive children are
		// skipped by default.
		Collider[] hColliders = GetComponentsInChildren<Collider>();
		
		foreach(Collider hCollider in hColliders)
		{
			hCollider.enabled = bState;
		}
		
		Renderer[] hRenderers = GetComponentsInChildren<Renderer>();
		
		foreach(Renderer hRenderer in hRenderers)
		{
			hRenderer.enabled = bState;
		}
	}
}
