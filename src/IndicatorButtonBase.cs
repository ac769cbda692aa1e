using UnityEngine;

/// <summary>
/// A small indicator button that shows itself at GetShowPosition when it has something to tell
/// and hides (deactivates) otherwise. _isActive is true while the indicator is in use in the
/// scene.
/// </summary>
public abstract class IndicatorButtonBase : MonoBehaviour
{
    protected bool _isActive;

    protected virtual void Awake()
    {
        _isActive = true;
    }

    protected virtual void Start()
    {
        RefreshVisibility();
    }

    /// <summary>
    /// Decides whether the indicator should show and calls SetVisibility.
    /// </summary>
    protected abstract void RefreshVisibility();

    /// <summary>
    /// World position the indicator shows at.
    /// </summary>
    protected abstract Vector3 GetShowPosition();

    protected virtual void SetVisibility(bool bVisible_)
    {
        if (bVisible_)
        {
            transform.position = GetShowPosition();
        }
        gameObject.SetActive(bVisible_);
    }
}
