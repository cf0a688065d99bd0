/*
 * Component holding two cover speed scale factors, both defaulting to 1.
 */
using UnityEngine;

public class EnemySpeedConfig : MonoBehaviour 
{
	public float m_coverScale = 1.0f;
	public float m_coverOutScale = 1.0f;
    
    void Start () 
	{
		
	}
}
