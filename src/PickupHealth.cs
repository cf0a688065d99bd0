/*
 * Medkit pickup: on use it adds m_health to the player's CharDamage, counts a medkit for the
 * mission and is always destroyed, with no arcade respawn.
 */
using UnityEngine;

public class PickupHealth : PickupBase
{
	public int m_health = 10;
	
	public override void Use ()
	{
		base.Use();

		CharDamage playerDamage = EnemyGlobal.gPlayer.GetComponent<CharDamage>();
		playerDamage.AddHealth(m_health);

		m_CurrentMission.IncrementItemCollectedCount(eItemsTypes.MEDKIT);
		m_CurrentMission.IncrementItemCollectedLocal(eItemsTypes.MEDKIT);
		
		Destroy (transform.gameObject);
	}
}
