/*
 * A chest offered in the shop. Hover aims the shared spotlight at it, plays its hover or stop clip
 * on desktop, and starts or stops its hover particles. A click plays a sound and opens this chest
 * in the chosen-chest panel, unless it is already the chosen one.
 */
using UnityEngine;

namespace Shop
{
    public class OptionChest : ChestBase
    {
        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        [SerializeField]
        private GameObject _mouseHoverEffect;
        /// <summary>
        /// Requires an AudioSource on the same GameObject, since OnClick plays it without a check.
        /// </summary>
        private AudioSource _audioSourceOnClick;


        protected override void Awake() {
            base.Awake();

            _audioSourceOnClick = GetComponent<AudioSource>();
        }

        private void EmitHoverParticles(bool bEmit_) {
            RWUtils.Emit(_mouseHoverEffect, bEmit_);
        }

        private void OnHover(bool isOver) {
            // A repeated hover state is ignored, so the spotlight, clips and particles change only
            // on a real transition.
            if (_bMouseIsOverMe == isOver) {
                return;
            }

            _bMouseIsOverMe = isOver;

            if (isOver == true) {
                OptionChestsLightSpot.TurnOnAndAimOn(_type);

                // The hover clips play only on desktop; on other platforms only the light and
                // particles react.
                if (RWUtils.IsDesktop) {
                    PlayHoverAnimation();
                }
            }
            else {
                OptionChestsLightSpot.TurnOff();

                if (RWUtils.IsDesktop) {
                    StopAnimation();
                }
            }

            if (_mouseHoverEffect) {
                // The effect object is activated once and then kept active; hovering only starts
                // or stops its emission.
                if (_mouseHoverEffect.activeSelf == false) {
                    _mouseHoverEffect.SetActive(true);
                }
                EmitHoverParticles(isOver);
            }
        }

        private void OnClick() {
            // A click on the chest that is already chosen does nothing, not even the click sound.
            if (ChosenChestPanel.CurrentVirtualGood != null && ChosenChestPanel.CurrentVirtualGood.type == _type) {
                return;
            }

            _audioSourceOnClick.Play();
            ChosenChestPanel.Initiate(_type);
        }

        private void PlayHoverAnimation() {
            PlayAnimation(0);
        }

        private void StopAnimation() {
            // Clip index 1 is the one played when the hover ends.
            PlayAnimation(1);
        }

        #endregion
    }
}
