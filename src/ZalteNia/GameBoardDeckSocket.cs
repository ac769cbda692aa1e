/*
 * Drives a deck's board socket: it shows the deck's remaining card count while hovered and swaps
 * the pack mesh to match that count. Desktop hover events and mobile drag and press events all
 * funnel into Hover, and each kind is ignored on the other platform. The deck and the card back
 * are looked up through the socket's owner from GetOwner.
 */
using System;
using System.Linq;
using UnityEngine;

namespace ZalteNia {
    public class GameBoardDeckSocket : SideMonoBehaviour<GameBoardDeckSocket> {

        // =====================================================================================================
        #region class variables

        #endregion

        // =====================================================================================================
        #region editor variables
        
        [SerializeField] private DeckCardsAmount _deckCardsAmount;
        [SerializeField] private MeshRenderer _mesh_cardsPack;
        private MeshFilter _meshFilter_cardsPack;
        #endregion

        // =====================================================================================================
        #region delegates

        #endregion

        // =====================================================================================================
        #region unity functions

        protected override void Awake() {
            base.Awake();
            // Caches the filter once, because RefreshPackMesh writes its sharedMesh.
            _meshFilter_cardsPack = _mesh_cardsPack.GetComponentSafe<MeshFilter>();
        }
        #endregion

        // =====================================================================================================
        #region public functions

        private void OnHover(bool isOver) {
            // Mouse hover is handled only off mobile; touch input uses the drag and press handlers
            // below.
            if (RWUtils.IsMobile) {
                return;
            }

            Hover(isOver);
        }

        private void OnDragOver(GameObject draggedObject_) {
            if (RWUtils.IsDesktop) {
                return;
            }

            Hover(true);
        }

        private void OnDragOut(GameObject draggedObject_) {
            if (RWUtils.IsDesktop) {
                return;
            }

            Hover(false);
        }
        
        /// <summary>
        /// On touch, pressing shows the count and releasing hides it.
        /// </summary>
        private void OnPress(bool isPressed) {
            if (RWUtils.IsDesktop) {
                return;
            }

            Hover(isPressed);
        }


        private void Hover(bool bHover_) {
            if (RWUtils.IsNull(_deckCardsAmount)) {
                return;
            }

            // The count is refreshed only when showing, so hiding leaves the last value in place.
            if (bHover_) {
                _deckCardsAmount.SetAmount(OwnerTools.GetDeck(GetOwner()).Cards.Count);
            }
            
            _deckCardsAmount.Show(bHover_);
        }
        
        public void RefreshPackMesh() {
            int amount_ = OwnerTools.GetDeck(GetOwner()).Cards.Count;
            CardBack.Type type_ = OwnerTools.GetGamePlayer(GetOwner()).currentCardBack;
            
            // For an empty deck no mesh is fetched and the renderer is disabled; for example, 0
            // cards gives a null mesh, while 12 cards asks storage for the pack mesh for 12.
            Mesh mesh_ = amount_ == 0 ? null : StorageManager.GetCardsPackMesh(type_, amount_);
            
            RWUtils.Do(_meshFilter_cardsPack, x => { x.sharedMesh = mesh_; });
            // The material is set only for a non-empty deck, since the renderer is disabled
            // otherwise.
            RWUtils.Do(_mesh_cardsPack, x => {
                x.enabled = amount_ > 0;
                if (amount_ > 0) {
                    x.sharedMaterial = StorageManager.GetCardBackMaterial(type_);
                }
            });
        }
        #endregion

        // =====================================================================================================
        #region collision functions

        #endregion

        // =====================================================================================================
        #region custom functions

        #endregion
    }
}
