/*
 * The player's health and armour. Awake names this object the player in EnemyGlobal. OnHurt takes a
 * hit on the armour first and the rest on health, adds it to the current mission's damage taken and
 * shows a hurt-direction arrow, a fresh copy of m_hurtDirectionPrefab, pointing at the hit's source.
 * For the checkpoint, health and armour are dumped to PlayerData and loaded back from it.
 */
using UnityEngine;

public class CharDamage : MonoBehaviour
{
	public int MAX_HEALTH = 100;
	/// <summary>
	/// Inactive arrow object with HurtDirectionController, EZScreenPlacement, UIButton and a renderer.
	/// </summary>
	public GameObject m_hurtDirectionPrefab;
	/// <summary>
	/// True while an attack booster is in use; the crosshair turns cyan.
	/// </summary>
	public bool m_boosterEnabled = false;
	
	private float m_health;
	private Armor m_armor;
	private GameObject m_hurtDirection;
	
	void Awake()
	{
		EnemyGlobal.gPlayer = gameObject;
		EnemyGlobal.gPlayerDamage = this;
		EnemyGlobal.gPlayerMask = gameObject.layer;
		
		m_health = MAX_HEALTH;
		m_armor = PlayerData.Instance.GetPlayerArmor();
	}
	
	public int GET_MAX_HEALTH()
	{
		return MAX_HEALTH;
	}
	
	public void AddHealth(int health)
	{
		m_health += health;
		if(m_health > MAX_HEALTH)
			m_health = MAX_HEALTH;
	}
	
	public bool BoosterEnabled()
	{
		return m_boosterEnabled;
	}
	
	/// <summary>
	/// source is the world position the hit came from; the arrow points toward it.
	/// </summary>
	public void OnHurt(float damage, Vector3 source, string boneName, eDamageType damageType, Vector3 hitPoint)
	{
		// The armour's points go first; what is left of the hit lowers health.
		float armorDamage = Mathf.Min(damage, m_armor.m_TotalHealth);
		m_armor.m_TotalHealth -= armorDamage;
		m_health -= damage - armorDamage;
		if(m_health < 0)
			m_health = 0;
		
		PlayerData playerData = PlayerData.Instance;
		MissionData mission = playerData.m_FantasyData[playerData.GetFantasyNo()].m_MissionData[playerData.GetMissionNo()];
		mission.SetDamageTakenByPlayer(mission.GetDamageTakenByPlayer() + damage);
		
		ShowHurtDirection(source);
	}
	
	/// <summary>
	/// Replaces the arrow of an earlier hit, so the newest hit shows at full alpha.
	/// </summary>
	private void ShowHurtDirection(Vector3 source)
	{
		if(m_hurtDirectionPrefab == null)
			return;
		
		if(m_hurtDirection)
			Destroy(m_hurtDirection);
		
		m_hurtDirection = (GameObject)Instantiate(m_hurtDirectionPrefab);
		m_hurtDirection.GetComponent<HurtDirectionController>().hitDirection = source;
		m_hurtDirection.SetActiveRecursively(true);
	}
	
	public void DumpPlayerHealthArmorData()
	{
		PlayerData.Instance.SetPlayerHealth((int)m_health);
		PlayerData.Instance.SetPlayerArmor(m_armor);
	}
	
	public void LoadPlayerHealthData()
	{
		m_health = PlayerData.Instance.GetPlayerHealth();
	}
	
	public void LoadPlayerArmorData()
	{
		m_armor = PlayerData.Instance.GetPlayerArmor();
	}
}
