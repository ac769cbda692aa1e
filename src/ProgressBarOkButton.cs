using UnityEngine;

/// <summary>
/// The OK button of the progress bar: once the operation has ended it closes the bar. MoveAside
/// shifts it to make room for a second button (resend the validation e-mail) until the bar hides.
/// </summary>
public class ProgressBarOkButton : Button3DBase
{
    private const float ASIDE_OFFSET_X = 1.5f;

    private static ProgressBarOkButton instance;

    private Vector3 _defaultPosition;
    private bool _bAside;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        _defaultPosition = transform.localPosition;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    private void OnDisable()
    {
        if (_bAside)
        {
            _bAside = false;
            transform.localPosition = _defaultPosition;
        }
    }

    public static void MoveAside()
    {
        if (instance == null || instance._bAside)
        {
            return;
        }
        instance._bAside = true;
        instance.transform.localPosition = instance._defaultPosition + new Vector3(ASIDE_OFFSET_X, 0f, 0f);
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled || !ProgressBar.BFinished)
        {
            return;
        }
        ProgressBar.Hide();
    }
}
