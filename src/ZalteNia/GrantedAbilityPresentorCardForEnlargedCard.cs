/*
 * Shows a preview card beside the enlarged card and points an arrow from that card toward it. Show
 * activates and sets up the card at once. After a set delay it places the card at an offset start
 * position and scale, then tweens it by a further offset while scaling it to the requested size.
 * When the move ends, the arrow appears midway. Hide stops the tweens and the pending timer,
 * reparents the card, hides the arrow, moves it out of view and deactivates it. The _isVisible
 * flag makes repeated Show or Hide calls do nothing.
 */
using System.Collections;
using UnityEngine;

namespace ZalteNia
{
    public class GrantedAbilityPresentorCardForEnlargedCard : MonoBehaviour
    {
        GameCard _thisGameCard;
        TweenPosition _tweenPosition;
        TweenScale _tweenScale;
        Coroutine _timerCoroutine;
        /// <summary>
        /// Set by ShowInternal and cleared by HideInternal. It keeps the two from running twice in
        /// a row.
        /// </summary>
        bool _isVisible;

        static GrantedAbilityPresentorCardForEnlargedCard instance;
        
        void Awake()
        {
            instance = this;
            _thisGameCard = GetComponent<GameCard>();
            _tweenPosition = GetComponent<TweenPosition>();
            _tweenScale = GetComponent<TweenScale>();
        }

        IEnumerator Start()
        {
            yield return null;
            // hide this card
            _thisGameCard.SetCardActive( false );
        }

        public static void Show( Card.Params cardParams_, Vector3 position_, Vector3 scale_ )
        {
            if ( RWUtils.IsNull( instance, "33 instance" ) )
                return;

            instance.ShowInternal( cardParams_, position_, scale_ );
        }

        void ShowInternal( Card.Params cardParams_, Vector3 position_, Vector3 scale_ )
        {
            // A second Show while visible is ignored, so new params or positions take effect only
            // after a Hide.
            if ( _isVisible )
                return;
            _isVisible = true;

            RWUtils.Do( _thisGameCard, "45",
            delegate (GameCard x)
            {
                x.SetCardActive(true);

                x.Player = RWNetworkManager.GetMyPlayer();

                // set params
                x.InitiateParams( cardParams_, true, false, false );
                x.SetState( GameCard.State.Normal );
            });

            // The handle is kept so Hide can cancel the animation if it comes before the delay
            // ends.
            _timerCoroutine = RWUtils.SetTimer( this,
            delegate
            {
                // set start position
                transform.position = position_;
                // The world position is set first, then the start offset is added in local space.
                transform.localPosition += Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.POSITION_START_OFFSET;
                transform.localScale = Vector3.one * Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.SCALE_START;

                float duration_ = Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.DURATION;
                // The destination is measured from the offset start position, not from position_.
                Vector3 destination_ = transform.localPosition + Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.POSITION_DESTINATION_OFFSET;
                
                RWUtils.Do( _tweenPosition, "62",
                delegate (TweenPosition x)
                {
                    RWUtils.CustomPlay( x, 
                        destination_,
                        duration_,
                        delegate
                        {
                            if ( RWUtils.IsValid( EnlargedCard.Instance, "64" ) )
                            {
                                Vector3 toEnlargedCard_ = transform.position - EnlargedCard.Instance.transform.position;
                                Vector3 normalizedToEnlargedCard_ = toEnlargedCard_.normalized;
                                // The direction times half the distance gives the midpoint. With
                                // the enlarged card at (0,0,0) and this card at (4,2,0), the arrow
                                // goes to (2,1,0).
                                Vector3 arrowPosition_ = EnlargedCard.Instance.transform.position + normalizedToEnlargedCard_ * toEnlargedCard_.magnitude / 2;
                                GrantedAbilityPresentorArrowForEnlargedCard.Show( arrowPosition_ );
                            }
                        }, null, false, false );
                });

                // Scaling runs alongside the move with the same duration.
                RWUtils.CustomPlay( _tweenScale, scale_, duration_ );
            }, Constants.GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD.ANIMATION.DELAY_BEFORE_START );
        }

        public static void Hide()
        {
            if ( RWUtils.IsNull( instance, "1" ) )
                return;

            instance.HideInternal();
        }
        
        void HideInternal()
        {
            if ( !_isVisible )
                return;
            _isVisible = false;
            
            Transform parent_ = GameManager.GetRealGameInstance().GetTransform();
            // If the parent is invalid, the tweens, timer and arrow are left as they are, but the
            // card is still moved away and deactivated below.
            if ( RWUtils.IsValid( parent_, "86 parent_" ) )
            {
                RWUtils.Do( _tweenPosition, "89", delegate (TweenPosition x)
                                               {
                                                   RWUtils.Stop( x );
                                               } );
                
                RWUtils.Do( _tweenScale, "94", delegate (TweenScale x)
                                               {
                                                   RWUtils.Stop( x );
                                               } );
                
                RWUtils.Stop( _timerCoroutine, this );
            
                RWUtils.Do( _thisGameCard, "101", delegate (GameCard x)
                                                  {
                                                      x.transform.SetParent( parent_ );
                                                  } );

                GrantedAbilityPresentorArrowForEnlargedCard.Hide();
            }
            
            transform.position = Constants.OUT_OF_VIEW;

            RWUtils.Do( _thisGameCard, "103", delegate (GameCard x)
                                              {
                                                  x.SetCardActive( false );
                                              } );
        }
    }
}
