/*
 * Shows the end-of-match win, lose or draw panel as a tweened notification owned by a single
 * static instance. Show creates the instance if needed, removes the tutorial skip button and
 * clears the hovered match history. On mobile it first waits for a full black fade and two 0.3 s
 * timers, deactivating the game objects between them. ShowImplement then registers the panel with
 * both cameras, picks the notifier and rotating objects for the result, and turns on the avatar
 * matching the local hero's race. A desktop or mobile path closes whatever window, menu or
 * graveyard is open before ReparentRotatingObjects shows the panel and attaches the player status
 * near the end of its scale tween.
 */
using System;
using UnityEngine;

namespace Game
{
    public class EndGameResultsDisplay : TweenNotification
    {
        //---CONTENT---

        [SerializeField] private GameObject _win = null;
        [SerializeField] private GameObject _lose = null;
        [SerializeField] private GameObject _draw = null;

        /// <summary>
        /// Per-result parents handed to EndGameResultsPlayerStatus.Attach once the panel has nearly
        /// finished scaling in.
        /// </summary>
        [SerializeField] private Transform _winRotatingObjects = null;
        [SerializeField] private Transform _loseRotatingObjects = null;
        [SerializeField] private Transform _drawRotatingObjects = null;

        /// <summary>
        /// One avatar per race and result; ShowImplement activates at most one, chosen by the local
        /// hero's race, and none for a race outside these three.
        /// </summary>
        [SerializeField] private GameObject _winHumansAvatar = null;
        [SerializeField] private GameObject _winNatureAvatar = null;
        [SerializeField] private GameObject _winMonstersAvatar = null;

        [SerializeField] private GameObject _loseHumansAvatar = null;
        [SerializeField] private GameObject _loseNatureAvatar = null;
        [SerializeField] private GameObject _loseMonstersAvatar = null;

        [SerializeField] private GameObject _drawHumansAvatar = null;
        [SerializeField] private GameObject _drawNatureAvatar = null;
        [SerializeField] private GameObject _drawMonstersAvatar = null;

        /// <summary>
        /// Root whose tweens GetTweens collects, so show and hide animate this object.
        /// </summary>
        [SerializeField] private GameObject _content = null;

        //------AWAKE

        private static EndGameResultsDisplay instance = null;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            // Cleared after base.Awake has run, so the panel is not hidden at start.
            _bHideOnStart = false;
        }

        protected override void GetTweens()
        {
            GetTweensFrom(_content);
        }

        //------END GAME DISPLAY

        public enum Results
        {
            Win,
            Lose,
            Draw
        }

        public static void InstantiateInstance()
        {
            if (instance == null)
            {
                // Creates the panel only when none exists; Awake on the created object also
                // assigns `instance`.
                instance = StorageManager.CreateGenericMultiPlatform<EndGameResultsDisplay>();
            }
        }

        public static bool GetIsVisible()
        {
            // False when the panel has never been created.
            if (instance == null) return false;

            return instance.IsVisible;
        }

        public void FadeBlackBackground(System.Action onFinish_)
        {
            BeforeGameBeginsBlackBackground.FadeOnFull(onFinish_);
        }

        public static void Show(Results results_)
        {

            if (instance == null)
            {
                InstantiateInstance();
            }

            if (TutorialManager.InTutorialMode)
            {
                SkipTutorialButton.DestroyMe();
            }

            MatchHistoryPiece.ClearCurrentHoveredByUser();

            if (RWUtils.IsMobile)
            {
                // Mobile timing: after the black fade finishes, 0.3 s later the game objects are
                // deactivated, and 0.3 s after that the results are shown, 0.6 s after the fade in
                // total.
                instance.FadeBlackBackground(() =>
                {
                    Game.GameManager.GMSetTimer(() =>
                    {
                        Game.GameManager.GetRealGameInstance().DeactivateAllGameOBjectsUnderGameManager();

                        Game.GameManager.GMSetTimer(() =>
                        {
                            ShowImplement(results_);

                        }, 0.3f);
                    }, 0.3f);
                });
            }
            else
            {
                ShowImplement(results_);
            }
        }

        private static void ShowImplement(Results results_)
        {
            NotificationsCamera.AddGameObject(instance.gameObject);
            MenusCamera.AddGameObject(instance.gameObject);

            // Race is read from the active hero of the local player and picks which avatar variant
            // to enable.
            var _myHeroRace = OwnerTools.GetActiveHero(RWNetworkManager.GetMyPlayer()).HeroCard.MyRace;
            Transform rotatingObjects = null;
            switch (results_)
            {
                case Results.Win:
                    // Sets the inherited notifier to the object for this result, so the base class
                    // shows the matching win, lose or draw content.
                    instance._theNotifier = instance._win;
                    rotatingObjects = instance._winRotatingObjects;
                    switch (_myHeroRace)
                    {
                        case Card.Race.Humans:
                            RWUtils.SetActiveSafe(instance._winHumansAvatar, true);
                            break;
                        case Card.Race.Nature:
                            RWUtils.SetActiveSafe(instance._winNatureAvatar, true);
                            break;
                        case Card.Race.Monsters:
                            RWUtils.SetActiveSafe(instance._winMonstersAvatar, true);
                            break;
                    }

                    break;
                case Results.Lose:
                    instance._theNotifier = instance._lose;
                    rotatingObjects = instance._loseRotatingObjects;
                    switch (_myHeroRace)
                    {
                        case Card.Race.Humans:
                            RWUtils.SetActiveSafe(instance._loseHumansAvatar, true);
                            break;
                        case Card.Race.Nature:
                            RWUtils.SetActiveSafe(instance._loseNatureAvatar, true);
                            break;
                        case Card.Race.Monsters:
                            RWUtils.SetActiveSafe(instance._loseMonstersAvatar, true);
                            break;
                    }
                    break;
                case Results.Draw:
                    instance._theNotifier = instance._draw;
                    rotatingObjects = instance._drawRotatingObjects;
                    switch (_myHeroRace)
                    {
                        case Card.Race.Humans:
                            RWUtils.SetActiveSafe(instance._drawHumansAvatar, true);
                            break;
                        case Card.Race.Nature:
                            RWUtils.SetActiveSafe(instance._drawNatureAvatar, true);
                            break;
                        case Card.Race.Monsters:
                            RWUtils.SetActiveSafe(instance._drawMonstersAvatar, true);
                            break;
                    }
                    break;
            }

            // Any platform that is not desktop takes the mobile path.
            if (RWUtils.IsDesktop)
            {
                ShowForDesktop(rotatingObjects);
            }
            else
            {
                ShowForMobile(rotatingObjects);
            }
        }

        private static void ShowForMobile(Transform rotatingObjects_)
        {
            // Mobile closes the open window or menu instantly with no completion callback, then
            // shows the results at once.
            if (TweenWindow.BTweenInProgressOrVisible && TweenWindow.Current != null)
            {
                TweenWindow.Current.HideImmediately(null);
            }
            else if (MenuPanel.Current != null)
            {
                MenuPanel.Current.ShowImmediately(false);
            }

            ReparentRotatingObjects(rotatingObjects_);
        }

        private static void ShowForDesktop(Transform rotatingObjects_)
        {
            // Pending option cards are removed before anything else is closed.
            if (Game.GameManager.GetRealGameInstance().OptionCards.Count > 0)
            {
                GameManagerFunctions.RemoveOptionCards(Game.GameManager.GetRealGameInstance());
            }

            // Only the first match in this chain is closed: a tween window, then a menu panel,
            // then Player1's graveyard, then Player2's. For example, with a window and a graveyard
            // both open, only the window is hidden.
            if (TweenWindow.BTweenInProgressOrVisible && TweenWindow.Current != null)
            {
                TweenWindow.Current.Hide(null, () =>
                {
                    // Game operations are stopped only in the window and menu branches, after
                    // their hide animation ends and before the results appear.
                    Game.GameManager.GetRealGameInstance().StopAllGameOperations();
                    ReparentRotatingObjects(rotatingObjects_);

                });
            }
            else if (MenuPanel.Current != null)
            {
                MenuPanel.Current.ShowAnimate(false, () =>
                {
                    Game.GameManager.GetRealGameInstance().StopAllGameOperations();
                    ReparentRotatingObjects(rotatingObjects_);
                });
            }
            else if (OwnerTools.GetGraveyardMB(UserObject.Owner.Player1).IsVisible)
            {
                var graveyard = OwnerTools.GetGraveyardMB(UserObject.Owner.Player1);
                CloseGraveyard(graveyard, () =>
                {
                    ReparentRotatingObjects(rotatingObjects_);
                });
            }
            else if (OwnerTools.GetGraveyardMB(UserObject.Owner.Player2).IsVisible)
            {
                var graveyard = OwnerTools.GetGraveyardMB(UserObject.Owner.Player2);
                CloseGraveyard(graveyard, () =>
                {
                    ReparentRotatingObjects(rotatingObjects_);
                });
            }
            else
            {
                ReparentRotatingObjects(rotatingObjects_);
            }
        }

        private static void CloseGraveyard(UserGraveyard graveyard_, System.Action onFinish_)
        {
            // The callback is subscribed before Close, so it is already attached when the hide
            // finishes and the results show afterwards.
            graveyard_.OnNextHideFinish += onFinish_;
            graveyard_.Close();

            HideGraveyardButton.Hide();
            CloseGraveyardButton.Hide();
        }

        private static void ReparentRotatingObjects(Transform rotatingObjects_)
        {
            // Shows the panel at its fixed position, then attaches the status 0.1 s before the
            // scale tween ends, e.g. after 0.4 s for a 0.5 s tween.
            instance.Show(Constants.END_GAME_RESULTS_DISPLAY_POSITION);

            float waitTime = instance._tweenScaleShow.duration - 0.1f;
            Game.GameManager.GMSetTimer(() =>
            {
                EndGameResultsPlayerStatus.Attach(rotatingObjects_);

            }, waitTime);
        }
    }
}
