/*
 * Holds the scene-side battlefield row: up to six cards, a glow effect, and routing of player
 * clicks to a click ability. Static helpers run over every player's sections to reset them for a
 * new round and to mark which sections should glow. The glow is then applied through
 * RefreshMyVisualEffects, which toggles the effect only when the stored state differs from
 * BGlowShouldBeOn. Lookups by ID go through the shared drop-zone dictionary and reject zones that
 * are not battlefield sections.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Game
{
	public class BattleFieldSection : DropZone, IBattleFieldSection // Start of BattleFieldSection
    {
#pragma warning disable 649        
        [SerializeField]
        private Card.Affiliation _type;
        [SerializeField]
        private GameObject _glowEffect;
        /// <summary>
        /// Records what ShowGlow last requested, even when _glowEffect is missing, so refreshes
        /// compare against the requested state rather than the object's active flag.
        /// </summary>
        private bool _bGlowIsOn;
#pragma warning restore 649

        /// <summary>
        /// Desired glow state, set before RefreshVisualEffects runs; RefreshMyVisualEffects
        /// compares it with _bGlowIsOn.
        /// </summary>
        public bool BGlowShouldBeOn { get; set; }

        public Card.Affiliation MyAffiliation { get { return _type; } }
        public bool BHaveUnhallowedGroundOnMe { get; set; }
        public bool BHaveWeatherAbilityOnMe { get; set; }

        protected override void Awake()
        {
            base.Awake();
            // Replaces the base default of NO_ID (-1) with a six-card limit, after base.Awake has
            // assigned the ID.
            _maxCardsLimit = 6;
        }

        protected override void Start()
        {
            base.Start();
            // Runs after base.Start has registered the zone, and overwrites the serialized grid's
            // cell width with the value from Constants.
            Grid.cellWidth = Constants.GetBattleFieldGridCellWidth();
        }

        public void ShowGlow(bool glow_)
        {
            _bGlowIsOn = glow_;
            // The requested state is already stored above, so with no glow object a later refresh
            // does nothing until BGlowShouldBeOn changes.
            if(_glowEffect.IsNull("43 _glowEffect")) { return; }

            _glowEffect.SetActive(glow_);
        }

        public void RefreshMyVisualEffects()
        {
            // Example: glow stored as true and BGlowShouldBeOn false leads to ShowGlow(false);
            // matching values leave the effect untouched.
            if(_bGlowIsOn != BGlowShouldBeOn)
            {
                ShowGlow(BGlowShouldBeOn);
            }
        }

        public delegate IEnumerator OnClickAbilityDelegate(IGameCard this_, IBattleFieldSection clicked_section_);
        private void OnClick()
        {
            // Clicks are ignored while the last played card was played in the current turn and
            // plays its ability automatically; a card from an earlier turn doesn't block.
            IGameCard iLastPlayedCard_ = GameManager.GetInterfaceInstance().LastPlayedCard;
            if (iLastPlayedCard_ != null && iLastPlayedCard_.PlayedInTurn == GameManager.GetInterfaceInstance().CurrentTurn && iLastPlayedCard_.BPlayAbilityAutomatically)
            {
                return;
            }

            // The click must also come on the local player's turn and pass the permission check in
            // GetCanBeClicked before the ability fires.
            if(!GameManager.GetInterfaceInstance().GetIsMyTurn()) { return; }
            if(!this.GetCanBeClicked()) { return; }

            this.ActivateClickAbility();

            // One second after activation, colliders on all battlefield cards are turned back on.
            GameManager.GMSetTimer(delegate ()
                {
                    GameCard.SetColliderEnabledForAllCardsOnBattleField(true);
                }, 1.0f
            );
        }

        /// <summary>
        /// Covers each player that RWUtils.GetPlayers returns, calling the interface-level
        /// ResetForNewRound on each of that player's sections.
        /// </summary>
        public static void ResetForNewRound()
        {
            foreach(UserObject.Owner player_ in RWUtils.GetPlayers())
            {
                foreach(IBattleFieldSection section_ in OwnerTools.GetBattleField(player_).GetSections().Values)
                {
                    section_.ResetForNewRound();
                }
            }
        }

        public static IBattleFieldSection GetSectionByID(int id_)
        {
            // GetByID already logs and returns null for unknown IDs; this adds a check that the
            // zone is a battlefield section, logging and returning null otherwise.
            IDropZone dropZone_ = DropZone.GetByID(id_);
            if(dropZone_ == null) { return null; }
            if(dropZone_.GetIsBattleFieldSection()) { return (IBattleFieldSection) dropZone_; }
            RWDebug.LogError("dropZone is id " + dropZone_ + " is not a battleFieldSection!");
            return null;
        }

        public static void MarkAsNeedToGlowOrNotForAllSections()
        {
            // Nothing is marked during the AI's turn, so earlier glow marks stay as they were.
            if(GameManager.GetInterfaceInstance().GetIsAITurn()) { return; }

            // Walks every Owner enum value except None, unlike ResetForNewRound, which uses
            // RWUtils.GetPlayers.
            foreach(UserObject.Owner player_ in Enum.GetValues(typeof(UserObject.Owner)))
            {
                if(player_ == UserObject.Owner.None) { continue; }

                OwnerTools.GetBattleFieldMB(player_).MarkAsNeedToBeGlowOrNot();
            }
        }

        public static void RefreshVisualEffects()
        {
            foreach(BattleFieldSection battleFieldSection_ in GameManager.GetInterfaceInstance().GetAllBattleFieldSections())
            {
                battleFieldSection_.RefreshMyVisualEffects();
            }
        }

        public bool GetCanBeClicked()
        {
            // A section can be clicked only while the game waits for a player click; the click
            // ability's permissions then decide for each section.
            if(!GameManager.GetInterfaceInstance().GetBWaitForPlayerClick()) 
            {
                return false; 
            }

            return BattleFieldSectionFunctions.GetCanBeClicked(this, GameManager.GetInterfaceInstance().GetClickAbilityParams().clickPermissions);
        }
    } // End of BattleFieldSection
} // End of namespace
