using TMPro;
using UnityEngine;

/// <summary>
/// The big onboarding message: besides the description it has a headline and a continue button,
/// laid out by ParamsBigger.
/// </summary>
public abstract class OnBoardingMessageBiggerBase : OnBoardingMessageBase
{
    /// <summary>
    /// Layout of a big message. An empty continueButtonText keeps the default button text.
    /// descriptionParagraph (the spacing between the description's paragraphs) is kept but not
    /// applied: the TextMesh Pro stand-in has no paragraph spacing.
    /// </summary>
    public class ParamsBigger : Params
    {
        public Vector3 headlinePosition = new Vector3(0f, 100f, 0f);
        public Vector3 continueButtonPosition = new Vector3(0f, -200f, 0f);
        public string continueButtonText = string.Empty;
        public float descriptionParagraph;
        /// <summary>
        /// Scale of the sprite's width and height on top of spriteScale.
        /// </summary>
        public Vector2 spriteWidthHeight = Vector2.one;
        public bool bMessageGlow2On;
        public Vector3 messageGlow2Scale = Vector3.one;
    }

    [SerializeField]
    protected Sprite _sprite3;
    [SerializeField]
    protected TextMeshPro _textMesh_headline;
    [SerializeField]
    protected GameObject _continueButton;
    [SerializeField]
    protected TextMeshPro _textMesh_continueButton;
    [SerializeField]
    protected GameObject _messageGlow2;

    protected override void Awake()
    {
        base.Awake();
        if (_textMesh_headline == null)
        {
            Transform headline_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Headline");
            if (headline_ != null)
            {
                _textMesh_headline = headline_.GetComponent<TextMeshPro>();
            }
        }
        if (_continueButton == null)
        {
            OnBoardingMessageContinueButton button_ = GetComponentInChildren<OnBoardingMessageContinueButton>(true);
            if (button_ != null)
            {
                _continueButton = button_.gameObject;
            }
        }
        if (_textMesh_continueButton == null && _continueButton != null)
        {
            _textMesh_continueButton = _continueButton.GetComponentInChildren<TextMeshPro>(true);
        }
    }

    /// <summary>
    /// The headline of the message type; none by default.
    /// </summary>
    protected virtual string GetHeadlineText(int type_)
    {
        return string.Empty;
    }

    /// <summary>
    /// "Got it!" in the current language.
    /// </summary>
    protected string Get_GotIt_ButtonText()
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Buttons", "GotIt");
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Got it!");
    }

    /// <summary>
    /// "Continue" in the current language.
    /// </summary>
    protected string Get_Continue_ButtonText()
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Buttons", "Continue");
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Continue");
    }

    protected override void ApplyParams(int type_, Params params_)
    {
        base.ApplyParams(type_, params_);

        ParamsBigger bigger_ = params_ as ParamsBigger;
        if (bigger_ == null)
        {
            bigger_ = new ParamsBigger();
        }

        if (_spriteRenderer != null)
        {
            Vector3 scale_ = _spriteRenderer.transform.localScale;
            _spriteRenderer.transform.localScale = new Vector3(scale_.x * bigger_.spriteWidthHeight.x, scale_.y * bigger_.spriteWidthHeight.y, scale_.z);
        }

        if (_messageGlow2 != null)
        {
            _messageGlow2.SetActive(bigger_.bMessageGlow2On);
            _messageGlow2.transform.localScale = bigger_.messageGlow2Scale;
        }

        if (_textMesh_headline != null)
        {
            _textMesh_headline.RWSetTextMultilanguage(GetHeadlineText(type_), GetType().Name + " headline");
            _textMesh_headline.transform.localPosition = bigger_.headlinePosition;
        }

        if (_continueButton != null)
        {
            _continueButton.transform.localPosition = bigger_.continueButtonPosition;
        }
        if (_textMesh_continueButton != null)
        {
            string buttonText_ = string.IsNullOrEmpty(bigger_.continueButtonText) ? Get_Continue_ButtonText() : bigger_.continueButtonText;
            _textMesh_continueButton.RWSetTextMultilanguage(buttonText_, GetType().Name + " continue");
        }
    }
}
