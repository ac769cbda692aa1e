using TMPro;
using UnityEngine;

/// <summary>
/// The progress bar of the intro scene: a line of text and a bar from 0 to 1, driven by the intro
/// (version check, connecting, collecting data) and by the asset bundle loader.
/// </summary>
public class LogoIntroProgressBar : MonoBehaviour, ILoadingBar
{
    [SerializeField]
    private TextMeshPro _textMesh_text;
    /// <summary>
    /// The bar's fill; its x scale is the value.
    /// </summary>
    [SerializeField]
    private Transform _fill;

    private float _value;

    public static LogoIntroProgressBar Instance { get; private set; }

    public float Value { get { return _value; } }

    private void Awake()
    {
        Instance = this;
        if (_textMesh_text == null)
        {
            _textMesh_text = GetComponentInChildren<TextMeshPro>();
        }
        if (_fill == null)
        {
            _fill = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Fill");
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public static void SetText(string text_)
    {
        if (RWUtils.IsNull(Instance, "LogoIntroProgressBar.SetText"))
        {
            return;
        }
        Instance.SetTextInternal(text_);
    }

    public static void SetValue(float value_)
    {
        if (RWUtils.IsNull(Instance, "LogoIntroProgressBar.SetValue"))
        {
            return;
        }
        Instance.SetValueInternal(value_);
    }

    /// <summary>
    /// Tells the player that the game must be updated before it can be played.
    /// </summary>
    public static void SetNotUpToDateText()
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Messages", "GameVersionIsNotUpToDate");
        text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "A new version of the game is available. Please update the game.");
        SetText(text_);
    }

    private void SetTextInternal(string text_)
    {
        if (_textMesh_text != null)
        {
            _textMesh_text.text = text_;
        }
    }

    private void SetValueInternal(float value_)
    {
        _value = Mathf.Clamp01(value_);
        if (_fill != null)
        {
            Vector3 scale_ = _fill.localScale;
            scale_.x = _value;
            _fill.localScale = scale_;
        }
    }

    void ILoadingBar.SetValue(float value_)
    {
        SetValueInternal(value_);
    }

    void ILoadingBar.SetText(string text_)
    {
        SetTextInternal(text_);
    }
}
