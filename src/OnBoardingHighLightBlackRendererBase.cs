/*
 * Base for onboarding highlights that dim the screen with a stretched black renderer and activate
 * one highlight object per int key, which derived classes register in _dictionary. ShowProtected
 * swaps the active object and fades the shared material to FADED_IN_COLOR. HideProtected turns the
 * object off, fades to clear, and then disables the renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class OnBoardingHighlightBlackRendererBase: MonoBehaviour {

    // black renderer to stretch
    [SerializeField] Renderer _blackRenderer;

    Color FADED_IN_COLOR = new Color(0, 0, 0, 0.7843137f); // that's 200/255
    /// <summary>
    /// 0 means nothing is shown, so HideLastState skips it and key 0 should not be used for a
    /// highlight. HideProtected does not reset this value.
    /// </summary>
    int _lastShown = 0;
    bool _isShown = false;

    protected Dictionary<int, GameObject> _dictionary = new Dictionary<int, GameObject>();

    protected void ShowProtected(int type_)
    {
        HideLastState();

        //set active this state
        if (_dictionary.IsKeyValid(type_, "32"))
        {
            if( _dictionary[type_].IsValid("34", LogType.Error))
            _dictionary[type_].SetActive(true);
        }

        if (_blackRenderer.IsValid("47", LogType.Error))
        {
            _blackRenderer.enabled = true;
            if (_blackRenderer.sharedMaterial.IsValid("51", LogType.Error))
                if (_blackRenderer.sharedMaterial.color != FADED_IN_COLOR)// if that is not already opaqued, then do it
                    RWUtils.AnimateToColor(_blackRenderer.sharedMaterial, this, FADED_IN_COLOR, 0.3f);
        }

        _lastShown = type_;
        _isShown = true;
    }

    private void HideLastState()
    {
        if (_lastShown != 0 && _dictionary.IsKeyValid(_lastShown, "56"))
        {
            _dictionary[_lastShown].SetActiveWithLog(false, "55");
        }
    }

    protected void HideProtected()
    {
        HideLastState();
        _isShown = false;

        if (_blackRenderer.IsValid("69", LogType.Error) && _blackRenderer.sharedMaterial.IsValid("77", LogType.Error))
            RWUtils.AnimateToColor(_blackRenderer.sharedMaterial, this, Color.clear, 0.3f, () =>
            {
                // Checked inside the fade callback, so a ShowProtected call during the 0.3
                // fade-out keeps the renderer enabled.
                if (!_isShown)
                    _blackRenderer.SetEnabled(false, "71");
            });
    }

}
