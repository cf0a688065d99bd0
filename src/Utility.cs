/*
 * Static helpers: finds a transform by name anywhere under a parent, and loads a resource.
 */
using UnityEngine;


public static class Utility
{
    // Loads an asset from Resources; no bundles are built, so bundle is not read.
    public static Object LoadResource(string path, object bundle)
    {
        return Resources.Load(path);
    }

    public static Transform FindTransform(Transform parent, string name, bool bLogError = false)
    {
        return FindTransformRec(parent, name);
    }

    public static Transform FindTransform(GameObject parent, string name, bool bLogError = false)
    {
        return FindTransform(parent.transform, name, bLogError);
    }

    private static Transform FindTransformRec(Transform parent, string name)
    {
        if (parent.name == name)
        {
            return parent;
        }


        int i = 0;
        int iTransformCount = parent.childCount;
        Transform found = null;

        for (i = 0; i < iTransformCount; i++)
        {
            found = FindTransformRec(parent.GetChild(i), name);
            if (found != null)
            {
                break;
            }
        }

        return found;
    }
}
