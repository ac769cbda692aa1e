/*
 * Base for shop buy buttons. The serialized type is resolved to a VirtualGood on first access and
 * then cached. Subclasses can set a short code to buy in place of the good's own.
 */
using UnityEngine;


public class BuyVirtualGoodButtonBase : Button3DBase
{
    public VirtualGood MyVirtualGood {
        get {
            // A null lookup result is not cached, so a failed lookup is retried on every access.
            if (_virtualGood == null) {
                _virtualGood = RWUtils.Get(VirtualGood.All, _type, "1");
            }
            return _virtualGood;
        }
    }

    protected string _overrideVirtualGoodShortCodeOnBuy;

    [SerializeField]
    private VirtualGood.Type _type;

    private VirtualGood _virtualGood;
}
