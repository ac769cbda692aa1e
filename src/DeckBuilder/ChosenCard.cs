/*
 * Abstract deck-builder card for a chosen-cards section. It shows a name and a frame, plays
 * spawned effects when a copy is added to or removed from its section, and on hover swaps the
 * frame mesh and shows the shared enlarged preview through ChosenCardEnlargedCard.
 * InitiateAppearance loads the normal and hover frame meshes for MyRace, and Initiate fills the
 * card from the params for an ID and attaches it to a section. The two add effects share one
 * deactivation coroutine, so each new trigger restarts a two-second countdown that then hides both
 * effects.
 */
using UnityEngine;
using System.Collections;

namespace DeckBuilder
{
    /// <summary>
    /// Card inside of opponent cards options
    /// </summary>
    public abstract class ChosenCard : DeckBuilderCard
    {
        [SerializeField] TMPro.TextMeshPro _textMesh_name = null;

        protected ChosenCard() : base() { /* leave this empty!! */ }

        /// <summary>
        /// Each add effect is spawned on first use, then kept in its own field and reused on later
        /// calls.
        /// </summary>
        private GameObject _cardAddedToSectionEffectAfterCreation = null;
        private GameObject _cardAddedToSectionEffectWhenAlreadyInTheList = null;
        /// <summary>
        /// Handle of the pending deactivation coroutine, kept so a new trigger can stop it before
        /// starting another.
        /// </summary>
        private Coroutine _deactivateCardAddedToSectionEffectCoroutineCache = null;
        [SerializeField] Transform _chosenCardeffectsContainer = null;
        [SerializeField] MeshRenderer _mesh_frame = null;
        /// <summary>
        /// Set in InitiateAppearance; SetHoverMesh switches the frame between these two.
        /// </summary>
        private Mesh _normalMesh;
        private Mesh _hoverMesh;

        
        /// <summary>
        /// Toggles the avatar, power points, name and frame renderers together;
        /// ActivateCardAddedToSectionEffect uses it to hide the card briefly.
        /// </summary>
        public override void Show(bool show_)
        {
            RWUtils.SetEnabled(_spriteRenderer_avatar, show_, "46");
            RWUtils.SetEnabled(textMesh_power_points, show_, string.Empty);
            RWUtils.SetEnabled(_textMesh_name, show_, "53");
            RWUtils.SetEnabled(_mesh_frame, show_, "54");
        }

        /// <summary>
        /// With bAfterCreated_ false the effect plays at once and the card stays visible. With true
        /// the card is hidden and the effect and reappearance are timed as below.
        /// </summary>
        public void ActivateCardAddedToSectionEffect(bool bAfterCreated_)
        {
            System.Action afterAppearing = () =>
            {
                if (bAfterCreated_)
                {
                    ActivateCardAddedToSectionEffectSpecific(ref _cardAddedToSectionEffectAfterCreation, DeckBuilderVFXStorageManager.EffectType.ChosenCardAddedToListAfterCreation);
                }
                else
                {
                    ActivateCardAddedToSectionEffectSpecific(ref _cardAddedToSectionEffectWhenAlreadyInTheList, DeckBuilderVFXStorageManager.EffectType.ChosenCardAddedToListWhenAlreadyInTheList);
                }
            };


            if (bAfterCreated_)
            {
                // if not after created then stop in this point, and call "after appearing" right now. Otherwise do.

                float showAfterDistance_ = 0.1f;
                Show(false);
                // When not all cards are visible, the card reappears after 0.1 + 0.4 = 0.5 seconds
                // and the effect waits 0.3 seconds; otherwise the effect plays now and the card
                // reappears after 0.1 seconds.
                if (!CardsInDeckSection.Instance.GetBAllCardsVisible())
                {
                    // case when hidden card paper is displayed
                    showAfterDistance_ += 0.4f;
                    RWUtils.SetTimer(this, afterAppearing, 0.3f);
                }
                else
                {
                    afterAppearing();
                }
                RWUtils.SetTimer(this, () => Show(true), showAfterDistance_);
            }
            else
            {
                afterAppearing();
            }
        }

        /// <summary>
        /// effect_ is passed by ref so a newly spawned instance is stored in the matching field and
        /// reused next time. Both branches stop the pending deactivation and start a fresh one, so
        /// the two seconds count from the latest trigger.
        /// </summary>
        private void ActivateCardAddedToSectionEffectSpecific(ref GameObject effect_, DeckBuilderVFXStorageManager.EffectType type_)
        {
            if (effect_ == null)
            {
                GameObject prefabEffect_ = DeckBuilderVFXStorageManager.GetVFX(type_);
                effect_ = RWUtils.Spawn(prefabEffect_, _chosenCardeffectsContainer, -1f, string.Empty);
                RWUtils.Stop(_deactivateCardAddedToSectionEffectCoroutineCache, this);
                _deactivateCardAddedToSectionEffectCoroutineCache = StartCoroutine(DeactivateCardAddedToSectionEffect());
            }
            else
            {
                // An already spawned effect is switched off and on again instead of spawning
                // another instance.
                effect_.SetActive(false);
                effect_.SetActive(true);
                RWUtils.Stop(_deactivateCardAddedToSectionEffectCoroutineCache, this);
                _deactivateCardAddedToSectionEffectCoroutineCache = StartCoroutine(DeactivateCardAddedToSectionEffect());
            }
        }

        /// <summary>
        /// After two seconds both add effects are deactivated, whichever one started the countdown;
        /// either field may still be null here.
        /// </summary>
        private IEnumerator DeactivateCardAddedToSectionEffect()
        {
            yield return CoroutinesYieldsCollection.GetForDuration(2f);

            RWUtils.SetActiveSafe(_cardAddedToSectionEffectAfterCreation, false);
            RWUtils.SetActiveSafe(_cardAddedToSectionEffectWhenAlreadyInTheList, false);
        }

        /// <summary>
        /// A new removal effect is spawned on every call and unparented, so it is no longer a child
        /// of the card when the card is destroyed; it destroys itself after one second.
        /// </summary>
        protected void ActivateCardRemovedFromSectionEffect()
        {
            GameObject prefabEffect_ = DeckBuilderVFXStorageManager.GetVFX(DeckBuilderVFXStorageManager.EffectType.ChosenCardRemovedFromList);
            var effect_ = RWUtils.Spawn(prefabEffect_, _chosenCardeffectsContainer, -1f, string.Empty);
            if (effect_ == null)
            {
                RWDebug.LogError("ChosenCard.ActivateCardRemovedFromSectionEffect: effect_ is null!");
                return;
            }
            effect_.transform.SetParent(null);
            effect_.SetActive(true);
            Destroy(effect_, 1f);
        }

        #region Hover

        /// <summary>
        /// On mobile this returns false and no hover happens; elsewhere it forwards to Hover.
        /// </summary>
        public override bool OnHover(bool isOver)
        {
            /// no hover events on mobile platform
            if (RWUtils.IsMobile)
                return false;
            else return Hover(isOver);
        }

        /// <summary>
        /// The frame swap and the enlarged preview change only when the base hover accepts the
        /// change; the return value reports whether it did.
        /// </summary>
        public override bool Hover(bool bHover_)
        {
            if (!base.Hover(bHover_))
                return false;

            SetHoverMesh(bHover_);
            EnlargeChosenCard(bHover_);
            return true;
        }

        protected void SetHoverMesh(bool bEnabled_)
        {
            RWUtils.SetSharedMesh(_mesh_frame, bEnabled_ ? _hoverMesh : _normalMesh, "173");
        }

        private void EnlargeChosenCard(bool bEnlarge_)
        {
            if (bEnlarge_)
            {
                ChosenCardEnlargedCard.Show(this);
            }
            else
            {
                // Hide is skipped when no card is previewed, for example after HideImplement has
                // cleared CurrentCard.
                if (!ChosenCardEnlargedCard.CurrentCard)
                    return;
                ChosenCardEnlargedCard.Hide();
            }
        }

        #endregion

        /// <summary>
        /// The meshes are loaded before the base call and the normal frame is applied after it. The
        /// power-points text renderer is enabled only for units, and in debug builds the object is
        /// renamed with its type and Name.
        /// </summary>
        protected override void InitiateAppearance(int id_)
        {
            _normalMesh = StorageManager.GetChosenCardFrame(MyRace);
            _hoverMesh = StorageManager.GetChosenCardFrameHover(MyRace);
            base.InitiateAppearance(id_);
            RWUtils.SetSharedMesh(_mesh_frame, _normalMesh, "196");
            if (textMesh_power_points)
                textMesh_power_points.GetComponent<MeshRenderer>().enabled = IsUnit;
            if (RWDebug.IsDebug)
                gameObject.name = GetType() + " Name[" + Name + "]";
        }

        public virtual void ClickChosenCard() { }

        /// <summary>
        /// One copy of this card leaves its section: the data card and the page card count one
        /// less chosen.
        /// </summary>
        protected void LowerChosenCounter()
        {
            // One less copy is chosen: the entry with this ID in the available units and spells
            // always drops by one, and the DeckBuilderManager.MBCards entry drops only when one is
            // found.
            IDeckBuilderCard card = RWUtils.FindWithID(AvailableCardsSection.Instance.AllUnitsAndSpells, ID);
            card.ChosenCounter -= 1;

            DeckBuilderCard MB = RWUtils.FindWithID(DeckBuilderManager.MBCards, ID);
            if (MB != null)
            {
                MB.ChosenCounter -= 1;
            }
        }

        /// <summary>
        /// Dragging creates a clone, then resets the frame and hides the preview so neither hover
        /// state remains during the drag.
        /// </summary>
        public override void DragStart()
        {
            CreateClone(true);
            SetHoverMesh(false);
            ChosenCardEnlargedCard.Hide();
        }

        public override void DragEnd()
        {
        }

        /// <summary>
        /// Fills the card from a copy of the params for id_ and sets its localized name. It then
        /// attaches it to section_ with a grid update and resets rotation and scale, the scale to
        /// 0.285.
        /// </summary>
        public virtual void Initiate(int id_, CardsSection section_)
        {
            var cardParams = Card.Params.GetCopyByID(id_, false);
            InitiateParams(cardParams, true, false, false);
            RWUtils.RWSetTextMultilanguage(_textMesh_name, cardParams.name, "1", null, false);
            SetSection(section_, true);
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one * 0.285f;
        }
    }
}
