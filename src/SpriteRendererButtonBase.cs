using UnityEngine;

/// <summary>
/// A button drawn by a SpriteRenderer. Disabled, the sprite is greyed; it still receives clicks,
/// so a subclass can tell why it is disabled. Hovering an enabled button enlarges it a little.
/// </summary>
public abstract class SpriteRendererButtonBase : MonoBehaviour
{
    [SerializeField]
    protected SpriteRenderer _spriteRenderer;
    [SerializeField]
    private Color _disabledColor = new Color(0.4f, 0.4f, 0.4f, 1f);
    [SerializeField]
    private float _hoverScale = 1.05f;

    private Color _enabledColor = Color.white;
    private Vector3 _defaultScale = Vector3.one;
    private bool _bEnabled = true;

    public bool IsEnabled { get { return _bEnabled; } }

    protected virtual void Awake()
    {
        if (_spriteRenderer == null)
        {
            _spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }
        if (_spriteRenderer != null)
        {
            _enabledColor = _spriteRenderer.color;
        }
        _defaultScale = transform.localScale;
    }

    public void SetEnabled(bool bEnabled_)
    {
        _bEnabled = bEnabled_;
        if (_spriteRenderer != null)
        {
            _spriteRenderer.color = bEnabled_ ? _enabledColor : _disabledColor;
        }
        if (!bEnabled_)
        {
            transform.localScale = _defaultScale;
        }
    }

    protected virtual void OnHover(bool isOver)
    {
        if (!_bEnabled || RWUtils.IsMobile)
        {
            return;
        }
        transform.localScale = isOver ? _defaultScale * _hoverScale : _defaultScale;
    }
}
