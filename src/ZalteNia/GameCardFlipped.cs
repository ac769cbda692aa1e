/*
 * Controls a face-down card object: its visibility, an optional glow and the glow's position, and
 * the back appearance of both its meshes. InitiateMeshes reads the given player's current card
 * back and applies it to both the front and back renderers, so both faces show the card back.
 */
using System;
using UnityEngine;

namespace ZalteNia {
    public class GameCardFlipped : MonoBehaviour {
        
        // =====================================================================================================
        #region class variables

        #endregion

        // =====================================================================================================
        #region editor variables

        [SerializeField] private GameObject _glow;

        [SerializeField] private MeshRenderer _meshFront;
        [SerializeField] private MeshRenderer _meshBack;

        #endregion

        // =====================================================================================================
        #region delegates

        #endregion

        // =====================================================================================================
        #region unity functions

        #endregion

        // =====================================================================================================
        #region public functions
        
        public void ShowGlow(bool bShow_) {
            // Glow toggling goes through a logging helper and is separate from showing the whole
            // card with Show.
            RWUtils.SetActiveWithLog(_glow, bShow_);
        }

        public void Show(bool bShow_) {
            gameObject.SetActive(bShow_);
        }

        /// <summary>
        /// Moves only the glow; the card object keeps its own position.
        /// </summary>
        public void SetGlowLocalPosition(Vector3 position_) {
            RWUtils.SetLocalPosition(_glow, position_);
        }

        /// <summary>
        /// The owner is passed in rather than stored, so the same object can be set up for either
        /// player.
        /// </summary>
        public void InitiateMeshes(UserObject.Owner player_) {
            CardBack.Type cardBackType = OwnerTools.GetGamePlayer(player_).currentCardBack;

            Card.SetAppearanceForBackMesh(cardBackType, _meshFront);
            Card.SetAppearanceForBackMesh(cardBackType, _meshBack);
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
