/*
 * Blurs this camera's image while a menu panel is showing or blur is forced, and only on desktop.
 * Each frame, Update works out the wanted state. SetBlurred passes on only changes, and
 * SetBlurredImplement restarts a coroutine that moves the blur size by 0.2 per frame. In game
 * scenes the camera itself is enabled only while the blur is on or fading out.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[RequireComponent(typeof(BlurOptimized))]
public class BlurredCamera : MonoBehaviour
{
    #region Private Variables
    private BlurOptimized _blur;
    private Coroutine _setBlurredCoroutineCache;
    private Camera _camera;
    /// <summary>
    /// Last state passed on. It starts false, so no coroutine runs until blur is first wanted.
    /// </summary>
    private bool _bLastBlur;
    private static BlurredCamera instance;
    private bool _bForceBlurOn;
    #endregion

    /// <summary>
    /// Write-only. The value reaches the static instance through Do.
    /// </summary>
    public static bool BForceBlurOn
    {
        set
        {
            instance.Do(x => {
                x._bForceBlurOn = value;
            });
        }
    }

    #region Events
    private void Awake()
    {
        instance = this;

        _blur = this.GetComponent<BlurOptimized>();

        if (!RWUtils.IsDesktop)
        {
            // Off desktop, both this component and the blur effect are destroyed, and Awake
            // returns before the camera is cached.
            Destroy(this);
            Destroy(_blur);
            return;
        }

        _camera = GetComponent<Camera>();

        // In game the camera stays off and is only turned on while blurring.
        if (SceneInfo.InGame)
        {
            _camera.Do("1", x => x.enabled = false);
        }
    }

    private void Update()
    {
        // Unity's overloaded equality makes this true for a destroyed component.
        if (this == null) return;

        // The forced flag takes priority over the menu panel state.
        if(_bForceBlurOn)
        {
            SetBlurred(true);
            return;
        }

        if (MenuPanel.Current)
        {
            // Blur starts clearing as soon as the panel begins hiding, not after it is gone.
            if (MenuPanel.Current.IsHidingInProgress)
                SetBlurred(false);
            else
                SetBlurred(true);
        }
        else
            SetBlurred(false);
    }
    #endregion

    private void SetBlurred(bool bBlurred_)
    {
        // Only a change restarts the coroutine, so a steady state costs nothing per frame.
        if (_bLastBlur == bBlurred_)
            return;

        SetBlurredImplement(bBlurred_);
        _bLastBlur = bBlurred_;
    }

    public static void SetBlurredImplement(bool bBlurred_)
    {
        if (RWUtils.IsNull(instance, "97")) return;

        RWDebug.Log("BlurredCamera.SetBlurred: bBlurred_: " + bBlurred_);

        // Any running ramp is stopped first, so two ramps never change blurSize at once.
        instance._setBlurredCoroutineCache.Stop(instance);
        instance._setBlurredCoroutineCache = instance.StartCoroutine(instance.SetBlurredCoroutine(bBlurred_));
    }

    private IEnumerator SetBlurredCoroutine(bool bBlurred_)
    {
        if (RWUtils.IsNull(_blur, "1")) yield break;
        if (RWUtils.IsNull(_camera, "2")) yield break;

        if (SceneInfo.InGame)
            _camera.enabled = true;

        _blur.enabled = true;

        if (bBlurred_)
        {
            // The ramp continues from the current size, so a reversal mid-ramp picks up where the
            // other ramp stopped. From 0 it takes about ten frames to reach 2.
            while (_blur.blurSize < 2.0f)
            {
                _blur.blurSize += 0.2f;
                yield return null;
            }
        }
        else
        {
            // Steps of 0.2 continue until the size is no longer above zero, so it can end slightly
            // below 0. After that the effect is turned off, and in game the camera too.
            while (_blur.blurSize > 0f)
            {
                _blur.blurSize -= 0.2f;
                yield return null;
            }

            _blur.enabled = false;
            if (SceneInfo.InGame)
                _camera.enabled = false;
        }
    }
}
