/*
 * Main menu buttons that open the Profile, Quests, Daily Reward and Journey panels. Every live
 * button is kept in a static list, added in Awake and removed in OnDestroy, so static helpers can
 * disable, keep or refresh them by type. RefreshState disables all of them until the first
 * onboarding is finished. After that, the Daily Reward and Journey buttons glow and bounce while
 * something is waiting to be collected. Disabling either of those through SetState also stops its
 * bounce.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    public class MainMenuOpenMenuPanelButton : Button3DBase, IRWAutoTester
    {
        public enum Type
        {
            Profile,
            Quests,
            DailyReward,
            Journey
        }

        //----------------

        [SerializeField] private Type _type = Type.Profile;
        [SerializeField] private GameObject _glow = null;

        //----------------

        private BounceTween _bounceTween = null;

        protected override void Awake()
        {
            base.Awake();

            _list.Add(this);
            //---------------

            RefreshState();
        }

        /// <summary>
        /// Returns the first registered button of that type, or null if there is none.
        /// </summary>
        public static MainMenuOpenMenuPanelButton ForRWAutoTester_Get(Type type_)
        {
            return _list.Find(x => x._type == type_);
        }

        private void RefreshState()
        {
            if(UserProfile.OnBoardingStatus < UserProfile.OnBoardingValues.FinishedFirst)
            {
                SetState(State.Disabled);

                return;
            }

            // Only a disabled button is moved back to Normal, so any other current state is left
            // alone.
            if(CurrentState == State.Disabled)
            {
                SetState(State.Normal);
            }

            switch(_type)
            {
                case Type.DailyReward:
                {
                    if(RWPlayer.Me.bCanCollectDailyRewardRewardNow)
                    {
                        StartBouncing();

                        return;
                    }

                    break;
                }

                case Type.Journey:
                {
                    // Without playable decks the Journey button is disabled and never bounces;
                    // otherwise it bounces if any valid quest is collectable.
                    if(!RWPlayer.GetBHasPlayableDecks())
                    {
                        SetState(State.Disabled);

                        return;
                    }
                    //-----------

                    List<JourneyQuest> allQuests = JourneyQuest.All;

                    bool bHasActiveQuests = allQuests.Exists(x => RWUtils.IsValid(x, "1") && x.IsCollectable);

                    if(bHasActiveQuests)
                    {
                        StartBouncing();

                        return;
                    }

                    break;
                }
            }

            // Reached by Profile and Quests, and by the two other types when nothing is waiting.
            StopBouncing();
        }

        /// <summary>
        /// The glow turns on at once, but the bounce starts half a second later and only if the
        /// button has not been disabled in the meantime.
        /// </summary>
        private void StartBouncing()
        {
            RWUtils.SetActiveWithLog(_glow, true, "1");

            RWUtils.SetTimer(this, () =>
            {
                if(CurrentState != State.Disabled)
                {
                    _bounceTween = BounceTween.Begin(gameObject, 1.5f, 3f);
                }

            }, 0.5f);
        }

        private void StopBouncing()
        {
            if(_bounceTween != null)
            {
                _bounceTween.StopBouncing(false);
            }

            RWUtils.SetActiveSafe(_glow, false);
        }

        private void OnDestroy()
        {
            _list.Remove(this);
        }

        /// <summary>
        /// For Daily Reward and Journey, disabling also ends the bounce and glow, so the static
        /// helpers that disable buttons need not stop bouncing themselves.
        /// </summary>
        public override void SetState(State state_)
        {
            base.SetState(state_);

            if(_type == Type.DailyReward || _type == Type.Journey)
            {
                if(state_ == State.Disabled)
                {
                    StopBouncing();
                }
            }
        }

        private static List<MainMenuOpenMenuPanelButton> _list = new List<MainMenuOpenMenuPanelButton>();

        private void OnClick()
        {
            // A disabled button does nothing on click except explain missing decks.
            if(CurrentState == State.Disabled)
            {
                if(!RWPlayer.GetBHasPlayableDecks())
                {
                    MainMenuTip.ShowNoDecksMessage();
                }

                return;
            }

            switch(_type)
            {
                case Type.Profile:
                {
                    ProfileMenu.Show();

                    break;
                }

                case Type.Quests:
                {
                    // Quests and Journey store a first-time flag on the server for players
                    // registered in this version, then show their first-time message half a second
                    // after the menu's Show call.
                    if(RWPlayer.Me.GetBRegisteredInThisVersion())
                    {
                        if(RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.RegularQuestsMenuFirstTime))
                        {
                            RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.RegularQuestsMenuFirstTime, true);

                            RWUtils.SetTimer(this, 0.5f, RegularQuestsMenuFirstTimeMessage.Show);
                        }
                    }

                    RegularQuestsMenu.Show();

                    break;
                }

                case Type.DailyReward:
                {
                    DailyRewardMenu.Show();

                    break;
                }

                case Type.Journey:
                {
                    if(RWPlayer.Me.GetBRegisteredInThisVersion())
                    {
                        if(RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.JourneyMenuFirstTime))
                        {
                            RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.JourneyMenuFirstTime, true);

                            RWUtils.SetTimer(this, 0.5f, JourneyMenuFirstTimeMessage.Show);
                        }
                    }
                    //------------

                    JourneyMenu.Show();
                    
                    break;
                }
            }
        }

        public static void SetAllDisabled()
        {
            SetStateAll(State.Disabled);
        }

        private static void SetStateAll(State state_)
        {
            foreach(MainMenuOpenMenuPanelButton item in _list)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.SetState(state_);
                }
            }
        }

        /// <summary>
        /// The kept button is forced to Normal without RefreshState, so its glow and bounce are not
        /// updated here.
        /// </summary>
        public static void DisableAllButOne(Type keep_)
        {
            foreach(MainMenuOpenMenuPanelButton item in _list)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.SetState(item._type != keep_ ? State.Disabled : State.Normal);
                }
            }
        }

        /// <summary>
        /// Re-applies the onboarding, deck and collectable rules to every valid registered button.
        /// </summary>
        public static void RefreshAllButtonsState()
        {
            foreach(MainMenuOpenMenuPanelButton item in _list)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.RefreshState();
                }
            }
        }

        /// <summary>
        /// Refreshes only the first registered button of that type, as the collect button does
        /// after a daily reward claim.
        /// </summary>
        public static void Refresh(Type type_)
        {
            MainMenuOpenMenuPanelButton button = _list.Find(x => x._type == type_);

            if(RWUtils.IsValid(button, "1"))
            {
                button.RefreshState();
            }
        }
    }
}
