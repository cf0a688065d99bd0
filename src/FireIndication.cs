/*
 * Projects an enemy's tracer position to screen coordinates each frame and draws a fire marker
 * there while the tracer shows; Start sizes the dot from the center texture and sets up a blink
 * timer.
 */
using UnityEngine;

public class FireIndication : MonoBehaviour 
{
    public Texture m_center;
    public Texture m_circle;

    private float BLINKER_START_RANGE = 0.5f;
    private float BLINKER_DECREMENT_FACTOR = 0.02f;
    private EnemyBase m_enemy;    
    private float DOT_SIZE_HALF = 8.0f;
    private Vector3 m_screenPos;
    private GameState state;
    private float DOT_SIZE = 16.0f;
    private float DOT_OFFSET = 0.0f;
	private TimeRange m_blinker;
	private float m_blinkerRange = 0;
    private bool m_blinkyBlinky = true;
    private float m_lastRedAt = 0;

    void Start()
    {
        // The dot size follows the center texture's pixel width, and half of it is used for
        // centring.
        DOT_SIZE = m_center.width;
        DOT_SIZE_HALF = DOT_SIZE / 2.0f;
        m_blinkerRange = BLINKER_START_RANGE;
        m_blinker = new TimeRange(m_blinkerRange, m_blinkerRange);
    }
    void Awake()
    {
        m_enemy = GetComponent<EnemyBase>();
        state = GameObject.Find("Startup").GetComponent<GameState>();
    }

    void Update()
    {      
        Vector3 pos = m_enemy.GetTracerPos();       
        m_screenPos = Camera.allCameras[0].WorldToScreenPoint(pos);
        m_screenPos.x = m_screenPos.x  - 2;
        // Screen y is flipped to the top-left origin that GUI drawing uses.
        m_screenPos.y = Screen.height - m_screenPos.y;
    }

    /// <summary>
    /// Draws the center dot, DOT_SIZE wide and centred on the tracer's screen position, while the
    /// tracer of the shot it marks shows.
    /// </summary>
    void OnGUI()
    {
        if (m_enemy.m_tracer.active == false)
        {
            return;
        }
        GUI.DrawTexture(new Rect(m_screenPos.x - DOT_SIZE_HALF, m_screenPos.y - DOT_SIZE_HALF, DOT_SIZE, DOT_SIZE), m_center);
    }
}
