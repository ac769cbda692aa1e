/*
 * Coordinates the friendly challenge lobby and its messaging with the challenged friend.
 * OnScriptMessage handles invite, decline, approve and cancel messages, checking each against the
 * stored challenging friend before switching the FriendlyChallengeMenu mode. Opponent payloads
 * arrive through OnOpponentDataReceived and go to FCOpponentChosenDeckPanel. Outgoing payloads go
 * through SendDataToOpponent, which retries failed sends. Payloads received while no manager
 * exists after a battle are kept in static state, which Start replays once the lobby's manager
 * exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;

namespace FriendlyChallenge
{
    public class FCManager : GameMenuBase<FCManager>
    {
        /// <summary>
        /// OnScriptMessage converts the ext code string into this enum; None is the fallback and is
        /// ignored.
        /// </summary>
        public enum ScriptMessageType
        {
            None,
            startBattleMatchReceived,
            startBattleMatchDeclined,
            startBattleMatchApproved,
            startBattleMatchCanceled,
        }

        /// <summary>
        /// Last Deck payload received on the live path, kept in a static field so Start can show
        /// the opponent's deck again after a battle.
        /// </summary>
        static GSData _lastOpponentDeckData;

        /// <summary>
        /// Latest payload per type received during a battle while no manager exists; a newer
        /// payload of the same type overwrites the older one until Start replays and clears them.
        /// </summary>
        static Dictionary<FCOpponentData.Type, GSData> _lastRecievedDataWhileManagerNull = new Dictionary<FCOpponentData.Type, GSData>();

        /// <summary>
        /// True while a send to the opponent is pending; cleared by a handler that
        /// SendDataToOpponent adds to the completion callback.
        /// </summary>
        bool _bUpdateOpponentInProgress;

        /// <summary>
        /// Win counts shown on the two deck panels' wins text when each panel wakes.
        /// </summary>
        public static int MyWins, OpponnetWins;

        public static FCManager Instance { get { return _instance; } }
        /// <summary>
        /// Reads and writes go to the current instance's field through RWUtils rather than to
        /// static storage.
        /// </summary>
        public static bool BUpdateOpponentInProgress
        {
            get { return RWUtils.Get(_instance, x => x._bUpdateOpponentInProgress); }
            set { RWUtils.Do(_instance, x => x._bUpdateOpponentInProgress = value); }
        }
        public static Friend Opponent
        {
            get { return RWPlayer.Me.currentChallengingFriend; }
        }

        protected override void Awake()
        {
            base.Awake();

            MainMenu.MainMenuManager.ResetStaticVariablesForOfflineScenes();
            StorageManager.InstantiateGameMenuResources();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

            GameDeck.ResetStaticVariables();
        }

        /// <summary>
        /// Without this reset, Start could replay the previous opponent's deck from
        /// _lastOpponentDeckData after a battle, and old win counts would carry over.
        /// </summary>
        public static void ResetStaticVariables()
        {
            _lastOpponentDeckData = null;
            _lastRecievedDataWhileManagerNull = new Dictionary<FCOpponentData.Type, GSData>();

            MyWins = 0;
            OpponnetWins = 0;
        }

        #region received data

        /// <summary>
        /// Expected shape is {senderId, data: {type, data}}, where the inner type number selects
        /// the FCOpponentData class of the inner payload.
        /// </summary>
        public static void OnOpponentDataReceived(GSData data_)
        {
            if(RWPlayer.Me.currentChallengingFriend == null)
            {
                RWDebug.LogWError("Got friendly challenge opponent data while currentChallengingFriend is null! data: " + data_.JSON);
                return;
            }

            GSData data = data_.GetGSData("data");
            // The number is cast straight to FCOpponentData.Type; 0 maps to None, which the
            // opponent panel only logs as an error.
            FCOpponentData.Type dataType = (FCOpponentData.Type)RWUtils.ToInt(data.GetInt("type"), "1", 0);
            GSData actualData = data.GetGSData("data");

            // Buffering happens before the null and sender checks below, which run only when a
            // manager exists.
            if(RWPlayer.Me.LastMatchTypeForCurrentSessionOnly == Constants.MatchType.Battle && 
                !_instance)
            {
                _lastRecievedDataWhileManagerNull[dataType] = actualData;
                return;
            }

            if (RWUtils.IsNull(data_, "1"))
                return;

            if (RWUtils.IsNull(_instance, "2"))
                return;

            // Kept separately from the buffer so it outlives the buffer being cleared and Start
            // can show it again after the next battle.
            if(dataType == FCOpponentData.Type.Deck)
            {
                _lastOpponentDeckData = actualData;
            }

            // If Start has not yet replayed the buffer, this drops the older buffered payload of
            // the same type so it cannot override the live one.
            if(_lastRecievedDataWhileManagerNull.ContainsKey(dataType))
            {
                _lastRecievedDataWhileManagerNull.Remove(dataType);
            }

            string currentOpponentId = RWPlayer.Me.currentChallengingFriend.PlayerId;

            string senderId = data_.GetString("senderId");
            if (RWUtils.GetIsNullOrEmpty(senderId, string.Empty))
            {
                RWDebug.LogWError("Got friendly challenge opponent data from null senderId data: " + data_.JSON);
                return;
            }

            // Payloads from anyone other than the current challenging friend are logged and
            // dropped.
            if (senderId != RWPlayer.Me.currentChallengingFriend.PlayerId)
            {
                RWDebug.LogWError("Got friendly challenge opponent data from the wrong player (currentOpponentId: " + currentOpponentId + ") " + data_.JSON);
                return;
            }

            if(SceneInfo.InFriendlyChallenge)
            {
                RWUtils.Do(FCOpponentChosenDeckPanel.Instance, "66", x => x.InitiateData(dataType, actualData));
            }
        }

        #endregion

        #region update player

        /// <summary>
        /// Sends rating and placement status as the Base payload, from which the opponent's panel
        /// picks a league icon and rating text.
        /// </summary>
        void UpdateOpponent()
        {
            FCOpponentData.Base data = new FCOpponentData.Base()
            {
                rating = RWPlayer.Me.Rating,
                bFinishedPlacemenetMatches = RWPlayer.Me.BFinishedPlacementMatches
            };

            SendDataToOpponent(FCOpponentData.Type.Base, RWUtils.GetGSData(data));
        }

        /// <summary>
        /// The opponent's panel shows or hides its ready indicator from this Ready payload.
        /// </summary>
        public static void SetReady(bool bReady_, Action onFinish_ = null)
        {
            FCOpponentData.Ready data = new FCOpponentData.Ready
            {
                bReady = bReady_
            };

            SendDataToOpponent(type_: FCOpponentData.Type.Ready,
                data_: RWUtils.GetGSData(data),
                onFinish_: onFinish_);
        }

        #endregion

        #region static functions

        /// <summary>
        /// With no opponent nothing is sent, but onFinish_ still runs so callers waiting on it can
        /// restore their UI.
        /// </summary>
        public static void SendDataToOpponent(FCOpponentData.Type type_, GSData data_, Action onFinish_ = null)
        {
            if (Opponent == null)
            {
                RWUtils.Run(onFinish_);
                RWDebug.LogWarning("Opponent is null");
                return;
            }

            // The flag reset is appended after the caller's callback, so it runs last; += also
            // works when onFinish_ is null.
            BUpdateOpponentInProgress = true;
            onFinish_ += () =>
            {
                BUpdateOpponentInProgress = false;
            };

            GSRequestData requestData = new GSRequestData();
            // The {type, data} object built here matches the inner object that
            // OnOpponentDataReceived reads.
            requestData.AddNumber("type", (int)type_);
            requestData.AddObject("data", data_);

            // A failure resends by calling this method again with the combined callback, which
            // appends one more flag reset per retry; the extra resets only clear the flag again.
            RWUtils.RWSend(new LogEventRequest_sendDataToFriendlyChallengeOpponent().Set_opponentId(Opponent.PlayerId).Set_gsData(requestData), x =>
            {
                RWUtils.Run(onFinish_);
            }, () =>
            {
                SendDataToOpponent(type_, data_, onFinish_);
            }, false);
        }

        /// <summary>
        /// Setting the match type to Battle makes OnOpponentDataReceived buffer payloads while no
        /// manager exists, and makes Start replay them on return.
        /// </summary>
        public static void StartMatch()
        {
            UserProfile.SetMatchType(Constants.MatchType.Battle);
            ProgressBar.Show(() =>
            {
                float fPreTime = 1f;
                RWSceneLoader.Load(Constants.GetGameSceneName(), fPreTime, true);
            });
        }

        #endregion

        #region messages

        /// <summary>
        /// Ignored during intro and login scenes, for empty or unknown ext codes, and when the
        /// sender is not in the player's friend list.
        /// </summary>
        public static void OnScriptMessage(string extCode_, GSData messageData_)
        {
            if (SceneInfo.InIntro || SceneInfo.InLogin)
                return;

            if (RWUtils.GetIsNullOrEmpty(extCode_, string.Empty))
                return;

            ScriptMessageType type = RWUtils.GetAsEnum(extCode_, string.Empty, ScriptMessageType.None);
            if (type == ScriptMessageType.None)
                return;

            string senderId = messageData_.GetString("senderId");

            Friend chosenFriend = UserProfile.CurrentData.GetFriendWithID(senderId);
            if (RWUtils.IsNull(chosenFriend, type + " " + senderId))
                return;

            switch (type)
            {
                // The invite is refused with a friend message if this player's status is not
                // available for a game or a challenger is already stored. Otherwise the sender
                // becomes the challenger and the menu opens in asked mode.
                case ScriptMessageType.startBattleMatchReceived:
                    if (!RWUtils.IsAvailableForGame(RWPlayer.Me.playerStatus))
                    {
                        RWFriendsManager.SendFriendMessage(senderId, RWPlayer.Me.DisplayName + " Cannot play with you at the moment!");
                        return;
                    }

                    if (RWPlayer.Me.currentChallengingFriend != null)
                    {
                        RWFriendsManager.SendFriendMessage(senderId, RWPlayer.Me.DisplayName + " Cannot play with you at the moment!");
                        return;
                    }

                    RWPlayer.Me.SetChallengingFriend(chosenFriend);
                    FriendlyChallengeMenu.Show(FriendlyChallengeMenu.Mode.AskedByOtherFriend);
                    break;
                // Decline and approve are acted on only while the menu is visible and only from
                // the friend stored as challenger; a decline also clears that friend.
                case ScriptMessageType.startBattleMatchDeclined:
                    if (!FriendlyChallengeMenu.IsVisible)
                        return;

                    if (RWPlayer.Me.currentChallengingFriend == null)
                    {
                        RWDebug.LogWError("Got startBattleMatchDeclined from from a player while not in asking for it.");
                        return;
                    }

                    if (!chosenFriend.IsSame(RWPlayer.Me.currentChallengingFriend))
                    {
                        RWDebug.LogWError("Got startBattleMatchDeclined from the wrong player");
                        return;
                    }

                    FriendlyChallengeMenu.Show(FriendlyChallengeMenu.Mode.DeclinedByOtherFriend);
                    RWPlayer.Me.ClearChallengingFriend();
                    break;
                case ScriptMessageType.startBattleMatchApproved:
                    if (!FriendlyChallengeMenu.IsVisible)
                        return;

                    if(RWPlayer.Me.currentChallengingFriend == null)
                    {
                        RWDebug.LogWError("Got startBattleMatchApproved from from a player while not in asking for it.");
                        return;
                    }

                    if (!chosenFriend.IsSame(RWPlayer.Me.currentChallengingFriend))
                    {
                        RWDebug.LogWError("Got startBattleMatchApproved from the wrong player");
                        return;
                    }

                    FriendlyChallengeMenu.Show(FriendlyChallengeMenu.Mode.ApprovedByOtherFriend);
                    break;
                // Unlike decline and approve, a cancel is handled even when the menu is not
                // visible.
                case ScriptMessageType.startBattleMatchCanceled:
                    if(RWPlayer.Me.currentChallengingFriend == null)
                    {
                        RWDebug.LogWError("Got startBattleMatchCanceled from from a player while not in asking for it.");
                        return;
                    }

                    if (!chosenFriend.IsSame(RWPlayer.Me.currentChallengingFriend))
                    {
                        RWDebug.LogWError("Got startBattleMatchCanceled from the wrong player");
                        return;
                    }

                    FriendlyChallengeMenu.Show(FriendlyChallengeMenu.Mode.CanceledByOtherFriend);
                    RWPlayer.Me.ClearChallengingFriend();
                    break;
            }
        }
        #endregion

        #region coroutines

        /// <summary>
        /// Unity runs this coroutine after Awake. It turns off single player mode, calls
        /// InitiateDecks, then frees storage instances one frame later.
        /// </summary>
        IEnumerator Start()
        {
            ZalteNia.GameManager.BSinglePlayerMode = false;
            InitiateDecks();

            yield return null;

            StorageManager.DestroyAllStoragesInstances();

            // Without a stored challenger the menu switches to canceled mode and nothing is sent
            // or replayed.
            if (RWPlayer.Me.currentChallengingFriend == null)
            {
                FriendlyChallengeMenu.Show(FriendlyChallengeMenu.Mode.CanceledByOtherFriend);
                yield break;
            }

            // The Base payload goes out only after the status update finishes.
            UserProfile.UpdatePlayerStatus(newStatus_: Constants.PLAYERSTATUS.InFriendlyChallengeMenu, onFinish_: () =>
            {
                UpdateOpponent();
            });

            // After a battle, the saved deck is added to the buffer unless a buffered Deck is
            // already there. Every buffered payload is then passed to the opponent panel and the
            // buffer is emptied.
            if (RWPlayer.Me.LastMatchTypeForCurrentSessionOnly == Constants.MatchType.Battle)
            {
                if (_lastOpponentDeckData != null && !_lastRecievedDataWhileManagerNull.ContainsKey(FCOpponentData.Type.Deck))
                {
                    _lastRecievedDataWhileManagerNull[FCOpponentData.Type.Deck] = _lastOpponentDeckData;
                }

                if(_lastRecievedDataWhileManagerNull.Count > 0)
                {
                    foreach (KeyValuePair<FCOpponentData.Type, GSData> iPair in _lastRecievedDataWhileManagerNull)
                        RWUtils.Do(FCOpponentChosenDeckPanel.Instance, "1", x => x.InitiateData(iPair.Key, iPair.Value));
                    
                    _lastRecievedDataWhileManagerNull.Clear();
                }            
            }
        }
        #endregion
    }
}
