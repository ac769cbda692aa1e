/*
 * Adapts the shared card drag-and-drop to game cards. Drag start passes through gates in order:
 * debugging mode, ownership by the local player, interactable, no other drag in progress, and the
 * card's own permission. On mobile a coroutine then waits for the finger to leave the enlarged
 * hand before the drag begins. Drag end finds the object under the pointer and passes it to the
 * card's release handler. ForceRelease and simulated drags set flags that let the end path skip
 * the desktop button check.
 */
using System.Collections;
using UnityEngine;

namespace ZalteNia
{
public class GameCardDragDrop : CardDragDropBase {
    private GameCard _this;
    /// <summary>
    /// Set by ForceRelease, consumed by the next DragDropRelease, then cleared.
    /// </summary>
    private bool _bGoBackToHandInNextRelease;
    /// <summary>
    /// True only while ForceRelease runs OnDragEnd.
    /// </summary>
    private bool _bForcingReleaseNow;
    private bool _isSimulateDrag;
    public bool BDragStartedOnOtherCard{ get; set; }

    /// <summary>
    /// Snapping to the mouse starts or stops before the flag changes. While the flag is set,
    /// OnDragEnd accepts releases that would otherwise be filtered on desktop.
    /// </summary>
    public void SetIsSimulating( bool bSimulating_ )
    {
        if ( bSimulating_ )
            StartSnapToMouse();
        else
            StopSnapToMouse();
        _isSimulateDrag = bSimulating_;
    }

    public bool IsSimulatingDrag
    {
        get
        {
            return _isSimulateDrag;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _this = GetComponent<GameCard>();

        if ( GameManager.BSpectateMode )
            interactable = false;
    }

    protected override void DragDropRelease( GameObject gameObject_ )
    {
        // With nothing being dragged, the return-to-hand flag is left untouched for a later
        // release.
        if ( CurrentlyDragged == null )
            return;

        _this.DragDropRelease( gameObject_, _bGoBackToHandInNextRelease );
        // Clearing it here limits a forced return to a single release.
        _bGoBackToHandInNextRelease = false;
        
        base.DragDropRelease( gameObject_ );
    }

    protected override void OnDragStart()
    {
        // disable dragging in automatic debugging mode
        if ( GamePlaySettingsManager.BNetworkAutomaticDebuggingMode )
            return;
        
        // this script got attached while waiting for asynic function?
        if ( _this != null && _this.Player != RWUtils.Me)
            return;
        
        if ( !interactable )
            return;

        if ( CurrentlyDragged != null )
            return;
        
        if ( !_this.GetCanBeDragged() )
            return;

        if ( RWUtils.IsMobile )
            StartCoroutine( OnDragStartMobile() );
        else
        {
            // On desktop only touch ID -1, the left mouse button in NGUI, can start a drag.
            if ( UICamera.currentTouchID != -1 )
                return;

            OnDragStartImplement();
        }
    }

    public void ForceDragStart()
    {
        // Simulation is switched on even if one of OnDragStart's gates returned early.
        OnDragStart();
        SetIsSimulating( true );
    }

    protected override void OnDragEnd()
    {
        if ( GamePlaySettingsManager.BNetworkAutomaticDebuggingMode )
            return;
        
        // this script got attached while waiting for asynic function?
        if ( _this != null && _this.Player != RWUtils.Me )
            return;

        if ( !interactable )
            return;
        
        if ( !mDragging || !enabled )
            return;

        // A drag that began on another card may still end here when BDragStartedOnOtherCard is
        // set.
        if ( CurrentlyDragged != this && !BDragStartedOnOtherCard )
            return;

        // On desktop, while the window has focus, a real release that is not the left button is
        // ignored. Forced releases, simulated drags and an unfocused window bypass this check.
        if ( !_bForcingReleaseNow && !IsSimulatingDrag && RWUtils.IsDesktop && UICamera.currentTouchID != -1 && WindowFocusHandler.BFocused )
            return;

        // The card is told the drag ended before the drop target is looked up.
        _this.DragEnd();

        mDragging = false;

        GameObject gameObject = null;
        
        // this needs to be on third party due to clicking on mileage popup which is a gamecard
        if ( RWUtils.IsMobile )
        {
            // The drag collider is off only for the cursor query, so it is left out of the lookup,
            // and is switched back on at once. The hovered object is the fallback when nothing is
            // found.
            DragCollider.Enabled = false;

            gameObject = RWUtils.GetGameObjectUnderMouseCursor();

            DragCollider.Enabled = true;

            if ( gameObject == null )
                gameObject = UICamera.hoveredObject;
        }
        else
        {
            gameObject = UICamera.hoveredObject;
        }
        
        DragDropRelease( gameObject );
    }

    // skip release ( OnDragEnd ) when dragged card is destroyed
    public virtual void ForceRelease( bool bForceReturnToHand_ = false )
    {
        // Unless the card goes back to the hand, its collider is turned off before the release.
        if ( !bForceReturnToHand_ )
            _this.SetColliderEnabled( false );

        _bForcingReleaseNow = true;
        _bGoBackToHandInNextRelease = bForceReturnToHand_;
        OnDragEnd();
        
        // On desktop the next hover event on this card is ignored.
        if ( RWUtils.IsDesktop )
            _this.BIgnoreNextOnHoverEvent = true;

        if ( IsSimulatingDrag )
            SetIsSimulating( false );
        // Cleared after the release, so only this call's OnDragEnd bypasses the button check.
        _bForcingReleaseNow = false;
    }

    /// <summary>
    /// Used on mobile. A drag begun from another card, or from a card not in the hand, starts at
    /// once. For a card in the hand, the routine waits frame by frame while the hand is enlarged, a
    /// card is enlarged, and the finger has risen less than 100 pixels. For example, starting at
    /// y=200, the finger at y=290 keeps it waiting and y=300 ends the wait.
    /// </summary>
    IEnumerator OnDragStartMobile()
    {
        if ( BDragStartedOnOtherCard )
        {
            BDragStartedOnOtherCard = false;
            OnDragStartImplement();
            yield break;
        }
        
        if ( _this.InHand )
        {
            Vector3 startMousePosition_ = Input.mousePosition;
            UserHand hand_ = OwnerTools.GetHandMB( _this.Player );

            const float threshold_ = 100.0f;

            GameCard lastEnlargedCard_ = EnlargedCard.CurrentCard;
            
            while ( hand_.IsEnlargedForMobile && Input.mousePosition.y - startMousePosition_.y < threshold_ && EnlargedCard.CurrentCard != null )
            {
                // When the enlarged card changes, the rise is measured again from the current
                // finger position.
                if ( lastEnlargedCard_ != EnlargedCard.CurrentCard )
                {
                    lastEnlargedCard_ = EnlargedCard.CurrentCard;
                    startMousePosition_ = Input.mousePosition;
                }

                // In the editor, holding the left mouse button counts as a touch. Letting go, or
                // having no touches on a device, ends the routine without a drag.
                if ( Application.isEditor )
                {
                    if ( !Input.GetKey( KeyCode.Mouse0 ) )
                        yield break;
                }
                else if ( Input.touchCount == 0 )
                    yield break;

                yield return null;
            }

            if ( Application.isEditor )
            {
                if ( !Input.GetKey( KeyCode.Mouse0 ) )
                    yield break;
            }
            else if ( Input.touchCount == 0 )
                yield break;

            // If the hand stopped being enlarged during the wait, this routine starts no drag.
            if ( hand_.IsEnlargedForMobile )
            {
                // The card to drag is chosen in priority order: last held, then current, then
                // previous enlarged card. If that card is another one, it gets a simulated drag
                // instead of this card.
                if ( EnlargedCard.LastHoldedCard )
                {
                    if ( EnlargedCard.LastHoldedCard != _this )
                    {
                         EnlargedCard.LastHoldedCard.SimulateDrag( true );
                    }
                    else
                    {
                        OnDragStartImplement();
                    }
                    
                }
                else if ( EnlargedCard.CurrentCard )
                {
                    if ( EnlargedCard.CurrentCard != _this )
                    {
                        EnlargedCard.CurrentCard.SimulateDrag( true );
                    }
                    else
                    {
                        OnDragStartImplement();
                    }
                    
                }
                else if ( EnlargedCard.PreviousCard )
                {
                    if ( EnlargedCard.PreviousCard != _this )
                    {
                        EnlargedCard.PreviousCard.SimulateDrag( true );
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

                // Whatever was chosen, hover is cleared and the enlarged hand collapses.
                _this.IsMouseHoveringOnMe = false;
                
                hand_.EnlargeHandForMobile( false );
            }
        }
        else
        {
            OnDragStartImplement();
        }
    }

    protected override void OnDragStartImplement()
    {
        // The game card is notified before the base class starts the drag.
        _this.DragStart();
        base.OnDragStartImplement();
    }

    protected override void OnDrag( Vector2 delta )
    {
        base.OnDrag( delta );
    }
}
}
