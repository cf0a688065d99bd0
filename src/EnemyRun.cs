/*
 * Run state: EnemyMove behaviour with run as the primary animation and idle as the secondary, both
 * carrying the weapon suffix.
 */
using UnityEngine;

public class EnemyRun : EnemyMove 
{
	public EnemyRun(int id,string name,GameObject enemy,GameObject follower)
        : base(id,name,enemy,follower)
	{
        SetPrimaryAnimation(EnemyGlobal.gAnimRun);
        SetSecondaryAnimation(EnemyGlobal.gAnimIdle);
	}
}
