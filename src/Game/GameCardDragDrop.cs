using UnityEngine;
using System.Collections;

namespace Game
{
	/// <summary>
	/// Drag handling for one game card. Start, end and release are forwarded to the GameCard on the
	/// same object.
	/// </summary>
	public class GameCardDragDrop : CardDragDropBase
	{
		private GameCard _this;
		private bool     _bGoBackToHandInNextRelease     = false;
		private bool     _bForcingReleaseNow             = false;
		private bool     _isSimulateDrag                 = false;

		public GameCardDragDrop()
		{

		}
			
		public bool BDragStartedOnOtherCard
		{
			get;
			set;
		}

		/// <summary>
		/// A simulated drag makes the card follow the pointer, and OnDragEnd then skips the desktop
		/// check that waits for the button to be released.
		/// </summary>
		public void SetIsSimulating( bool bSimulating_ )
		{
			if(bSimulating_)
			{
				StartSnapToMouse();
			}
			else
			{
				StopSnapToMouse();
			}

			_isSimulateDrag = bSimulating_;
		}

		public bool IsSimulatingDrag
		{
			get{ return _isSimulateDrag; }
		}
			
		protected override void Awake()
		{
			base.Awake();

			_this = GetComponent<GameCard>();
		}

		protected override void DragDropRelease( GameObject gameObject_ )
		{
			// A release with nothing dragged does nothing, so a second release after a forced one
			// has no effect.
			if (CurrentlyDragged == null)
				return;

			_this.DragDropRelease( gameObject_, _bGoBackToHandInNextRelease );
			// The return-to-hand request covers one release only. It is cleared so the next normal
			// release drops where the card lands.
			_bGoBackToHandInNextRelease = false;

			base.DragDropRelease( gameObject_ );
		}

		protected override void OnDragStart()
		{
			if(!interactable)
				return;

			if( CurrentlyDragged != null ) // if there is already a card being dragged
				return;

			if( _this.GetCanBeDragged() == false )
				return;

			if( RWUtils.IsMobile) 
			{
				StartCoroutine(OnDragStartMobile());
			}
			else
			{
				// On desktop only touch id -1, NGUI's left mouse button, starts a drag.
				if( UICamera.currentTouchID != -1 )
					return;

				OnDragStartImplement();
			}
		}

		public void ForceDragStart()
		{
			OnDragStart();
			// On mobile OnDragStart only starts a coroutine, so the drag itself may begin frames
			// after simulation is switched on.
			SetIsSimulating( true ); // simulate drag so that it wont check for drag release point
		}

		protected override void OnDragEnd()
		{
			if(!interactable)
				return;

			if( mDragging == false || !enabled ) // bugfix: received drag end while mouse-dropped no-draggable card
				return;

			if( CurrentlyDragged != this && !BDragStartedOnOtherCard ) // bugfix: not dragging + received event => due with no-draggable card bug
				return;

			// On a focused desktop window, a drag end from anything but the left button is ignored
			// unless the release is forced or simulated.
			if( _bForcingReleaseNow == false && 
			    IsSimulatingDrag    == false &&
			    RWUtils.IsDesktop &&
			    UICamera.currentTouchID != -1 &&
			    WindowFocusHandler.BFocused ) 
			{
				return;
			}
			
			_this.DragEnd();
			
			mDragging = false;

			GameObject draggedToObject = null;
			
			if( RWUtils.IsMobile) // this is for mobiles only
			{
				
				// The drag collider is turned off so the raycast finds what lies under the card
				// and not the card itself. It is turned back on right after.
				DragCollider.Enabled = false;
				
				draggedToObject = RWUtils.GetGameObjectUnderMouseCursor();
				
				DragCollider.Enabled = true;
				
				if( draggedToObject == null )
				{
					draggedToObject = UICamera.hoveredObject;				
				}
			}
			else
			{
				draggedToObject = UICamera.hoveredObject; // NGUI object upon which the cursor was hovering
			}
			
			DragDropRelease( draggedToObject );
		}

		public virtual void ForceRelease( bool bForceReturnToHand_ = false )
		{
			if( bForceReturnToHand_ == false )
			{
				_this.SetColliderEnabled( false ); // This is done because during the process of release, the sliding cards have been informed that the card is going into destroy phase
			}

			// Both flags are set before OnDragEnd so that it bypasses the button check and passes
			// the return-to-hand choice on to the release.
			_bForcingReleaseNow = true;
			_bGoBackToHandInNextRelease = bForceReturnToHand_;

			OnDragEnd();

			if( RWUtils.IsDesktop )
			{
				// On desktop the hover event that follows a forced release is ignored.
				_this.BIgnoreNextOnHoverEvent = true;
			}

			if( IsSimulatingDrag )
			{
				SetIsSimulating( false );
			}

			_bForcingReleaseNow = false;
		}

		/// <summary>
		/// For a card in the enlarged mobile hand, the drag starts only once the pointer has risen
		/// 100 units. The start point resets whenever the enlarged card changes, and lifting the
		/// touch (or the mouse button in the editor) cancels.
		/// </summary>
		IEnumerator OnDragStartMobile()
		{
			if( BDragStartedOnOtherCard )
			{
				BDragStartedOnOtherCard = false;
				OnDragStartImplement();
				yield break;
			}

			if( _this.InHand )
			{
				Vector3 startMousePosition_ = Input.mousePosition;
				UserHand hand_              = OwnerTools.GetHandMB(_this.Player);
				float   threshold_          = 100f;

				GameCard lastEnlargedCard_ = EnlargedCard.CurrentCard;

				while( hand_.IsEnlargedForMobile && Input.mousePosition.y - startMousePosition_.y < threshold_ && EnlargedCard.CurrentCard != null )
				{
					if( lastEnlargedCard_ != EnlargedCard.CurrentCard )
					{
						lastEnlargedCard_ = EnlargedCard.CurrentCard;
						startMousePosition_ = Input.mousePosition;
					}

					if(Application.isEditor)
					{
						if( !Input.GetKey(KeyCode.Mouse0) )
						{
							yield break;
						}
					}
					else
					{
						if(Input.touchCount == 0) // if touch was released
						{
							yield break;
						}
					}

					yield return null;
				}
					
				// Checked again because the loop can end in the same frame the touch is released.
				if(Application.isEditor)
				{
					if( !Input.GetKey(KeyCode.Mouse0) )
					{
						yield break;
					}
				}
				else
				{
					if(Input.touchCount == 0) // if touch was released
					{
						yield break;
					}
				}

				if( hand_.IsEnlargedForMobile == true )
				{
					// The drag goes to the card enlarged now, or else to the previously enlarged
					// one, which may not be the card the gesture began on.
					if(EnlargedCard.CurrentCard)
					{
						if(EnlargedCard.CurrentCard != _this)
						{
							GameCard currentEnlancedCard = EnlargedCard.CurrentCard;

							currentEnlancedCard.SimulateDrag(true);
						}
						else
						{
							OnDragStartImplement();
						}
					}
					else
					{
						if(EnlargedCard.PreviousCard)
						{
							if(EnlargedCard.PreviousCard != _this)
							{
								GameCard previousEnlargedCard = EnlargedCard.PreviousCard;

								previousEnlargedCard.SimulateDrag(true);
							}
							else
							{
								OnDragStartImplement();
							}
						}
						else
						{
							OnDragStartImplement();
						}
					}

					// in any case, disable hover and return card to hand
					_this.IsMouseHoveringOnMe = false; // Even though someone else is getting drag started, we still need to return this card to hand
					hand_.EnlargeHandForMobile( false );
				}

				yield break;
			}
			else // Card is not in hand: DragStart works as usual
			{
				OnDragStartImplement();
				yield break;
			}
		}

		protected override void OnDragStartImplement()
		{
			// We also wanna call the function in gamecard that is the owner of this script, so that it can drag(make invisible) the background pile of the card.

			_this.DragStart();

			base.OnDragStartImplement();
		}

		protected override void OnDrag( Vector2 delta )
		{
			base.OnDrag( delta );
		}
	}
}
