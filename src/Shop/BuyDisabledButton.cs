using UnityEngine;

namespace Shop
{
    public class BuyDisabledButton : Button3DBase
    {
        public static BuyDisabledButton instance;

        [SerializeField]
        private GameObject _pleaseChooseChestMessage;
        
        
        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static void Show(bool bShow_) {
            // A missing instance is logged as an error and the call does nothing.
            if (instance == null) {
                RWDebug.LogError("BuyDisabledButton.Show: instance is null!");
                return;
            }

            instance.ShowImplement(bShow_);

            // Showing the button leaves the message as it was; only hiding the button clears it.
            if (bShow_ == false) {
                instance.ShowPleaseChooseChestMessage(false);
            }
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        protected override void Awake() {
            base.Awake();

            instance = this;
        }

        protected override void Start() {
            base.Start();

            ShowPleaseChooseChestMessage(false);
        }

        private void OnClick() {
            ShowPleaseChooseChestMessage(true);
        }

        private void ShowPleaseChooseChestMessage(bool bShow_) {
            // _pleaseChooseChestMessage must be assigned, since it is used without a null check.
            _pleaseChooseChestMessage.SetActive(bShow_);
        }

        #endregion
    }
} // namespace Shop
