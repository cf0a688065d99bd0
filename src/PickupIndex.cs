/*
 * Holds one inspector-set integer, setPickup, for other code to read.
 */
using UnityEngine;

public class PickupIndex : MonoBehaviour
{
	public int setPickup;
}
