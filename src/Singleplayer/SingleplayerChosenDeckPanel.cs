using UnityEngine;

namespace Singleplayer
{
    public class SingleplayerChosenDeckPanel : ChosenDeckPanelBase<SingleplayerChosenDeckPanel>
    {
        /// <summary>
        /// we have to do this because the Deck object isn't set up effectively yet when this is called from outside
        /// </summary>
        public static void Initiate(Deck deck_)
        {
            // Static entry that routes to the scene's panel. It does nothing when no panel exists.
            if (MBSingleton<SingleplayerChosenDeckPanel>._instance.IsNull("1")) { return; }
            MBSingleton<SingleplayerChosenDeckPanel>._instance.InitiateInternal(deck_);
        }

        private void InitiateInternal(Deck deck_)
        {
            // A null deck leaves the previous deck and avatar unchanged. _deck is set before the
            // info calls, since InitiateBasicInfo gets no deck passed in.
            if (deck_.IsNull("1")) { return; }

            _deck = deck_;
            InitiateAvatar(deck_);
            InitiateBasicInfo();
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            // Does nothing when no panel exists.
            if (MBSingleton<SingleplayerChosenDeckPanel>._instance.IsNull("1")) { return; }
            MBSingleton<SingleplayerChosenDeckPanel>._instance.RefreshTextsToFitCurrentLanguageProtected();
        }
    }
}
