/*
 * Base for deck builder card sections: a list of cards plus an NGUI UIGrid that lays out the scene
 * ones. Add and Remove keep each card's CurrentSection in step with the list holding it, taking a
 * card out of its old section before it joins this one, and mark the grid for repositioning.
 * Subclasses override these to extend or disable that bookkeeping.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class CardsSection : MonoBehaviour
    {
        #region VARIABLES

        [SerializeField]
        UIGrid _grid;

        List<IDeckBuilderCard> _cards = new List<IDeckBuilderCard>();

        #endregion

        #region VIRTUAL METHODS

        public virtual void UpdateGrid()
        {
            if (RWUtils.IsNull(_grid))
            {
                return;
            }
            // UIGrid repositions its children on its next update when this flag is set, so several
            // changes in one frame share one layout pass.
            _grid.repositionNow = true;
        }

        #endregion

        #region GETTERS SETTERS

        public UIGrid Grid { get { return _grid; } }

        #endregion

        #region ACTIONS

        public virtual void Add(IDeckBuilderCard card_, bool bUpdateGrid_ = true)
        {
            // Duplicates are logged and ignored, so a card is in a section's list once.
            if (_cards.Contains(card_))
            {
                RWDebug.LogError("CardsSeciton.Add: This section already contains this card (" + card_ + ")");

                return;
            }

            if (card_.IsMB)
            {
                card_.MeAsMB.transform.SetParent(Grid.transform);
            }

            // The old section's Remove clears CurrentSection, so it must run before CurrentSection
            // is set to this section.
            if (card_.CurrentSection != null)
            {
                card_.CurrentSection.Remove(card_);
            }

            card_.CurrentSection = this;

            _cards.Add(card_);

            // Only scene cards affect layout; callers adding many can pass false and call
            // UpdateGrid once at the end.
            if (card_.IsMB)
            {
                if (bUpdateGrid_)
                {
                    UpdateGrid();
                }
            }
        }

        public virtual void Remove(IDeckBuilderCard card_)
        {
            if (!_cards.Contains(card_))
            {
                RWDebug.LogError("This card is not in this section  (" + card_ + ")");

                return;
            }

            _cards.Remove(card_);

            card_.CurrentSection = null;

            // Unlike Add, the grid is marked for repositioning even for data-only cards.
            UpdateGrid();
        }

        public virtual IDeckBuilderCard GetByID(int id_)
        {
            return Cards.Find(dCard_ => dCard_.ID == id_);
        }

        #endregion

        #region GETTERS SETTERS

        /// <summary>
        /// The setter swaps the whole list, bypassing Add and Remove, so CurrentSection is not
        /// updated for the cards it brings in or drops.
        /// </summary>
        public List<IDeckBuilderCard> Cards { get { return _cards; } set { _cards = value; } }

        #endregion
    }
}
