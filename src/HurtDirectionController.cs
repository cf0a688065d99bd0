/*
 * Draws a damage-direction arrow that sits around the screen centre and points toward where the
 * player was hit, fading out and then destroying its own object. Start binds the placement and
 * button to the object named CameraGUI. Every frame, alignObject recomputes the angle between the
 * hit and the weapon camera's view and moves the arrow.
 */
using UnityEngine;
using System.Linq;
using System;

public class HurtDirectionController : MonoBehaviour {
	private const float DISPLAY_BEYOND_ANGLE = 35.0f;
	public Vector3 hitDirection;							//direction from where player has been hit
	private float m_alphaDirection;
	
	//DIRECTION INDICATOR
	protected EZScreenPlacement m_PlayerHurtDirection;
	protected UIButton m_PlayerHurtDirectionButton;
	protected GameObject m_GUICamera;
	protected GameObject m_player;
	protected WeaponManager m_wManager;
	protected WeaponBase m_wBase;
	protected GameObject m_weaponCamera;
	// Use this for initialization
	void Start () {
		m_GUICamera = GameObject.Find("CameraGUI");
		Camera camGUI = m_GUICamera.camera;
		m_player = GameObject.Find("Player");
		m_weaponCamera = GameObject.FindWithTag("WeaponCamera");
		m_PlayerHurtDirection = this.gameObject.GetComponent<EZScreenPlacement>();
		m_PlayerHurtDirectionButton = gameObject.GetComponent<UIButton>();
		m_PlayerHurtDirection.renderCamera = camGUI;
		m_PlayerHurtDirectionButton.renderCamera = camGUI;
		m_alphaDirection = 1.0f;
		alignObject();
	}

	// Update is called once per frame
	void Update () {
		// Alpha starts at 1 and drops by the frame time, so the object is destroyed roughly one
		// second after Start.
		if(m_alphaDirection < 0){
			m_alphaDirection = 0.0f;
			Destroy(this.gameObject);
		}
		else
			m_alphaDirection-= Time.deltaTime;
		alignObject();
	}
	
	void  alignObject()
	{
		//Making the image transparent
		m_PlayerHurtDirectionButton.SetColor(new Color(1,1,1,m_alphaDirection));			
		//Aligning on screen
		m_PlayerHurtDirection.PositionOnScreen();
		
		// hitDirection is subtracted from the player's position, so it is used as a world point;
		// heights are zeroed so only the horizontal bearing counts.
		Vector3 direction = this.hitDirection - m_player.transform.position;
		direction.y = 0;				//Skiping vertical components
		direction.Normalize();
		Vector3 forwardDir = m_weaponCamera.transform.forward;
		forwardDir.y = 0;
		forwardDir.Normalize();
		// Atan2(x,z) gives a bearing in degrees, and DeltaAngle returns forward minus hit wrapped
		// into -180..180. For example, a hit from the right (90) while facing 0 gives -90.
		float anticlockwiseAngle = Mathf.DeltaAngle(HorizontalAngle(direction), HorizontalAngle(forwardDir));
		
		//Rendering logic
		//If attack is behined person or from sides, it shows icon
		if(anticlockwiseAngle > DISPLAY_BEYOND_ANGLE || anticlockwiseAngle < -DISPLAY_BEYOND_ANGLE){
			this.renderer.enabled = true;
		}
		else{
			this.renderer.enabled = false;
		}
		//Finding x,y co=ordinate from theta
		m_PlayerHurtDirection.screenPos.x = -1 * (Screen.width*0.3f) * Mathf.Sin(Mathf.Deg2Rad*anticlockwiseAngle);//finding the x coordinate
		m_PlayerHurtDirection.screenPos.y = Screen.height*0.3f * Mathf.Cos(Mathf.Deg2Rad*anticlockwiseAngle);//finding the y coordinate
		this.gameObject.transform.localEulerAngles = new Vector3(0,0,anticlockwiseAngle);
		m_PlayerHurtDirection.PositionOnScreen();
	}
	protected float HorizontalAngle(Vector3 direction){
		return Mathf.Atan2(direction.x,direction.z) * Mathf.Rad2Deg;
	}
}
