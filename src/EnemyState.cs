/*
 * Base for enemy AI states: it stores the clip names a state plays, runs burst fire at the player,
 * aims the upper-body bone and picks hurt reactions. Firing takes three steps: InitiateFire loads
 * shot count, timers and repeat count from the follower's current RouteCover,
 * UpdateFireAnticipation waits out the fire delay each frame, and Fire spends one shot per elapsed
 * interval through FireEx, which raycasts, deals damage and draws a tracer. The counters, timers
 * and m_fireVector are shared by these calls, so nothing fires until InitiateFire has loaded a
 * burst. LateUpdate aims the bone after animation has posed it.
 */
using UnityEngine;

public abstract class EnemyState 
{
	protected int m_stateID = 17;
	protected string m_stateName = "none";
    protected string m_primaryAnimation = EnemyGlobal.gAnimNone;
    protected string m_secondaryAnimation = EnemyGlobal.gAnimNone;
    protected string m_thirdAnimation = EnemyGlobal.gAnimNone;
    protected string m_forthAnimation = EnemyGlobal.gAnimNone;
    protected string m_hurtAnimation = EnemyGlobal.gAnimNone;
	/// <summary>
	/// When true, OrientLookAt leaves the upper body untouched; it is set through
	/// EnableUpperOrient.
	/// </summary>
	protected bool m_disableUpperOrient = false;
	protected GameObject m_enemy = null;
	protected EnemyBase m_enemyBase = null;
	protected GameObject m_follower = null;
	protected RouteFollowerBase m_followerComp = null;
	/// <summary>
	/// Delay before a burst's first shot and gap between shots; InitiateFire fills both from the
	/// cover and divides them by EnemyGlobal multipliers.
	/// </summary>
	protected TimeRange m_fireDelay = new TimeRange();
	protected TimeRange m_fireInterval = new TimeRange();
    protected TimeRange m_waitAfterFire = new TimeRange(0.4f, 0.6f);
	/// <summary>
	/// Clip last started by FireEx; PlayFireAnimation checks it so movement clips do not cut a shot
	/// short.
	/// </summary>
	protected string m_fireAnim = string.Empty;
	private bool m_orientEnabled = false;
	protected int m_coverCount = 0;
    protected bool m_targetingPlayer = false;
    /// <summary>
    /// Shots left in the current burst, while m_fireRepeat counts the bursts left; IsFiring is true
    /// while either is positive.
    /// </summary>
    protected int m_firing = 0;
    protected int m_fireRepeat = 0;
    protected bool m_attackWhileMoving = false;
    private Vector3 lastp = Vector3.zero;
    /// <summary>
    /// Offset added to the player's aim point for every shot; it is rolled when a sequence starts
    /// and widened after each shot.
    /// </summary>
    protected Vector3 m_fireVector = Vector3.zero;
	
	public EnemyState(int id, string name, GameObject enemy,GameObject follower)
	{
		m_stateID = id;
		m_stateName = name;
        m_enemy = enemy;
        m_follower = follower;
        // Unity's implicit existence check; without an EnemyBase or a follower the constructor
        // stops early and m_followerComp stays null.
        m_enemyBase = m_enemy.GetComponent<EnemyBase>();
        if (m_enemyBase == false)
        {
        	return;
        }
        if (m_follower == false)
        {
        	return;
        }
        // The starting hurt clip depends on the enemy's current stance, so it can only be chosen
        // once EnemyBase is known.
        SetHurtAnimRandom();
        m_followerComp = m_follower.GetComponent<RouteFollowerBase>();
        if (m_followerComp == null)
        {
        	return;
        }
	}
    
	public virtual bool IsCoverState()
	{
		return false;
	}
	
	/// <summary>
	/// Passing true turns upper-body aiming off, because OrientLookAt returns early while
	/// m_disableUpperOrient is true.
	/// </summary>
	public void EnableUpperOrient(bool enable = true)
	{
		m_disableUpperOrient = enable;
	}
	
	/// <summary>
	/// Returns the flag set by EnableOrient, which Enter sets to true on every state entry.
	/// </summary>
	public bool BlockOrient()
	{
		return m_orientEnabled;
	}
	
	protected void EnableOrient(bool enable)
	{
		m_orientEnabled = enable;
	}
	
	/// <summary>
	/// Returns true only while the clip FireEx last played is still running, the enemy has a fire
	/// clip and no hurt clip is playing; the Play*Animation methods use this to avoid crossfading
	/// over a shot.
	/// </summary>
	protected bool PlayFireAnimation()
	{
		if (IsHurting())
		{
			return false;
		}
		if (m_enemyBase.GetFireAnimationName() == EnemyGlobal.gAnimNone)
		{
			return false;
		}
		if (m_enemyBase.m_enemyModel.animation.IsPlaying(m_fireAnim) == true)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// Returns the fire delay's progress with a floor of 0.01, so a marker scaled by it never
    /// reaches zero; progress 0 gives 0.01 and 0.5 gives 0.5.
    /// </summary>
    public float FireIndicatorScale()
    {
        if (m_fireDelay.GetProgress() < 0.01f)
        {
            return 0.01f;
        }
        return m_fireDelay.GetProgress();
    }

    /// <summary>
    /// Does nothing while shots remain in the burst. With reinit false it starts a new sequence: it
    /// triggers both timers, rolls a fresh aim offset within the enemy's inaccuracy and loads the
    /// repeat count; with reinit true, as Fire calls it between bursts, it reloads only the shot
    /// count and the timer ranges. A cover giving 3 shots with gFireMultiplyer 2.0 yields 6 shots
    /// per burst.
    /// </summary>
    protected void InitiateFire(bool reinit = false)
    {
        if (m_firing > 0)
        {
            return;
        }
        // The follower must be at a cover node, since burst size and timings come from that
        // RouteCover.
        RouteCover cover = m_followerComp.GetCoverNode().GetComponent<RouteCover>();
        if (cover == null)
        {
            return;
        }
        cover.GetFirePerCover(ref m_firing);
        cover.SetFireDelayTimer(ref m_fireDelay);
        cover.SetFireInterval(ref m_fireInterval);
        m_firing *= Mathf.FloorToInt(EnemyGlobal.gFireMultiplyer);
        // Both bounds of the interval come from its start value divided by the global interval
        // multiplier.
        m_fireInterval.Set(m_fireInterval.GetStart() / EnemyGlobal.gFireIntervalMultiplier, m_fireInterval.GetStart() / EnemyGlobal.gFireIntervalMultiplier);
        // The delay keeps its range with each end divided by the delay multiplier; 1.0 to 2.0 with
        // multiplier 2 becomes 0.5 to 1.0.
        m_fireDelay.Set(m_fireDelay.GetStart() / EnemyGlobal.gFireDelayMultiplier, m_fireDelay.GetEnd() / EnemyGlobal.gFireDelayMultiplier);
        if (reinit == false)
        {
            m_fireDelay.Trigger();
            m_fireInterval.Trigger();
            float r = m_enemyBase.GetInaccuracy();
            // Each axis gets an independent offset in the range -r to r, in world units around the
            // aim point.
            m_fireVector.Set(Random.Range(-r, r), Random.Range(-r, r), Random.Range(-r, r));
            cover.GetFireRepeat(ref m_fireRepeat);
        }
    }

    public bool IsFiring()
    {
        return m_firing > 0 || m_fireRepeat > 0;
    }

    /// <summary>
    /// Called each frame by the states; returns true on frames after the delay has elapsed, which
    /// are the frames where Fire is tried, and false with no burst loaded or while a hurt clip
    /// plays, which skips the delay update for that frame.
    /// </summary>
    protected bool UpdateFireAnticipation()
    {
        if (m_firing <= 0)
        {
            return false;
        }
        if (IsHurting())
        {
            return false;
        }
        if (m_fireDelay.Update())
        {
            Fire();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Spends one shot each time the interval elapses, then widens the spread by inaccuracy times
    /// gAccuracyRepeatFactor per axis, so later shots drift further. An emptied burst uses up one
    /// repeat: with repeats left another burst is loaded and the current spread is kept, otherwise
    /// the delay is reset so the next sequence waits again. A repeat count of 2 goes 2, 1, 0 and
    /// gives two bursts.
    /// </summary>
    protected void Fire()
    {
        if (m_fireInterval.Update())
        {
            FireEx();
            m_firing--;
            float r = m_enemyBase.GetInaccuracy();
            r *= EnemyWeaponConfig.gAccuracyRepeatFactor;
            m_fireVector += new Vector3(Random.Range(-r, r), Random.Range(-r, r), Random.Range(-r, r));
            m_fireInterval.Reset();
            if (m_firing <= 0)
            {
                m_fireRepeat--;
                if (m_fireRepeat > 0)
                {
                    InitiateFire(true);
                }
                else
                {
                    m_fireDelay.Reset();
                }
                m_fireInterval.Reset();
            }
        }
    }
	
	/// <summary>
	/// Casts from the tracer position to the player's look-at height against the environment mask.
	/// distanceToPlayer always gets the full distance and distance is cut to the first hit; the
	/// result is true only if that hit is on the player layer, so no hit at all also counts as out
	/// of sight.
	/// </summary>
	protected bool CheckInSight(ref float distance,ref float distanceToPlayer)
	{
        Vector3 pos = m_enemyBase.GetTracerPos();
        Vector3 ppos = EnemyGlobal.gPlayer.transform.position + new Vector3(0,EnemyGlobal.gEnemyLookatHeight,0);
        Vector3 dir = ppos - pos;
        distance = dir.magnitude;
        distanceToPlayer = distance;
        dir.Normalize();
        RaycastHit rh;
        if (Physics.Raycast(pos, dir, out rh, distance, m_enemyBase.GetEnvMask().value))
        {
       		distance = (rh.point - pos).magnitude;
       		if (rh.transform.gameObject.layer == EnemyGlobal.gPlayerMask)
			{
				return true;
			}
		}
        return false;
	}
	
	/// <summary>
	/// Returns 0.1 for every clip name.
	/// </summary>
	protected float GetCrossFadeTime(string animName)
	{
        return 0.1f;
	}
	
    /// <summary>
    /// Plays the sound and muzzle flash, then casts up to 100 units toward the offset aim point;
    /// the tracer ends at the hit point, or runs the full length on a miss or a skipped shot, and
    /// the fire clip is played.
    /// </summary>
    private void FireEx()
    {
        m_enemyBase.PlayFireSound();
        m_enemyBase.EnableMuzzle();
        float distance = 100;
        RaycastHit rh;
        Vector3 ppos = EnemyGlobal.gPlayer.transform.position + new Vector3(0, EnemyGlobal.gEnemyLookatHeight, 0);
        ppos += m_fireVector;
        Vector3 dir = ppos - m_enemyBase.GetTracerStartPos();
        dir.Normalize();
        bool doRay = true;
        // With a multiplier above 1, shots whose remaining count is a multiple of it deal no
        // damage; with multiplier 2 and 6 shots, the shots at counts 6, 4 and 2 only draw tracers,
        // so three of the six can hurt.
        if (EnemyGlobal.gFireMultiplyer > 1 && m_firing % EnemyGlobal.gFireMultiplyer == 0)
        {
            doRay = false;
        }
        // The ray is cast even when doRay is false, but its hit is then ignored and distance stays
        // at 100.
        if (Physics.Raycast(m_enemyBase.GetTracerStartPos(), dir, out rh, distance) && doRay) 
        {	
       		distance = (rh.point - m_enemyBase.GetTracerStartPos()).magnitude;
       		if (rh.transform.gameObject.layer == EnemyGlobal.gPlayerMask)
			{
                // Damage names the enemy's position as its source and passes the exact hit point.
                EnemyGlobal.gPlayerDamage.OnHurt(m_enemyBase.GetDamagePerBullet(), m_enemy.transform.position, "none", eDamageType.DT_BULLET,rh.point);
			}
		}
		m_enemyBase.FireTracer(distance,dir,ppos);
        m_fireAnim = m_enemyBase.GetFireAnimationName();
        m_enemyBase.m_enemyModel.animation.Play(m_fireAnim);        
    }

    protected void SetTargetEnemy(bool enable)
    {
        m_targetingPlayer = enable;
    }

	/// <summary>
	/// True while the chosen hurt clip plays; firing and the fire-clip check both stop during it.
	/// </summary>
	public bool IsHurting()
	{
		if (m_enemyBase.m_enemyModel.animation.IsPlaying(m_hurtAnimation) == true)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sets the clip to play once on layer 3 at half weight, blended, and limits it through a
	/// mixing transform to the upper-body bone and its children, so a hurt reaction lies over the
	/// legs' locomotion instead of replacing it.
	/// </summary>
	public void SetHurtAnimation(string anim)
	{
        m_enemyBase.m_enemyModel.animation[anim].wrapMode = WrapMode.Once;
        m_enemyBase.m_enemyModel.animation[anim].blendMode = AnimationBlendMode.Blend;
        m_enemyBase.m_enemyModel.animation[anim].weight = 0.5f;
        m_enemyBase.m_enemyModel.animation[anim].layer = 3;
        m_enemyBase.m_enemyModel.animation[anim].AddMixingTransform(m_enemyBase.m_upperBody);
        m_hurtAnimation = anim;		
	}
	
	/// <summary>
	/// Appends the enemy's m_WeaponAnimPadding to the clip name; the other Set*Animation methods
	/// follow the same rule, so stored names always carry the weapon suffix.
	/// </summary>
	public void SetPrimaryAnimation(string anim)
	{
        m_primaryAnimation = anim + m_enemyBase.m_WeaponAnimPadding;
	}
	
	/// <summary>
	/// A hurt clip that is already playing is never restarted or replaced; otherwise a clip
	/// matching damage type and stance is picked and played.
	/// </summary>
	public virtual void PlayHurtAnimation(eDamageType damageType,Vector3 direction,int hurt)
	{
		if (IsHurting())
		{
			return;
		}
		SetHurtAnimBasedOnParam(damageType,direction,hurt);
		m_enemyBase.m_enemyModel.animation.Play(m_hurtAnimation);
	}
	
	/// <summary>
	/// Counts calls without ever resetting; once the count reaches the cover's m_coverCount, this
	/// call and every later one ask the follower to move on and return its result. Returns false
	/// below that count or when there is no RouteCover.
	/// </summary>
	protected bool IncreamentCoverCount()
	{
		m_coverCount++;
		RouteCover cover = m_followerComp.GetCoverNode().GetComponent<RouteCover>();
		if (cover == null)
		{
			return false;
		}
		if (m_coverCount >= cover.m_coverCount)
		{
			return m_followerComp.MoveToNextNode();
		}
		return false;
	}
	
	public void SetSecondaryAnimation(string anim)
	{
        m_secondaryAnimation = anim + m_enemyBase.m_WeaponAnimPadding;
	}
	
	public void SetThirdAnimation(string anim)
	{
        m_thirdAnimation = anim + m_enemyBase.m_WeaponAnimPadding;
	}
	
	public void SetForthAnimaiton(string anim)
	{
        m_forthAnimation = anim + m_enemyBase.m_WeaponAnimPadding;		
	}
	
	/// <summary>
	/// Chooses the clip array by damage type and by normal or crouched stance, and unknown types
	/// use the bullet arrays. A null or empty array falls back to the stance's default clip;
	/// otherwise one entry is picked uniformly, so from 3 clips the index is 0 to 2.
	/// </summary>
	protected void SetHurtAnimBasedOnParam(eDamageType damageType, Vector3 direction,int hurt)
	{
		AnimationClip[] allOf = null;
		switch (damageType)
		{
        case eDamageType.DT_BULLET:
        default:
            if (m_enemyBase.GetCurrentAnimType() == eAnimType.WA_NORMAL)
			{
                allOf = m_enemyBase.m_hurtAnimBullet;
			}
			else
			{
                allOf = m_enemyBase.m_hurtAnimBulletCrouched;
			}
			break;
		case eDamageType.DT_SEMI:
            if (m_enemyBase.GetCurrentAnimType() == eAnimType.WA_NORMAL)
			{
                allOf = m_enemyBase.m_hurtAnimSemi;
			}
			else
			{
                allOf = m_enemyBase.m_hurtAnimSemiCrouched;
			}
			break;
		case eDamageType.DT_SHOT_GUN:
            if (m_enemyBase.GetCurrentAnimType() == eAnimType.WA_NORMAL)
			{
                allOf = m_enemyBase.m_hurtAnimShotgun;
			}
			else
			{
                allOf = m_enemyBase.m_hurtAnimShotgunCrouched;
			}
			break;
		}
		if (allOf == null || allOf.Length < 1)
		{
            if (m_enemyBase.GetCurrentAnimType() == eAnimType.WA_NORMAL)
			{
                SetHurtAnimation(m_enemyBase.m_hurtAnimDefault.name);
			}
			else
			{
                SetHurtAnimation(m_enemyBase.m_hurtAnimDefaultCrouched.name);
			}
			return;
		}
		SetHurtAnimation(allOf[Random.Range(0,allOf.Length)].name);
	}
	
    /// <summary>
    /// Picks one of three stance-specific hurt clips; any roll outside 0 to 2 falls to the first
    /// clip through the default case.
    /// </summary>
    protected void SetHurtAnimRandom(bool needShockAnim = false)
    {
        if (m_enemyBase.GetCurrentAnimType() == eAnimType.WA_NORMAL)
        {
            switch (Random.Range(0, EnemyGlobal.gAnimHurtCount))
            {
            default:
            case 0:
                SetHurtAnimation(EnemyGlobal.gAnimHurt);
                break;
            case 1:
                SetHurtAnimation(EnemyGlobal.gAnimHurt1);
                break;
            case 2:
                SetHurtAnimation(EnemyGlobal.gAnimHurt2);
                break;
            }     
        }
        else
        {
            switch (Random.Range(0, EnemyGlobal.gAnimHurtCount))
            {
            default:
            case 0:
                SetHurtAnimation(EnemyGlobal.gAnimHurtCrouched);
                break;
            case 1:
                SetHurtAnimation(EnemyGlobal.gAnimHurtCrouched1);
                break;
            case 2:
                SetHurtAnimation(EnemyGlobal.gAnimHurtCrouched2);
                break;
            }
        }
    }
    
    /// <summary>
    /// Crossfades the primary clip unless a fire clip is running or the name is gAnimNone; the
    /// secondary, third and fourth versions follow the same rule.
    /// </summary>
    protected virtual void PlayPrimaryAnimation()
    {
        if (PlayFireAnimation() == true)
        {
            return;
        }
        if (m_primaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade(m_primaryAnimation);
        }
    }

    /// <summary>
    /// Yaw in degrees about the Y axis, measured from +Z toward +X; direction (1,0,0) gives 90 and
    /// (0,0,-1) gives 180.
    /// </summary>
    protected float HorizontalAngle(Vector3 direction)
    {
        return Mathf.Atan2(direction.x, direction.z) * 57.29578f;
    }

    /// <summary>
    /// Turns the upper body toward the player. Yaw is the signed shortest difference between the
    /// heading to the player and the body's facing, plus a global offset; pitch is the elevation of
    /// a point 0.5 below the player's origin, clamped to 40 degrees either way. Both are added to
    /// the bone's current local Euler angles, so this relies on animation having posed the bone
    /// this frame. A target 3 up and 3 away horizontally gives 45, clamped to 40.
    /// </summary>
    protected void OrientForFire()
    {
        Vector3 direction = EnemyGlobal.gPlayer.transform.position - m_enemyBase.m_rootBone.transform.position;
        direction.Normalize();
        float y = Mathf.DeltaAngle(HorizontalAngle(direction), HorizontalAngle(m_enemy.transform.forward));
        
        Vector3 ft = EnemyGlobal.gPlayer.transform.position - Vector3.up * 0.5f - m_enemyBase.m_rootBone.transform.position;
        float preserveY = ft.y;
        ft.y = 0;
        float z = Mathf.Atan2(preserveY, ft.magnitude) * 57.29578f;
        float AngleMax = 40.0f;
        if (z > AngleMax)
        {
            z = AngleMax;
        }
        if (z < -AngleMax)
        {
            z = -AngleMax;
        }
        y += EnemyGlobal.gPlayerLookAtOffset;
        Quaternion now = m_enemyBase.m_upperBody.localRotation;
        Vector3 euler = now.eulerAngles;
        Quaternion craft = Quaternion.Euler(y + euler.x, euler.y, euler.z + z);
        m_enemyBase.m_upperBody.localRotation = craft;
    }

    /// <summary>
    /// Removes any aim offset by setting the upper body's local rotation to identity.
    /// </summary>
    protected void OrientAtDeath()
    {
        m_enemyBase.m_upperBody.localRotation = Quaternion.identity;
    }
    
	//char will look at a specifit direction
    protected void OrientLookAt() 
    {
        // Skips frames where time does not advance, such as while paused.
        if (Time.deltaTime == 0.0f)
        {
            return;
        }
        if (m_disableUpperOrient == true)
        {
            return;
        }
        // While the player is targeted, full yaw-and-pitch aiming replaces the route look-at.
        if (m_targetingPlayer == true)
        {
            OrientForFire();
            return;
        }
        // Otherwise only yaw is applied, toward the follower's look-at point and measured from the
        // enemy's root, not the root bone.
        Vector3 direction = m_followerComp.GetLookAt() - m_enemy.transform.position;
        direction.Normalize();
        float y = Mathf.DeltaAngle(HorizontalAngle(direction), HorizontalAngle(m_enemy.transform.forward));
        y += EnemyGlobal.gPlayerLookAtOffset;
        Quaternion now = m_enemyBase.m_upperBody.localRotation;
        Vector3 euler = now.eulerAngles;
        Quaternion craft = Quaternion.Euler(y + euler.x, euler.y, euler.z);
        m_enemyBase.m_upperBody.localRotation = craft;
    }
   
    protected virtual void PlaySecondaryAnimation()
    {
		if (PlayFireAnimation() == true)
		{
			return;
		}
		if (m_secondaryAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade(m_secondaryAnimation);
        }
    }   
	
    protected virtual void PlayThirdAnimation()
    {
		if (PlayFireAnimation() == true)
		{
			return;
		}
		if (m_thirdAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade(m_thirdAnimation);
        }        		
    }
    
    protected virtual void PlayForthAnimation()
    {
		if (PlayFireAnimation() == true)
		{
			return;
		}
		if (m_forthAnimation != EnemyGlobal.gAnimNone)
        {
            m_enemyBase.m_enemyModel.animation.CrossFade(m_forthAnimation);
        }
    }
	
    public string GetName()
    {
        return m_stateName;
    }

    public int GetID()
    {
        return m_stateID;
    }

    /// <summary>
    /// Inclusive band test: value 5 with target 4 and range 1 is in range, and 5.1 is not.
    /// </summary>
    public bool CheckInRange(float value, float target, float range)
    {
        return value >= target - range && value <= target + range;
    }

    /// <summary>
    /// Subclasses call this on entry: it stops the enemy's audio, sets the orient flag and restarts
    /// the post-fire wait.
    /// </summary>
    public virtual void Enter()
    {
        m_enemy.audio.Stop();
		EnableOrient(true);
        m_waitAfterFire.Reset();
    }

    public virtual void Update()
    {
    }

	/// <summary>
	/// Aims the upper body in late update, after animation, so overrides must call the base to keep
	/// the aiming.
	/// </summary>
	public virtual void LateUpdate()
	{
		OrientLookAt();
	}
	
    public virtual void Exit()
    {
    }
}
