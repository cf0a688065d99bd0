/*
 * Crouch state that behaves exactly like EnemyIdle and adds nothing.
 */
using UnityEngine;

public class EnemyCrouch : EnemyIdle 
{
    public EnemyCrouch(int id, string name, GameObject enemy,GameObject follower)
        : base(id, name,enemy,follower)
	{
	}
}
