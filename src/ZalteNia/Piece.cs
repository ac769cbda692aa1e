/*
 * Base for pieces on the board. Awake caches the tween, spring, collider, panel and drag-drop
 * components on the same object, and the properties expose them. Wrappers play position, scale,
 * spring and rotation motion through these components. The collider is controlled through a
 * remembered intent, so temporary disabling can be undone without overriding a deliberate disable.
 * The sibling index can be cached and later restored.
 */
using System;
using UnityEngine;

namespace ZalteNia
{
    public class Piece : UserObject
    {
        int _lastSiblingindex;

        TweenPosition _tweenPosition;
        TweenScale _tweenScale;
        TweenRotation _tweenRotation;
        SpringPosition _springPosition;
        CustomTweenRotation _customTweenRotation;

        BoxCollider _boxCollider;

        CardDragDropBase _cardDragAndDropItem;

        protected bool IsDragging
        {
            get
            {
                // True only when this piece has a drag component and that component is the one
                // currently being dragged.
                return MyCardDragDrop && CardDragDropBase.CurrentlyDragged == MyCardDragDrop;
            }
        }

        public CardDragDropBase MyCardDragDrop
        {
            get
            {
                return _cardDragAndDropItem;
            }
        }

        protected UIPanel _panel;

        protected bool _bColliderShouldBeEnabled = true;

        protected override void Awake()
        {
            base.Awake();

            _panel = GetComponent<UIPanel>();
            _tweenPosition = GetComponent<TweenPosition>();
            _tweenScale = GetComponent<TweenScale>();
            _tweenRotation = GetComponent<TweenRotation>();
            _springPosition = GetComponent<SpringPosition>();
            _boxCollider = GetComponent<BoxCollider>();
            _cardDragAndDropItem = GetComponent<CardDragDropBase>();
        }

        public void ZeroRotation( bool bUpsideDown_ = false )
        {
            // The target rotation is either none or 180 degrees about z. The returned tween is
            // kept in MyCustomTweenRotation.
            MyCustomTweenRotation = CustomTweenRotation.Begin( transform, bUpsideDown_ ? Quaternion.Euler( new Vector3( 0.0f, 0.0f, 180.0f) ) : Quaternion.identity, 100.0f );
        }

        public void CacheSiblingIndex()
        {
            // Paired with RestoreSiblingIndex. Restoring without a prior cache uses index 0.
            _lastSiblingindex = transform.GetSiblingIndex();
        }

        public void RestoreSiblingIndex()
        {
            transform.SetSiblingIndex( _lastSiblingindex );
        }

        public void SetColliderEnabled( bool bEnabled_ )
        {
            // The intent is recorded even when the collider is missing, so
            // SetColliderEnabledIfShouldBe still honours it.
            _bColliderShouldBeEnabled = bEnabled_;
            
            if ( RWUtils.IsValid( _boxCollider, "77 _boxCollider" ) )
                _boxCollider.enabled = bEnabled_;
        }

        public void SetColliderEnabledIfShouldBe( bool bEnabled_ )
        {
            // Enabling is skipped after a deliberate SetColliderEnabled(false). Disabling always
            // applies and leaves the intent unchanged. For example, SetColliderEnabled(false)
            // followed by SetColliderEnabledIfShouldBe(true) keeps the collider off.
            if ( bEnabled_ && !_bColliderShouldBeEnabled )
                return;

            if ( _boxCollider )
                _boxCollider.enabled = bEnabled_;
        }

        public bool BRespondToDragEvents
        {
            get
            {
                // Reads and writes interactable on the drag component cached in Awake, which gates
                // OnDragStart and OnDragEnd.
                return _cardDragAndDropItem.interactable;
            }
            set
            {
                _cardDragAndDropItem.interactable = value;
            }
        }

        public void TweenPositionCustomPlay( Vector3 destination_, float duration_ = 1.0f, Action onFinish_ = null, 
            AnimationCurve animationCurve_ = null, bool bWorldSpace_ = false )
        {
            RWUtils.CustomPlay( MyTweenPosition, destination_, duration_, onFinish_, animationCurve_, bWorldSpace_, false );
        }

        public void TweenScaleCustomPlay( Vector3 destination_, float duration_ = 1.0f, Action onFinish_ = null,
            AnimationCurve animationCurve_ = null )
        {
            RWUtils.CustomPlay( MyTweenScale, destination_, duration_, onFinish_, animationCurve_ );
        }

        public void SpringLocalPositionTo( Vector3 position_, float strengh_, Action onFinish_ = null )
        {
            // Begin returns the spring it drives, which replaces the cached one. The spring is set
            // to local space.
            _springPosition = SpringPosition.Begin( gameObject, position_, strengh_ );
            _springPosition.worldSpace = false;
            // A finish callback is attached only when one is given.
            if ( onFinish_ != null )
                RWUtils.CallOnNextOnFinish( _springPosition, onFinish_, 7.0f, "120" );
        }

        public TweenPosition MyTweenPosition
        {
            get
            {
                return _tweenPosition;
            }
        }
        
        public TweenScale MyTweenScale
        {
            get
            {
                return _tweenScale;
            }
        }

        public TweenRotation MyTweenRotation
        {
            get
            {
                return _tweenRotation;
            }
        }

        protected BoxCollider MyBoxColldier
        {
            get
            {
                return _boxCollider;
            }
        }

        public UIPanel Panel
        {
            get
            {
                return _panel;
            }
        }

        public SpringPosition MySpringPosition
        {
            get
            {
                return _springPosition;
            }
        }

        public CustomTweenRotation MyCustomTweenRotation
        {
            get
            {
                return _customTweenRotation;
            }
            set
            {
                _customTweenRotation = value;
            }
        }
    }
}
