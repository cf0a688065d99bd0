/*
 * Picks the art resolution suffix once at boot from the screen size: "480_" for low-resolution
 * screens, "IPAD_" for 4:3 tablet screens, "960_" for the rest. Prefab paths and GUI offsets read
 * resolution_suffix.
 */
using UnityEngine;

public class ResolutionProcessor
{
	public static bool bResProcessorInitiated = false;
	public static string resolution_suffix = string.Empty;

	public static void init_resolution_Suffix()
	{
		int iLong = Mathf.Max(Screen.width, Screen.height);
		int iShort = Mathf.Min(Screen.width, Screen.height);

		if(iLong <= 480)
		{
			resolution_suffix = "480_";
		}
		else if(iLong * 3 == iShort * 4)
		{
			resolution_suffix = "IPAD_";
		}
		else
		{
			resolution_suffix = "960_";
		}
		bResProcessorInitiated = true;
		Globals.DEBUG_LOG("ResolutionProcessor :: resolution_suffix " + resolution_suffix);
	}
}
