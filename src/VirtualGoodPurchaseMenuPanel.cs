using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The purchase panel of a virtual good (a chest, a pack, gold): its buy buttons (gold, real
/// money) sit inside. A scene holds one panel per good it sells; Show opens the panel of the good.
/// </summary>
public class VirtualGoodPurchaseMenuPanel : MenuPanel
{
    #region static

    private static readonly List<VirtualGoodPurchaseMenuPanel> _all = new List<VirtualGoodPurchaseMenuPanel>();

    public static VirtualGoodPurchaseMenuPanel Get(VirtualGood.Type type_)
    {
        return _all.Find(x => x != null && x._type == type_);
    }

    /// <summary>
    /// Opens the panel of type_ (after the open panel hides).
    /// </summary>
    public static void Show(VirtualGood.Type type_)
    {
        VirtualGoodPurchaseMenuPanel panel_ = Get(type_);
        if (RWUtils.IsNull(panel_, "VirtualGoodPurchaseMenuPanel " + type_))
        {
            return;
        }
        if (Current != null && Current != panel_)
        {
            Current.ShowAnimate(false, () => panel_.ShowAnimate(true));
            return;
        }
        panel_.ShowAnimate(true);
    }

    #endregion

    [SerializeField]
    private VirtualGood.Type _type;

    [SerializeField]
    private Vector3 _showPosition = Vector3.zero;

    public VirtualGood.Type MyType
    {
        get { return _type; }
        set { _type = value; }
    }

    protected override void Awake()
    {
        _all.Add(this);
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        _all.Remove(this);
    }

    protected override Vector3 GetShowPosition()
    {
        return _showPosition;
    }
}
