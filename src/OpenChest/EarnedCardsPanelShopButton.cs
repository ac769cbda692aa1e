/*
 * The shop button on the earned-cards panel, reached through a static instance. It hides itself as
 * soon as it wakes. A click fades the screen and then loads the shop scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OpenChest
{
    public class EarnedCardsPanelShopButton : Button3DBase
    {
        public static EarnedCardsPanelShopButton instance;


        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static void Show(bool bShow_) {
            if (RWUtils.IsNull(instance, "1")) {
                return;
            }
            instance.ShowImplement(bShow_);
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        protected override void Awake() {
            base.Awake();

            instance = this;
            // Called after instance is assigned, so the static Show reaches this button.
            Show(false);
        }

        private void OnClick() {
            // The shop scene loads only when the 0.25 fade completes.
            BlackSpriteCover.Fade(true, 0.25f, () => {
                SceneManager.LoadScene (Constants.GetShopSceneName());
            });
        }

        #endregion
    }
} // namespace OpenChest
