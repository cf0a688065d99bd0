/*
 * Fades a UIButton's alpha in or out at one unit per second, so each fade takes about one second.
 * FadeIn and FadeOut set the starting alpha at once, and Update steps it each frame; Start must
 * have run first so comp is set.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour 
{
	private UIButton comp;
	
	private float targetAlpha;
	private float currentAlpha;
	
	private bool fadeIn;
	private bool fadeOut;
	
	private Color color;			//variable to store the color component 
	
	// Use this for initialization
	void Start () {
		comp = this.GetComponent<UIButton>();
		
	}
	
	// Update is called once per frame
	void Update () {
		// If both flags are set, the fade-out runs first; only alpha changes, and RGB is re-read
		// from the button each frame.
		if(fadeOut)
		{
			currentAlpha -= Time.deltaTime;
			color = comp.color;
			color.a = currentAlpha;
			comp.SetColor(color);
			if(currentAlpha <= targetAlpha)
			{
				fadeOut = false;
			}
		}
		else if(fadeIn)
		{
			currentAlpha += Time.deltaTime;
			color = comp.color;
			color.a = currentAlpha;
			comp.SetColor(color);
			if(currentAlpha >= targetAlpha)
			{
				fadeIn = false;
			}
		}
	}
	
	public void FadeIn()
	{
		fadeIn = true;
		currentAlpha = 0.0f;
		targetAlpha = 1.0f;
		color = comp.color;
		color.a = currentAlpha;
		comp.SetColor(color);
	}
	
	public void FadeOut()
	{
		fadeOut = true;
		currentAlpha = 1.0f;
		targetAlpha = 0.0f;
		color = comp.color;
		color.a = currentAlpha;
		comp.SetColor(color);
	}
	
	/// <summary>
	/// Stops a fade where it is, without restoring the alpha.
	/// </summary>
	public void reset()
	{
		fadeIn = false;
		fadeOut = false;
	}
}
