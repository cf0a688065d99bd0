/*
 * Plays footstep clips for a rigidbody player while it stays in contact with a collider. The
 * body's speed picks walk or run, the tag of the touched object picks a clip array, and a helper
 * sets a random clip and a volume scaled by Globals.gSoundVol. A new step only starts once the
 * previous clip has finished, so clip length sets the step rhythm.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class FootStepsRigidbody : MonoBehaviour
{
	public AudioClip[] concrete;
	public AudioClip[] wood;
	public AudioClip[] dirt;
	public AudioClip[] metal;
	public AudioClip[] common;

	/// <summary>
	/// Each helper sets this false and back to true in the same call, so every check in
	/// OnCollisionStay sees it true.
	/// </summary>
	private bool step = true;

	public float audioStepLengthWalk = 0.45f;
	public float audioStepLengthRun = 0.25f;

	public float walkSpeed = 4.0f;
	public float runSpeed = 7.0f;

	void OnCollisionStay (Collision col)
	{
		//If our player is already making sounds then abort routine.
		if(audio.isPlaying)
			return;

		PlayerRigidMover player = GetComponent<PlayerRigidMover>();
		// A walk needs a speed strictly between walkSpeed minus error and walkSpeed plus error,
		// which is 3 to 5 by default. A run needs more than runSpeed minus error, which is 6.
		// Speeds from 5 through 6, or at or below 3, play nothing; for example, 6.5 on a Wood tag
		// picks RunOnWood. The Concrete and Untagged tags share the first two checks.
		float error = 1.0f;
		
		////******************* Walk Sounds **********************
		//Walk on Concrete
		if( ((rigidbody.velocity.magnitude > walkSpeed - error) && (rigidbody.velocity.magnitude < walkSpeed + error) && (col.gameObject.tag == "Concrete") && step) ||
		   (rigidbody.velocity.magnitude < walkSpeed + error) && (rigidbody.velocity.magnitude > walkSpeed - error) && (col.gameObject.tag == "Untagged") && step )
			WalkOnConcrete();
		//Run on Concrete
		else if(((rigidbody.velocity.magnitude > runSpeed - error) && (col.gameObject.tag == "Concrete") && step) ||
					(col.gameObject.tag == "Untagged") && (rigidbody.velocity.magnitude > runSpeed - error) && step)
		{
				RunOnConcrete();
		}
		else
		{
			//Walk on Wood
			if((rigidbody.velocity.magnitude > walkSpeed - error) && (rigidbody.velocity.magnitude < walkSpeed + error) && (col.gameObject.tag == "Wood") && step )
					WalkOnWood();
			else
			{
				//Run on Wood
				if((rigidbody.velocity.magnitude > runSpeed - error) && (col.gameObject.tag == "Wood") && step)
				{
						RunOnWood();
				}
				else
				{
					//Walk on Dirt
					if((rigidbody.velocity.magnitude > walkSpeed - error) && (rigidbody.velocity.magnitude < walkSpeed + error) && (col.gameObject.tag == "Dirt") && step )
							WalkOnDirt();
					else
					{
						//Run on Dirt
						if((rigidbody.velocity.magnitude > runSpeed - error) && (col.gameObject.tag == "Dirt") && step)
						{
								RunOnDirt();
						}
						else
						{
							//Walk on Metal
							if((rigidbody.velocity.magnitude > walkSpeed - error) && (rigidbody.velocity.magnitude < walkSpeed + error) && (col.gameObject.tag == "Metal") && step )
									WalkOnMetal();
							else
							{
								//Run on Metal
								if((rigidbody.velocity.magnitude > runSpeed - error) && (col.gameObject.tag == "Metal") && step)
								{
										RunOnMetal();
								}
								else
								{
									//Walk on Common
									if((rigidbody.velocity.magnitude > walkSpeed - error) && (rigidbody.velocity.magnitude < walkSpeed + error) && (col.gameObject.tag == "Common") && step )
									{
										Globals.DEBUG_LOG("Common Walk Sound!");
											WalkOnCommon();
									}
									else
									{
										//Run on Common
										if((rigidbody.velocity.magnitude > runSpeed - error) && (col.gameObject.tag == "Common") && step)
										{
											{
												Globals.DEBUG_LOG("Common Run Sound!");
												RunOnCommon();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	////******************* Walk Functions **********************

	/// <summary>
	/// While the player is walking on Common materials this function will play proper sound.
	/// </summary>
	void WalkOnCommon()
	{
		step = false;
		// Random.Range with integer bounds excludes the upper bound, so any clip can be picked;
		// the array must not be empty.
		audio.clip = common[Random.Range(0, common.Length)];
		audio.volume = 1.0f * Globals.gSoundVol;
		// Play starts the new clip, and OnCollisionStay then waits on audio.isPlaying until it
		// ends.
		audio.Play();
		step = true;
	}
	
	/// <summary>
	/// While the player is running on Common materials this function will play proper sound.
	/// </summary>
	void RunOnCommon()
	{
		step = false;
		audio.clip = common[Random.Range(0, common.Length)];
		audio.volume = 0.3f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}

	/// <summary>
	/// While the player is walking on concrete materials this function will play proper sound.
	/// </summary>
	void WalkOnConcrete()
	{	
		step = false;
		audio.clip = concrete[Random.Range(0, concrete.Length)];
		audio.volume = 1.0f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}

	/// <summary>
	/// While the player is running on concrete materials this function will play proper sound.
	/// </summary>
	void RunOnConcrete()
	{	
		step = false;
		audio.clip = concrete[Random.Range(0, concrete.Length)];
		audio.volume = 0.3f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}

	/// <summary>
	/// While the player is walking on wood materials this function will play proper sound.
	/// </summary>
	void WalkOnWood()
	{
		step = false;
		audio.clip = wood[Random.Range(0, wood.Length)];
		// Walks on wood, dirt and metal play at 0.1 of gSoundVol, quieter than the 0.3 used for
		// every run and the 1.0 used for concrete and common walks.
		audio.volume = 0.1f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}
	
	/// <summary>
	/// While the player is running on wood materials this function will play proper sound.
	/// </summary>
	void RunOnWood()
	{
		step = false;
		audio.clip = wood[Random.Range(0, wood.Length)];
		audio.volume = 0.3f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}

	/// <summary>
	/// While the player is walking on dirt materials this function will play proper sound.
	/// </summary>
	void WalkOnDirt()
	{
		step = false;
		audio.clip = dirt[Random.Range(0, dirt.Length)];
		audio.volume = 0.1f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}
	
	/// <summary>
	/// While the player is running on dirt materials this function will play proper sound.
	/// </summary>
	void RunOnDirt()
	{
		step = false;
		audio.clip = dirt[Random.Range(0, dirt.Length)];
		audio.volume = 0.3f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}

	/// <summary>
	/// While the player is walking on metal materials this function will play proper sound.
	/// </summary>
	void WalkOnMetal()
	{
		step = false;
		audio.clip = metal[Random.Range(0, metal.Length)];
		audio.volume = 0.1f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}
	
	/// <summary>
	/// While the player is running on metal materials this function will play proper sound.
	/// </summary>
	void RunOnMetal()
	{
		step = false;
		audio.clip = metal[Random.Range(0, metal.Length)];
		audio.volume = 0.3f * Globals.gSoundVol;
		audio.Play();
		step = true;
	}	
}
