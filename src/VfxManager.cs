/*
 * Makes the level's effects. Awake names it in EnemyGlobal. GetVfx returns an active copy of the
 * prefab for an effect type, or null when no prefab is set for it.
 */
using UnityEngine;

public class VfxManager : MonoBehaviour
{
	/// <summary>
	/// One prefab per eVfxType, at its value; a prefab carries CFX_AutoDestructShuriken.
	/// </summary>
	public GameObject[] m_vfxPrefabs;
	
	void Awake()
	{
		EnemyGlobal.gVfxManager = this;
	}
	
	public GameObject GetVfx(eVfxType type)
	{
		if(m_vfxPrefabs == null || (int)type >= m_vfxPrefabs.Length || m_vfxPrefabs[(int)type] == null)
			return null;
		
		GameObject vfx = (GameObject)Instantiate(m_vfxPrefabs[(int)type]);
		vfx.SetActiveRecursively(true);
		return vfx;
	}
}
