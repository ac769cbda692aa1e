// Replacement for NGUI (global namespace): NGUITools, the helpers the scripts call. AddChild makes a new child
// object (empty, or a copy of a prefab) under a parent, at the parent's origin, unrotated, unscaled, on the
// parent's layer.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        GameObject child_ = new GameObject();
        PlaceUnder(child_, parent);
        return child_;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return AddChild(parent);
        }
        GameObject child_ = Object.Instantiate(prefab);
        child_.name = prefab.name;
        PlaceUnder(child_, parent);
        return child_;
    }

    static void PlaceUnder(GameObject child_, GameObject parent_)
    {
        if (parent_ == null)
        {
            return;
        }
        Transform transform_ = child_.transform;
        transform_.SetParent(parent_.transform, false);
        transform_.localPosition = Vector3.zero;
        transform_.localRotation = Quaternion.identity;
        transform_.localScale = Vector3.one;
        child_.layer = parent_.layer;
    }
}
