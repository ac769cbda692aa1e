/*
 * Singleton menu panel shown when the opponent disconnects. The caller's callback runs when the
 * panel finishes hiding.
 */
using System;
using UnityEngine;

namespace ZalteNia
{
    public class OpponentDisconnectedMessage : MenuPanelSingleton<OpponentDisconnectedMessage>
    {
        public static void Show(Action onHideFinish_)
        {
            ShowProtectedStatic(
                RWAssetBundle.Type.None,
                x_ =>
                {
                    // If no panel instance is available, the callback runs at once, so the
                    // caller's follow-up still happens.
                    if (RWUtils.IsNull(x_, "1"))
                    {
                        RWUtils.Run(onHideFinish_);
                    }
                    else
                    {
                        x_.AddToNextOnHideFinish(onHideFinish_);
                    }
                },
                false);
        }

        protected override Vector3 GetShowPosition()
        {
            // Mobile places the panel at depth 20 instead of 25.
            if (RWUtils.IsMobile)
            {
                return new Vector3(0, 0, 20);
            }
            return new Vector3(0, 0, 25);
        }
    }
}
