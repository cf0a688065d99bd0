/*
 * Forces quality level 0 at startup. It then records the device model and the name of that level
 * in PlayerData, where the FPS overlay reads them.
 */
using UnityEngine;
using System;


public class GameQualitySetting : MonoBehaviour {
	
	private string[] QualityLevelNames;
	
	public GUIStyle textStyle;
	
	
	private string DeviceModel = "PC";
	private SpriteText DeviceModelText;
	
	private SpriteText QualityText;

	// Use this for initialization
	void Start () {
	
		QualityLevelNames = QualitySettings.names;
		
		
		DeviceModel = SystemInfo.deviceModel;
		
		QualitySettings.SetQualityLevel(0);
		
		
		PlayerData.Instance.m_Device_Name = DeviceModel;
		// GetQualityLevel is read back after the set, so the stored name is the active entry of
		// QualitySettings.names.
		PlayerData.Instance.m_QualityLevel = QualityLevelNames[QualitySettings.GetQualityLevel()];
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
