/*
 * Moving state: plays the primary clip while the follower moves and the secondary one when it
 * stops; the inherited LateUpdate turns the upper body toward the route's look-at point.
 */
using UnityEngine;

public class EnemyMove : EnemyState 
{
	public EnemyMove(int id, string name, GameObject enemy, GameObject follower)
		: base(id, name, enemy, follower)
	{
	}

	public override void Enter()
	{
		base.Enter();
		PlayPrimaryAnimation();
	}

	public override void Update()
	{
		if (m_followerComp.IsMoving() == true)
		{
			PlayPrimaryAnimation();
		}
		else
		{
			PlaySecondaryAnimation();
		}
	}
}
