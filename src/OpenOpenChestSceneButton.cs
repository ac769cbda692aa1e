using UnityEngine;

/// <summary>
/// Opens the OpenChest scene, where bought chests are opened. Enabled while the player holds a
/// chest; its label (a child UILabel) shows how many.
/// </summary>
public class OpenOpenChestSceneButton : Button3DBase, IRWAutoTester
{
    private static OpenOpenChestSceneButton instance;

    public static OpenOpenChestSceneButton Tester { get { return instance; } }

    public static bool IsValid { get { return instance != null; } }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void Start()
    {
        base.Start();
        RefreshStateInternal();
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// The chests the player holds, of every chest type.
    /// </summary>
    public static int GetChestsAmount()
    {
        int amount_ = 0;
        foreach (VirtualGood.Type type_ in VirtualGood.ChestsTypes)
        {
            int held_;
            if (RWPlayer.Me.VirtualGoodsAmounts.TryGetValue(type_, out held_) && held_ > 0)
            {
                amount_ += held_;
            }
        }
        return amount_;
    }

    public static void RefreshState()
    {
        if (instance == null)
        {
            return;
        }
        instance.RefreshStateInternal();
    }

    private void RefreshStateInternal()
    {
        int amount_ = GetChestsAmount();
        SetState(amount_ > 0 ? State.Normal : State.Disabled);
        UILabel label_ = GetComponentInChildren<UILabel>(true);
        if (label_ != null)
        {
            label_.text = amount_.ToString();
        }
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        RWUtils.LoadSceneWithFade(Constants.GetOpenChestSceneName());
    }
}
