/*
 * The player's route follower. Awake names it in EnemyGlobal, and Start finds the in-game menu
 * (the object tagged InGameMenu). During the tutorial it seeks m_seekingPickup, a pickup the
 * player is made to take; PickedForcedPickup ends that.
 */
using UnityEngine;

public class PlayerRouteFollower : RouteFollowerBase
{
	public GameObject m_seekingPickup;
	[HideInInspector]
	public GameObject hInGameMenuController;
	
	void Awake()
	{
		EnemyGlobal.gPlayerFollower = this;
	}
	
	void Start()
	{
		hInGameMenuController = GameObject.FindWithTag("InGameMenu");
	}
	
	public GameObject GetSeekingPickup()
	{
		return m_seekingPickup;
	}
	
	public void PickedForcedPickup()
	{
		m_seekingPickup = null;
	}
}
