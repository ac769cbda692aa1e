/*
 * Button that opens the redraw warning notification panel when clicked. Awake hides it until first
 * onboarding is finished, or when the server preference not to show it is set. The static Show
 * runs ShowImplement on the singleton instance.
 */
using System;
using UnityEngine;

namespace ZalteNia
{
    // Handle opening the redraw warning notification panel
    public class OpenRedrawWarningNotificationButton : Button3DBaseSingleton<OpenRedrawWarningNotificationButton>
    {
        protected override void Awake()
        {
            base.Awake();

            if(!UserProfile.BFinishedFirstOnBoarding ||
                RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.BDontShowRedrawWarningButton))
                Show(false);
        }

        static public void Show (bool bShow_)
        {
            RWUtils.Do(_instance, "1", (OpenRedrawWarningNotificationButton x) => {

                x.ShowImplement(bShow_);

            });
        }

        private void OnClick ()
        {
            MenuPanelSingleton<RedrawWarningNotificationMessage>.SimpleShow();
        }
    }
}
