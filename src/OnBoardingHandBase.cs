/*
 * Base for onboarding pointer hands. Derived classes fill _animations with a clip name per int
 * target in InitiateAnimations, which Awake calls, and then use ShowProtected and HideProtected.
 * Showing stops the running clip, activates the object and loops the target's clip. Hiding
 * deactivates the object and moves it to Constants.OUT_OF_VIEW.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class OnBoardingHandBase : MonoBehaviour
{
    [SerializeField] Animation _animation = null;

    protected bool _isVisible = false;
    protected int _lastTargetType = 0;

    protected abstract void InitiateAnimations();

    protected Dictionary<int, string> _animations = new Dictionary<int, string>();

    protected virtual void Awake()
    {
        InitiateAnimations();
    }

    protected void ShowProtected(int target_)
    {
        StopCurrentAnimation();

        ShowImplement(true);

        PlayAnimation(target_);

        _lastTargetType = target_;
    }

    private void StopCurrentAnimation()
    {
        if (_animation.IsValid("101", LogType.Error))
        {
            _animation.Stop();
        }
    }

    private void PlayAnimation(int target_)
    {
        if (_animations.IsKeyValid(target_, "112") && _animation.IsValid("111", LogType.Error))
        {
            _animation.wrapMode = WrapMode.Loop;
            _animation.Play(_animations[target_]);
        }
    }
    protected void HideProtected()
    {
        ShowImplement(false);

        transform.position = Constants.OUT_OF_VIEW;

        _lastTargetType = 0;
    }

    private void ShowImplement(bool bShow_)
    {
        _isVisible = bShow_;

        // Returns early when the object is already in the requested state. Switching targets while
        // visible therefore leaves the position untouched; only a change from inactive to active
        // resets it to zero.
        if (gameObject.activeSelf == bShow_)
            return;

        transform.position = Vector3.zero;

        gameObject.SetActive(bShow_);
    }
}
