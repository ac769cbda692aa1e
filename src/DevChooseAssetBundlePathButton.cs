/*
 * Debug-only button. When clicked, it sets RWAssetBundlesManager.Dev_ForceAssetBundlePath to one
 * of three fixed paths chosen by _type and logs that path as a warning.
 */
using UnityEngine;


public class DevChooseAssetBundlePathButton : MonoBehaviour
{
    public enum Type
    {
        Dev,
        Live1,
        Live2
    }

    [SerializeField]
    private Type _type;

    private void Awake()
    {
        // The button survives only in debug builds outside the editor. OnClick checks the debug
        // flag again.
        if (RWDebug.IsDebug == false || Application.isEditor == true)
        {
            Destroy(gameObject);
        }
    }

    void OnClick()
    {
        if (RWDebug.IsDebug == false)
        {
            return;
        }

        switch (_type)
        {
            case Type.Dev:
            // Any unlisted value falls back to the Dev path.
            default:
                RWAssetBundlesManager.Dev_ForceAssetBundlePath = "/ixvenex-downloads-dev/";
                break;

            case Type.Live1:
                RWAssetBundlesManager.Dev_ForceAssetBundlePath = "/ixvenex-downloads-live1/";
                break;

            case Type.Live2:
                RWAssetBundlesManager.Dev_ForceAssetBundlePath = "/ixvenex-downloads-live2/";
                break;
        }

        Debug.LogWarning(RWAssetBundlesManager.Dev_ForceAssetBundlePath);
    }
}
