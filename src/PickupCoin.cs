/*
 * Coin bag pickup that mirrors the ammo pack. On use it runs the tutorial check, adds m_CoinsValue
 * coins earned and owned, counts a coin bag for the mission and plays a coin effect at the prefab's
 * position. In arcade mode it hides its colliders and renderers and reappears after
 * PICKUP_COIN_RESPAWN_TIME seconds; otherwise it destroys itself.
 */
using UnityEngine;

public class PickupCoin : PickupBase
{
	private bool m_bDisabled;
	private float m_fDisabledTime;
	public float PICKUP_COIN_RESPAWN_TIME = 5.0f;
	public int m_CoinsValue = 10;

	public override void Use ()
	{
		base.Use();

		PlayerData.Instance.IncrementCoinsEarnedByValue(m_CoinsValue);
		PlayerData.Instance.IncrementCoinsOwnedByValue(m_CoinsValue);

		m_CurrentMission.IncrementItemCollectedCount(eItemsTypes.COIN_BAG);
		m_CurrentMission.IncrementItemCollectedLocal(eItemsTypes.COIN_BAG);

		GameObject hPickUpCoin =  EnemyGlobal.gVfxManager.GetVfx(eVfxType.Vfx_PickUpCoin);
		
		if (hPickUpCoin)
		{
			CFX_AutoDestructShuriken script = hPickUpCoin.GetComponent<CFX_AutoDestructShuriken>();
			script.SetType(4);
			// The effect is placed at the bobbing prefab, not at this object's root.
			hPickUpCoin.transform.position = pickupPrefab.transform.position;
		}

		// If we are arcade mode then deactivate the pickup - otherwise destroy it.
		if (Globals.eGameMode == GameMode.ARCADE_MODE && !m_bDisabled)
		{
			// A Use that arrives while already disabled falls to the destroy branch.
			m_bDisabled = true;
			m_fDisabledTime = Time.timeSinceLevelLoad;
			
			SetCoinPackState(false);
		}
		else
			Destroy (transform.gameObject);
	}

	public override void Update()
	{
		// If we are disabled then we need to count down to when we want to respawn the coin.
		if (m_bDisabled)
		{
			// While hidden, the base bob and spin are skipped until this delay has passed.
			if (Time.timeSinceLevelLoad - m_fDisabledTime >= PICKUP_COIN_RESPAWN_TIME)
			{
				m_bDisabled = false;
				m_fDisabledTime = 0.0f;

				SetCoinPackState(true);
			}
		}
		else
		{
			base.Update();
		}
	}

	private void SetCoinPackState(bool bState)
	{
		Collider[] hColliders = GetComponentsInChildren<Collider>();

		foreach(Collider hCollider in hColliders)
		{
			hCollider.enabled = bState;
		}

		Renderer [] hRenderers = GetComponentsInChildren<Renderer>();

		foreach(Renderer hRenderer in hRenderers)
		{
			hRenderer.enabled = bState;
		}
	}
}
