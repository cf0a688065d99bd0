/*
 * Pulses the brightness of whichever UIButton, GUITexture, SpriteText or UIProgressBar is on the
 * object by moving factor between min_val and max_val. Start picks the range, Update steps factor
 * and writes it to each component's color, and SetEnable stops the pulse with a fixed bright or
 * dim color.
 */
using UnityEngine;

public class GlowingButton : MonoBehaviour {
	public bool enable = true;
	private bool glow = true;
	
	private UIButton buttonComp;
	private GUITexture compGUITex;
    private SpriteText compSpriteTxt;
	private UIProgressBar compProgressBar;
	private Color c;
	
	private float factor = 1.0f;
	public float BlinkingSpeed = 2.0f;
	public bool bGlowColor = true;
	public bool bGlowAlpha = false;
	public bool EnableDeltaTime = true;
	
	private float max_val = 1.0f;
	private float min_val = 0.1f;
	
	// Use this for initialization
	void Start () {
		
		buttonComp = this.GetComponent<UIButton>();
		if(buttonComp != null)
		{
			max_val = 1.0f;
			min_val = 0.2f;	
		}

		compGUITex = this.GetComponent<GUITexture>();
		if(compGUITex != null)
		{
			max_val = 0.8f;
			min_val = 0.2f;	
		}
        compSpriteTxt = this.GetComponent<SpriteText>();
		if(compSpriteTxt != null)
		{
			max_val = 1.0f;
			min_val = 0.2f;	
		}
		// The checks run in order and each one overwrites the range, so with several components
		// the last one found wins; for example, a progress bar keeps 0.7 to 1.0.
		compProgressBar= this.GetComponent<UIProgressBar>();
		if(compProgressBar != null)
		{
			max_val = 1.0f;
			min_val = 0.7f;		
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!enable) return;
		
		if(glow)
		{
			// Brightening uses BlinkingSpeed, but dimming always uses 2 per second. The fixed
			// steps of 0.033 and 0.066 equal the delta-time steps at speed 2 for a 30 fps frame.
			if(EnableDeltaTime)
			  factor += BlinkingSpeed * Time.deltaTime;
			else
			  factor += BlinkingSpeed * 0.033f;
			
			// factor starts at 1.0 with glow true, so on the first frame it passes max_val and the
			// first phase dims; it can overshoot either bound by one step.
			if(factor >= max_val)
			{
				glow = false;
			}
		}
		else
		{	
			if(EnableDeltaTime)
			  factor -= 2.0f * Time.deltaTime;
			else
			  factor -= 0.066f;
			
			if(factor <= min_val)
			{
				glow = true;
			}
		}
		
		
		if(buttonComp != null)
		{
			c = buttonComp.color;	
			if(bGlowColor)
			{
				c.r = factor;		
				c.g = factor;		
				c.b = factor;	
			}

			if(bGlowAlpha)
			{
				c.a = factor;	
			}
			
			buttonComp.SetColor(c);
		}

		if(compGUITex != null)
		{
			c = compGUITex.color;	
			if(bGlowColor)
			{
				c.r = factor;		
				c.g = factor;		
				c.b = factor;	
			}

			if(bGlowAlpha)
			{
				c.a = factor;	
			}
			
			compGUITex.color = c;
		}
		
		if(compSpriteTxt != null)
		{
			c = compSpriteTxt.color;	
			if(bGlowColor)
			{
				c.r = factor;		
				c.g = factor;		
				c.b = factor;	
			}

			if(bGlowAlpha)
			{
				c.a = factor;	
			}
			
			compSpriteTxt.SetColor(c);
		}
		
		if(compProgressBar != null)
		{
			c = compProgressBar.color;	
			if(bGlowColor)
			{
				c.r = factor;		
				c.g = factor;		
				c.b = factor;	
			}
			if(bGlowAlpha)
			{
				c.a = factor;	
			}
			
			compProgressBar.SetColor(c);	
		}
	}
	
	public void SetEnable(bool val)
	{
		enable = val;
		
		// On disable, factor becomes min_val only when a UIButton is present; otherwise every
		// component gets max_val, alpha included.
		factor = max_val;
		
		if(buttonComp != null)
		{
			factor = (enable == true) ? max_val : min_val;
			buttonComp.SetColor(new Color(factor,factor,factor,factor));
		}
		
		if(compGUITex != null)
		{
			compGUITex.color = new Color(factor,factor,factor,factor);
		}
		
		if(compSpriteTxt != null)
		{
			compSpriteTxt.SetColor(new Color(factor,factor,factor,factor));
		}

		if(compProgressBar != null)
		{
			compProgressBar.SetColor(new Color(factor,factor,factor,factor));
		}
	}
}
