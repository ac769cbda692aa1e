/*
 * Fills the Multiplayer chosen-deck panel, reached through its MBSingleton instance, with a deck
 * and a match type label; the static calls return early when IsNull reports the instance missing.
 * The match type is stored and its label refreshed before the deck is checked, so the label
 * updates even for a null deck, which then leaves _deck unchanged. Language refreshes redo the
 * base texts and then the match type label.
 */
using UnityEngine;

namespace Multiplayer
{
    /// <summary>
    /// The chosen deck of the Multiplayer scene (hero, race, level) and the kind of match it will
    /// be played in (a child label named "MatchType": ranked or unranked).
    /// </summary>
    public class MultiPlayerChosenDeckPanel : ChosenDeckPanelBase<MultiPlayerChosenDeckPanel>
    {
        [SerializeField]
        private UILabel _matchTypeLabel;

        private Constants.MatchType _matchType = Constants.MatchType.Ranked;

        public static void Initiate(Deck deck_, Constants.MatchType matchType_)
        {
            if (MBSingleton<MultiPlayerChosenDeckPanel>._instance.IsNull("MultiPlayerChosenDeckPanel")) { return; }
            MBSingleton<MultiPlayerChosenDeckPanel>._instance.InitiateInternal(deck_, matchType_);
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (MBSingleton<MultiPlayerChosenDeckPanel>._instance.IsNull("MultiPlayerChosenDeckPanel")) { return; }
            MBSingleton<MultiPlayerChosenDeckPanel>._instance.RefreshTextsToFitCurrentLanguageProtected();
            MBSingleton<MultiPlayerChosenDeckPanel>._instance.RefreshMatchTypeText();
        }

        private void InitiateInternal(Deck deck_, Constants.MatchType matchType_)
        {
            _matchType = matchType_;
            RefreshMatchTypeText();
            if (deck_.IsNull("MultiPlayerChosenDeckPanel deck_")) { return; }

            _deck = deck_;
            InitiateAvatar(deck_);
            InitiateBasicInfo();
        }

        private void RefreshMatchTypeText()
        {
            // When the label is not assigned, it is searched for among all children, inactive ones
            // included, by the object name MatchType; the last match wins and stays cached for
            // later refreshes.
            if (_matchTypeLabel == null)
            {
                foreach (UILabel label_ in GetComponentsInChildren<UILabel>(true))
                {
                    if (label_.gameObject.name == "MatchType")
                    {
                        _matchTypeLabel = label_;
                    }
                }
            }
            if (_matchTypeLabel == null)
            {
                return;
            }
            // Every match type but UnRanked shows the Ranked text.
            string key_ = _matchType == Constants.MatchType.UnRanked ? "UnRanked" : "Ranked";
            _matchTypeLabel.text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(RWUIMultilanguageManager.GetString("Scenes", "Multiplayer", key_), key_, "MultiPlayerChosenDeckPanel");
        }
    }
}
