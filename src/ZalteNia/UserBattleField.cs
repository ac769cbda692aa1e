using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// One player's battlefield in the scene: the three lanes (Strength, Agility, Intelligence),
    /// each a BattleFieldSection. UserBattleFieldSM is its plain twin used by the AI simulation.
    /// </summary>
    public class UserBattleField : UserSceneObject, IUserBattleField
    {
        #region FieldsAndProps
        [SerializeField] private BattleFieldSection _strengthSection;
        [SerializeField] private BattleFieldSection _agilitySection;
        [SerializeField] private BattleFieldSection _intellegenceSection;

        private Dictionary<Card.Affiliation, IBattleFieldSection> _sections = new Dictionary<Card.Affiliation, IBattleFieldSection>();

        public IBattleFieldSection StrengthSection
        {
            get => _strengthSection;
            set { _strengthSection = (BattleFieldSection)value; RefreshSections(); }
        }

        public IBattleFieldSection AgilitySection
        {
            get => _agilitySection;
            set { _agilitySection = (BattleFieldSection)value; RefreshSections(); }
        }

        public IBattleFieldSection IntellegenceSection
        {
            get => _intellegenceSection;
            set { _intellegenceSection = (BattleFieldSection)value; RefreshSections(); }
        }

        /// <summary>
        /// Each affiliation maps to the same object as its named property.
        /// </summary>
        public Dictionary<Card.Affiliation, IBattleFieldSection> Sections
        {
            get
            {
                if (_sections.Count == 0)
                {
                    RefreshSections();
                }
                return _sections;
            }
        }
        #endregion

        #region Methods
        protected override void Awake()
        {
            base.Awake();
            RefreshSections();
        }

        private void RefreshSections()
        {
            // Lanes the scene did not link are looked up among the children by affiliation.
            if (_strengthSection == null || _agilitySection == null || _intellegenceSection == null)
            {
                foreach (BattleFieldSection iSection in GetComponentsInChildren<BattleFieldSection>(true))
                {
                    if (_strengthSection == null && iSection.MyAffiliation == Card.Affiliation.Strength) { _strengthSection = iSection; }
                    if (_agilitySection == null && iSection.MyAffiliation == Card.Affiliation.Agility) { _agilitySection = iSection; }
                    if (_intellegenceSection == null && iSection.MyAffiliation == Card.Affiliation.Intelligence) { _intellegenceSection = iSection; }
                }
            }

            _sections.Clear();
            if (_strengthSection != null) { _sections[Card.Affiliation.Strength] = _strengthSection; }
            if (_agilitySection != null) { _sections[Card.Affiliation.Agility] = _agilitySection; }
            if (_intellegenceSection != null) { _sections[Card.Affiliation.Intelligence] = _intellegenceSection; }
        }

        /// <summary>
        /// A lane glows while the local player can click it (a click ability is waiting for a
        /// section) and stops glowing otherwise.
        /// </summary>
        public void MarkAsNeedToBeGlowOrNot()
        {
            foreach (IBattleFieldSection iSection in Sections.Values)
            {
                BattleFieldSection section_ = iSection as BattleFieldSection;
                if (section_ == null) { continue; }

                section_.BGlowShouldBeOn = GameManager.Me.IsMyTurn() && section_.GetCanBeClicked();
                section_.RefreshMyVisualEffects();
            }
        }
        #endregion
    }
}
