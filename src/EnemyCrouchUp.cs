/*
 * Cover state, standing: holds the primary clip and fires bursts at the player as the follower's
 * RouteCover sets them. A fire sequence is loaded through InitiateFire and run each frame through
 * UpdateFireAnticipation; after each sequence and a short wait the cover count rises, and once it
 * reaches the cover's m_coverCount the follower moves on. The upper body targets the player here.
 */
using UnityEngine;

public class EnemyCrouchUp : EnemyState 
{
	public EnemyCrouchUp(int id, string name, GameObject enemy, GameObject follower)
		: base(id, name, enemy, follower)
	{
		SetPrimaryAnimation(EnemyGlobal.gAnimIdle);
	}

	public override bool IsCoverState()
	{
		return true;
	}

	public override void Enter()
	{
		base.Enter();
		// A new cover starts its own count of fire sequences.
		m_coverCount = 0;
		SetTargetEnemy(true);
		PlayPrimaryAnimation();
		InitiateFire();
	}

	public override void Update()
	{
		PlayPrimaryAnimation();
		if (IsFiring() == true)
		{
			UpdateFireAnticipation();
			return;
		}
		if (m_waitAfterFire.Update() == true)
		{
			m_waitAfterFire.Reset();
			if (IncreamentCoverCount() == false)
			{
				InitiateFire();
			}
		}
	}

	public override void Exit()
	{
		SetTargetEnemy(false);
		base.Exit();
	}
}
