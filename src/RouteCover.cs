/*
 * A cover on an enemy route: a node where the follower stops and the enemy fires. It holds the
 * burst's shot count, the delay before it, the gap between shots, the number of bursts in a
 * sequence, how many sequences are fired before the enemy moves on, and whether it crouches.
 */
using UnityEngine;

public class RouteCover : MonoBehaviour 
{
	public int m_firePerCover = 3;
	public float m_fireDelayMin = 1.0f;
	public float m_fireDelayMax = 2.0f;
	public float m_fireInterval = 0.2f;
	public int m_fireRepeat = 2;
	/// <summary>
	/// Fire sequences before the follower leaves this cover (EnemyState.IncreamentCoverCount).
	/// </summary>
	public int m_coverCount = 2;
	public bool m_crouch = true;

	public void GetFirePerCover(ref int firing)
	{
		firing = m_firePerCover;
	}

	public void SetFireDelayTimer(ref TimeRange timer)
	{
		timer.Set(m_fireDelayMin, m_fireDelayMax);
	}

	public void SetFireInterval(ref TimeRange timer)
	{
		timer.Set(m_fireInterval, m_fireInterval);
	}

	public void GetFireRepeat(ref int repeat)
	{
		repeat = m_fireRepeat;
	}
}
