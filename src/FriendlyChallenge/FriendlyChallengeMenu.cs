using System;
using UnityEngine;

namespace FriendlyChallenge
{
    /// <summary>
    /// The friendly challenge invitation: the player waits for the friend's answer, or answers a
    /// friend's invitation, or reads that the friend approved, declined or cancelled. Each mode
    /// shows its text (a child label named "Message") and its buttons (children named
    /// "AcceptButton", "DeclineButton", "CancelButton", "CloseButton"). An approval takes both
    /// players to the FriendlyChallenge scene. The panel that was open before can be brought back.
    /// </summary>
    public class FriendlyChallengeMenu : MenuPanelSingleton<FriendlyChallengeMenu>
    {
        public enum Mode
        {
            AskingOtherFriend,
            AskedByOtherFriend,
            ApprovedByOtherFriend,
            DeclinedByOtherFriend,
            CanceledByOtherFriend,
        }

        #region static

        public static Mode CurrentMode { get; private set; }

        private static MenuPanel _previousMenuPanel;

        public static void Show(Mode mode_)
        {
            CurrentMode = mode_;
            if (MenuPanel.Current != null && !(MenuPanel.Current is FriendlyChallengeMenu))
            {
                // The panel behind is closed, and can come back after the invitation.
                _previousMenuPanel = MenuPanel.Current;
                MenuPanel.Current.ShowAnimate(false, () => ShowInternal(mode_));
                return;
            }
            ShowInternal(mode_);
        }

        private static void ShowInternal(Mode mode_)
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null)
                {
                    x.SetMode(mode_);
                }
            });
            RWDebug.Log("FriendlyChallengeMenu: " + mode_);

            if (mode_ == Mode.ApprovedByOtherFriend && !SceneInfo.InFriendlyChallenge)
            {
                RWUtils.LoadSceneWithFade(Constants.GetFriendlyChallengeSceneName());
            }
        }

        public static void Hide(Action onFinish_ = null)
        {
            SimpleHide(onFinish_);
        }

        /// <summary>
        /// Shows again the panel that the invitation closed, if it still exists.
        /// </summary>
        public static void BringBackPreviousMenuPanelIfNeeded()
        {
            MenuPanel previous_ = _previousMenuPanel;
            _previousMenuPanel = null;
            if (previous_ != null && MenuPanel.Current == null)
            {
                previous_.ShowAnimate(true);
            }
        }

        /// <summary>
        /// Challenges friend_: the friend gets the invitation and the player waits for the answer.
        /// </summary>
        public static void ChallengeFriend(Friend friend_)
        {
            if (friend_ == null || RWPlayer.Me.currentChallengingFriend != null)
            {
                return;
            }
            RWPlayer.Me.SetChallengingFriend(friend_);
            Show(Mode.AskingOtherFriend);
            ZalteNia.RWMatchManager.StartBattleMatchRequest(friend_.PlayerId);
        }

        #endregion

        private void SetMode(Mode mode_)
        {
            Friend friend_ = RWPlayer.Me.currentChallengingFriend;
            string name_ = friend_ != null ? friend_.DisplayName : string.Empty;

            UILabel message_ = FindChild<UILabel>("Message");
            if (message_ != null)
            {
                message_.text = GetText(mode_, name_);
            }
            SetChildActive("AcceptButton", mode_ == Mode.AskedByOtherFriend);
            SetChildActive("DeclineButton", mode_ == Mode.AskedByOtherFriend);
            SetChildActive("CancelButton", mode_ == Mode.AskingOtherFriend);
            FCCloseInvitationButton close_ = GetComponentInChildren<FCCloseInvitationButton>(true);
            if (close_ != null && (mode_ == Mode.DeclinedByOtherFriend || mode_ == Mode.CanceledByOtherFriend))
            {
                // In the challenge's own scene the invitation is over: closing leads back to the main menu.
                close_.Show(SceneInfo.InFriendlyChallenge ? FCCloseInvitationButton.Type.SendCancelAndLoadMainMenuScene : FCCloseInvitationButton.Type.SendCancelAndHideMenu);
            }
            else if (close_ != null)
            {
                close_.Hide();
            }
        }

        public static string GetText(Mode mode_, string friendName_)
        {
            switch (mode_)
            {
                case Mode.AskingOtherFriend:
                    return "Waiting for " + friendName_ + " to answer...";
                case Mode.AskedByOtherFriend:
                    return friendName_ + " challenges you to a friendly battle!";
                case Mode.ApprovedByOtherFriend:
                    return friendName_ + " accepted the challenge.";
                case Mode.DeclinedByOtherFriend:
                    return friendName_ + " declined the challenge.";
                default:
                    return "The challenge was cancelled.";
            }
        }

        private T FindChild<T>(string name_) where T : Component
        {
            foreach (T component_ in GetComponentsInChildren<T>(true))
            {
                if (component_.gameObject.name == name_)
                {
                    return component_;
                }
            }
            return null;
        }

        private void SetChildActive(string name_, bool bActive_)
        {
            Transform child_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, name_);
            if (child_ != null)
            {
                child_.gameObject.SetActive(bActive_);
            }
        }

        /// <summary>
        /// The invitation is answered with its buttons only.
        /// </summary>
        protected override void OnBackClickColliderClick()
        {
        }

        protected override Vector3 GetShowPosition()
        {
            if (RWUtils.IsMobile)
            {
                return SceneInfo.InDeckBuilder ? Constants.CHALLENGE_MENU_DECKBUILDER_MOBILE_POSITION : Constants.CHALLENGE_MENU_MAINMENU_MOBILE_POSITION;
            }
            return SceneInfo.InDeckBuilder ? Constants.CHALLENGE_MENU_DECKBUILDER_POSITION : Constants.CHALLENGE_MENU_MAINMENU_POSITION;
        }
    }
}
