/*
 * Crouch-down state: keeps EnemyCrouchUp behaviour, playing crouch-down as the primary animation
 * and crouch-walk as the secondary.
 */
using UnityEngine;

public class EnemyCrouchDown : EnemyCrouchUp 
{
    public EnemyCrouchDown(int id,string name,GameObject enemy,GameObject follower)
        : base(id,name,enemy,follower)
    {
        SetPrimaryAnimation(EnemyGlobal.gAnimCrouchDown);
        SetSecondaryAnimation(EnemyGlobal.gAnimCrouchWalk);
    }
}
