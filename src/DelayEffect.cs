/*
 * Weapon sway: each frame the object eases toward its starting local position, offset opposite to
 * mouse movement.
 */
using UnityEngine;

public class DelayEffect : MonoBehaviour
{
	public float amount = 0.02f;//weapon delay
	public float maxAmount = 0.03f;
	public float smooth = 3f;
	Vector3 def ;
 
	void Start () 
	{
		// Rest position that every sway offset is measured from.
		def = transform.localPosition;	
	}
 
	void Update () 
	{
		float factorX = -Input.GetAxis ("Mouse X") * amount;	
		float factorY = -Input.GetAxis ("Mouse Y") * amount;	
 
		// Example: a Mouse X of 2 gives -0.04, clamped to -0.03 by the default maxAmount.
		if (factorX > maxAmount) {factorX = maxAmount;}
		if (factorX < -maxAmount) {factorX = -maxAmount;}
		if (factorY > maxAmount) {factorY = maxAmount;}
		if (factorY < -maxAmount) {factorY = -maxAmount;}
 
		Vector3 final = new Vector3(def.x + factorX,def.y + factorY, def.z);
 
		// Lerping by deltaTime times smooth (about 0.05 at 60 fps) closes part of the gap each
		// frame.
		transform.localPosition = Vector3.Lerp (transform.localPosition,final,Time.deltaTime*smooth);
	}

}
