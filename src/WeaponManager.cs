/*
 * The player's weapons in use (the object tagged WeaponManager). Awake names it in EnemyGlobal.
 * GetEnemyOnTarget casts a ray from the weapon camera along its view and returns the enemy it meets
 * first, and dumpData copies each weapon's bullets left into Weapon for the checkpoint.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
	public GameObject[] weaponsInUse;
	/// <summary>
	/// Index into weaponsInUse of the weapon in hand.
	/// </summary>
	public int weaponToSelect = 0;
	public float m_targetRange = 100.0f;
	
	private GameObject m_weaponCamera;
	
	void Awake()
	{
		EnemyGlobal.gWeaponManager = this;
	}
	
	/// <summary>
	/// The object holding EnemyDamage that the crosshair is on, or null when the first thing the ray
	/// meets is no enemy.
	/// </summary>
	public GameObject GetEnemyOnTarget()
	{
		if(m_weaponCamera == null)
			m_weaponCamera = GameObject.FindWithTag("WeaponCamera");
		
		RaycastHit hit;
		if(Physics.Raycast(m_weaponCamera.transform.position, m_weaponCamera.transform.forward, out hit, m_targetRange))
		{
			// The collider may sit on a part of the enemy, so the search goes up to its root.
			for(Transform t = hit.transform; t != null; t = t.parent)
			{
				if(t.GetComponent<EnemyDamage>() != null)
					return t.gameObject;
			}
		}
		return null;
	}
	
	public void dumpData()
	{
		foreach(GameObject weapon in weaponsInUse)
		{
			int index = weapon.GetComponent<WeaponIndex>().setWeapon;
			Weapon.Instance.m_Weapons[index].SetTotalBulletsLeft(weapon.GetComponent<WeaponBase>().GetTotalBulletsLeft());
		}
	}
}
