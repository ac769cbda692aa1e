/*
 * Close button for the friendly challenge invitation menu, whose click behavior is picked when it
 * is shown. Show stores one of three modes and makes the button visible. On click, both cancel
 * modes report a cancel and clear the stored challenging friend; one then hides the menu and the
 * other fades to the main menu scene. HideMenu only hides the menu.
 */
using System;
using UnityEngine;
using FriendlyChallenge;

namespace FriendlyChallenge
{
    public class FCCloseInvitationButton : Button3DBase
    {
        /// <summary>
        /// Holds SendCancelAndHideMenu, the enum's zero value, if Show has never been called.
        /// </summary>
        Type _type;
        public enum Type
        {
            SendCancelAndHideMenu,
            SendCancelAndLoadMainMenuScene,
            HideMenu
        }

        public void Hide()
        {
            ShowImplement(false);
        }

        public void Show(Type type_)
        {
            _type = type_;

            ShowImplement(true);
        }

        void OnClick()
        {
            if (!_bInteractable)
                return;

            _bInteractable = false;

            switch (_type)
            {
                case Type.SendCancelAndHideMenu:
                    ZalteNia.RWMatchManager.StartBattleMatchCanceled(() =>
                    {
                        RWPlayer.Me.ClearChallengingFriend();
                        FriendlyChallengeMenu.Hide(() =>
                        {
                            _bInteractable = true;
                        });
                    });
                    break;
                case Type.SendCancelAndLoadMainMenuScene:
                    ZalteNia.RWMatchManager.StartBattleMatchCanceled(() =>
                    {
                        RWPlayer.Me.ClearChallengingFriend();
                        RWUtils.LoadSceneWithFade(Constants.GetMainMenuSceneName());
                    });
                    break;
                case Type.HideMenu:
                    FriendlyChallengeMenu.Hide(() =>
                    {
                        _bInteractable = true;
                    });
                    break;

            }
        }
    }
}
