using UnityEngine;

/// <summary>
/// A check box: each click toggles it, and the check mark (a child named "Check" unless one is
/// set) shows while it is checked.
/// </summary>
public abstract class CheckBox : MonoBehaviour
{
    [SerializeField]
    protected GameObject _checkMark;
    [SerializeField]
    private bool _bChecked;

    protected bool IsCheckedInternal
    {
        get { return _bChecked; }
        set
        {
            _bChecked = value;
            RWUtils.SetActiveSafe(_checkMark, value);
        }
    }

    public bool IsChecked { get { return _bChecked; } }

    protected virtual void Awake()
    {
        if (_checkMark == null)
        {
            Transform check_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Check");
            if (check_ != null)
            {
                _checkMark = check_.gameObject;
            }
        }
        IsCheckedInternal = _bChecked;
    }

    protected virtual void OnClick()
    {
        IsCheckedInternal = !IsCheckedInternal;
    }
}
