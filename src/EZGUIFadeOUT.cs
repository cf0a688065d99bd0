/*
 * Fades a SpriteText and/or UIButton on the same object from full brightness down to 0.1, then
 * deactivates the object and all its children. Update steps one shared factor and copies it into
 * the RGB channels, the alpha, or both.
 */
using UnityEngine;

public class EZGUIFadeOUT : MonoBehaviour {
	
	
	private bool enableFading = true;
	
	private float factor = 1.0f;
	private float max_val = 1.0f;
	private float min_val = 0.1f;
	
	
	//Set these two value
	public bool EnableDeltaTime = true;
	/// <summary>
	/// This is a rate, not a time: the factor moves duration units per second, so the fall from 1.0
	/// to 0.1 takes 0.9 / 2 = 0.45 s at the default.
	/// </summary>
	public float duration = 2f;
	public bool bGlowColor = true;
	public bool bGlowAlpha = false;
	
	private SpriteText compSpriteTxt;
	private UIButton buttonComp;
	private Color c;

	void Start () 
	{
		compSpriteTxt = GetComponent<SpriteText>();
		if(compSpriteTxt != null)
		{
			max_val = 1;
			min_val = 0.1f;
		}
		
		
		buttonComp = GetComponent<UIButton>();
		if(buttonComp != null)
		{
			max_val = 1;
			min_val = 0.1f;
		}
	}
	
	void Update ()
	{
		// Fade In and Out effect
		if ( enableFading )
		{
			if( EnableDeltaTime )
			{
				factor += duration * Time.deltaTime;
			}
			else
			{
				// Without delta time the step is fixed at 2 * 0.033 = 0.066 per frame, so the fall
				// takes about 14 frames.
				factor += duration * 0.033f;
			}
			
			
			
			if ( factor >= max_val )
			{
				enableFading = false;  // disable fading so that it can fade down again
			}
		}
		else
		{
			if( EnableDeltaTime )
			{
				factor -= duration * Time.deltaTime;
			}
			else
			{
				factor -= duration * 0.033f;
			}
			
			if ( factor <= min_val )
			{
				// The factor goes back to 1 with fading left off, so a reactivated object fades
				// down again from full.
				factor = 1.0f;
				enableFading = false;
				
				//Disable All Gameobjet under it !!.
				this.gameObject.SetActiveRecursively(false);
			}
		}
		
		//Do the Fading in Runtime
		if(compSpriteTxt != null)
		{	
			c = compSpriteTxt.color;
			
			if(bGlowColor)
			{
				//Set Color
				c.r	= factor;
				c.g = factor;
				c.b = factor;				
			}
			
			//Set Alpha
			if(bGlowAlpha)
			{
				c.a = factor;
			}

			//Assign to color again.
			compSpriteTxt.SetColor(c);
		}
		
		if(buttonComp != null)
		{	
			c = buttonComp.color;
	
			if(bGlowColor)
			{
				//Set Color
				c.r	= factor;
				c.g = factor;
				c.b = factor;				
			}
			
			//Set Alpha
			if(bGlowAlpha)
			{
				c.a = factor;			
			}
			//Assign to color again.
			buttonComp.SetColor(c);
		}
		
		
		
	}
	
}
