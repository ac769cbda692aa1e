using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// The hand of the menus' onboarding: it taps on a point (a button, a deck, a card) or slides from
/// one point to another (drag this here), looping until Hide. One hand serves the scene; the first
/// Show creates it, and a scene change destroys it with the scene. Each Show puts it back on the
/// UI layer; callers move it to another layer with SetLayer after showing it.
/// </summary>
public class InstructionsHand : MonoBehaviour
{
    #region Static
    private const string TAP_ANIMATION = "InstructionsHand_Tap";
    private const string SLIDE_ANIMATION = "InstructionsHand_Slide";

    /// <summary>
    /// Seconds the slide takes from start to end, and the pause at the end before it starts over.
    /// </summary>
    private const float SLIDE_DURATION = 1f;
    private const float SLIDE_PAUSE = 0.5f;

    private static InstructionsHand instance;

    public static bool IsVisible { get { return instance && instance._bVisible; } }
    #endregion

    #region Fields
    [SerializeField] private Animation _animation = null;
    [SerializeField] private Transform _rotationPivot = null;
    [SerializeField] private TextMeshPro _textMesh_text = null;

    private bool _bVisible;
    private Coroutine _showCoroutine;
    #endregion

    #region Unity
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
    #endregion

    #region Static methods
    /// <summary>
    /// Taps on position_ (world). zOffset_ brings the hand that much nearer the camera than the
    /// target so it draws in front of it; delay_ is the seconds before it appears; text_, if not
    /// empty, is written beside the hand; rotation_ turns the hand (degrees around z) to point from
    /// another side.
    /// </summary>
    public static void ShowTap(Vector3 position_, float zOffset_ = 0f, float delay_ = 0f, string text_ = "", float rotation_ = 0f)
    {
        if (!GetOrCreateInstance())
        {
            return;
        }

        instance.ShowInternal(instance.Tap(position_ + new Vector3(0f, 0f, zOffset_), delay_, text_, rotation_));
    }

    /// <summary>
    /// Slides from from_ to to_ (world), over and over, until Hide.
    /// </summary>
    public static void ShowSlide(Vector3 from_, Vector3 to_)
    {
        if (!GetOrCreateInstance())
        {
            return;
        }

        instance.ShowInternal(instance.Slide(from_, to_));
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }

        instance.HideInternal();
    }

    /// <summary>
    /// Moves the hand (and its children) to the named layer, so that it draws with that camera.
    /// </summary>
    public static void SetLayer(string layer_)
    {
        if (RWUtils.IsNull(instance, "InstructionsHand.SetLayer " + layer_))
        {
            return;
        }

        RWUtils.SetLayer(instance.gameObject, layer_, true);
    }

    private static bool GetOrCreateInstance()
    {
        if (instance == null)
        {
            instance = StorageManager.CreateGenericMultiPlatform<InstructionsHand>(false, false);
        }

        return !RWUtils.IsNull(instance, "InstructionsHand instance");
    }
    #endregion

    #region Methods
    private void ShowInternal(IEnumerator routine_)
    {
        RWUtils.Stop(_showCoroutine, this);
        StopAnimation();

        _bVisible = true;
        gameObject.SetActive(true);
        RWUtils.SetLayer(gameObject, Constants.CAMERA_LAYERS.UI, true);

        _showCoroutine = StartCoroutine(routine_);
    }

    private void HideInternal()
    {
        RWUtils.Stop(_showCoroutine, this);
        _showCoroutine = null;
        StopAnimation();

        _bVisible = false;
        transform.position = Constants.OUT_OF_VIEW;
        gameObject.SetActive(false);
    }

    private IEnumerator Tap(Vector3 position_, float delay_, string text_, float rotation_)
    {
        SetText(text_);
        SetRotation(rotation_);

        // Waits out of view, so the hand appears at its target only after the delay.
        if (delay_ > 0f)
        {
            transform.position = Constants.OUT_OF_VIEW;
            yield return CoroutinesYieldsCollection.GetForDuration(delay_);
        }

        transform.position = position_;
        PlayAnimation(TAP_ANIMATION);

        _showCoroutine = null;
    }

    private IEnumerator Slide(Vector3 from_, Vector3 to_)
    {
        SetText(string.Empty);
        SetRotation(0f);
        PlayAnimation(SLIDE_ANIMATION);

        while (_bVisible)
        {
            float time_ = 0f;
            while (time_ < SLIDE_DURATION)
            {
                transform.position = Vector3.Lerp(from_, to_, time_ / SLIDE_DURATION);
                time_ += Time.deltaTime;
                yield return null;
            }

            transform.position = to_;
            yield return CoroutinesYieldsCollection.GetForDuration(SLIDE_PAUSE);
        }
    }

    private void SetText(string text_)
    {
        if (_textMesh_text == null)
        {
            return;
        }

        _textMesh_text.text = text_;
        _textMesh_text.gameObject.SetActive(!string.IsNullOrEmpty(text_));
    }

    private void SetRotation(float rotation_)
    {
        Transform pivot_ = _rotationPivot != null ? _rotationPivot : transform;
        pivot_.localRotation = Quaternion.Euler(0f, 0f, rotation_);
    }

    private void PlayAnimation(string name_)
    {
        if (_animation == null)
        {
            return;
        }

        _animation.wrapMode = WrapMode.Loop;
        _animation.Play(name_);
    }

    private void StopAnimation()
    {
        if (_animation != null)
        {
            _animation.Stop();
        }
    }
    #endregion
}
