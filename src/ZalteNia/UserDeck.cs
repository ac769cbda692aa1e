/*
 * A deck drop zone that refreshes its owner's deck socket mesh after every add or remove and can
 * send a chosen card straight to the hand.
 */
using UnityEngine;

namespace ZalteNia {
    public class UserDeck : DynamicDropZone, IUserDeck {
        /// <summary>
        /// Moves the first card with id_ to the owner's hand through GameActions.SetDropZone with
        /// no source; logs and returns false when the deck has none.
        /// </summary>
        public bool DrawCardWithID(int id_) {
            GameCard l_card = (GameCard)DropZoneFunctions.GetFirstCardWithID(this, id_);
            if (l_card == null) {
                RWDebug.Log("Debugging: There is no card with this ID in the deck");
                return false;
            }

            GameActions.SetDropZone(null, l_card, OwnerTools.GetHand(Player).ID);
            return true;
        }

        /// <summary>
        /// The mesh refresh follows the base call, so it sees the updated card list.
        /// </summary>
        public override void RemoveCard(IGameCard card_, bool bUpdateGrid_) {
            base.RemoveCard(card_, bUpdateGrid_);
            GameBoardDeckSocket l_deckSocket = SideMonoBehaviour<GameBoardDeckSocket>.Get(Player);
            if (l_deckSocket.IsValid("28")) {
                l_deckSocket.RefreshPackMesh();
            }
        }

        public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true) {
            base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
            GameBoardDeckSocket l_deckSocket = SideMonoBehaviour<GameBoardDeckSocket>.Get(Player);
            if (l_deckSocket.IsValid("32")) {
                l_deckSocket.RefreshPackMesh();
            }
        }
    }
}
