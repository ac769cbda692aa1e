using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Base of the onboarding hint messages. A subclass turns its message type (an enum passed as int)
/// into a layout (Params, per platform) and a description text; ShowMessage lays the message out
/// and the subclass animates it in. The continue button (OnBoardingMessageContinueButton) hides
/// the message and runs the callback given to ShowMessage. The message shown last is Current.
/// </summary>
public abstract class OnBoardingMessageBase : MonoBehaviour
{
    /// <summary>
    /// Layout of one message type. Positions are local; spriteScale is in percent.
    /// </summary>
    public class Params
    {
        public Vector3 position = new Vector3(0f, 0f, 30f);
        public Sprite sprite;
        public float spriteScale = 100f;
        public Vector3 descriptionPosition = Vector3.zero;
        public Vector2 descriptionWidthHeight = new Vector2(800f, 200f);
        public bool bMessageGlowOn;
        public Vector3 messageGlowScale = Vector3.one;
    }

    #region Static
    /// <summary>
    /// The message shown last, cleared once it has hidden.
    /// </summary>
    public static OnBoardingMessageBase Current;

    /// <summary>
    /// Lays the current message out again, so its texts follow the current language.
    /// </summary>
    public static void RefreshTextsToFitCurrentLanguage()
    {
        if (Current == null || !Current._isVisible)
        {
            return;
        }
        Current.SetParams(Current._lastTypeUsed);
    }
    #endregion

    #region Fields
    [SerializeField]
    protected Sprite _sprite1;
    [SerializeField]
    protected Sprite _sprite2;
    [SerializeField]
    protected SpriteRenderer _spriteRenderer;
    [SerializeField]
    protected TextMeshPro _textMesh_description;
    [SerializeField]
    protected GameObject _messageGlow;
    [SerializeField]
    protected float _showDuration = 0.25f;
    [SerializeField]
    protected float _hideDuration = 0.2f;

    protected bool _isVisible;
    protected int _lastTypeUsed;

    private Action _onClick;
    private Vector3 _defaultScale = Vector3.one;
    private Vector3 _defaultSpriteScale = Vector3.one;
    private bool _bAwoken;
    #endregion

    #region Unity
    protected virtual void Awake()
    {
        _bAwoken = true;
        _defaultScale = transform.localScale;
        if (_spriteRenderer == null)
        {
            _spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }
        if (_spriteRenderer != null)
        {
            _defaultSpriteScale = _spriteRenderer.transform.localScale;
        }
        if (_textMesh_description == null)
        {
            Transform description_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Description");
            if (description_ != null)
            {
                _textMesh_description = description_.GetComponent<TextMeshPro>();
            }
        }
        if (_messageGlow == null)
        {
            Transform glow_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Glow");
            if (glow_ != null)
            {
                _messageGlow = glow_.gameObject;
            }
        }
        if (!_isVisible)
        {
            gameObject.SetActive(false);
        }
    }

    protected virtual void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }
    #endregion

    #region Show
    protected virtual void ShowMessage(int type_)
    {
        ShowMessageImplement(type_, null);
    }

    /// <summary>
    /// Lays out the message of type_; onClick_ runs when the player clicks continue.
    /// </summary>
    protected virtual void ShowMessage(int type_, Action onClick_)
    {
        ShowMessageImplement(type_, onClick_);
    }

    private void ShowMessageImplement(int type_, Action onClick_)
    {
        _lastTypeUsed = type_;
        _onClick = onClick_;
        Current = this;
        SetParams(type_);
    }

    private void SetParams(int type_)
    {
        if (RWUtils.IsDesktop)
        {
            SetParamsPC(type_);
        }
        else
        {
            SetParamsMobile(type_);
        }
    }

    protected abstract void SetParamsPC(int type_);

    protected abstract void SetParamsMobile(int type_);

    protected abstract string GetDescriptionText(int type_);

    /// <summary>
    /// Applies the layout of type_ and its texts.
    /// </summary>
    protected void SetParamsImplementProtected(int type_, Params params_)
    {
        if (RWUtils.IsNull(params_, "SetParamsImplementProtected params_"))
        {
            return;
        }
        ApplyParams(type_, params_);
    }

    protected virtual void ApplyParams(int type_, Params params_)
    {
        transform.localPosition = params_.position;

        if (_spriteRenderer != null)
        {
            _spriteRenderer.sprite = params_.sprite;
            _spriteRenderer.transform.localScale = _defaultSpriteScale * (params_.spriteScale / 100f);
        }

        if (_textMesh_description != null)
        {
            _textMesh_description.RWSetTextMultilanguage(GetDescriptionText(type_), GetType().Name + " description");
            _textMesh_description.transform.localPosition = params_.descriptionPosition;
            _textMesh_description.rectTransform.sizeDelta = params_.descriptionWidthHeight;
        }

        if (_messageGlow != null)
        {
            _messageGlow.SetActive(params_.bMessageGlowOn);
            _messageGlow.transform.localScale = params_.messageGlowScale;
        }
    }

    /// <summary>
    /// Scales the message in or out; onFinish_ runs when it has arrived.
    /// </summary>
    protected void ShowAnimate(bool bShow_, Action onFinish_ = null)
    {
        if (!_bAwoken)
        {
            gameObject.SetActive(true);
        }
        _isVisible = bShow_;
        if (bShow_)
        {
            gameObject.SetActive(true);
            transform.localScale = _defaultScale * 0.01f;
            transform.TweenScaleTo(_defaultScale, _showDuration, onFinish_);
            return;
        }

        if (!gameObject.activeInHierarchy)
        {
            OnHidden();
            RWUtils.Run(onFinish_);
            return;
        }
        transform.TweenScaleTo(_defaultScale * 0.01f, _hideDuration, () =>
        {
            if (!_isVisible)
            {
                transform.localScale = _defaultScale;
                OnHidden();
            }
            RWUtils.Run(onFinish_);
        });
    }

    /// <summary>
    /// Shows or hides at once, without animation.
    /// </summary>
    protected void ShowImmediately(bool bShow_)
    {
        _isVisible = bShow_;
        transform.localScale = _defaultScale;
        if (bShow_)
        {
            gameObject.SetActive(true);
        }
        else
        {
            OnHidden();
        }
    }

    private void OnHidden()
    {
        gameObject.SetActive(false);
        if (Current == this)
        {
            Current = null;
        }
    }
    #endregion

    #region Hide
    /// <summary>
    /// Starts hiding the message; subclasses animate it out.
    /// </summary>
    public virtual void HideMessage()
    {
        _isVisible = false;
    }

    /// <summary>
    /// The player clicked continue: the message hides and the callback given to ShowMessage runs.
    /// </summary>
    public void OnContinueButtonClick()
    {
        Action onClick_ = _onClick;
        _onClick = null;
        HideMessage();
        RWUtils.Run(onClick_);
    }
    #endregion
}
