/*
 * Singleton overlay that hides its own GameObject on Awake; the static Show and Hide toggle that
 * GameObject's active state and do nothing while no instance has awoken.
 */
using UnityEngine;

public class GameSelectACardMessage : MonoBehaviour
{

    private static GameSelectACardMessage instance;
    private void Awake()
    {
        instance = this;
        ShowInternal(false);
    }

    public static void Show()
    {
        if (RWUtils.IsNull(instance, "18"))
            return;

        instance.ShowInternal(true);
    }
    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "24"))
            return;

        instance.ShowInternal(false);
    }

    private void ShowInternal(bool bShow_)
    {
        RWUtils.SetActiveSafe(gameObject, bShow_);
    }
}
