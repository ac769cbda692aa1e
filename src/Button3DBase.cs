/*
 * Drives a pressable 3D button that shows one of four looks (normal, hover, pressed or disabled),
 * either by enabling mesh renderers or, when no normal mesh exists, by activating child objects.
 * Hover and press events arrive through OnHover and OnPress, pass the interactable, mobile and
 * card-drag checks, and end in SetState, which hides every look and shows the chosen one. A press
 * also tweens the button along local z by _click_depth from a lazily captured rest position, and
 * the release invokes OnClicked. Awake fills unset looks with the normal one, and Start picks the
 * click sound that the disabled state swaps.
 */
using System;
using UnityEngine;

public abstract class Button3DBase : MonoBehaviour
{
    /// <summary>
    /// Enabled and None name the Normal look and Active the Pressed look, for buttons that are
    /// only switched on and off.
    /// </summary>
    public enum State { Normal, Hover, Pressed, Disabled, Enabled = Normal, None = Normal, Active = Pressed };

    /// <summary>
    /// Invoked on every release that gets past the card-drag check, including in the Disabled
    /// state, since only _bInteractable blocks OnPress.
    /// </summary>
    public System.Action OnClicked;

    /// <summary>
    /// Optional; without it, presses only change the look, and OnClicked still fires on release.
    /// </summary>
    [SerializeField]
    protected TweenPosition _tweenPosition;

    /// <summary>
    /// Starts as Normal, so a first SetState(Normal) changes nothing and the authored visibility
    /// stays.
    /// </summary>
    private State _currentState;

    /// <summary>
    /// When set, the Disabled state shows no look at all.
    /// </summary>
    protected bool _bInvisibleInDisabledState;
    
    // MeshRenderers
    [SerializeField]
    protected MeshRenderer _mesh_normal;
    [SerializeField]
    protected MeshRenderer _mesh_hover;
    [SerializeField]
    private MeshRenderer _mesh_pressed;
    [SerializeField]
    private MeshRenderer _mesh_disabled;

    // GameObjects
    [SerializeField]
    protected GameObject _gameObject_normal;
    [SerializeField]
    protected GameObject _gameObject_hover;
    [SerializeField]
    protected GameObject _gameObject_pressed;
    [SerializeField]
    protected GameObject _gameObject_disabled;

    [SerializeField]
    private AudioClip _disabled_click_sound;

	/// <summary>
	/// Active in every state except Disabled.
	/// </summary>
	[SerializeField]
	private GameObject _InactiveWhenDisabled;


    /// <summary>
    /// Blocks only the OnHover and OnPress callbacks; direct calls to SetPressed or SetState still
    /// work.
    /// </summary>
    protected bool _bInteractable = true;

    /// <summary>
    /// Added to the rest position's z while pressed; for example, rest (0,0,0) and depth 7 give
    /// (0,0,7).
    /// </summary>
    [SerializeField]
    protected float _click_depth = 7.0f;
    [SerializeField]
    protected float _in_duration = 0.05f;
    [SerializeField]
    protected float _out_duration = 0.05f;


    /// <summary>
    /// Last hover value seen, so repeated hover events with the same value are ignored.
    /// </summary>
    protected bool _bIsMouseOverMe;

    /// <summary>
    /// False only while Disabled, so hover and press leave the look alone until a new state is set
    /// in code.
    /// </summary>
    private bool _bChangeStates = true;


    /// <summary>
    /// OUT_OF_VIEW marks that no rest position has been captured yet; it is replaced only when a
    /// position tween exists.
    /// </summary>
    private Vector3 _startingPosition = Constants.OUT_OF_VIEW;

    /// <summary>
    /// Click clip found in Start, put back on every state change after Disabled has swapped it.
    /// </summary>
    AudioClip _cached_normal_click_sound;

    protected bool IsVisibleProtected
    {
        get
        {
            return gameObject.activeSelf;
        }
    }

    protected GameObject GameObjectNormal
    {
        get
        {
            return _gameObject_normal;
        }
    }

    protected GameObject GameObjectHover
    {
        get
        {
            return _gameObject_hover;
        }
    }

    protected GameObject GameObjectPressed
    {
        get
        {
            return _gameObject_pressed;
        }
    }

    protected GameObject GameObjectDisabled
    {
        get
        {
            return _gameObject_disabled;
        }
    }


    UIPlaySound _click_playSound;
    protected UIWidget _widget;
    protected UIPlaySound[] _playSounds;


    public State CurrentState
    {
        get
        {
            return _currentState;
        }
    }

    /// <summary>
    /// Call this after moving the button; otherwise presses and ShowImplement keep returning it to
    /// the old rest position.
    /// </summary>
    public void SetCurrentPositionAsStartingPosition()
    {
        if(_tweenPosition)
        {
            _startingPosition = _tweenPosition.transform.localPosition;
        }
    }


    protected virtual void Awake()
    {
        if(!_tweenPosition)
        {
            _tweenPosition = GetComponent<TweenPosition>();
        }

        _widget = GetComponent<UIWidget>();
        _playSounds = GetComponents<UIPlaySound>();

        // Without an assigned normal mesh, one on this object is used, and only if none exists do
        // the child objects below drive the looks.
        if (_mesh_normal == null)
        {
            _mesh_normal = GetComponent<MeshRenderer>();
        }

        // Unset looks reuse the normal mesh or object, so a button with a single visual still
        // shows in every state.
        if (_mesh_normal != null)
        {
            if (_mesh_hover == null)
            {
                _mesh_hover = _mesh_normal;
            }

            if (_mesh_pressed == null)
            {
                _mesh_pressed = _mesh_normal;
            }

            if (_mesh_disabled == null)
            {
                _mesh_disabled = _mesh_normal;
            }
        }
        else if (_gameObject_normal != null)
        {
            if (_gameObject_hover == null)
            {
                _gameObject_hover = _gameObject_normal;
            }

            if (_gameObject_pressed == null)
            {
                _gameObject_pressed = _gameObject_normal;
            }

            if (_gameObject_disabled == null)
            {
                _gameObject_disabled = _gameObject_normal;
            }
        }
    }

    protected virtual void Start()
    {
        if( _playSounds != null && _playSounds.Length > 0)
        {
            // Keeps the first valid click-triggered UIPlaySound; sounds with other triggers are
            // left untouched.
            foreach (var temp_play_sound in _playSounds)
            {
                if(RWUtils.IsValid(temp_play_sound, "109"))
                {
                    if (temp_play_sound.trigger == UIPlaySound.Trigger.OnClick)
                    {
                        _click_playSound = temp_play_sound;
                        _cached_normal_click_sound = temp_play_sound.audioClip;
                        break;
                    }
                }
            }
        }
    }

    public void ShowImplement(bool show_)
    {
        gameObject.SetActive(show_);

        // Resets only when a rest position exists, which also means a tween exists, as
        // ResetAnimation needs.
        if (_startingPosition != Constants.OUT_OF_VIEW)
        {
            ResetAnimation();
        }
    }

    /// <summary>
    /// Ignored on mobile, while a card is dragged, when not interactable, or when the hover value
    /// has not changed.
    /// </summary>
    protected virtual void OnHover(bool isOver)
    {
        if(!_bInteractable)
        {
            return;
        }

        if(RWUtils.IsMobile)
        {
            return;
        }

        if (CardDragDropBase.CurrentlyDragged != null)
        {
            return;
        }

        if (_bIsMouseOverMe == isOver)
        {
            return;
        }

        _bIsMouseOverMe = isOver;

        SetHover(isOver);
    }

    protected virtual void SetHover(bool bHover)
    {
        if (_bChangeStates)
        {
            if (CurrentState == State.Disabled)
            {
                return;
            }

            // Leaving hover returns to Normal even if the button was pressed.
            SetState(bHover ? State.Hover : State.Normal);
        }
    }

    public virtual void SetPressed(bool isPressed)
    {
        if (CardDragDropBase.CurrentlyDragged != null)
        {
            return;
        }

        if (_bChangeStates)
        {
            SetState(isPressed ? State.Pressed : State.Normal);
        }

        // Without a tween, the release invokes OnClicked and nothing moves.
        if(_tweenPosition == null)
        {
            if (!isPressed && OnClicked != null)
            {
                OnClicked();
            }
            return;
        }

        // Captured on the first press, before any offset, so later presses always measure from the
        // rest position.
        if(_startingPosition == Constants.OUT_OF_VIEW)
        {
            _startingPosition = _tweenPosition.transform.localPosition;
        }

        Vector3 final_position = _startingPosition;

        if (isPressed)
        {
            final_position += new Vector3(0.0f, 0.0f, _click_depth);
        }
        else
        {
            // On release, OnClicked runs before the tween back starts.
            if(OnClicked != null)
            {
                OnClicked();
            }
        }

        // Both the press and the release use _in_duration.
        RWUtils.CustomPlay(_tweenPosition, final_position, _in_duration);
    }
    private void ResetAnimation()
    {
        RWUtils.Stop(_tweenPosition);
        _tweenPosition.transform.localPosition = _startingPosition;
    }

    protected virtual void OnPress(bool isPressed)
    {
        if(!_bInteractable)
        {
            return;
        }

        SetPressed(isPressed);
    }

    /// <summary>
    /// Same-state calls are skipped; code that must redraw the current state calls
    /// SetStateImplement directly.
    /// </summary>
    public virtual void SetState(State state_)
    {
        if(state_ == CurrentState)
        {
            return;
        }

        SetStateImplement(state_);
    }

    private void SetStateImplement(State state_)
    {
        // With no normal visual, the method returns and _currentState stays unchanged.
        if ((_mesh_normal == null) && (_gameObject_normal == null))
        {
            return;
        }

        // All looks are hidden before one is shown, so a renderer or object shared by several
        // states ends up visible.
        ShowNormalMode(false);
        ShowHoverMode(false);
        ShowPressedMode(false);
        ShowDisabledMode(false);
        _bChangeStates = true;

        if (_click_playSound != null)
        {
            _click_playSound.audioClip = _cached_normal_click_sound;
        }

        RWUtils.SetActiveSafe(_InactiveWhenDisabled, (state_ != State.Disabled));
        
        
        switch (state_)
        {
            case State.Normal:
                ShowNormalMode(true);
                break;
            case State.Hover:
                ShowHoverMode(true);
                break;
            case State.Pressed:
                ShowPressedMode(true);
                break;
            case State.Disabled:
            
                    if (!_bInvisibleInDisabledState)
                    {
                        ShowDisabledMode(true);
                    }
                _bChangeStates = false;

                // The disabled clip replaces the click sound only when both exist; otherwise the
                // normal clip restored above plays.
                if (_click_playSound != null && _disabled_click_sound != null)
                {
                    _click_playSound.audioClip = _disabled_click_sound;
                }
                
                break;
        }

        _currentState = state_;
    }

    private void ShowNormalMode(bool bShow_)
    {
        if (_mesh_normal != null)
        {
            _mesh_normal.enabled = bShow_;
        }
        else
        {
            RWUtils.SetActiveSafe(_gameObject_normal, bShow_);
        }
    }
    private void ShowHoverMode(bool bShow_)
    {
        if (_mesh_hover != null)
        {
            _mesh_hover.enabled = bShow_;
        }
        else
        {
            RWUtils.SetActiveSafe(_gameObject_hover, bShow_);
        }
    }
    private void ShowPressedMode(bool bShow_)
    {
        if (_mesh_pressed != null)
        {
            _mesh_pressed.enabled = bShow_;
        }
        else
        {
            RWUtils.SetActiveSafe(_gameObject_pressed, bShow_);
        }
    }
    private void ShowDisabledMode(bool bShow_)
    {

        if (_mesh_disabled != null)
        {
            _mesh_disabled.enabled = bShow_;
        }
        else
        {
            RWUtils.SetActiveSafe(_gameObject_disabled, bShow_);
        }
    }

    /// <summary>
    /// Replacing the mesh of the shown state first hides all looks so the old renderer is not left
    /// on, then redraws; for any other state only the field changes.
    /// </summary>
    protected void OverrideStateMesh(State state_, MeshRenderer mesh_)
    {
        if (CurrentState == state_)
        {
            ShowNormalMode(false);
            ShowHoverMode(false);
            ShowPressedMode(false);
            ShowDisabledMode(false);
        }

        switch (state_)
        {
            case State.Normal:
                _mesh_normal = mesh_;
                break;
            case State.Hover:
                _mesh_hover = mesh_;
                break;
            case State.Pressed:
                _mesh_pressed = mesh_;
                break;
            case State.Disabled:
                _mesh_disabled = mesh_;
                break;
        }

        if (CurrentState == state_)
        {
            SetStateImplement(state_);
        }

    }

    /// <summary>
    /// The old object for that state is always deactivated, then the current state is redrawn,
    /// which reactivates it if it also serves the current look.
    /// </summary>
    protected void OverrideStateGameObject(State state_, GameObject gameObject_)
    {
        switch (state_)
        {
            case State.Normal:
                RWUtils.SetActiveSafe(_gameObject_normal, false);
                break;
            case State.Hover:
                RWUtils.SetActiveSafe(_gameObject_hover, false);
                break;
            case State.Pressed:
                RWUtils.SetActiveSafe(_gameObject_pressed, false);
                break;
            case State.Disabled:
                RWUtils.SetActiveSafe(_gameObject_disabled, false);
                break;
        }

        switch (state_)
        {
            case State.Normal:
                _gameObject_normal = gameObject_;
                break;
            case State.Hover:
                _gameObject_hover = gameObject_;
                break;
            case State.Pressed:
                _gameObject_pressed = gameObject_;
                break;
            case State.Disabled:
                _gameObject_disabled = gameObject_;
                break;
        }

        SetStateImplement(CurrentState);
    }

    /// <summary>
    /// Editor helper that finds child objects whose names contain Normal, Hover, Press and Disable
    /// and renames them after the concrete button type.
    /// </summary>
    [ContextMenu("Get All GameObjects States")]
    protected void Editor_GetAllGameObjectsStates()
    {
        string b2name = GetType().Name;
        _gameObject_normal = RWUtils.GetGameObjectSafe( RWUtils.Editor_GetChildThatContainsStringInName(transform, "Normal"));
        _gameObject_normal.name = b2name + "_Normal";

        _gameObject_hover = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(transform, "Hover"));
        _gameObject_hover.name = b2name + "_Hover";

        _gameObject_pressed = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(transform, "Press"));
        if (_gameObject_pressed)
        {
            _gameObject_pressed.name = b2name + "_Pressed";
        }

		_InactiveWhenDisabled = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(transform, "InactiveWhenDisabled"));

		_gameObject_disabled = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(transform, "Disable", "InactiveWhenDisabled"));
		
        // A missing hover look falls back to the pressed one, and pressed falls back to hover only
        // when no disabled child was found.
        if(!_gameObject_hover)
        {
            _gameObject_hover = _gameObject_pressed;
        }

		if (_gameObject_disabled)
        {
            _gameObject_disabled.name = b2name + "_Disabled";
        }
		else if(! _gameObject_pressed)
		{
            _gameObject_pressed = _gameObject_hover;
		}
    }
}
