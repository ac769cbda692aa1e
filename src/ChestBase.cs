/*
 * Shared base for chest objects. On Awake it caches the names of the clips on the serialized
 * Animation, and subclasses play or measure clips by their index in that list. _type names the
 * chest's virtual good, and _bMouseIsOverMe holds the hover state for subclasses.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ChestBase : MonoBehaviour
{
    [SerializeField]
    protected Animation _animation;

    [SerializeField]
    protected VirtualGood.Type _type;

    protected bool _bMouseIsOverMe;

    private List<string> _animationsNames = new List<string>();


    protected virtual void Awake() {
        // With no Animation assigned, the name list stays empty.
        if (_animation != null) {
            _animationsNames = RWUtils.GetAnimationsNames(_animation);
        }
    }

    protected float GetAnimationLength(int index_) {
        return RWUtils.GetAnimationLength(_animation, _animationsNames, index_);
    }

    protected void PlayAnimation(int index_, bool bInstantly_ = false) {
        RWUtils.RWPlay(_animation, _animationsNames, index_, bInstantly_);
    }
}
