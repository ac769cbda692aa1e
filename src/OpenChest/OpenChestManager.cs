using System;
using GameSparks.Core;
using UnityEngine;

namespace OpenChest
{
    /// <summary>
    /// The anchor of the OpenChest scene: the player's chests are put on the table one after the
    /// other; a clicked chest is opened on the server, which rolls its cards.
    /// </summary>
    public class OpenChestManager : MonoBehaviour
    {
        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InOpenChest);
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.EnteredTheOpenChestScene);
            PurchasedChestsPanel.ShowNextChest();
        }

        /// <summary>
        /// Opens a chest of the type named virtualGood_ on the server; onSuccess_ gets the answer
        /// with the cards ("reward" → "cards").
        /// </summary>
        public static void OpenVirtualGood(string virtualGood_, Action<GSData> onSuccess_, Action<string> onFailed_)
        {
            RWDebug.Log("OpenChestManager: opening " + virtualGood_);
            ZalteNiaSparksManager.OpenVirtualGood(virtualGood_, onSuccess_, onFailed_);
        }
    }
}
