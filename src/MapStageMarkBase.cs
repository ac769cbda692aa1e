/*
 * Stage markers on a campaign map, each registering itself in a static list during Awake and
 * leaving it in OnDestroy. The static SetStage walks that list and compares each mark's _stage
 * with the current stage. It hides later marks and shows earlier ones as finished with their path
 * sprites. It reveals the current mark either at once or through a timed path-sprite animation,
 * then selects it. Selection is held in one static CurrentPressed mark, and hover and press input
 * only change which state sprite is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public abstract class MapStageMarkBase : MonoBehaviour
{
    #region public

    public Animation MarkerReveal;
    public AnimationCurve ScaleCurve;

    [SerializeField] protected int _stage;

    /// <summary>
    /// Number of marks in the shared list, which Awake fills, OnDestroy shrinks and
    /// ResetStaticVariables empties.
    /// </summary>
    public static int Amount
    {
        get { return _list.Count; }
    }
    


    /// <summary>
    /// Logical progress of a mark; SpriteState adds pressed and hover variants of the two visible
    /// states, and those change only the shown sprite, never CurrentState.
    /// </summary>
    public enum State
    {
        Hidden,
        NotFinished,
        Finished
    }
    public enum SpriteState
    {
        Hidden,
        NotFinished,
        Finished,
        NotFinishedPressed,
        FinishedPressed,
        NotFinishedHover,
        FinishedHover
    }

    #endregion


    #region abstract public functions
    protected abstract void ChangeCurrentStage(int stage_);
    protected static MapStageMarkBase GetStageMarkProtected(int trage_)
    {
        // Checking index 0 returns null when no marks are registered; otherwise the first mark
        // whose _stage matches is returned, or null when none does.
        if (!_list.IsIndexValid(0, "58")) { return null; }

        foreach (MapStageMarkBase mark in _list)
        {
            if (mark._stage == trage_) { return mark; }
        }
        return null;
    }

    /// <summary>
    /// CurrentState is set even when bUpdateSprites_ is false, which lets the path-animation finish
    /// set NotFinished while PlayMarkPopup decides the sprite.
    /// </summary>
    public virtual void SetState(State state_, bool bUpdateSprites_ = true, bool bAnimateMark_ = false)
    {
        CurrentState = state_;
        if (bUpdateSprites_)
        {
            SetSpriteState(state_, bAnimateMark_);
        }
    }
    private void HideAllStateSprites()
    {
        // Any sprite field may be unassigned, so each is checked before being disabled.
        if (_sprite_notFinished && _sprite_notFinished.enabled)
        {
            _sprite_notFinished.enabled = false;
        }
        if (_sprite_numberFinished && _sprite_numberFinished.enabled)
        {
            _sprite_numberFinished.enabled = false;
        }

        if (_sprite_notFinishedHover && _sprite_notFinishedHover.enabled)
        {
            _sprite_notFinishedHover.enabled = false;
        }
        if (_sprite_notFinishedPressed && _sprite_notFinishedPressed.enabled)
        {
            _sprite_notFinishedPressed.enabled = false;
        }
        if (_sprite_finished && _sprite_finished.enabled)
        {
            _sprite_finished.enabled = false;
        }
        if (_sprite_finishedHover && _sprite_finishedHover.enabled)
        {
            _sprite_finishedHover.enabled = false;
        }
        if (_sprite_finishedPressed && _sprite_finishedPressed.enabled)
        {
            _sprite_finishedPressed.enabled = false;
        }
    }
    protected virtual void OnHover(bool isOver)
    {
        // enter and exit fire
        if (_bIsMouseOverMe == isOver) { return; }
        _bIsMouseOverMe = isOver;

        // The pressed mark keeps its pressed sprite, so hover is ignored for it; Hidden marks
        // match neither branch and stay unchanged.
        if (CurrentPressed == this) { return; }

        if (CurrentState == State.NotFinished)
        { SetSpriteState(isOver ? SpriteState.NotFinishedHover : SpriteState.NotFinished); }
        else if (CurrentState == State.Finished)
        { SetSpriteState(isOver ? SpriteState.FinishedHover : SpriteState.Finished); }
    }
    protected virtual void OnPress(bool isPress)
    {
        if (CurrentState == MapStageMarkBase.State.Hidden) { return; }
        if (!isPress) { return; } // press down and press up is available

        // Only a mark that is not already pressed reacts: PlayMarkPopup selects it through
        // SetSelected, then OnPressCalled lets subclasses respond.
        if (CurrentPressed != this)
        {
            PlayMarkPopup();
            OnPressCalled();
        }
    }
    protected virtual void OnPressCalled() { }
    /// <summary>
    /// SelectThis(false) does nothing, because OnPress returns on a release.
    /// </summary>
    public void SelectThis(bool bSelect)
    {
        OnPress(bSelect);
    }
    private void SetSelected(bool bSelect_)
    {
        // Only one mark shows a pressed sprite, so selecting this one first reverts the previous
        // pressed mark to its plain sprite. Deselecting clears CurrentPressed only if it points
        // here, and only selecting calls ChangeCurrentStage.
        if (bSelect_ && CurrentPressed && CurrentPressed != this)
        {
            CurrentPressed.SetSelectedSprite(false);
        }

        SetSelectedSprite(bSelect_);

        if (bSelect_) { CurrentPressed = this; }
        else if (CurrentPressed == this) { CurrentPressed = null; }

        if (bSelect_)
        {
            ChangeCurrentStage(_stage);
        }
    }
    private void SetSelectedSprite(bool bSelected_)
    {
        if (CurrentState == State.NotFinished)
        { SetSpriteState(bSelected_ ? SpriteState.NotFinishedPressed : SpriteState.NotFinished); }
        else if (CurrentState == State.Finished)
        { SetSpriteState(bSelected_ ? SpriteState.FinishedPressed : SpriteState.Finished); }
    }
    private void HideAllPathSprites()
    {
        foreach (UISprite sprite in _pathSprites)
        {
            if (sprite)
            {
                sprite.enabled = false;
            }
        }
    }
    public static void ResetStaticVariables()
    {
        CurrentPressed = null;
        // Replaces the shared list with a new empty one rather than clearing it, and drops the
        // pressed mark.
        _list = new List<MapStageMarkBase>();
    }
    private void OnDestroy()
    {
        if (CurrentPressed == this)
        {
            CurrentPressed = null;
        }
        _list.Remove(this);
    }
    public static void ResetStageMarkSprites()
    {
        foreach (MapStageMarkBase mark in _list)
        {
            mark.SetState(State.Hidden);
            mark.ShowPathSprites(false);
        }
    }

    /// <summary>
    /// Example with stage 3 and animation on. Mark 3 is hidden and starts its path animation, whose
    /// finish sets NotFinished and plays the popup. Mark 2, the previous stage, turns Finished with
    /// its reveal animation and a silent popup. Marks 0 and 1 turn Finished, and marks 4 and up are
    /// hidden. Without animation, mark 3 shows NotFinished at once. Stage 0 hides every mark and
    /// selects none.
    /// </summary>
    public static void SetStage(int stage_, bool bAnimate_ = false)
    {
        int wasLastStage = stage_ - 1;

        if (stage_ == 0)
        {
            ResetStageMarkSprites();
        }
        else
        {
            foreach (MapStageMarkBase mark in _list)
            {
                if (mark.IsNull("285 iMark_"))
                {
                    continue;
                }

                if (stage_ == mark._stage)
                {
                    if (bAnimate_)
                    {
                        mark.SetState(State.Hidden);
                        mark.AnimatePathSprites();
                    }
                    else
                    {
                        mark.SetState(State.NotFinished);
                        mark.ShowPathSprites(true);
                        mark._sprite_numberFinished.SetEnabled(true);
                    }
                }
                else if (stage_ > mark._stage)
                {
                    if (wasLastStage == mark._stage && bAnimate_ != false)
                    {
                        mark.SetState(State.Finished, bAnimateMark_: true);
                        mark.ShowPathSprites(true);
                        mark.PlayMarkPopup(false);
                    }
                    else
                    {
                        mark.SetState(State.Finished);
                        mark._sprite_numberFinished.SetEnabled(true);
                        mark.ShowPathSprites(true);
                    }
                }
                else if (stage_ < mark._stage)
                {
                    mark.SetState(State.Hidden);
                    mark.ShowPathSprites(false);
                }

                // After its sprites are set, the mark for the current stage becomes the pressed
                // one and reports its stage through ChangeCurrentStage.
                if (stage_ == mark._stage)
                {
                    mark.SetSelected(true);
                }
            }
        }
    }
    private IEnumerator PlayDelayedMarker(float delay)
    {
        yield return new WaitForSeconds(delay);
        PlayMarkPopup();
    }
    protected void AnimatePathSprites()
    {
        StartCoroutine(AnimatePathSpritesCoroutine());
        OnStartAnimatingPathSprites();
    }
    protected virtual void OnStartAnimatingPathSprites()
    {
        SoundsManager.Play(CampaignSoundStorageManager.GetPathPopupSound());
    }
    public void ShowPathSprites(bool bShow_)
    {
        if (_pathSprites == null) { return; }

        foreach (var iSprite in _pathSprites)
        {
            if (iSprite)
            {
                iSprite.enabled = bShow_;
            }
        }
    }
    private void SetSpriteState(State state_, bool animateMark = false)
    {
        // Hidden hides every state sprite directly, while the visible states go through the
        // SpriteState overload and then turn the number sprite on.
        switch (state_)
        {
            case State.Hidden:
                HideAllStateSprites();
                break;
            case State.NotFinished:
                SetSpriteState(SpriteState.NotFinished);
                _sprite_numberFinished.SetEnabled(true);
                break;
            case State.Finished:
                SetSpriteState(SpriteState.Finished);
                _sprite_numberFinished.SetEnabled(true);
                break;
        }

        // MarkerReveal plays only for a visible state with animateMark set, as SetStage requests
        // for the previous stage.
        if (state_ != State.Hidden)
        {
            if (animateMark)
            {
                if (MarkerReveal.IsValid("367"))
                {
                    MarkerReveal.Play();
                }
            }
        }
    }
    public void PlayMarkPopup(bool playSound = true)
    {
        // Reward-only marks skip the whole popup, so it does not select them.
        if (_rewardOnly)
        { return; }

        SetSelected(true);
        _sprite_numberFinished.SetEnabled(true);
        MarkerReveal.Do("1", x => x.Play());
        if (playSound)
        {
            SoundsManager.Play(CampaignSoundStorageManager.GetMarkerPopupSound());
        }
        OnPlayMarkPopup();
    }
    protected virtual void OnPlayMarkPopup() { }
    private void SetSpriteState(SpriteState state_)
    {
        if (_rewardOnly)
        { return; }

        // Hiding all seven state sprites first leaves only the chosen one enabled. The number
        // sprite is turned on for every state and off again for Hidden. For example, FinishedHover
        // on a mark without a hover sprite shows _sprite_finished through the Awake fallback.
        HideAllStateSprites();

        UISprite theSprite = null;

        _sprite_numberFinished.SetEnabled(true);
        switch (state_)
        {
            case SpriteState.Hidden:
                _sprite_numberFinished.SetEnabled(false);
                break;
            case SpriteState.NotFinished:
                theSprite = _sprite_notFinished;
                break;
            case SpriteState.Finished:
                theSprite = _sprite_finished;
                break;
            case SpriteState.NotFinishedPressed:
                theSprite = _sprite_notFinishedPressed;
                break;
            case SpriteState.FinishedPressed:
                theSprite = _sprite_finishedPressed;
                break;
            case SpriteState.NotFinishedHover:
                theSprite = _sprite_notFinishedHover;
                break;
            case SpriteState.FinishedHover:
                theSprite = _sprite_finishedHover;
                break;
        }

        if (state_ != SpriteState.Hidden)
        {
            theSprite.SetEnabled(true, "405 state " + state_);
        }
    }
    #endregion


    protected virtual void Awake()
    {
        if (!_list.Contains(this))
        {
            _list.Add(this);
        }

        HideAllPathSprites();
        HideAllStateSprites();

        // Unassigned finished pressed and hover sprites fall back to the finished sprite, so those
        // SpriteStates still show something.
        if (_sprite_finishedPressed == null)
        {
            _sprite_finishedPressed = _sprite_finished;
        }
        if (_sprite_finishedHover == null)
        {
            _sprite_finishedHover = _sprite_finished;
        }
    }


    #region private
    private const float PATH_SPRITES_TOTAL_ANIMATION_TIME = 1.5f;
    private const float TIME_BETWEEN_PATH_SPRITES_ANIMATION_APPEARANCE_DURATION = 0.2f;

    [SerializeField] private UISprite _sprite_notFinished;
    [SerializeField] private UISprite _sprite_notFinishedHover;
    [SerializeField] private UISprite _sprite_notFinishedPressed;
    [SerializeField] private UISprite _sprite_finished;
    [SerializeField] private UISprite _sprite_finishedHover;
    [SerializeField] private UISprite _sprite_finishedPressed;
    [SerializeField] private UISprite _sprite_numberFinished;


    [SerializeField] private GameObject _pathSpritesParent;
    [SerializeField] private List<UISprite> _pathSprites = new List<UISprite>();

    [SerializeField] private bool _rewardOnly;

    /// <summary>
    /// Shared by every subclass and kept in Awake order; SetStage, ResetStageMarkSprites and Amount
    /// read it.
    /// </summary>
    private static List<MapStageMarkBase> _list = new List<MapStageMarkBase>();
    private bool _bIsMouseOverMe;


    private State CurrentState;
    /// <summary>
    /// The one mark showing the pressed sprite, or null; SetSelected and OnDestroy maintain it.
    /// </summary>
    private static MapStageMarkBase CurrentPressed;

    private IEnumerator AnimatePathSpritesCoroutine()
    {

        if (_pathSprites != null && _pathSprites.Count > 0)
        {
            // The 1.5 s total is split evenly. With 5 path sprites, each appears 0.3 s after the
            // previous one, and a wait also follows the last, so the run lasts about 1.5 s before
            // the finish hook.
            float triggerTime = PATH_SPRITES_TOTAL_ANIMATION_TIME / _pathSprites.Count;
            WaitForSeconds waitTrigger_ = CoroutinesYieldsCollection.GetForDuration(triggerTime);
            
            // All path sprites are hidden first so the staggered reveal starts from nothing.
            for (int i = 0; i < _pathSprites.Count; i++)
            {
                RWUtils.Try("1", () =>
                {
                    if (_pathSprites[i])
                    {
                        _pathSprites[i].enabled = false;
                    }
                });
            }
            for (int i = 0; i < _pathSprites.Count; i++)
            {
                if (_pathSprites[i])
                {
                    RWUtils.Try("2", () =>
                    {
                        _pathSprites[i].enabled = true;
                        var tween = _pathSprites[i].GetComponent<TweenScale>();

                        if (!tween)
                        {
                            tween = _pathSprites[i].gameObject.AddComponent<TweenScale>();

                        }
                        // Each sprite scales from zero to full size along ScaleCurve. A TweenScale
                        // is added when the sprite has none, and ResetToBeginning restarts it on
                        // repeated runs.
                        tween.from = Vector3.zero;
                        tween.to = Vector3.one;
                        tween.animationCurve = ScaleCurve;
                        tween.ResetToBeginning();
                        tween.Play(true);
                    });
                }
                yield return waitTrigger_;
            }
        }
        else
        {
            // With no path sprites the coroutine still waits the full 1.5 s, so the finish comes
            // at the same time.
            yield return CoroutinesYieldsCollection.GetForDuration(PATH_SPRITES_TOTAL_ANIMATION_TIME);
        }

        OnAnimatePathSpritesFinish();
    }

    protected virtual void OnAnimatePathSpritesFinish()
    {
        // Sets NotFinished without touching sprites, because PlayMarkPopup then selects the mark
        // and shows its pressed sprite.
        SetState(State.NotFinished, false, false);
        PlayMarkPopup();
    }

    [ContextMenu("Get All Path Sprites")]
    private void Editor_GetAllPathSprites()
    {
        _pathSprites = new List<UISprite>();
        foreach (Transform child in _pathSpritesParent.transform)
        {
            var sprite = child.GetComponent<UISprite>();

            if (sprite != null)
            {
                _pathSprites.Add(sprite);
            }
        }

        // Children are gathered in hierarchy order and then reversed, so the last child is
        // animated first.
        _pathSprites.Reverse();
    }

    [ContextMenu("Animate Path Sprites")]
    private void Editor_AnimatePathSprites()
    {
        AnimatePathSprites();
    }

    #endregion
}
