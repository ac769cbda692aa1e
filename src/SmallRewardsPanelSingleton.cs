using UnityEngine;

/// <summary>
/// A small pop-up that lists rewards (daily rewards, adventure rewards), one instance per type.
/// Content is the part that holds the rewards; it is active while the panel shows them.
/// </summary>
public abstract class SmallRewardsPanelSingleton<T> : MenuPanelSingleton<T> where T : SmallRewardsPanelSingleton<T>
{
    [SerializeField]
    protected GameObject _content;

    public GameObject Content { get { return _content != null ? _content : gameObject; } }

    protected override void ShowImplement(bool bShow_)
    {
        base.ShowImplement(bShow_);
        if (_content != null)
        {
            _content.SetActive(bShow_);
        }
    }
}
