/*
 * One of the player's weapons: the bullets a magazine holds, the bullets left in reserve, the hip
 * and aim inaccuracy ranges the crosshair spreads within, and the trigger factor that firing adds
 * to the spread. Start takes the player's CharDamage from EnemyGlobal.
 */
using UnityEngine;

public class WeaponBase : MonoBehaviour
{
	[HideInInspector]
	public CharDamage m_CharDamage;
	
	public int m_BulletsPerMag = 30;
	public int m_TotalBulletsLeft = 90;
	
	public float m_BaseInaccuracyHip = 1.5f;
	public float m_MaxInaccuracyHip = 4.0f;
	public float m_BaseInaccuracyAim = 0.5f;
	public float m_MaxInaccuracyAim = 2.0f;
	
	/// <summary>
	/// True while the player aims down the sights.
	/// </summary>
	public bool m_AimModeOn = false;
	/// <summary>
	/// Spread that the last trigger pull adds to the crosshair.
	/// </summary>
	[HideInInspector]
	public float triggerTime = 0.0f;
	
	void Start()
	{
		m_CharDamage = EnemyGlobal.gPlayerDamage;
	}
	
	public bool IsAimModeOn()
	{
		return m_AimModeOn;
	}
	
	public float GetBaseInaccuracyHip()
	{
		return m_BaseInaccuracyHip;
	}
	
	public float GetMaxInaccuracyHip()
	{
		return m_MaxInaccuracyHip;
	}
	
	public float GetBaseInaccuracyAim()
	{
		return m_BaseInaccuracyAim;
	}
	
	public float GetMaxInaccuracyAim()
	{
		return m_MaxInaccuracyAim;
	}
	
	public int GetBulletsPerMag()
	{
		return m_BulletsPerMag;
	}
	
	public int GetTotalBulletsLeft()
	{
		return m_TotalBulletsLeft;
	}
	
	public void SetTotalBulletsLeft(int bullets)
	{
		m_TotalBulletsLeft = bullets;
	}
}
