/*
 * Main menu buttons that load another scene, one per Type. They are registered in a static
 * dictionary keyed by type, so other code can find their position or change their state.
 * RefreshState enables only SinglePlayer before the first onboarding ends. Afterwards the game
 * mode buttons also need playable decks, and Multiplayer and Adventure need the player's
 * permission for those modes. Clicking a disabled game mode button explains why it is locked, and
 * the Event button also needs enough campaign progress. A successful click loads the target scene
 * with a fade and ignores further clicks on that instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu
{
    public class MainMenuOpenSceneButton : OpenSceneButtonBase, IRWAutoTester
    {
        public enum Type
        {
            SinglePlayer,
            Multiplayer,
            DeckBuilder,
            Shop,
            OpenChest,
            Adventure,
            Event
        }

        //----------------

        [SerializeField] private Type _type = Type.SinglePlayer;
    
        private static Dictionary<Type, MainMenuOpenSceneButton> _dictionary = new Dictionary<Type, MainMenuOpenSceneButton>();

        //even with click blocker it does not work
        private bool _bClickable = true;

        protected override void Awake()
        {
            base.Awake();

            // Indexer assignment, so a second button of the same type replaces the first rather
            // than throwing.
            _dictionary[_type] = this;
            //--------------------

            RefreshState();
        }

        protected override void Start()
        {
            base.Start();

            // Shows a tap hint on the Event button once the campaign has reached Act1Started and
            // the player has never entered the event scene.
            if(_type == Type.Event)
            {
                if((RWPlayer.Me.campaignStatus >= RWPlayer.CampaignStatus.Act1Started) && !RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.BEnteredValentineScene))
                {
                    InstructionsHand.ShowTap(transform.position);
                }
            }
        }

        private void RefreshState()
        {
            if(UserProfile.BFinishedFirstOnBoarding)
            {
                // Game mode buttons check decks first, so a player with no playable decks sees
                // them disabled even when the level rules would allow them. DeckBuilder, Shop and
                // OpenChest are always Normal here.
                if(IsGameMenuScene)
                {
                    if(!RWPlayer.GetBHasPlayableDecks())
                    {
                        SetState(State.Disabled);
                    }
                    else if(_type == Type.Multiplayer && !RWPlayer.Me.GetBCanPlayMultiplayer_UnRanked())
                    {
                        SetState(State.Disabled);
                    }
                    else if(_type == Type.Adventure && !RWPlayer.Me.GetBCanPlayAdventure())
                    {
                        SetState(State.Disabled);
                    }
                    else
                    {
                        SetState(State.Normal);
                    }
                }
                else
                {
                    SetState(State.Normal);
                }
            }
            else
            {
                switch(_type)
                {
                    case Type.SinglePlayer:
                    {
                        SetState(State.Normal);

                        break;
                    }

                    default:
                    {
                        SetState(State.Disabled);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns Vector3.zero when no button of that type is registered or its entry is null.
        /// </summary>
        public static Vector3 GetPosition(Type type_)
        {
            if(RWUtils.IsKeyNotValid(_dictionary, type_, "1"))
            {
                return Vector3.zero;
            }

            if(RWUtils.IsNull(_dictionary[type_], "2"))
            {
                return Vector3.zero;
            }

            return _dictionary[type_].transform.position;
        }

        /// <summary>
        /// The types that RefreshState and OnClick treat as game mode buttons, which need playable
        /// decks.
        /// </summary>
        private bool IsGameMenuScene
        {
            get
            {
                return _type == Type.SinglePlayer ||
                _type == Type.Multiplayer ||
                _type == Type.Adventure ||
                 _type == Type.Event;
            }
        }

        private void OnDestroy()
        {
            _dictionary.Remove(_type);
        }

        public static MainMenuOpenSceneButton ForRWAutoTester_Get(Type type_)
        {
            return RWUtils.Get(_dictionary, type_, "1");
        }

        private void OnClick()
        {
            if(!_bClickable)
            {
                return;
            }

            if(CurrentState == State.Disabled)
            {
                // Messages are shown only after onboarding and only for game mode buttons. They
                // follow the same order as RefreshState: missing decks first, then the level
                // requirement.
                if(UserProfile.BFinishedFirstOnBoarding &&
                IsGameMenuScene)
                {
                    if(!RWPlayer.GetBHasPlayableDecks())
                    {
                        MainMenuTip.ShowNoDecksMessage();
                    }
                    else if(_type == Type.Multiplayer)
                    {
                        MultiplayerRequiresHigherLevelMessage.Show();
                    }
                    else if(_type == Type.Adventure)
                    {
                        AdventureRequiresHigherLevelMessage.Show();
                    }
                }

                return;
            }

            if(_type == Type.Event)
            {
                // The first click marks the event scene as entered and hides the tap hint, even
                // when the campaign check below then blocks entry.
                if(!RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.BEnteredValentineScene))
                {
                    RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.BEnteredValentineScene, true);

                    if(InstructionsHand.IsVisible)
                    {
                        InstructionsHand.Hide();
                    }
                }

                // Entry needs campaign status Act2Details or later; the English text is the
                // fallback when no localized message exists.
                if(RWPlayer.Me.campaignStatus < RWPlayer.CampaignStatus.Act2Details)
                {
                    string text = "Finish Act1 in the Single-Player Campaign to access the Valentine's Event.";

                    // MultilangWithBackup_BEGIN
                    string localizedText = RWUIMultilanguageManager.GetString("Global", "Messages", "ValentinesRequiresFinishActMessage");

                    localizedText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                        _stringToCheck: localizedText,
                        _stringIfNull: text,
                        _debugIdentifier: "121");
                    // MultilangWithBackup_END

                    GenericTextMessage.Show(localizedText);

                    return;
                }
            }

            // Cleared only here and never set back, so this instance starts at most one scene
            // load.
            _bClickable = false;

            LoadScene(GetSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
        }

        /// <summary>
        /// Disabled buttons get no hover effect.
        /// </summary>
        protected override void OnHover(bool isOver)
        {
            if(CurrentState == State.Disabled)
            {
                return;
            }

            base.OnHover(isOver);
        }

        /// <summary>
        /// OpenChest has no case and yields string.Empty.
        /// </summary>
        private string GetSceneName()
        {
            switch (_type)
            {
                case Type.SinglePlayer:     return Constants.GetSingleplayerSceneName();
                case Type.Multiplayer:      return Constants.GetMultiplayerSceneName();
                case Type.DeckBuilder:      return Constants.GetDeckBuilderSceneName();
                case Type.Shop:             return Constants.GetShopSceneName();
                case Type.Adventure:        return Constants.GetAdventureSceneName();
                case Type.Event:            return Constants.GetEventSceneName();
            }
            
            return string.Empty;
        }

        /// <summary>
        /// The kept button is forced to Normal without RefreshState, as in the panel button
        /// version.
        /// </summary>
        public static void DisableAllButOne(Type keep_)
        {
            foreach(MainMenuOpenSceneButton item in _dictionary.Values)
            {
                if(RWUtils.IsValid(item, "66"))
                {
                    item.SetState(item._type != keep_ ? State.Disabled : State.Normal);
                }
            }
        }

        public static void SetAllDisabled()
        {
            foreach(MainMenuOpenSceneButton item in _dictionary.Values)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.SetState(State.Disabled);
                }
            }
        }

        /// <summary>
        /// Sets every button to Normal regardless of decks or level; RefreshAllButtonsState
        /// re-applies those rules.
        /// </summary>
        public static void EnableAllButtons()
        {
            foreach(MainMenuOpenSceneButton item in _dictionary.Values)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.SetState(State.Normal);
                }
            }
        }

        public static void RefreshAllButtonsState()
        {
            foreach(MainMenuOpenSceneButton item in _dictionary.Values)
            {
                if(RWUtils.IsValid(item, "1"))
                {
                    item.RefreshState();
                }
            }
        }
    }
}
