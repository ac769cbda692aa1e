/*
 * Shows the player's level and XP bar on the end-of-match screen and animates the XP gained.
 * Initiate stores the before and after XP and level values and sets the bar to its pre-match
 * state. AnimateGameResults must come after it, because it reads those fields. On a level rise,
 * the bar first runs to the old level's end, then its finish callback restarts it in the new
 * level's range, updates the level text and plays effects; otherwise it runs once. In debugging
 * mode the values come from debug settings, which also seed two other panels' parameters.
 */
using UnityEngine;
using TMPro;


namespace ZalteNia {
    public class EndGameResultsPlayerStatus : MonoBehaviour {

        // =====================================================================================================
        #region class variables

        public class Params {
            /// <summary>
            /// Match results handed in by the caller; AnimateGameResults treats the xpToLastLevel
            /// values as a level's starting XP and the xpToNextLevel values as the XP that ends it.
            /// </summary>
            public long xpBeforeMatch;
            public long xpAfterMatch;
            public long xpToLastLevelAfterMatch;
            public long xpToLastLevelBeforeMatch;
            public long xpToNextLevelAfterMatch;
            public long xpToNextLevelBeforeMatch;
            public long levelAfterMatch;
            public long levelBeforeMatch;
        }

        #endregion

        // =====================================================================================================
        #region editor variables

        private long xpAfterMatch;
        private long xpBeforeMatch;
        private long xpToNextLevelAfterMatch;
        private long xpToNextLevelBeforeMatch;
        private long xpToLastLevelAfterMatch;
        private long xpToLastLevelBeforeMatch;
        private long levelAfterMatch;
        private long levelBeforeMatch;

        [SerializeField] private RWXpBar xpBar;

		[SerializeField] private GameObject effectsContainer;
		[SerializeField] private GameObject xpLevelRiseEffect;
        [SerializeField] private float destroyXpLevelRiseEffectAfterSeconds = 3f;
        
		[SerializeField] private AudioClip xpLevelRaiseSound;
		[SerializeField] private AudioClip xpBarAnimatingSound;
		
		[SerializeField] private TextMeshPro _textMesh_level;

		#endregion

		// =====================================================================================================
		#region delegates

		#endregion

		// =====================================================================================================
		#region unity functions

		#endregion

		// =====================================================================================================
		#region public functions

		public void Activate() {
            gameObject.SetActive(true);
		}
		
		public void HideXPBar() {
			RWUtils.Do(xpBar, x => { x.gameObject.SetActive(false); });
		}
		
        /// <summary>
        /// Copies every value before the debug check, so AnimateGameResults sees this match's
        /// numbers unless the debug branch overwrites them.
        /// </summary>
        public void Initiate(Params params_) {
			gameObject.SetActive(true);
			xpToNextLevelAfterMatch = params_.xpToNextLevelAfterMatch;
			xpToNextLevelBeforeMatch = params_.xpToNextLevelBeforeMatch;
            xpToLastLevelAfterMatch = params_.xpToLastLevelAfterMatch;
            xpToLastLevelBeforeMatch = params_.xpToLastLevelBeforeMatch;
			xpBeforeMatch = params_.xpBeforeMatch;
			xpAfterMatch = params_.xpAfterMatch;
			levelAfterMatch = params_.levelAfterMatch;
			levelBeforeMatch = params_.levelBeforeMatch;
		

            // Debug settings replace the real results and the method returns early, because Debug
            // sets up the bar and level text itself.
            if (GameManager.BDebuggingMode && GamePlaySettingsManager.instance != null && GamePlaySettingsManager.instance.debugRankXpLeagueChange.bSetDebugMatchResults) {
                Debug();
                return;
            }
            
            RWUtils.Do(gameObject, x => { x.SetActive(true); });

            if (RWUtils.IsValid(xpBar)) {
                // Passes the level base as both the third and fourth arguments, unlike the
                // animated calls, which pass the target XP fourth.
                xpBar.Setup(
                    xpBeforeMatch,
                    xpToNextLevelBeforeMatch,
                    xpToLastLevelBeforeMatch,
                    xpToLastLevelBeforeMatch,
                    null);
            }
            
			// Shows the pre-match level; the new level appears only in the finish callback of a
			// level-up run.
			RWUtils.RWSetText(_textMesh_level, params_.levelBeforeMatch);
        }
		#endregion

		// =====================================================================================================
		#region collision functions

		#endregion

		// =====================================================================================================
		#region custom functions

        public void AnimateGameResults() {
			// Without a bar nothing animates, so on this path the level text also stays at the
			// pre-match value.
			if (RWUtils.IsNull(xpBar)) {
				return;
			}
			
			// Level-up path, for example level 4 to 5: the first run goes from xpBeforeMatch to
			// xpToNextLevelBeforeMatch, then the callback runs from xpToLastLevelAfterMatch to
			// xpAfterMatch.
			if (levelBeforeMatch < levelAfterMatch) {
				ZalteNiaAnalytics.FredBear.LevelUp(levelAfterMatch);
                ZalteNiaAnalytics.OneTimeEvents.SendLevel(levelAfterMatch);

                xpBar.Setup(
                    xpBeforeMatch,
                    xpToNextLevelBeforeMatch,
                    xpToLastLevelBeforeMatch,
                    xpToNextLevelBeforeMatch,
                    onFinished : () => {
                        if (xpLevelRiseEffect != null && RWUtils.IsValid(effectsContainer)) {
							RWUtils.Spawn(xpLevelRiseEffect, effectsContainer.transform, destroyXpLevelRiseEffectAfterSeconds, effectsContainer.GetLayer());
                        }

                        // The second run covers only the new level's range, starting at its base.
                        xpBar.Setup(
                            xpToLastLevelAfterMatch,
                            xpToNextLevelAfterMatch,
                            xpToLastLevelAfterMatch,
                            xpAfterMatch);

						RWUtils.RWSetText(_textMesh_level, levelAfterMatch.ToString());
						SoundsManager.Play(xpLevelRaiseSound, 1, string.Empty);
						
						RWUtils.Bounce(_textMesh_level.GetTransform());
						
                        // Each Setup is followed by Begin; the Begin below starts the first run
                        // and this one starts the second.
                        xpBar.Begin();
                    });

				SoundsManager.Play(xpBarAnimatingSound, 1, string.Empty);

				xpBar.Begin();
			} else {
				// Same or lower level: a single run from the pre-match XP to xpAfterMatch, inside
				// the post-match level range.
				SoundsManager.Play(xpBarAnimatingSound, 1, string.Empty);
				
				xpBar.Setup(
					xpBeforeMatch,
					xpToNextLevelAfterMatch,
					xpToLastLevelAfterMatch,
					xpAfterMatch,
					() => {});
				
				xpBar.Begin();
			}
        }

        /// <summary>
        /// Overwrites the stored values from debug settings and writes rating values into the
        /// static parameters of two other end-game panels, so those panels show the same debug
        /// match.
        /// </summary>
        private void Debug() {
            var dbg = GamePlaySettingsManager.instance.debugRankXpLeagueChange;

            xpToNextLevelAfterMatch = dbg.xpToNextLevelAfterMatch;
            xpToNextLevelBeforeMatch = dbg.xpToNextLevelBeforeMatch;
            xpToLastLevelAfterMatch = dbg.xpToLastLevelAfterMatch;
            xpToLastLevelBeforeMatch = dbg.xpToLastLevelBeforeMatch;
            xpBeforeMatch = dbg.xpBeforeMatch;
            xpAfterMatch = dbg.xpAfterMatch;
            levelAfterMatch = dbg.levelAfterMatch;
            levelBeforeMatch = dbg.levelBeforeMatch;


            EndGame.EGPlayerStatusPanel.Params playerStatusParams = new EndGame.EGPlayerStatusPanel.Params();
            playerStatusParams.ratingBeforeMatch = dbg.ratingBeforeMatch;
            playerStatusParams.ratingAfterMatch = dbg.ratingAfterMatch;

            EndGame.EGPlayerStatusPanel.MyParams = playerStatusParams;


            EndGame.EGFinishedPlacementPanel.Params placementParams = new EndGame.EGFinishedPlacementPanel.Params();

            placementParams.ratingAfterMatch = dbg.ratingAfterMatch;

            EndGame.EGFinishedPlacementPanel.MyParams = placementParams;

            xpBar.Setup(dbg.xpBeforeMatch, dbg.xpToNextLevelBeforeMatch, dbg.xpToLastLevelBeforeMatch, dbg.xpToLastLevelBeforeMatch, null);
            RWUtils.RWSetText(_textMesh_level, dbg.levelBeforeMatch);
        }

        #endregion
    }
}
