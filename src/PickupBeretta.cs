/*
 * Uses PickupBase unchanged: the same bob, spin and tutorial check.
 */
using UnityEngine;

public class PickupBeretta : PickupBase 
{
}
