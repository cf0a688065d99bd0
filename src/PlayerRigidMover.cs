/*
 * Marks the player's rigidbody-moved body; FootStepsRigidbody looks it up on the same object.
 */
using UnityEngine;

public class PlayerRigidMover : MonoBehaviour
{
}
