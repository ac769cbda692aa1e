using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Asks whether to delete a deck, naming it. Its Yes button deletes the deck it was opened for
    /// and closes it; closing it otherwise keeps the deck.
    /// </summary>
    public class AreYouSureYouWantToDeleteDeckQuestion : MenuPanelSingleton<AreYouSureYouWantToDeleteDeckQuestion>
    {
        [SerializeField]
        private TextMeshPro _textMesh_question;

        private DeckBuilderDeck _deckToDelete;

        public static void Show(DeckBuilderDeck deck_)
        {
            if (RWUtils.IsNull(deck_, "AreYouSureYouWantToDeleteDeckQuestion deck_"))
            {
                return;
            }
            AreYouSureYouWantToDeleteDeckQuestion question_ = ShowProtectedStatic();
            if (question_ == null)
            {
                return;
            }
            question_._deckToDelete = deck_;
            question_.RefreshText();
        }

        public static void Hide()
        {
            SimpleHide();
        }

        /// <summary>
        /// The deck the question was opened for, or null without a question.
        /// </summary>
        public static DeckBuilderDeck GetDeckToDelete()
        {
            return _instance == null ? null : _instance._deckToDelete;
        }

        private void RefreshText()
        {
            if (_textMesh_question == null)
            {
                _textMesh_question = GetComponentInChildren<TextMeshPro>(true);
            }
            if (RWUtils.IsNull(_textMesh_question, "AreYouSureYouWantToDeleteDeckQuestion _textMesh_question"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "AreYouSureYouWantToDeleteDeck");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Are you sure you want to delete the deck {0}?", "AreYouSureYouWantToDeleteDeckQuestion");
            _textMesh_question.RWSetTextMultilanguage(string.Format(text_, _deckToDelete.Name), "AreYouSureYouWantToDeleteDeckQuestion");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
