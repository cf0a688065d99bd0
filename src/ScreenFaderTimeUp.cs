/*
 * Runs the same alpha fade and end-of-level sequence as ScreenFader, but draws the logo exactly
 * centred. It keeps no flag of its own and sets and clears ScreenFader.ms_FaderActive instead.
 */
using UnityEngine;

public class ScreenFaderTimeUp : MonoBehaviour {
	
	public eFadeType m_fadeType = eFadeType.FADE_OUT;
	
	float m_alpha = 1.0f;

	public Texture m_blackTexture;
	public Texture m_logoTexture;
	
	public float m_fadeSpeed = 1.0f;

	private Transform hInGameMenuController;

	private bool m_fadeEnabled;
	private bool m_fadeComplete;
	
	// Use this for initialization
	void Start () 
	{

		ScreenFader.ms_FaderActive =true;

		m_fadeEnabled = false;
		if(m_fadeType == eFadeType.FADE_OUT)
		{
			m_alpha = 1.0f;
			Invoke("StartFade",3.0f);
		}
		else
		{
			m_alpha = 0.0f;
			Invoke("StartFade",0.5f);
		}
	}

	void OnDestroy()
	{
		ScreenFader.ms_FaderActive =false;
	}

	void StartFade()
	{
		// Found when the fade starts; FadeInLevelEnd calls EndLevel through this reference.
		hInGameMenuController = GameObject.FindGameObjectWithTag("InGameMenu").transform;

		m_fadeEnabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(!m_fadeEnabled)
			return;
		
		if(m_fadeType == eFadeType.FADE_OUT)
		{
			m_alpha -= m_fadeSpeed * Time.deltaTime;
			if(m_alpha <= 0.0f)
			{
				m_alpha = 0.0f;
				
				// Guards against a second Destroy on frames where alpha stays at the clamped
				// value.
				if(!m_fadeComplete)
				{
					m_fadeComplete = true;
					Destroy(this.gameObject);
				}
			}
		}
		else
		{
			m_alpha += m_fadeSpeed * Time.deltaTime;
			if(m_alpha >= 1.0f)
			{
				if(!m_fadeComplete)
				{
					// The level ends one second after full black; FadeInLevelEnd then destroys
					// this object.
					m_fadeComplete = true;
					
					Invoke("FadeInLevelEnd",1.0f);
				}
				m_alpha = 1.0f;
			}
		}

	}

	void FadeInLevelEnd()
	{
		
		m_fadeComplete = true; 
		
		hInGameMenuController.GetComponent<InGameMenuController>().EndLevel();
		
		Destroy(this.gameObject);
		
	}

	void OnGUI()
	{
		// A timeScale below 1 would slow or stop the deltaTime-based fade, so it is restored on
		// every GUI pass.
		if(Time.timeScale < 1.0f)
		{
			Time.timeScale = 1.0f;
		}

	
		GUI.color = new Color(1.0f,1.0f,1.0f,m_alpha); 
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), m_blackTexture);
	
		Vector2 v_logoSize = new Vector2(m_logoTexture.width,m_logoTexture.height);
		
		Vector2 halfLogoSize = v_logoSize * 0.5f;
		
		Vector2 screenMid = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f); 
		
		// With no offset, an 800-wide screen and a 200-wide logo give x = 400 - 100 = 300.
		float diff =0f;
		GUI.color = new Color(1.0f,1.0f,1.0f,m_alpha); 
		GUI.DrawTexture(new Rect(screenMid.x - halfLogoSize.x + diff, screenMid.y - halfLogoSize.y, v_logoSize.x, v_logoSize.y), m_logoTexture);
	}
}
