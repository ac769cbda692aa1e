/*
 * Holds the last awakened instance in a static field and lets other code show or hide its camera,
 * raise it above everything at depth 100, or return it to the depth it had at Awake.
 */
using UnityEngine;

public class BlackSpriteCoverCamera : MonoBehaviour
{
    private Camera _camera;
    private UICamera _uiCamera;
    private float _originalDepth;

    private static BlackSpriteCoverCamera instance;

	private void Awake ()
    {
        instance = this;

        _camera = GetComponent<Camera>();
        _uiCamera = GetComponent<UICamera>();

        if(RWUtils.IsNull(_camera, "16"))
        {
            return;
        }

        // Captured before SetAboveAll, so RestoreOriginalDepth returns to the scene's value rather
        // than 100.
        _originalDepth = _camera.depth;
        SetAboveAll();
	}


    public static void SetEnabled(bool bEnabled_)
    {
        if(RWUtils.IsNull(instance, "1"))
        {
            return;
        }

        if(RWUtils.IsNull(instance._camera, "2"))
        {
            return;
        }

        instance._camera.enabled = bEnabled_;


        // UICamera is optional; when it is absent, only the mirroring of the enabled flag is
        // skipped.
        if(instance._uiCamera == null)
        {
            return;
        }

        instance._uiCamera.enabled = bEnabled_;
    }


    public static void SetAboveAll()
    {
        SetDepth(100.0f);
    }


    public static void RestoreOriginalDepth()
    {
        if(RWUtils.IsNull(instance, "1"))
        {
            return;
        }

        SetDepth(instance._originalDepth);
    }

    private static void SetDepth(float depth_)
    {
        if(RWUtils.IsNull(instance, "1"))
        {
            return;
        }

        if(RWUtils.IsNull(instance._camera, "2"))
        {
            return;
        }

        instance._camera.depth = depth_;
        // Turning the object off and on makes its components receive OnDisable and then OnEnable
        // after the depth change.
        instance.gameObject.SetActive(false);
        instance.gameObject.SetActive(true);
    }
}
