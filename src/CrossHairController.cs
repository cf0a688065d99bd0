/*
 * Drives a four-arm crosshair and a centre hit marker drawn with the EZ GUI camera. initialize()
 * binds every piece to that camera and hides the pieces. activate() then caches the player and the
 * current weapon and shows the crosshair; it must run before Update, which reads those references.
 * Each frame Update turns pointer travel into a decaying spread, adds player speed and the
 * weapon's trigger factor, clamps the total to the weapon's hip or aim inaccuracy range, and
 * pushes the arms outward by it. Arm colours follow the booster state and the targeted enemy.
 */
using UnityEngine;

public class CrossHairController : MonoBehaviour 
{
	public GameObject m_bottomObject;
	public GameObject m_crossObject;
	public GameObject m_leftObject;
	public GameObject m_rightObject;
	public GameObject m_topObject;
	
	[HideInInspector]
	public float m_crosshairDisplacement;
	
	[HideInInspector]
	public float m_enemyHurtTimer;
	
	/// <summary>
	/// Travel multiplier in hip mode, and also the decay per second of the spread. In hip mode, one
	/// pixel of pointer travel per frame exactly cancels the decay.
	/// </summary>
	protected float MAX_CROSSHAIR_DISPLACEMENT_SPEED = 30;
	protected float MAX_CROSSHAIR_AIM_DISPLACEMENT_SPEED = 3;
	protected float MAX_CROSSHAIR_DISPLACEMENT = 20;
	
	protected float CROSSHAIR_CENTER_BUFFER = 2.5f;
	protected int CROSSHAIR_WIDTH = 28;
	protected int CROSSHAIR_HEIGHT = 28;
	
	protected GameObject m_GUICamera;
	protected GameObject m_player;
	protected WeaponManager m_wManager;
	protected WeaponBase m_wBase;
	
	protected EZScreenPlacement m_crosshair;
	protected EZScreenPlacement m_bottom;
	protected EZScreenPlacement m_cross;
	protected EZScreenPlacement m_left;
	protected EZScreenPlacement m_right;
	protected EZScreenPlacement m_top;
	protected UIButton m_bottomButton;
	protected UIButton m_crossButton;
	protected UIButton m_leftButton;
	protected UIButton m_rightButton;
	protected UIButton m_topButton;
	
	/// <summary>
	/// Pointer position at the previous sample; the distance from it is the travel that feeds the
	/// spread.
	/// </summary>
	protected Vector3	m_lastMousePosition;
	
	protected float		MIN_CROSSHAIR_DISPLACEMENT = 0;
	
	protected bool m_isActive = false;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// Must run before showCrossHair, activate or Update, because it fills every placement and
	/// button reference they use. It throws if no object named CameraGUI exists. It leaves the root
	/// active and the five pieces inactive.
	/// </summary>
	public void initialize()
	{
		m_GUICamera = GameObject.Find("CameraGUI");
		Globals.DEBUG_LOG("==========Crosshair initialize : " + m_GUICamera.name);
		
		// initializing
		Camera guiCamera = m_GUICamera.camera;
		
		// assign the gameobject
		m_crosshair = gameObject.GetComponent<EZScreenPlacement>();
		m_bottom = m_bottomObject.GetComponent<EZScreenPlacement>();
		m_cross = m_crossObject.GetComponent<EZScreenPlacement>();
		m_left = m_leftObject.GetComponent<EZScreenPlacement>();
		m_right = m_rightObject.GetComponent<EZScreenPlacement>();
		m_top = m_topObject.GetComponent<EZScreenPlacement>();
		
		m_bottomButton = m_bottomObject.GetComponent<UIButton>();
		m_crossButton = m_crossObject.GetComponent<UIButton>();
		m_leftButton = m_leftObject.GetComponent<UIButton>();
		m_rightButton = m_rightObject.GetComponent<UIButton>();
		m_topButton = m_topObject.GetComponent<UIButton>();
		
		// initialize screen placement
		m_crosshair.renderCamera = guiCamera;
		m_bottom.renderCamera = guiCamera;
		m_cross.renderCamera = guiCamera;
		m_left.renderCamera = guiCamera;
		m_right.renderCamera = guiCamera;
		m_top.renderCamera = guiCamera;
		
		// initialize screen placement
		m_bottomButton.renderCamera = guiCamera;
		m_crossButton.renderCamera = guiCamera;
		m_leftButton.renderCamera = guiCamera;
		m_rightButton.renderCamera = guiCamera;
		m_topButton.renderCamera = guiCamera;
		
		m_bottomObject.active = false;
		m_crossObject.active = false;
		m_leftObject.active = false;
		m_rightObject.active = false;
		m_topObject.active = false;
		
		refreshCrossHair();
	}
	
	public void showCrossHair()
	{
		gameObject.SetActiveRecursively(true);
		
		refreshCrossHair();
	}
	
	/// <summary>
	/// Deactivates the whole hierarchy, then re-activates only the root, so Update keeps running
	/// while the pieces stay hidden.
	/// </summary>
	public void hideCrossHair()
	{
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		refreshCrossHair();
	}
	
	// This is a general function
	private void refreshCrossHair()
	{
		m_crosshair.PositionOnScreen();
		m_bottom.PositionOnScreen();
		m_cross.PositionOnScreen();
		m_left.PositionOnScreen();
		m_right.PositionOnScreen();
		m_top.PositionOnScreen();
	}
	
	/**
	 * This function should be called
	 * if the player is loaded and ready to use
	 */
	public void activate()
	{
		Globals.DEBUG_LOG("==========Activate Crosshair!!!");
		
		m_player = GameObject.Find("Player");
		
		m_wManager = GameObject.FindGameObjectWithTag("WeaponManager").GetComponent<WeaponManager>();
		m_wBase = m_wManager.weaponsInUse[m_wManager.weaponToSelect].GetComponent<WeaponBase>();
		
		m_lastMousePosition = Input.mousePosition;

		m_isActive = true;
		showCrossHair();
	}
	
	/**
	 * This function stops all sprites of the cross
	 */
	public void deActivate()
	{
		// Re-runs initialize, which hides the five pieces while the root stays active, and stops
		// the spread and hurt marker until activate runs again.
		m_isActive = false;
		initialize();
	}
	
	public void resetCrosshair()
	{
		m_crosshairDisplacement = 0;
		m_lastMousePosition = Input.mousePosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// m_wBase is set only by activate, so Update does nothing until activate has run.
		if(m_wBase == null || m_wBase.m_CharDamage == null)
		{
			return;
		}
		
		if(m_isActive)
		{
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				TouchPhase t_tp;
				
				// Touch travel is also read from Input.mousePosition. A Began touch re-bases it,
				// so moving to a new finger is not counted. After the first Moved touch re-bases,
				// further Moved touches in the same frame add zero.
				foreach(Touch t_touch in Input.touches)
				{
					t_tp = t_touch.phase;
					
					if(t_tp == TouchPhase.Began)
					{
						m_lastMousePosition = Input.mousePosition;
					}
					else if(t_tp == TouchPhase.Ended || t_tp == TouchPhase.Canceled)
					{
					}
					else if(t_tp == TouchPhase.Moved)
					{
						if(m_wBase.IsAimModeOn())
							m_crosshairDisplacement += (Input.mousePosition - m_lastMousePosition).magnitude * Time.deltaTime * MAX_CROSSHAIR_AIM_DISPLACEMENT_SPEED;
						else
							m_crosshairDisplacement += (Input.mousePosition - m_lastMousePosition).magnitude * Time.deltaTime * MAX_CROSSHAIR_DISPLACEMENT_SPEED;
						m_lastMousePosition = Input.mousePosition;
					}
				}
			}
			else
			{
				if(m_wBase.IsAimModeOn())
					m_crosshairDisplacement += (Input.mousePosition - m_lastMousePosition).magnitude * Time.deltaTime * MAX_CROSSHAIR_AIM_DISPLACEMENT_SPEED;
				else
					m_crosshairDisplacement += (Input.mousePosition - m_lastMousePosition).magnitude * Time.deltaTime * MAX_CROSSHAIR_DISPLACEMENT_SPEED;
				m_lastMousePosition = Input.mousePosition;
			}
			
			// Without new motion the spread falls from its cap of 20 to 0 in about 20/30 ≈ 0.67 s.
			m_crosshairDisplacement -= Time.deltaTime * MAX_CROSSHAIR_DISPLACEMENT_SPEED;
	
			if(m_crosshairDisplacement > MAX_CROSSHAIR_DISPLACEMENT)
				m_crosshairDisplacement = MAX_CROSSHAIR_DISPLACEMENT;
	
			if(m_crosshairDisplacement < MIN_CROSSHAIR_DISPLACEMENT)
				m_crosshairDisplacement = MIN_CROSSHAIR_DISPLACEMENT;
			
			// factor for player velocity factor
			float playerVelocity = (int)(m_player.rigidbody.velocity.magnitude)*2;
	
			// factor for trigger fire: random time crosshair movement trigger factor
			float triggerFactor = m_wBase.triggerTime;
	
			// Hip-mode example: 10 pixels of travel in a 0.02 s frame adds 10 * 0.02 * 30 = 6 and
			// decay removes 0.6, leaving 5.4. Speed 6 and trigger time 0 then give 11.4 before the
			// weapon clamp.
			float finaldisplacement = m_crosshairDisplacement + playerVelocity + triggerFactor;
			
			// The total may pass the pointer cap. Its ceiling is MAX_CROSSHAIR_DISPLACEMENT plus
			// the weapon's max inaccuracy, and its floor is the weapon's base inaccuracy, each
			// with separate hip and aim values.
			if(!m_wBase.IsAimModeOn())
			{
				if(finaldisplacement > MAX_CROSSHAIR_DISPLACEMENT + m_wBase.GetMaxInaccuracyHip())
					finaldisplacement = MAX_CROSSHAIR_DISPLACEMENT + m_wBase.GetMaxInaccuracyHip();
	
				if(finaldisplacement < MIN_CROSSHAIR_DISPLACEMENT + m_wBase.GetBaseInaccuracyHip())
					finaldisplacement = MIN_CROSSHAIR_DISPLACEMENT + m_wBase.GetBaseInaccuracyHip();
			}
			else
			{
				if(finaldisplacement > MAX_CROSSHAIR_DISPLACEMENT + m_wBase.GetMaxInaccuracyAim())
					finaldisplacement = MAX_CROSSHAIR_DISPLACEMENT + m_wBase.GetMaxInaccuracyAim();
				
				if(finaldisplacement < MIN_CROSSHAIR_DISPLACEMENT + m_wBase.GetBaseInaccuracyAim())
					finaldisplacement = MIN_CROSSHAIR_DISPLACEMENT + m_wBase.GetBaseInaccuracyAim();
			}
			
			m_enemyHurtTimer -= Time.deltaTime;
			if(m_enemyHurtTimer >= 0)
			{
				m_crossObject.gameObject.active = true;
				m_crossButton.SetColor(new Color(255, 0, 0, m_enemyHurtTimer));
			}
			else
				m_crossObject.gameObject.active = false;
			
			// Each arm sits at buffer + half size + total spread. The half uses integer division
			// (28/2 = 14), so a total of 11.4 puts the top arm at 27.9 and the bottom arm at
			// -27.9.
			m_bottom.screenPos.y = -(CROSSHAIR_CENTER_BUFFER + CROSSHAIR_HEIGHT/2 + finaldisplacement);
			m_left.screenPos.x = -(CROSSHAIR_CENTER_BUFFER + CROSSHAIR_WIDTH/2	+ finaldisplacement);
			m_right.screenPos.x = CROSSHAIR_CENTER_BUFFER + CROSSHAIR_WIDTH/2	+ finaldisplacement;
			m_top.screenPos.y = CROSSHAIR_CENTER_BUFFER + CROSSHAIR_HEIGHT/2	+ finaldisplacement;
		}
		
		// This colour logic runs even while the crosshair is inactive. A booster gives cyan.
		// Otherwise a targeted enemy with health above zero gives red, and no target gives white.
		// A targeted enemy at zero health keeps the previous colour.
		if(!m_wBase.m_CharDamage.BoosterEnabled())
		{
			if(m_wManager.GetEnemyOnTarget() != null)
			{
				EnemyDamage enemyDmg = m_wManager.GetEnemyOnTarget().GetComponent<EnemyDamage>();
				if(enemyDmg.GetHealth() > 0)
				{
					m_bottomButton.SetColor(Color.red);
	     			m_leftButton.SetColor(Color.red);
					m_rightButton.SetColor(Color.red);
					m_topButton.SetColor(Color.red);
				}
			}
			else
			{
				m_bottomButton.SetColor(Color.white);
				m_leftButton.SetColor(Color.white);
				m_rightButton.SetColor(Color.white);
				m_topButton.SetColor(Color.white);
			}
			
		}
		else
		{
			m_bottomButton.SetColor(Color.cyan);
			m_leftButton.SetColor(Color.cyan);
			m_rightButton.SetColor(Color.cyan);
			m_topButton.SetColor(Color.cyan);
		}
		
		refreshCrossHair();
	}
}
