using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A small pop-up that lists rewards (daily rewards, adventure rewards), one instance per type.
/// Content is the part that holds the rewards (one line per reward under its UIGrid); it is active while
/// the panel shows them. Closing it runs the callback given to Show.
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

    #region static

    public static void Show(List<RWReward.Params> rewards_, Action onHide_ = null)
    {
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x == null)
            {
                RWUtils.Run(onHide_);
                return;
            }
            ((SmallRewardsPanelSingleton<T>)x).Fill(rewards_);
            x.AddToNextOnHideFinish(onHide_);
        });
    }

    #endregion

    private readonly List<RWReward.Params> _rewards = new List<RWReward.Params>();
    private readonly List<GameObject> _rows = new List<GameObject>();

    public List<RWReward.Params> Rewards { get { return _rewards; } }

    protected void Fill(List<RWReward.Params> rewards_)
    {
        _rewards.Clear();
        if (rewards_ != null)
        {
            _rewards.AddRange(rewards_);
        }
        foreach (GameObject row_ in _rows)
        {
            if (row_ != null)
            {
                Destroy(row_);
            }
        }
        _rows.Clear();

        UIGrid grid_ = Content.GetComponentInChildren<UIGrid>(true);
        Transform parent_ = grid_ != null ? grid_.transform : Content.transform;
        for (int i = 0; i < _rewards.Count; i++)
        {
            GameObject row_ = new GameObject("Reward_" + i);
            row_.transform.SetParent(parent_, false);
            row_.AddComponent<UILabel>().text = _rewards[i].GetDescription();
            _rows.Add(row_);
        }
        if (grid_ != null)
        {
            grid_.Reposition();
        }
        RWDebug.Log(typeof(T).Name + ": " + _rewards.Count + " rewards");
    }

    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }
}
