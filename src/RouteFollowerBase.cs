/*
 * Moves its object along a route of node objects at m_speed, turned the way it goes. It stops at a
 * node holding a RouteCover until MoveToNextNode sends it on, and at the route's last node. An
 * enemy's EnemyBase follows this object and picks its state from it.
 */
using UnityEngine;

public class RouteFollowerBase : MonoBehaviour 
{
	public GameObject[] m_nodes;
	public float m_speed = 4.0f;
	/// <summary>
	/// Point the enemy's upper body looks at while it does not target the player; without it, the
	/// node ahead.
	/// </summary>
	public Transform m_lookAt;
	protected int m_currentNode = 0;
	protected bool m_moving = true;

	void Update()
	{
		if (m_moving == false)
		{
			return;
		}
		Vector3 target = m_nodes[m_currentNode].transform.position;
		Vector3 direction = target - transform.position;
		float step = m_speed * Time.deltaTime;
		if (direction.magnitude <= step)
		{
			transform.position = target;
			// A cover holds the follower until MoveToNextNode; the last node ends the route.
			if (m_nodes[m_currentNode].GetComponent<RouteCover>() != null || m_currentNode >= m_nodes.Length - 1)
			{
				m_moving = false;
			}
			else
			{
				m_currentNode++;
			}
			return;
		}
		direction.Normalize();
		transform.position += direction * step;
		transform.rotation = Quaternion.Euler(0, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
	}

	public bool IsMoving()
	{
		return m_moving;
	}

	/// <summary>
	/// The node the follower stands at or heads for; EnemyState reads its RouteCover.
	/// </summary>
	public GameObject GetCoverNode()
	{
		return m_nodes[m_currentNode];
	}

	/// <summary>
	/// Sends the follower on toward the next node; false at the route's last node.
	/// </summary>
	public bool MoveToNextNode()
	{
		if (m_currentNode >= m_nodes.Length - 1)
		{
			return false;
		}
		m_currentNode++;
		m_moving = true;
		return true;
	}

	public Vector3 GetLookAt()
	{
		if (m_lookAt != null)
		{
			return m_lookAt.position;
		}
		if (m_moving == true)
		{
			return m_nodes[m_currentNode].transform.position;
		}
		return transform.position + transform.forward;
	}
}
