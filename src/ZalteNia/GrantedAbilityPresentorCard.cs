/*
 * Shows one scene card as a preview of a card that gained an ability, optionally after a visual
 * effect. State is static and set by the Awake of the last instance, so Show and Hide act on that
 * card. Show sets the local player and the params, then either reveals the card at once or spawns
 * an effect and reveals it after a delay for that type. Every reveal schedules Hide five seconds
 * later, which reparents, hides and resets the position.
 */
using UnityEngine;
using System.Collections;

namespace ZalteNia
{
    public class GrantedAbilityPresentorCard : MonoBehaviour
    {
        /// <summary>
        /// The game card shares this object's GameObject, so its transform is the same one Hide
        /// repositions.
        /// </summary>
        static GameCard _thisGameCard;
        static Vector3 _startingPosition;

        static GrantedAbilityPresentorCard instance;
    
        void Awake()
        {
            instance = this;
            _thisGameCard = GetComponent<GameCard>();
            _startingPosition = transform.position;
        }

        void OnDestroy()
        {
            instance = null;
            _thisGameCard = null;
        }

        IEnumerator Start()
        {
            // Waiting one frame delays the hide until the card has finished its own startup.
            yield return null;
            // hide this card
            _thisGameCard.SetCardActive( false );
        }

        public enum EffectType
        {
            None,
            Alchemist,
            Blacksmith
        }

        public static void Show( Card.Params cardParams_, EffectType effectType_  )
        {
            if ( RWUtils.IsNull( instance, "1" ) )
                return;

            _thisGameCard.Player = RWNetworkManager.GetMyPlayer();
            
            // set params
            _thisGameCard.InitiateParams( cardParams_, true, false, false );
            // show card

            System.Action showMe_ =
                delegate
                {
                    _thisGameCard.SetCardActive( true );

                    ShowBeforeGoArea.Show( _thisGameCard, false, false, true );

                    // Each reveal sets its own five-second timer, so back-to-back Shows each
                    // trigger a Hide.
                    GameManager.GMSetTimer(
                    delegate
                    {
                        Hide();
                    },
                    5.0f // destroy time
                    );
                };

            // None skips both the effect and the delay.
            if ( effectType_ == EffectType.None )
                showMe_();
            else
            {
                GameObject prefab_ = instance.GetEffectByType( effectType_ );
                // When no effect prefab is found, the card is shown at once.
                if ( RWUtils.IsNull( prefab_, "prefab" ) )
                {
                    showMe_();
                    return;
                }

                float destroyAfter_, showCardAfter_;
                // For example, Blacksmith spawns an effect that is removed after 4.0 s and reveals
                // the card at 1.6 s.
                instance.GetDelaysByType( effectType_, out destroyAfter_, out showCardAfter_ );

                RWUtils.Spawn( prefab_, ShowBeforeGoArea.GetEffectsContainer(), destroyAfter_, "EnlargedCard" );

                GameManager.GMSetTimer(
                    showMe_,
                    showCardAfter_
                    );
            }
        }

        GameObject GetEffectByType( EffectType type_ )
        {
            switch( type_ )
            {
                case EffectType.Alchemist:
                    return GameVFXStorageManager.GetVFX( VisualEffectsManager.VisualEffectType.SpellActivatedInShowBeforeGo );

                case EffectType.Blacksmith:
                    return GameVFXStorageManager.GetVFX( VisualEffectsManager.VisualEffectType.BlacksmithEffect );
            }

            // None and any unlisted type give null, though Show never passes None here.
            return null;
        }

        void GetDelaysByType( EffectType type_, out float destroyAfter, out float showCardAfter_ )
        {
            switch( type_ )
            {
                case EffectType.Alchemist:
                    destroyAfter = 2.5f;
                    showCardAfter_ = 0.85f;
                    break;
            
                case EffectType.Blacksmith:
                    destroyAfter = 4.0f;
                    showCardAfter_ = 1.6f;
                    break;
                
                default:
                    // Show never reaches this branch, since None never reaches this method.
                    destroyAfter = 2.0f;
                    showCardAfter_ = 1.0f;
                    break;
            }
        }
        
        static void Hide()
        {
            if ( RWUtils.IsNull( instance, "1" ) )
                return;
            
            if ( RWUtils.IsNull( RWUtils.GManagerMB.GetTransform(), "2") )
                return;
        
            // The card is handed back to the manager's transform, and the position recorded in
            // Awake is restored.
            _thisGameCard.transform.SetParent( RWUtils.GManagerMB.GetTransform() );
            _thisGameCard.SetCardActive( false );
            instance.transform.position = _startingPosition;
        }
    }
}
