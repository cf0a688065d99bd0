/*
 * Holds one eGameState value on a scene object and has no behaviour.
 */
using UnityEngine;

public class GameState : MonoBehaviour 
{
	public eGameState gameState;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
