/*
 * An enemy's health; the crosshair turns red over an enemy whose health is above zero.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour 
{
	public float m_health = 100.0f;

	public float GetHealth()
	{
		return m_health;
	}
}
