/*
 * Confirms the delete-deck dialog by deleting the deck that the dialog holds and then hiding the
 * dialog.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class AreYouSureYouWantToDeleteDeckQuestionYesButton : Button3DBase
    {
        private void OnClick()
        {
            DeckBuilderDeck deckToDelete = AreYouSureYouWantToDeleteDeckQuestion.GetDeckToDelete();

            // With no held deck the click does nothing, and the dialog stays open.
            if (RWUtils.IsNull(deckToDelete, "11")) return;

            deckToDelete.Delete(true);
            AreYouSureYouWantToDeleteDeckQuestion.Hide();
        }
    }
}
