/*
 * Exposes the transform of the most recently awakened panel through a static reference, returning
 * null when none has awoken.
 */
using UnityEngine;

public class AdventureMapPanel : MonoBehaviour
{
    private static AdventureMapPanel isntance;

    private void Awake()
    {
        isntance = this;
    }

    public static Transform GetTransform()
    {
        if (RWUtils.IsNull(isntance, "1"))
        {
            return null;
        }

        return isntance.transform; 
    }
}
