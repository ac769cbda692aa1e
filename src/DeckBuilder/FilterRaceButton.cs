/*
 * Grouped 3D buttons, one per race, that pick which race the deck builder's card list is filtered
 * by. Each instance registers in a static race-keyed dictionary on Awake and leaves it on destroy.
 * The Race.None button acts as the all filter and is the initial selection. Selecting records the
 * button in _selected, runs the group click, updates the race headline and reapplies the search.
 */
using DeckBuilder;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class FilterRaceButton : Button3DGroupedBase
    {
        [SerializeField] Card.Race _race;
        [SerializeField] UIWidget _widget_button;
        [SerializeField] TMPro.TextMeshPro _filter_name;
        [SerializeField] GameObject _openDrawerEffectPrefab;

        GameObject _openDrawerEffectClone;
        Vector3 _defaultTextPosition_;

        private static FilterRaceButton _selected;
        private static Dictionary<Card.Race, FilterRaceButton> _dictionary = new Dictionary<Card.Race, FilterRaceButton>();

        public Card.Race Race { get { return _race; } }
        public static FilterRaceButton Selected { get { return _selected; } }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _dictionary.Remove(_race);
        }

        protected override void Awake()
        {
            base.Awake();

            if (_race == Card.Race.None) _selected = this;
            _dictionary[_race] = this;

            if (RWUtils.IsValid(_filter_name, "1"))
            {
                _defaultTextPosition_ = _filter_name.transform.localPosition;
            }
        }

        /// <summary>
        /// Left empty so that pressing changes nothing; the pressed look comes only from
        /// SetPressed.
        /// </summary>
        protected override void OnPress(bool isPressed)
        {
        }

        public override void SetPressed(bool isPressed)
        {
            base.SetPressed(isPressed);

            if (RWUtils.IsValid(_filter_name, "1"))
            {
                Vector3 pos = _defaultTextPosition_;
                if (isPressed)
                {
                    // A pressed label drops 22 local units below the position stored in Awake and
                    // goes back to exactly that position on release.
                    pos.y -= 22;
                }
                _filter_name.transform.localPosition = pos;
            }

            ShowPressedEffect(isPressed);
        }

        protected override void Start()
        {
            base.Start();

            // Runs the base click directly, because _selected already points at the None button
            // from Awake and SelectMe would return early.
            if (_race == Card.Race.None) base.OnClick();
        }

        protected override void OnClick()
        {
            if (SalvageAllScreen.GetIsVisible()) return;
            if (CardDragDropBase.CurrentlyDragged != null) return;
            if (RotatingPanelBase.Current is CardBacksPanel) return; // can not change on card back screen

            SelectMe();
        }

        public void SelectMe()
        {
            // Reselecting the current button does nothing, so the headline and search are not
            // reapplied.
            if (_selected == this) return;

            _selected = this;
            base.OnClick();

            DeckBuilderManager.SetRaceHeadline(Race);
            SearchBar.ApplySearch();
        }

        void ShowPressedEffect(bool bPressed_)
        {
            if (bPressed_)
            {
                _openDrawerEffectClone = RWUtils.Spawn(_openDrawerEffectPrefab, transform);
            }
            else
            {
                if (RWUtils.IsValid(_openDrawerEffectClone, "132", LogType.Error))
                {
                    // Release destroys only the clone stored by the last press; an invalid one is
                    // only logged.
                    Destroy(_openDrawerEffectClone);
                }
            }
        }

        public bool Enabled
        {
            set
            {
                if (RWUtils.IsValid(_widget_button, "159", LogType.Error))
                {
                    _widget_button.alpha = !value ? 0 : 1;
                }
                RWUtils.SetEnabled(_filter_name, value, "203");
            }
        }

        public static void SetRace(Card.Race race_)
        {
            foreach (FilterRaceButton item in _dictionary.Values)
            {
                if (RWUtils.IsValid(item, "1", LogType.Error))
                {
                    // A button stays visible when it matches the race or is the Mercenaries or all
                    // button, and every button shows when race_ is None. For example, Humans shows
                    // the Humans, Mercenaries and all buttons. The all button is then selected,
                    // which resets the filter.
                    item.Enabled = item.Race == race_ || item.Race == Card.Race.Mercenaries || race_ == Card.Race.None || item.Race == Card.Race.None;

                    if (item.Race == Card.Race.None) item.SelectMe();
                }
            }
        }

        public static void ShowOnlyTheAllButton()
        {
            foreach (FilterRaceButton item in _dictionary.Values)
            {
                if (RWUtils.IsNull(item, "1")) continue;
                item.Enabled = item.Race == Card.Race.None;
            }
        }
    }

}
