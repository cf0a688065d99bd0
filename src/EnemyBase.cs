/*
 * An enemy: it follows its route follower, creates its states (idle, run, and firing from a
 * crouched or a standing cover) and runs the current one each frame, switching from the follower:
 * fire from the cover it stands at, run otherwise (it starts idle; the run state plays the idle
 * clip where the follower stops at a plain node). It holds what the states
 * use: the model and its bones, hurt and fire clips, aim and damage values, and the gun's sound,
 * muzzle flash and tracer.
 */
using UnityEngine;

public class EnemyBase : MonoBehaviour 
{
	public const int STATE_IDLE = 0;
	public const int STATE_RUN = 1;
	public const int STATE_COVER_CROUCHED = 2;
	public const int STATE_COVER_STANDING = 3;
	public const int STATE_MAX = 4;

	public GameObject m_follower;
	public GameObject m_enemyModel;
	public Transform m_rootBone;
	public Transform m_upperBody;
	/// <summary>
	/// Suffix of the weapon the enemy holds; the states append it to every clip name.
	/// </summary>
	public string m_WeaponAnimPadding = "";
	public AnimationClip m_fireAnim;
	public AnimationClip m_fireAnimCrouched;
	public AnimationClip m_hurtAnimDefault;
	public AnimationClip m_hurtAnimDefaultCrouched;
	public AnimationClip[] m_hurtAnimBullet;
	public AnimationClip[] m_hurtAnimBulletCrouched;
	public AnimationClip[] m_hurtAnimSemi;
	public AnimationClip[] m_hurtAnimSemiCrouched;
	public AnimationClip[] m_hurtAnimShotgun;
	public AnimationClip[] m_hurtAnimShotgunCrouched;
	public float m_inaccuracy = 0.5f;
	public float m_damagePerBullet = 5.0f;
	public LayerMask m_envMask;
	public AudioClip m_fireSound;
	/// <summary>
	/// Muzzle flash at the barrel's end, where shots start; shown for m_flashTime per shot.
	/// </summary>
	public GameObject m_muzzle;
	/// <summary>
	/// Tracer stretched along each shot from the muzzle; shown for m_flashTime per shot.
	/// </summary>
	public GameObject m_tracer;
	public float m_flashTime = 0.05f;

	private RouteFollowerBase m_followerComp;
	private EnemyState[] m_states;
	private EnemyState m_currentState;
	private eAnimType m_animType = eAnimType.WA_NORMAL;
	private TimeRange m_muzzleTimer;
	private TimeRange m_tracerTimer;

	void Start()
	{
		m_followerComp = m_follower.GetComponent<RouteFollowerBase>();
		m_muzzleTimer = new TimeRange(m_flashTime, m_flashTime);
		m_tracerTimer = new TimeRange(m_flashTime, m_flashTime);
		m_states = new EnemyState[STATE_MAX];
		m_states[STATE_IDLE] = new EnemyIdle(STATE_IDLE, "idle", gameObject, m_follower);
		m_states[STATE_RUN] = new EnemyRun(STATE_RUN, "run", gameObject, m_follower);
		m_states[STATE_COVER_CROUCHED] = new EnemyCrouchDown(STATE_COVER_CROUCHED, "cover crouched", gameObject, m_follower);
		m_states[STATE_COVER_STANDING] = new EnemyCrouchUp(STATE_COVER_STANDING, "cover standing", gameObject, m_follower);
		m_currentState = m_states[STATE_IDLE];
		m_currentState.Enter();
	}

	void Update()
	{
		transform.position = m_follower.transform.position;
		transform.rotation = m_follower.transform.rotation;
		int next = STATE_RUN;
		if (m_followerComp.IsMoving() == false)
		{
			RouteCover cover = m_followerComp.GetCoverNode().GetComponent<RouteCover>();
			if (cover != null)
			{
				next = cover.m_crouch ? STATE_COVER_CROUCHED : STATE_COVER_STANDING;
			}
		}
		if (next != m_currentState.GetID())
		{
			SetState(next);
		}
		// A flash shown by last frame's shot goes out before this frame's shot, so each one shows
		// for at least a frame.
		if (m_muzzle.active == true && m_muzzleTimer.Update() == true)
		{
			m_muzzle.active = false;
		}
		if (m_tracer.active == true && m_tracerTimer.Update() == true)
		{
			m_tracer.active = false;
		}
		m_currentState.Update();
	}

	void LateUpdate()
	{
		m_currentState.LateUpdate();
	}

	private void SetState(int id)
	{
		m_currentState.Exit();
		m_currentState = m_states[id];
		m_animType = (id == STATE_COVER_CROUCHED) ? eAnimType.WA_CROUCHED : eAnimType.WA_NORMAL;
		m_currentState.Enter();
	}

	public eAnimType GetCurrentAnimType()
	{
		return m_animType;
	}

	public string GetFireAnimationName()
	{
		AnimationClip clip = (m_animType == eAnimType.WA_NORMAL) ? m_fireAnim : m_fireAnimCrouched;
		if (clip == null)
		{
			return EnemyGlobal.gAnimNone;
		}
		return clip.name;
	}

	public float GetInaccuracy()
	{
		return m_inaccuracy;
	}

	public float GetDamagePerBullet()
	{
		return m_damagePerBullet;
	}

	public LayerMask GetEnvMask()
	{
		return m_envMask;
	}

	public Vector3 GetTracerStartPos()
	{
		return m_muzzle.transform.position;
	}

	public Vector3 GetTracerPos()
	{
		return m_tracer.transform.position;
	}

	public void PlayFireSound()
	{
		audio.clip = m_fireSound;
		audio.Play();
	}

	public void EnableMuzzle()
	{
		m_muzzle.active = true;
		m_muzzleTimer.Reset();
	}

	/// <summary>
	/// Lays the tracer from the muzzle along dir for distance, the shot's length up to its hit.
	/// </summary>
	public void FireTracer(float distance, Vector3 dir, Vector3 target)
	{
		m_tracer.transform.position = GetTracerStartPos();
		m_tracer.transform.rotation = Quaternion.LookRotation(dir);
		m_tracer.transform.localScale = new Vector3(1.0f, 1.0f, distance);
		m_tracer.active = true;
		m_tracerTimer.Reset();
	}
}
