/*
 * Idle state with no per-frame logic; the inherited LateUpdate still aims the upper body, and
 * Enter and Exit defer to EnemyState.
 */
using UnityEngine;

public class EnemyIdle : EnemyState 
{
    public EnemyIdle(int id, string name, GameObject enemy, GameObject follower)
        : base(id, name, enemy, follower)
	{
	}

    public override void Enter()
    {
        base.Enter();
    }

    public override void Update()
	{		
	}

	public override void Exit()
	{
        base.Exit();
	}
}
