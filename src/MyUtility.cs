using UnityEngine;


public static class MyUtility
{
    public static Transform FindTransform(Transform parent, string name, bool bLogError = false)
    {
        Transform t = FindTransformRec(parent, name);

        return t;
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
