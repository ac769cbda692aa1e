/*
 * Base class for board pieces. Awake caches the panel, tween, spring, collider and drag-drop
 * components on the same object, and the other members expose them or drive them through thin
 * wrappers. Collider control keeps the wanted state apart from the actual one, so a temporary
 * enable cannot undo an explicit disable. CacheSiblingIndex must run before RestoreSiblingIndex,
 * which otherwise restores index zero.
 */
namespace Game
{
	using UnityEngine;
	using System;

    public class Piece : UserObject
    {   
        private int                   _lastSiblingindex;
        private TweenPosition         _tweenPosition;
        private TweenScale            _tweenScale;
	    private TweenRotation         _tweenRotation;
        private SpringPosition        _springPosition;
        private CustomTweenRotation   _customTweenRotation;
        private BoxCollider           _boxCollider;
        private CardDragDropBase      _cardDragAndDropItem;
        
        protected UIPanel        _panel;
        protected bool           _bColliderShouldBeEnabled    = true;

        public Piece()
        {
        }
        
        protected bool IsDragging
        {
            get
            {
                return (CardDragDropBase.CurrentlyDragged == this);
            }
        }
	    public CardDragDropBase MyCardDragDrop
	    {
		    get{ return _cardDragAndDropItem; }
	    }

        protected override void Awake()
        {
            base.Awake();

            _panel               = GetComponent<UIPanel>();
            _tweenPosition       = GetComponent<TweenPosition>();
            _tweenScale          = GetComponent<TweenScale>();
            _tweenRotation       = GetComponent<TweenRotation>();
            _springPosition      = GetComponent<SpringPosition>();
            _boxCollider         = GetComponent<BoxCollider>();
            _cardDragAndDropItem = GetComponent<CardDragDropBase>();
        }

        public void ZeroRotation( bool bUpsideDown_ = false )
        {
            // Targets either identity or a 180-degree turn about z, so the piece ends upright or
            // upside down. The new tween replaces the stored one.
            MyCustomTweenRotation = CustomTweenRotation.Begin( transform, bUpsideDown_ ? Quaternion.Euler( new Vector3( 0, 0, 180 ) ) : Quaternion.identity, 100 );
        }

        public void CacheSiblingIndex()
        {
           _lastSiblingindex = transform.GetSiblingIndex( );
        }

        public void RestoreSiblingIndex()
        {
            transform.SetSiblingIndex( _lastSiblingindex );
        }

        public void SetColliderEnabled( bool bEnabled_ )
        {
            // The wanted state is recorded even when the collider is missing, so
            // SetColliderEnabledIfShouldBe still follows it.
            _bColliderShouldBeEnabled = bEnabled_;

            if(RWUtils.IsValid(_boxCollider, "77 _boxCollider"))
            _boxCollider.enabled = bEnabled_;
        }

        /// <summary>
        /// Temporary toggle: a disable goes through whenever the collider exists, but an enable
        /// goes through only if the last SetColliderEnabled allowed it. Example: after
        /// SetColliderEnabled(false), a call with true leaves the collider off.
        /// </summary>
        public void SetColliderEnabledIfShouldBe( bool bEnabled_ )
        {
            if (bEnabled_ == true && _bColliderShouldBeEnabled == false)
                return;

            if(_boxCollider)
                _boxCollider.enabled = bEnabled_;
        }

	    public bool BRespondToDragEvents
	    {
		    get
		    {
			    // Requires a CardDragDropBase on the same object, cached in Awake.
			    return _cardDragAndDropItem.interactable;
		    }

		    set
		    {
			    _cardDragAndDropItem.interactable = value;
		    }
	    }

        public void TweenPositionCustomPlay( Vector3 destination_, float duration_ = 1f, Action onFinish_ = null, AnimationCurve animationCurve_ = null, bool bWorldSpace_ = false )
        {
			RWUtils.CustomPlay( MyTweenPosition, destination_, duration_, onFinish_, animationCurve_, bWorldSpace_ );
        }


        public void TweenScaleCustomPlay( Vector3 destination_, float duration_ = 1f, Action onFinish_ = null, AnimationCurve animationCurve_ = null )
        {
			RWUtils.CustomPlay( MyTweenScale, destination_, duration_, onFinish_, animationCurve_ );
        }

        public void SpringLocalPositionTo( Vector3 position_, float strengh_, Action onFinish_ = null )
        {
            // Begin returns the spring component, and that replaces the cached one so
            // MySpringPosition reflects it. worldSpace is cleared afterwards so position_ is read
            // as a local position.
            _springPosition = SpringPosition.Begin( gameObject, position_, strengh_ );
            _springPosition.worldSpace = false;

		    // The callback is registered only when one is given, so a plain spring call adds none.
		    if( onFinish_ != null )
		    {
				RWUtils.CallOnNextOnFinish( _springPosition, onFinish_, 7f, "120" );
			}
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

        /// <summary>
        /// Awake does not fill this. ZeroRotation stores each new rotation tween here, which is why
        /// it has a setter.
        /// </summary>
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
