/*
 * Shared pickup behaviour. Start caches the current mission and doubles the prefab's box collider,
 * Update bobs the prefab up and down while spinning it, and Use ends a tutorial step. Subclasses
 * override Use and Update and call these base versions.
 */
using UnityEngine;

public class PickupBase : MonoBehaviour
{
	public string pickupName;
	public pickupType pickupType;
	public MissionData m_CurrentMission;
	PlayerData m_PlayerData;

	public GameObject pickupPrefab;
	private TimeRange m_bob;
	public float range = 250;
	private bool m_bobDirection = true;
	private float m_bobSpeed = 0.05f;

	public pickupType GetPickupType()
	{
		return this.pickupType;	
	}

	// Use this for initialization
	void Start () 
	{
		m_bob = new TimeRange(1.0f, 1.0f);
		m_PlayerData = PlayerData.Instance;
		
		// Replaces any inspector value of m_CurrentMission with the mission selected by
		// PlayerData's fantasy and mission numbers.
		m_CurrentMission = m_PlayerData.m_FantasyData[m_PlayerData.GetFantasyNo()].m_MissionData[	m_PlayerData.GetMissionNo()];
		
		// Requires a BoxCollider on pickupPrefab.
		pickupPrefab.GetComponent<BoxCollider>().size *= 2.0f;
	}

	public virtual void Update () 
	{
		// Each time m_bob reports true it is reset and the direction flips, so the prefab
		// alternates rising and falling at m_bobSpeed units per second.
		if(m_bob.Update())
		{
			m_bob.Reset();
			m_bobDirection = !m_bobDirection;
		}

		if(m_bobDirection)
		{
			pickupPrefab.transform.position += Vector3.up * m_bobSpeed * Time.deltaTime;
		}
		else
		{
			pickupPrefab.transform.position -= Vector3.up * m_bobSpeed * Time.deltaTime;
		}

		pickupPrefab.transform.RotateAroundLocal(new Vector3( 0.0f, 1.0f, 0.0f), 5.0f * Time.deltaTime);
	}
	
	public virtual void Use ()
	{
		// Only the pickup the follower is steering toward, and only during tutorial popup 1, ends
		// the forced pickup and closes that popup.
		if (Globals.gTutorialMode && ( InGameMenuController.currentTutorialPopup == 1) &&
		   EnemyGlobal.gPlayerFollower.GetSeekingPickup() == gameObject)
		{
			EnemyGlobal.gPlayerFollower.PickedForcedPickup();
			EnemyGlobal.gPlayerFollower.hInGameMenuController.GetComponent<InGameMenuController>().disableTutorial();
			EnemyGlobal.gPlayerFollower.hInGameMenuController.GetComponent<InGameMenuController>().resetBounceEffect();
		}
	}
}
