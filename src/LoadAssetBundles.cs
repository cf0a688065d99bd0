/*
 * Holds the asset bundles that resource loads name. No bundles are built here, so both stay
 * null and Utility.LoadResource reads from Resources.
 */
using UnityEngine;

public class LoadAssetBundles
{
	public static object abMenuPrefabs = null;
	public static object abResources = null;
}
