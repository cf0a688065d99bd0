/*
 * Shows a frames-per-second readout plus device and quality text through the immediate-mode GUI.
 * Update builds a running average over the current interval, and OnGUI divides and draws it. The
 * device fields come from PlayerData, which GameQualitySetting fills at startup.
 */
using UnityEngine;


public class FPS : MonoBehaviour {
	public float updateInterval = 0.5F;	
	private float accum; 	
	private int frames; 	
	/// <summary>
	/// Seconds left before the average is discarded and a new interval begins.
	/// </summary>
	private float timeleft;
	public GUIStyle textStyle;
	public GUIStyle textStyle1;
	
	void Start()
	{	
		timeleft = updateInterval;  
		textStyle1 .fontSize = 16;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Interval ended - start new interval
		if( timeleft <= 0.0 )
		{
		    timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
		// Each frame adds its instantaneous rate scaled by timeScale. For example, at deltaTime
		// 0.02 and timeScale 1, ten frames give accum 500 and frames 10, so OnGUI shows "50.00
		// FPS".
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
	}
	
	void OnGUI()
	{
		float fps = accum/frames;
		string format = System.String.Format("{0:F2} FPS",fps);
		string versionNo = System.String.Format("V_1.1.15");
		
		GUI.Label (new Rect(280,10,90,60), " " + format,textStyle);
		
		
		
		GUI.Label(new Rect(Screen.width- 100, 150,90,60), " " + versionNo,textStyle);
		string device_info =string.Format("{0} -- {1}",PlayerData.Instance.m_Device_Name,PlayerData.Instance.m_QualityLevel);
		GUI.Label(new Rect(Screen.width- 100, 170,90,60), " " + device_info,textStyle);
	}
}
