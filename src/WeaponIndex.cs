/*
 * Holds the eWeapons value, as an integer, of the weapon on this object.
 */
using UnityEngine;

public class WeaponIndex : MonoBehaviour
{
	public int setWeapon;
}
