/*
 * Runs the client side of an online match through GameSparks: it starts and cancels matchmaking,
 * sends moves, and takes in the opponent's moves. Outgoing moves go through SendDataMessage.
 * Incoming moves pass from ParseReceivedGameMove or CheckMatchStatus into
 * ImplementReceivedGameMove, which drops repeated message ids and confirms each move with
 * PlayerReceivedMove. Leaving a match follows one chain: an optional notice to the opponent, then
 * a leaveMatch event, then a stopSearchingForMatch event, then the caller's callback. A ranked
 * search can end in a bot match through a timed coroutine, and the two static "starting" flags let
 * only one of the bot and multiplayer starts run. MatchId is read from
 * GameManager.serverMatchData, which ExtractMatchInfoImplement fills in when a challenge starts,
 * so most requests depend on that having happened first.
 */
using System.Collections;
using System.Collections.Generic;
using GameSparks.Api.Messages;
using GameSparks.Core.ServiceCalls;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using Multiplayer;
using UnityEngine;
using System;
using FriendlyChallenge;
using System.Linq;
using GameSparks.Api;

namespace ZalteNia
{
    public static class RWMatchManager
    {
        /// <summary>
        /// StartMatch invokes this only for match types that RWUtils.IsOffline accepts, and only
        /// when the response builds a valid RWMatch; in this class the bool argument is always
        /// true.
        /// </summary>
        public static Action<RWMatch, bool> startAIMatchSucceededAction;

        /// <summary>
        /// Time.time taken when a search starts; GetTimeSinceLastStartSearchingForMatch subtracts
        /// it to give the durations sent to analytics when a search is found, fails or turns into a
        /// challenge.
        /// </summary>
        static float _lastStartSearchingForMatchTime;

        /// <summary>
        /// ParseReceivedGameMove uses this value when a message has no "lastMove" key;
        /// ImplementReceivedGameMove then runs such a move every time it arrives, without checking
        /// for repeats or sending a confirmation.
        /// </summary>
        const int NOT_AFFECTING_GAME_MOVE = -3; // for moves that does not affect the gameplay and can happen out of round, turn or userTurn. Like Bonus round setup
        /// <summary>
        /// StartMultiplayerMatch and StartRankedBotMatch set these flags, and each checks both
        /// flags before starting, so once either start has begun the other is refused. Match-found
        /// and challenge-started handling also stop while either flag is set. Only
        /// ResetStaticVariables clears them.
        /// </summary>
        public static bool IsMultiplayerMatchStarting;
        public static bool IsBotMatchStarting;

        /// <summary>
        /// Nothing else in this class sets the two flags back to false, so until this runs every
        /// later multiplayer or bot start returns at once.
        /// </summary>
        public static void ResetStaticVariables()
        {
            IsMultiplayerMatchStarting = false;
            IsBotMatchStarting = false;
        }

        /// <summary>
        /// A payload for SendDataMessage. isDurable decides whether MessageId goes to the server
        /// (otherwise -1 is sent) and whether a failed send is repeated; sendAgainCounter counts
        /// failures that were not timeouts.
        /// </summary>
        public class Move
        {
            public bool isDurable;
            public int MessageId;
            public string Data;
            public int sendAgainCounter;

            const int MAX_SEND_AGAIN_TIMES = 5;
            /// <summary>
            /// For example, after five failed sends that were not timeouts, sendAgainCounter is 5,
            /// this turns true and the move is sent no more. Timeouts never raise the counter, so
            /// they never reach this limit.
            /// </summary>
            public bool BReachedMaxSendAgainAmount { get { return sendAgainCounter >= MAX_SEND_AGAIN_TIMES; } }
        }

        /// <summary>
        /// The leaveMatch request sends these values as their ToString() names, and
        /// CheckIfOpponentLeft parses the text after "_REASON_" back into this enum. Renaming a
        /// member therefore changes the text sent and the text that can be parsed.
        /// </summary>
        public enum LeaveMatchReason
        {
            None = 0,
            Win,
            Lose,
            Draw,
            InitiateGameTimeUp,
            ReadyTimeUp,
            ServerMatchDataIsNull,
            StoppedSearchingForGame,
            SyncAfterVSDisplayTimeUp,
            Disconnected,
            DataTypeOpponentLeftMatch,
            OpponentLeftNoReasonFound,
            OpponentLeftReasonByOpponent,
            ForSearchingForNewMatch,
            StartingRankedBotMatch,
        }

        /// <summary>
        /// True whenever MatchId is not empty, which includes debugging mode, where the id comes
        /// from GamePlaySettingsManager and not from server match data.
        /// </summary>
        public static bool BInsideMatch { get { return !RWUtils.GetIsNullOrEmpty(MatchId); } }

        /// <summary>
        /// Handle of the running TryFindRankedBotMatch coroutine. StartTimerForRankedBot stops the
        /// old one before it stores a new one, so this field tracks at most one search at a time.
        /// </summary>
        static Coroutine _tryFindRankedBotCoroutine;
        /// <summary>
        /// Set by ImplementOnOpponentLeftMatch. OnOpponentLeftMatch uses it to drop a second notice
        /// for the same match, and BOpponentLeftGame compares it with the current MatchId.
        /// </summary>
        static string _lastOpponentLeftMatchIdReceived;
        public static bool BOpponentLeftGame { get { return _lastOpponentLeftMatchIdReceived == MatchId; } }

        public static string MatchId
        {
            get
            {
                // Debugging mode always uses the configured debugging id, whatever the server
                // match data holds. Outside it, a missing match yields string.Empty, which callers
                // such as CancelCurrentMatch and OnOpponentLeftMatch test for.
                if (GameManager.BDebuggingMode)
                {
                    return GamePlaySettingsManager.DebuggingMatchID;
                }
                else
                {
                    if (GameManager.serverMatchData != null) { return GameManager.serverMatchData.MatchId; }
                    else { return string.Empty; }
                }
            }
        }

        /// <summary>
        /// Sends data to the opponent player via GameSparks service.
        /// </summary>
        /// <param name="move_">The move to be sent.</param>
        public static void SendDataMessage(Move move_)
        {
            if (RWUtils.IsNull(move_, "1")) { return; }

            // In online mode a message without an opponent id has no target, so it is logged and
            // dropped. Single-player and debugging sends skip this check and send an empty target
            // instead.
            if (GameManager.BOnlineMode && RWUtils.GetIsNullOrEmpty(GameManager.Opponent.PlayerId))
            {
                RWDebug.LogWarning("SendDataMessage: GameManager.Opponent.PlayerId is null or empty! The message will not be sent. move.data: "
                + move_.Data);
                return;
            }

            // Taken so the response callback can log how long the round trip took.
            float startTime = Time.time;
            // Debugging counts as single-player here too: the target id is sent empty and the
            // bSingleplayerGame field is 1.
            bool bSinglePlayerMode = GameManager.BSinglePlayerMode || GameManager.BDebuggingMode ? true : false;
            GSRequestData lGSData = new GSRequestData();

            if (GameManager.SpectatingFriendsIDs.Count > 0)
            {

            }

            if (RWDebug.IsDebug) { RWDebug.Log("About to send dataTransmission move_.Data: " + move_.Data); }

            // A non-durable move is sent with message id -1, so it carries no id that the
            // receiving side could use to spot repeats; a durable move carries its MessageId.
            new LogEventRequest_dataTransmission().Set_messageData(move_.Data).Set_gsData(lGSData).Set_targetPlayerId(bSinglePlayerMode ? string.Empty :
                GameManager.Opponent.PlayerId).Set_matchId(MatchId).Set_bSingleplayerGame(bSinglePlayerMode.ToInt()).Set_messageId(move_.isDurable ? move_.MessageId : -1).
                SetDurable(move_.isDurable).
                Send((response) =>
                {
                    float rTime = Time.time - startTime;
                    if (!response.HasErrors)
                    {
                        // The response to every successful send is checked for an opponent-left
                        // notice while the game is still running, so a player who is sending moves
                        // learns there that the opponent has gone.
                        if (GameManager.IsValid && !GameManager.MeMB.BGameHasEnded)
                        {
                            CheckIfOpponentLeft(response);
                        }
                        RWDebug.LogSuccess("LogEventRequest_dataTransmission success ( Got response after " + rTime + ") : " + response.JSONString);
                    }
                    else
                    {
                        // A durable move is sent again at once after a timeout, and up to five
                        // times on other errors. A non-durable one is only logged.
                        if (move_.isDurable && (RWUtils.IsTimeout(response) || !move_.BReachedMaxSendAgainAmount))
                        {
                            // The same Move instance is sent again, so the counter builds up
                            // across the repeated calls. For example, two errors and then a
                            // timeout leave it at 2, and the timeout's resend still goes out.
                            if (!RWUtils.IsTimeout(response)) { move_.sendAgainCounter++; }
                            SendDataMessage(move_);
                        }

                        // The error is logged whether or not the move is sent again.
                        RWDebug.LogGameSparksError("LogEventRequest_dataTransmission failed ( Got response after " + rTime + ") : "
                            + ((object)response.Errors.JSON).ToString() + " JSON: " + response.JSONString + " move.messageId: "
                            + move_.MessageId + " move.Data: " + move_.Data);
                    }
                });
        }

        /// <summary>
        /// Gets the data for the ranked bot match.
        /// </summary>
        /// <param name="onFinish_">The action to be called when the data is received.</param>
        public static void GetRankedBotData(Action onFinish_ = null)
        {
            // On success, the "rankedBotData" object in the script data is handed to
            // RankedBotManager.Parse; onFinish_ runs whether or not the request succeeded.
            Action<bool, LogEventResponse> action = (lBSuccess_, lResponse_) =>
            {
                if (lBSuccess_)
                {
                    lResponse_.ScriptData.Do("171", (x) =>
                    {
                        RankedBotManager.Parse(x.GetGSData("rankedBotData"));
                    });
                }

                onFinish_.Run();
            };

            LogEventRequest_getRankedBotData request = new LogEventRequest_getRankedBotData();
            request.SetDurable(true);

            // The lambda in the third argument repeats this same call with the same callback.
            RWUtils.RWSend(request, action, () => { GetRankedBotData(onFinish_); }, false);
        }

        /// <summary>
        /// Requests a match image from a friend.
        /// </summary>
        /// <param name="friendPlayerId_">The ID of the friend to request the image from.</param>
        /// <param name="onFinish_">The action to be called when the image is received.</param>
        public static void RequestMatchImageFromFriend(string friendPlayerId_, Action<bool, LogEventResponse> onFinish_ = null)
        {
            // Like the other spectator and image wrappers below, this builds a durable log event
            // and gives RWSend the caller's callback plus a lambda that repeats the whole call
            // with the same arguments.
            LogEventRequest_RequestMatchImageFromFriend request = new LogEventRequest_RequestMatchImageFromFriend();
            request.Set_friendPlayerId(friendPlayerId_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { RequestMatchImageFromFriend(friendPlayerId_, onFinish_); }, false);
        }

        /// <summary>
        /// Gets the winner of a match.
        /// </summary>
        /// <param name="matchId_">The ID of the match.</param>
        /// <param name="player1Id_">The ID of the first player.</param>
        /// <param name="player2Id_">The ID of the second player.</param>
        /// <param name="onFinish_">The action to be called when the winner is received.</param>
        public static void GetMatchForcedWinner(string matchId_, string player1Id_, string player2Id_, Action<bool, LogEventResponse> onFinish_ = null)
        {
            LogEventRequest_getMatchForcedWinner request = new LogEventRequest_getMatchForcedWinner();
            request.Set_matchId(matchId_).Set_player1Id(player1Id_).Set_player2Id(player2Id_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { GetMatchForcedWinner(matchId_, player1Id_, player2Id_, onFinish_); }, false);
        }

        /// <summary>
        /// Joins a friend's match as a spectator.
        /// </summary>
        /// <param name="friendPlayerId_">The ID of the friend to join as a spectator.</param>
        /// <param name="onFinish_">The action to be called when the match is joined.</param>
        public static void JoinFriendMatchAsSpectator(string friendPlayerId_, Action<bool, LogEventResponse> onFinish_ = null)
        {
            LogEventRequest_joinFriendMatchAsSpectator request = new LogEventRequest_joinFriendMatchAsSpectator();
            request.Set_friendPlayerId(friendPlayerId_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { JoinFriendMatchAsSpectator(friendPlayerId_, onFinish_); }, false);
        }

        /// <summary>
        /// Leaves a friend's match as a spectator.
        /// </summary>
        /// <param name="friendPlayerId_">The ID of the friend to leave the match as a spectator.</param>
        /// <param name="onFinish_">The action to be called when the match is left.</param>
        public static void LeaveFriendMatchAsSpectator(string friendPlayerId_, Action<bool, LogEventResponse> onFinish_ = null)
        {
            LogEventRequest_leaveFriendMatchAsSpectator request = new LogEventRequest_leaveFriendMatchAsSpectator();
            request.Set_friendPlayerId(friendPlayerId_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { LeaveFriendMatchAsSpectator(friendPlayerId_, onFinish_); }, false);
        }

        /// <summary>
        /// Removes a spectator from the match.
        /// </summary>
        /// <param name="spectatorId_">The ID of the spectator to remove.</param>
        /// <param name="onFinish_">The action to be called when the spectator is removed.</param>
        public static void RemoveSpectatorFromMe(string spectatorId_, Action<bool> onFinish_ = null)
        {
            // The callback here takes only a bool, unlike the wrappers above that also pass the
            // LogEventResponse.
            LogEventRequest_removeSpectatorFromMe request = new LogEventRequest_removeSpectatorFromMe();
            request.Set_spectatorId(spectatorId_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { RemoveSpectatorFromMe(spectatorId_, onFinish_); }, false);
        }

        /// <summary>
        /// Adds a spectator to the match.
        /// </summary>
        /// <param name="spectatorId_">The ID of the spectator to add.</param>
        /// <param name="onFinish_">The action to be called when the spectator is added.</param>
        public static void AddSpectatorToMe(string spectatorId_, Action<bool> onFinish_ = null)
        {
            LogEventRequest_addSpectatorToMe request = new LogEventRequest_addSpectatorToMe();
            request.Set_spectatorId(spectatorId_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { AddSpectatorToMe(spectatorId_, onFinish_); }, false);
        }

        /// <summary>
        /// Checks the status of the match.
        /// </summary>
        public static void CheckMatchStatus()
        {
            // With no current match, no request is sent and nothing is called back.
            if (RWUtils.GetIsNullOrEmpty(MatchId, "1")) { return; }

            Action<bool, LogEventResponse> action = null;
            string lOpponentId = string.Empty;

            // In debugging mode only the turn timer is synced, and the request goes out with an
            // empty opponent id.
            if (GameManager.BDebuggingMode) { action = (bSuccess_, response_) => { CheckTimePassed(response_); }; }
            else
            {
                // Outside debugging mode the request needs the opponent's id, so it is skipped
                // when there is no opponent.
                if (RWUtils.IsNull(GameManager.Opponent, "2")) { return; }
                action = (bSuccess_, response_) =>
                {
                    // Replays the opponent's moves that the server holds: moves[i] is paired with
                    // messagesIds[i], and ids already in MovesFromOpponent are skipped. For
                    // example, with ids 4, 5 and 6 on the server and 4 and 5 already applied, only
                    // move 6 is passed on. It is treated as an opponent move outside spectate
                    // mode, so ImplementReceivedGameMove also confirms it.
                    response_
                    .Get((x) => { return x.ScriptData; })
                    .Get((x) => { return x.GetGSData("opponentlastMatchData"); })
                    .Do((x) =>
                    {
                        string matchId = x.GetString("matchId");
                        List<string> moves = x.GetStringList("moves");
                        List<long> messagesIds = x.GetLongList("messagesIds");

                        for (int i = 0; i < moves.Count; i++)
                        {
                            int messageId = RWUtils.ToInt(messagesIds.Get(i, "232"));

                            if (GameManager.MovesFromOpponent.Contains(messageId)) { continue; }

                            ImplementReceivedGameMove(matchId, moves.Get(i, "235"), NetworkHandler.Sender.Opponent, messageId, false);
                        }
                    });

                    // When the response reports that the opponent left, the timer is not synced,
                    // since the match is being ended.
                    if (!CheckIfOpponentLeft(response_)) { CheckTimePassed(response_); }
                };
                lOpponentId = GameManager.Opponent.PlayerId;
            }

            // Sends the local round and turn along with the ids; CheckTimePassed later compares
            // the server's round and turn against these local values.
            LogEventRequest_checkMatchStatus request = new LogEventRequest_checkMatchStatus().Set_opponentId(lOpponentId).Set_matchId(MatchId)
                .Set_round(GameManager.MeMB.CurrentRound).Set_turn(GameManager.MeMB.CurrentTurn);

            // CheckMatchStatus itself is passed as the repeat action; it reads MatchId and the
            // opponent afresh each time.
            RWUtils.RWSend(request, action, CheckMatchStatus, false);
        }

        /// <summary>
        /// Copies the server's remaining turn time onto the board of the player whose turn it is,
        /// but only when the server's round and turn both equal the local ones. A "TIME_UP" message
        /// is recorded once per round and turn in TurnsTimeEnded.
        /// </summary>
        static void CheckTimePassed(LogEventResponse response_)
        {
            if (!SceneInfo.InGame) { return; }
            if (!GameManager.IsValid) { return; }
            if (RWUtils.IsNull(response_, "1")) { return; }
            if (response_.ScriptData == null) { return; }

            float turnTimeLeft_ = RWUtils.ToFloat(response_.ScriptData.GetFloat("turnTimeLeft"));

            // A turnTimeLeft of -1 leaves the local state unchanged.
            if (turnTimeLeft_ == -1) { return; }
            int localRound_ = GameManager.MeMB.CurrentRound;
            int localTurn_ = GameManager.MeMB.CurrentTurn;

            int serverTurn_ = RWUtils.ToInt(response_.ScriptData.GetInt("turn"), "234");
            int serverRound_ = RWUtils.ToInt(response_.ScriptData.GetInt("round"), "235");
            UserObject.Owner serverPlayer_ = RWUtils.GetAsEnum<UserObject.Owner>(response_.ScriptData.GetString("playerTurn"), "237");

            // For example, with local round 2 turn 3 and server round 2 turn 4, the difference is
            // logged and no time or time-up is applied.
            if (localRound_ != serverRound_ || localTurn_ != serverTurn_)
            {
                if (RWDebug.IsDebug) { RWDebug.Log("Wrong time: CheckTimePassed: \nlocalRound: "
                  + localRound_ + "\nserverRound: " + serverRound_ + "\nlocalTurn: " + localTurn_ + "\n serverTurn: " + serverTurn_); }
                return;
            }
            if (RWDebug.IsDebug) { RWDebug.Log("CheckTimePassed: turnTimeLeft: " + turnTimeLeft_); }

            OwnerTools.GetBoard(GameManager.MeMB.CurrentPlayerTurn).
                Do("2", (lBoard_) =>
            {
                // The cast drops any fraction, so 12.8 seconds becomes 12.
                lBoard_.CurrentTurnTimeLeft = (int)turnTimeLeft_;
            });

            if (response_.ScriptData.GetString("message") == "TIME_UP")
            {
                if (GameManager.IsValid)
                {

                    // Keyed on round and turn, so a repeated TIME_UP for the same turn adds
                    // nothing. The player stored is the one named by the server.
                    if (!GameManager.MeMB.TurnsTimeEnded.Exists(x => x.turn == localTurn_ && x.round == localRound_))
                    {
                        GameManager.MeMB.TurnsTimeEnded.Add(new GameManager.TurnInfo() { round = localRound_, turn = localTurn_, player = serverPlayer_ });
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whenever the message contains "OPPONENT_LEFT", even when the game has ended
        /// or GameManager is not valid, so callers treat the opponent as gone in those cases too.
        /// The leave itself is handled only while the game is running.
        /// </summary>
        static bool CheckIfOpponentLeft(LogEventResponse response_)
        {
            if (RWUtils.IsNull(response_, "1")) { return false; }

            string lMessageString =  response_.ScriptData.Get((x) => { return x.GetString("message"); });

            if (lMessageString.Get((x) => { return x.Contains("OPPONENT_LEFT"); }))
            {
                if (GameManager.IsValid && !RWUtils.GManagerMB.BGameHasEnded)
                {
                    try
                    {
                        // The reason is the text after "_REASON_". For example, a message ending
                        // in "_REASON_Disconnected" gives LeaveMatchReason.Disconnected. If the
                        // split or the enum parse throws, the catch falls back to
                        // OpponentLeftNoReasonFound.
                        LeaveMatchReason lReason = RWUtils.GetAsEnum<LeaveMatchReason>(RWUtils.Split(lMessageString, "_REASON_")[1]);
                        OnOpponentLeftMatch(MatchId, lReason, true);
                    }
                    catch (Exception e)
                    {
                        RWDebug.LogError(e);
                        OnOpponentLeftMatch(MatchId, LeaveMatchReason.OpponentLeftNoReasonFound, true);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts searching for a match.
        /// </summary>
        /// <param name="onFinish_">The action to be called when the match is found.</param>
        public static void StartSearchingForMatch(Action<bool> onFinish_)
        {
            RWDebug.Log("StartSearchingForMatch");
            _lastStartSearchingForMatchTime = Time.time;

            RWDebug.Log("SearchingForAGame");

            // The match type is read once here, so both the handler below and StartMatch use the
            // type that was current when the search began.
            Constants.MatchType lMatchType_ = RWPlayer.Me.LastMatchType;

            // This handler is appended after the caller's callback, so the caller runs first. It
            // acts only on success, for Ranked searches, with ranked bots on and BTwitchBotOn
            // false.
            onFinish_ += (lBSuccess_) =>
            {
                if (!lBSuccess_) { return; }

                CancelGameSearchingButton.Instance.
                    Do("171", (x) => { x.SetState(Button3DBase.State.Normal); });

                if (PlayAgainstRankedBotButton.IsValid)
                {
                    if (lMatchType_ == Constants.MatchType.Ranked)
                    {
                        if (RankedBotManager.IsOn && !GamePlaySettingsManager.BTwitchBotOn)
                        {
                            StartTimerForRankedBot();
                        }
                    }
                }
            };

            // Any current match is left first without telling the opponent, using reason
            // ForSearchingForNewMatch. The new match is started only when that chain calls back,
            // and it passes the combined callback along.
            CancelCurrentMatch(false, () =>
            {
                StartMatch(lMatchType_, onFinish_: onFinish_);
            }, LeaveMatchReason.ForSearchingForNewMatch);
        }

        /// <summary>
        /// Stops any earlier timer first, so calling this again, as TryFindRankedBotMatch does,
        /// restarts the wait from the beginning.
        /// </summary>
        static void StartTimerForRankedBot()
        {
            CancelRankedBotTimer();
            _tryFindRankedBotCoroutine = RWUtils.MB.StartCoroutine(TryFindRankedBotMatch());
        }

        /// <summary>
        /// Waits TryFindAfterDurationInSeconds, then works through FindChances in order: it waits
        /// each entry's duration, then rolls a whole number from 0 to 100. Range excludes its upper
        /// bound of 101, so 100 is the highest roll. A roll below the chance ends the waiting
        /// early. For example, a chance of 30 succeeds on rolls 0 to 29, which is 30 of the 101
        /// possible values. The check after the loop runs whether or not a roll succeeded.
        /// </summary>
        static IEnumerator TryFindRankedBotMatch()
        {
            if (RWDebug.IsDebug) { RWDebug.Log("TryFindRankedBotMatch..."); }

            yield return new WaitForSeconds(RankedBotManager.TryFindAfterDurationInSeconds);

            if (RWDebug.IsDebug) { RWDebug.Log("TryFindRankedBotMatch: Passed first wait period..."); }

            bool bFindNow_ = false;

            int counter_ = 0;
            foreach (var iFindChance_ in (RankedBotManager.FindChances))
            {
                counter_++;
                int duration_ = iFindChance_.duration;

                if (RWDebug.IsDebug) { RWDebug.Log("TryFindRankedBotMatch: Starting " + counter_ + " : duration: " + iFindChance_.duration +
                    " chance: " + iFindChance_.chance); }

                yield return new WaitForSeconds(duration_);

                int random_ = UnityEngine.Random.Range(0, 101);

                if (RWDebug.IsDebug) { RWDebug.Log("TryFindRankedBotMatch: Got random number " + random_ + " for chance: " + iFindChance_.chance); }

                if (random_ < iFindChance_.chance) { bFindNow_ = true; break; }
                else
                {
                    if (bFindNow_) { break; }
                }
            }

            if (RWDebug.IsDebug) { RWDebug.Log("TryFindRankedBotMatch: Finished!"); }

            // Acts only if the player is still searching with the search panel shown. While other
            // players are searching for ranked games the timer starts over; otherwise a ranked bot
            // match begins.
            if (SearchingForGamePanel.IsVisible && RWPlayer.Me.playerStatus == Constants.PLAYERSTATUS.SearchingForAGame)
            {
                if (PlayersAreSearchingForMatchIndicator.BPlayersAreSearchingForRankedGame)
                {
                    StartTimerForRankedBot();
                }
                else
                {
                    StartRankedBotMatch();
                }
            }
        }

        /// <summary>
        /// Starts a multiplayer match.
        /// </summary>
        public static void StartMultiplayerMatch()
        {
            // Both flags are checked so that a bot start already under way, or a second flipper
            // stop, cannot start the scene load again.
            if (IsBotMatchStarting) { return; }
            if (IsMultiplayerMatchStarting) { return; }

            IsMultiplayerMatchStarting = true;

            RWDebug.Log("startMatch");
            //This here mean, we are matched with a player, but we keep waiting for the thw LastCoin to stop on a team
            SearchingForGamePanel.Instance.Get((x) => { return x.flipper; }, "182").Do("183", (x) =>
            {
                // Unsubscribes itself, since OnMatchFoundMessage hooked this method to the
                // flipper's stop event; this way the scene load is triggered once.
                x.onStoppedFlipper -= StartMultiplayerMatch;
            });

            RWDebug.Log("You'v entered the game as " + RWNetworkManager.GetMyPlayer());
            LoadGameSceneForMultiplayerMatch();
        }

        static void LoadGameSceneForMultiplayerMatch()
        {
            // The steps run in a fixed order: the search panel hides, then the progress bar shows,
            // and only then does the game scene load with a one-second fade.
            GameManager.BSinglePlayerMode = false;
            MusicManager.FadeTo(MusicManager.MusicType.Game);

            string scene_ = Constants.GetGameSceneName();
            float fadeDuration_ = 1f;

            SearchingForGamePanel.Hide(() =>
            {
                ProgressBar.Show(() =>
                {
                    string lLoadMultipalyerGameString_ = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "LoadingGame" });

                    // Uses the hard-coded English text when the localized string is missing.
                    lLoadMultipalyerGameString_ = !lLoadMultipalyerGameString_.GetIsNullOrEmptyForMultilanguage("239") ? lLoadMultipalyerGameString_
                    : "Loading game...";

                    ProgressBar.Initiate(lLoadMultipalyerGameString_, false);
                    RWSceneLoader.Load(scene_, fadeDuration_, true);
                });
            }, true);
        }

        /// <summary>
        /// Stops searching for a match.
        /// </summary>
        /// <param name="onFinish_">The action to be called when the match is stopped.</param>
        public static void StopSearchingForMatch(Action onFinish_ = null)
        {
            if(RWDebug.IsDebug) { RWDebug.Log("StopSearchingForMatch"); }

            // Unhooks the multiplayer start first, so a flipper that stops after this does not
            // open a match.
            SearchingForGamePanel.Instance.Get((x) => { return x.flipper; }, "1").Do("2", (x) =>
            {
                x.onStoppedFlipper -= StartMultiplayerMatch;
            });

            // Leaves the match and tells the opponent. Only after the leave and stop-search events
            // finish is the status set back to InMultiplayerMenu, and then onFinish_ runs.
            CancelCurrentMatch(true, () =>
            {
                UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu, onFinish_);
            }, LeaveMatchReason.StoppedSearchingForGame);
        }

        /// <summary>
        /// Called when searching for a match has failed.
        /// </summary>
        /// <param name="message_"></param>
        public static void OnSearchingForMatchFailed(MatchNotFoundMessage message_)
        {
            // Stops the ranked bot timer and records how long the search ran before anything else
            // happens, so a bot match cannot start after the failure.
            CancelRankedBotTimer();

            ZalteNiaAnalytics.SendSearchingForMatchTillCanceledDuration(RWPlayer.Me.LastMatchType, GetTimeSinceLastStartSearchingForMatch());

            StopSearchingForMatch(() =>
            {
                SearchingForGamePanel.FailedToFindMatch();

                // In automatic network debugging mode the multiplayer scene is reloaded five
                // seconds after the failure screen, which restarts matchmaking without any input.
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode)
                {
                    float delayToRestartMatchMaking_ = 5f;

                    RWUtils.SetTimer(delayToRestartMatchMaking_, () =>
                    {
                        RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
                    });
                }
            });
        }

        public static void CancelRankedBotTimer()
        {
            RWUtils.Stop(_tryFindRankedBotCoroutine, RWUtils.MB);
        }

        public static int GetTimeSinceLastStartSearchingForMatch()
        {
            try
            {
                // Whole seconds, cut down rather than rounded: a search of 12.9 seconds reports
                // 12. If anything throws, 0 is reported instead.
                return (int)(Time.time - _lastStartSearchingForMatchTime);
            }
            catch (Exception e)
            {
                RWDebug.LogError(e);
                return 0;
            }
        }

        /// <summary>
        /// Called when a match was found.
        /// </summary>
        /// <param name="message_"></param>
        public static void OnMatchFoundMessage(MatchFoundMessage message_)
        {
            // Does not start the match itself. It hooks StartMultiplayerMatch to the flipper's
            // stop event, so the game scene loads once the flipper animation ends. Both starting
            // flags are checked before anything is hooked.
            if (IsBotMatchStarting) { return; }
            if (IsMultiplayerMatchStarting) { return; }

            SearchingForGamePanel.Instance.Get((x) => { return x.flipper; }, "171").Do("172", (x) =>
            {
                x.onStoppedFlipper += StartMultiplayerMatch;
            });

            CancelRankedBotTimer();

            ZalteNiaAnalytics.SendSearchingForMatchTillFoundDuration(RWPlayer.Me.LastMatchType, GetTimeSinceLastStartSearchingForMatch());
        }

        /// <summary>
        /// Starts a match on the server based on the specified match type, race name, and difficulty.
        /// </summary>
        /// <param name="matchType">The match type.</param>
        /// <param name="raceNameForAI">The race name for AI.</param>
        /// <param name="difficultyForAI">The difficulty for AI.</param>
        public static void StartMatch(Constants.MatchType matchType, string raceNameForAI = "", string difficultyForAI = "", Action<bool> onFinish_ = null)
        {
            // The shortcode sent is the enum member's name, and the data object is sent empty. On
            // a timeout the same request is sent again and onFinish_ is not called for that
            // attempt. Any other error reports false and shows an error on a visible progress bar.
            GSRequestData pData = new GSRequestData();

            new LogEventRequest_startMatch()
                .Set_shortCode(matchType.ToString())
                .Set_race(raceNameForAI)
                .Set_difficulty(difficultyForAI)
                .Set_data(pData)
                .SetDurable(true)
                .Send((response) =>
                {
                    if (!response.HasErrors)
                    {
                        // The RWMatch is built only for offline match types that have a listener.
                        // An invalid match shows an error, yet onFinish_ still receives true below
                        // because the request itself succeeded.
                        if (RWUtils.IsOffline(RWPlayer.Me.LastMatchType) && startAIMatchSucceededAction != null)
                        {
                            RWMatch matchData_ = new RWMatch(response.ScriptData);

                            if (matchData_.IsValid("1363", UnityEngine.LogType.Error))
                            {
                                if (RWDebug.IsDebug) { RWDebug.LogWarning("Joined AI Match: " + matchData_.MatchId); }
                                startAIMatchSucceededAction(matchData_, true);
                            }
                            else
                            {
                                if (ProgressBar.IsVisible)
                                {
                                    ProgressBar.ShowFailedMessage("ERROR");
                                }
                            }
                        }

                        onFinish_.Run(true);

                        if (RWDebug.IsDebug) { RWDebug.LogDevelopmentOnly("start Match success: " + response.ScriptData); }
                    }
                    else
                    {
                        if (RWUtils.IsTimeout(response))
                        {
                            StartMatch(matchType, raceNameForAI, difficultyForAI, onFinish_);
                        }
                        else
                        {
                            onFinish_.Run(false);

                            if (ProgressBar.IsVisible)
                            {
                                ProgressBar.ShowFailedMessage("ERROR");
                            }
                        }

                        RWDebug.LogGameSparksError("start Match Error " + response.Errors.JSON + "JSON: " + response.JSONString);
                    }
                });
        }

        /// <summary>
        /// StartBattleMatch
        /// </summary>
        /// <param name="opponentId"></param>
        public static void StartBattleMatch(string opponentId, Action<bool> onFinish_)
        {
            // onFinish_ receives only the success flag; the lambda in the third argument repeats
            // the request with the same opponent id.
            RWUtils.RWSend(new LogEventRequest_startBattleMatch().Set_opponentId(opponentId), onFinish_, () => { StartBattleMatch(opponentId, onFinish_); },
                false);
        }

        public static void StartBattleMatchRequest(string opponentId)
        {
            RWUtils.RWSend(new LogEventRequest_startBattleMatchRequest().Set_opponentId(opponentId), (bSuccess_) =>
            {
                // A failed request shows the challenge menu in CanceledByOtherFriend mode; a
                // successful one does nothing more here.
                if (!bSuccess_)
                {
                    FriendlyChallengeMenu.Mode lMode_ = FriendlyChallengeMenu.Mode.CanceledByOtherFriend;
                    FriendlyChallengeMenu.Show(lMode_);
                }
            }, () => { StartBattleMatchRequest(opponentId); }, false);
        }

        public static void StartBattleMatchApproved(Action onFinish_)
        {
            // Uses the friend currently being challenged. If there is none, Do returns false and
            // onFinish_ runs at once without any request. The declined and canceled overloads
            // below follow the same pattern.
            bool bHaveDone =  RWPlayer.Me.currentChallengingFriend.Do("1", (x) => { StartBattleMatchApproved(x.PlayerId, onFinish_); });
            if (!bHaveDone) { onFinish_.Run(); }
        }

        public static void StartBattleMatchApproved(string opponentId, Action onFinish_)
        {
            // onFinish_ runs as soon as RWSend reports back, whatever the outcome.
            RWUtils.RWSend(new LogEventRequest_startBattleMatchApprove().Set_opponentId(opponentId), (x) => { onFinish_.Run(); },
                () => { StartBattleMatchApproved(opponentId, onFinish_); }, false);
        }

        public static void StartBattleMatchDeclined(Action onFinish_)
        {
            bool bHaveDone = RWPlayer.Me.currentChallengingFriend.Do("1", (x) => { StartBattleMatchDeclined(x.PlayerId, onFinish_); });
            if (!bHaveDone) { onFinish_.Run(); }
        }

        public static void StartBattleMatchDeclined(string opponentId, Action onFinish_)
        {
            RWUtils.RWSend(new LogEventRequest_startBattleMatchDecline().Set_opponentId(opponentId), (x) => { onFinish_.Run(); },
                () => { StartBattleMatchDeclined(opponentId, onFinish_); }, false);
        }

        public static void StartBattleMatchCanceled(Action onFinish_ = null)
        {
            bool bHaveDone = RWPlayer.Me.currentChallengingFriend.Do((x) => { StartBattleMatchCanceled(x.PlayerId, onFinish_); });
            if (!bHaveDone) { onFinish_.Run(); }
        }

        public static void StartBattleMatchCanceled(string opponentId_, Action onFinish_)
        {
            RWUtils.RWSend(new LogEventRequest_startBattleMatchCanceled().Set_opponentId(opponentId_), (x) => { onFinish_.Run(); },
                () => { StartBattleMatchCanceled(opponentId_, onFinish_); }, false);
        }

        /// <summary>
        /// Parses a received game move from a server message.
        /// </summary>
        /// <param name="messageData_">The server message data containing the game move.</param>
        public static void ParseReceivedGameMove(GSData messageData_, string gameData_, bool bSpectate_)
        {
            // A mismatch between the message and the current mode is only logged; the move is
            // still processed with the bSpectate_ value from the message.
            if (bSpectate_ != GameManager.BSpectateMode)
            {
                RWDebug.LogError("Got spectate data while not in spectate mode! messageData [" + messageData_ + "] gameData [" + gameData_ + "]");
            }

            // A message without "lastMove" keeps the sentinel, so it is treated as a move that
            // does not affect the game.
            int lastMoveId_ = NOT_AFFECTING_GAME_MOVE;

            if (messageData_.ContainsKey("lastMove"))
            {
                lastMoveId_ = RWUtils.ToInt(messageData_.GetInt("lastMove"), "1");
            }
            string matchId = messageData_.GetString("matchId");
            NetworkHandler.Sender sender_ = RWUtils.GetAsEnum<NetworkHandler.Sender>(messageData_.GetString("sender"));

            // Moves are applied only in the game, multiplayer or friendly challenge scenes, or
            // while spectating; anywhere else they are logged and dropped.
            if (SceneInfo.InGame || SceneInfo.InMultiplayer || SceneInfo.InFriendlyChallenge || GameManager.BSpectateMode)
            {
                ImplementReceivedGameMove(matchId, gameData_, sender_, lastMoveId_, bSpectate_);
            }
            else
            {
                if (RWDebug.IsDebug) { Debug.LogWarning("Recieved dataTransmission while not in Game scene or MultiplayerMenu scene"); }
            }
        }

        public static void ImplementReceivedGameMove(string matchId_,string gameData_, NetworkHandler.Sender sender_, int lastMoveId_, bool bSpectate_ )
        {
            // Any id other than the sentinel counts as affecting the game, including -1, which
            // SendDataMessage sends for non-durable moves.
            bool affectingGame = !(lastMoveId_ == NOT_AFFECTING_GAME_MOVE);

            // Backslashes are removed first, and then the text passes through
            // RWJsonUtil.ClearQuates before it is parsed as a move.
            string gameData = gameData_.Replace("\\", string.Empty);
            gameData = RWJsonUtil.ClearQuates(gameData);

            // the match corresponding with the data, is currntly running at the app
            if (!string.IsNullOrEmpty(MatchId) && MatchId == matchId_)
            {
                // A move that fails to parse (result false) is dropped with no log and no
                // confirmation.
                NetworkHandler.RecieveDataMove recievedMove = NetworkHandler.ConvertRawStringToGameMove(gameData);
                if (recievedMove.result)
                {
                    // The sender picks which list records the id: moves from Me go to
                    // MovesFromPlayer, and all others to MovesFromOpponent.
                    List<int> usedMovesList = sender_ == NetworkHandler.Sender.Me ? GameManager.MovesFromPlayer : GameManager.MovesFromOpponent;

                    // the running move does affect the game/client current status
                    if (affectingGame)
                    {
                        // if the client have not received this move in the past, try to execute it now
                        if (usedMovesList.Contains(lastMoveId_))
                        {
                            if (RWDebug.IsDebug) { Debug.LogWarning("Already got move " + lastMoveId_ + " sender " + sender_ + " [" + gameData_ + "]"); }
                        }
                        else
                        {
                            NetworkHandler.ExecuteMove(recievedMove, sender_, lastMoveId_);

                            // we have received this match for the first time
                            GameManager.lastMoveFromOpponent = lastMoveId_;
                            usedMovesList.Add(lastMoveId_);
                        }

                        // The confirmation is sent for repeated ids too, not only for new ones.
                        // While spectating, it is sent only for data types that IsSpectotrsOnly
                        // accepts.
                        if (!bSpectate_ || recievedMove.dataType.IsSpectotrsOnly())
                        {
                            // you have received the message and now confirming it
                            PlayerReceivedMove(lastMoveId_, sender_);
                        }
                    }
                    else { NetworkHandler.ExecuteMove(recievedMove, sender_, lastMoveId_); }
                }
            }
            else { if (RWDebug.IsDebug) { Debug.LogWarning("Recieved dataTransmission SceneInfo.InGame:" + SceneInfo.InGame + " with matchId: "
                    + matchId_ + ". While in MatchId:" + MatchId); } }
        }

        /// <summary>
        /// Tells the server that the player has received a move.
        /// </summary>
        /// <param name="moveNumber">The number of the move that was received.</param>
        /// <param name="sender_">Who sent the message.</param>
        public static void PlayerReceivedMove(int moveNumber, NetworkHandler.Sender sender_)
        {
            string lPlayerId_ = string.Empty;

            if (sender_ == NetworkHandler.Sender.Me) { lPlayerId_ = GameManager.MyPlayer.PlayerId; }
            else { lPlayerId_ = GameManager.Opponent.PlayerId; }

            // Without an id, no confirmation is sent and the move is not retried.
            if (RWUtils.GetIsNullOrEmpty(lPlayerId_))
            {
                RWDebug.LogError("sender " + sender_ + " moveNumber " + moveNumber + " playerId is null or empty!");
                return;
            }

            new LogEventRequest_playerRecievedMove().Set_matchId(MatchId).Set_moveNumber(moveNumber).Set_opponentId(lPlayerId_).
                SetDurable(true).Send((response) =>
            {
                if (!response.HasErrors)
                {
                    RWDebug.LogSuccess("PlayerRecievedMove successfully ");
                }
                else
                {
                    // Only timeouts send the confirmation again; other errors are just logged.
                    if (RWUtils.IsTimeout(response))
                    {
                        PlayerReceivedMove(moveNumber, sender_);
                    }

                    RWDebug.LogGameSparksError("PlayerRecievedMove error " + response.Errors.JSON);
                }
            });
        }

        /// <summary>
        /// Durable request that carries the image and match data to one player, with a lambda that
        /// repeats the call on the same arguments.
        /// </summary>
        public static void SendMatchImageToSpectator(string playerId_, GSData image_, GSData matchData_, Action<bool, LogEventResponse> onFinish_ = null)
        {
            LogEventRequest_sendMatchImageToSpectator request = new LogEventRequest_sendMatchImageToSpectator();
            request.Set_thePlayerId(playerId_).Set_image(image_).Set_matchData(matchData_).SetDurable(true);

            RWUtils.RWSend(request, onFinish_, () => { SendMatchImageToSpectator(playerId_, image_, matchData_, onFinish_); }, false);
        }

        /// <summary>
        /// Does the same as CancelCurrentMatch; the separate name only marks the cause at the call
        /// site. The error variant below forwards in the same way.
        /// </summary>
        public static void CancelCurrentMatchDueToTimeUp(bool bSendOpponentLeftMessage_, Action onFinish_,
            LeaveMatchReason reason_)
        {
            CancelCurrentMatch(bSendOpponentLeftMessage_, onFinish_, reason_);
        }

        public static void CancelCurrentMatchDueToError(bool bSendOpponentLeftMessage_, Action onFinish_,
            LeaveMatchReason reason_)
        {
            CancelCurrentMatch(bSendOpponentLeftMessage_, onFinish_, reason_);
        }

        /// <summary>
        /// The opponent is notified only when there is a current match and the flag is set; the
        /// leave chain in CancelMatch runs in every case.
        /// </summary>
        public static void CancelCurrentMatch(bool bSendOpponentLeftMessage_, Action onFinish_, LeaveMatchReason reason_)
        {
            if (MatchId != string.Empty)
            {
                if (bSendOpponentLeftMessage_)
                {
                    RWNetworkManager.TellOpponentILeftTheMatch(MatchId);
                }
            }

            CancelMatch(reason_, onFinish_);
        }

        /// <summary>
        /// This is called when a user click the button Cancel Match. The reason 
        /// this system is different from Exit Match is just for logs
        /// </summary>
        public static void CancelMatch(LeaveMatchReason reason_ = LeaveMatchReason.None, Action onFinish_ = null)
        {
            RWDebug.LogWarning("CancelMatch");

            // Order: the leaveMatch event with the reason, then the stopSearchingForMatch event,
            // then onFinish_.
            LeaveMatch(() =>
            {
                StopSearchingForMatchGSEvent(onFinish_);
            }, reason_);
        }


        /// <summary>
        /// Sends a matchmaking cancel for the given shortcode. onFinish_ runs on success and on any
        /// error other than a timeout; a timeout sends the request again. challengeId_ is only
        /// passed through to the repeat.
        /// </summary>
        static void MatchmakingRequestCancel(string matchType_, string challengeId_, Action onFinish_)
        {
            new MatchmakingRequest().SetMatchShortCode(matchType_).SetAction("cancel").Send((response) =>
            {
                if (!response.HasErrors)
                {
                    onFinish_.Run();
                    RWDebug.LogSuccess("MatchmakingRequestCancel success: " + response.JSONString);
                }
                else
                {
                    if (RWUtils.IsTimeout(response))
                    {
                        MatchmakingRequestCancel(matchType_, challengeId_, onFinish_);
                    }
                    else
                    {
                        onFinish_.Run();
                    }

                    RWDebug.LogGameSparksError("MatchmakingRequestCancel failed JSON: " + response.JSONString);
                }
            });
        }

        /// <summary>
        /// Withdraws the challenge instance with a fixed message. As above, onFinish_ runs on
        /// success or on a non-timeout error, and a timeout sends the request again.
        /// </summary>
        static void WithdrawChallengeRequest(string challengeId_, Action onFinish_)
        {
            new WithdrawChallengeRequest()
                .SetChallengeInstanceId(challengeId_)
                .SetMessage("match cancelled")
                .Send((response) =>
                {
                    if (!response.HasErrors)
                    {
                        onFinish_.Run();
                        RWDebug.LogSuccess("CancelCurrentMatch success: " + response.JSONString);
                    }
                    else
                    {
                        if (RWUtils.IsTimeout(response))
                        {
                            WithdrawChallengeRequest(challengeId_, onFinish_);
                        }
                        else
                        {
                            onFinish_.Run();
                        }

                        RWDebug.LogWarning("CancelCurrentMatch failed: JSON: " + response.JSONString);
                    }
                });
        }

        static void LeaveMatch(Action onFinish_, LeaveMatchReason reason_)
        {
            // The reason is sent as its enum name, and onFinish_ runs whatever the result.
            RWUtils.RWSend(new LogEventRequest_leaveMatch().Set_reason(reason_.ToString()).SetDurable(true), (x) => { onFinish_.Run(); },
                () => { LeaveMatch(onFinish_, reason_); }, true);
        }

        static void StopSearchingForMatchGSEvent(Action onFinish_)
        {
            RWUtils.RWSend(new LogEventRequest_stopSearchingForMatch().SetDurable(true), (x) => { onFinish_.Run(); },
                () => { StopSearchingForMatchGSEvent(onFinish_); }, false);
        }

        /// <summary>
        /// Drops the notice when there is no current match, when it names another match, in offline
        /// mode, or when this match's leave has already been handled. For example, if two notices
        /// arrive for one match, the second is ignored because the first set
        /// _lastOpponentLeftMatchIdReceived.
        /// </summary>
        public static void OnOpponentLeftMatch(string matchId_, LeaveMatchReason reason_, bool bLogError_)
        {
            if (MatchId == string.Empty)
            {
                RWDebug.LogWarning("OnOpponentLeftMatch MatchId is empty");
                return;
            }

            if (MatchId != matchId_)
            {
                RWDebug.LogWarning("OnOpponentLeftMatch MatchId != matchId_ ( matchId_: " + matchId_ + " MatchId: " + MatchId + ")");
                return;
            }

            if (GameManager.BOfflineMode)
            {
                RWDebug.LogWarning("OnOpponentLeftMatch GameManager.BOfflineMode");
                return;
            }

            if (_lastOpponentLeftMatchIdReceived == matchId_)
            {
                RWDebug.LogWarning("LastOpponentLeftMatchIdReceived == matchId_");
                return;
            }

            ImplementOnOpponentLeftMatch(matchId_, reason_, bLogError_);
        }

        public static void ImplementOnOpponentLeftMatch(string matchId_, LeaveMatchReason reason_, bool bLogError_)
        {
            // This public entry skips the guards in OnOpponentLeftMatch. Its first step records
            // the match id, so later notices through OnOpponentLeftMatch are ignored.
            if (bLogError_) { RWDebug.LogWError("ImplementOnOpponentLeftMatch [matchId:" + matchId_ + "] [reason: " + reason_ + "]"); }

            _lastOpponentLeftMatchIdReceived = matchId_;

            if (SceneInfo.InGame)
            {
                if (GameManager.IsValid)
                {
                    // The reason is saved into the match data before any ending is decided.
                    GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.OpponenetLeftReason, reason_.ToString());

                    bool lEndGame_ = false;

                    // None, Lose, Disconnected and DataTypeOpponentLeftMatch make me the forced
                    // winner, and Win makes the opponent the winner. Draw ends the game without
                    // setting a winner here. Every case ends the game only if it has already
                    // begun. Any other reason, including ones not listed, leaves lEndGame_ false,
                    // which cancels the match and returns to the menu.
                    switch (reason_)
                    {
                        case LeaveMatchReason.None:
                        case LeaveMatchReason.Lose:
                        case LeaveMatchReason.Disconnected:
                        case LeaveMatchReason.DataTypeOpponentLeftMatch:

                            if (RWUtils.GManagerMB.BGameHasBegan)
                            {
                                GameManager.ForcedWinner = RWUtils.Me;
                                GameManager.MeMB.BEndGameDueToOpponentDisconnection = reason_ == LeaveMatchReason.Disconnected;
                                lEndGame_ = true;
                            }
                            break;

                        case LeaveMatchReason.Win:
                            if (RWUtils.GManagerMB.BGameHasBegan)
                            {
                                GameManager.ForcedWinner = RWUtils.Opponent;
                                lEndGame_ = true;
                            }
                            break;
                        case LeaveMatchReason.Draw:

                            if (RWUtils.GManagerMB.BGameHasBegan)
                            {
                                lEndGame_ = true;
                            }
                            break;

                        case LeaveMatchReason.InitiateGameTimeUp:
                        case LeaveMatchReason.ReadyTimeUp:
                        case LeaveMatchReason.ServerMatchDataIsNull:
                        case LeaveMatchReason.StoppedSearchingForGame:
                        case LeaveMatchReason.SyncAfterVSDisplayTimeUp:
                        case LeaveMatchReason.OpponentLeftNoReasonFound:
                            break;
                    }

                    if (lEndGame_)
                    {
                        // For example, with reason Lose in a running game, ForcedWinner is Me, so
                        // the opponent's side plays the emote before EndGame.
                        if (GameManager.ForcedWinner == RWUtils.Me)
                        {
                            SideMonoBehaviour<HeroPlayEmotesPanel>.Get(RWUtils.Opponent).Do("687", Constants.PLAY_EMOTE_YOW);
                        }

                        GameManagerFunctions.EndGame(RWUtils.GManagerMB);
                    }
                    else
                    {
                        // Passing false means the opponent is not sent a leave notice; the leave
                        // is logged with reason OpponentLeftReasonByOpponent.
                        CancelCurrentMatch(false, () =>
                        {
                            RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();
                        }, LeaveMatchReason.OpponentLeftReasonByOpponent);
                    }
                }
                else
                {
                    // In the game scene but without a valid GameManager, searching stops and the
                    // menu loads with the opponent-left message.
                    StopSearchingForMatch(() =>
                    {
                        RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();
                    });
                }
            }
            else if (SceneInfo.InMultiplayer && SearchingForGamePanel.IsVisible)
            {
                StopSearchingForMatch(() =>
                {
                    RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();
                });
            }
        }

        /// <summary>
        /// this sometimes take so much time, that the time dies and app start to disconnecting
        /// </summary>
        /// <returns></returns>
        public static IEnumerator WaitForOtherPlayerToPlayAfterTimeIsUp(int round_, GameManager.TurnInfo turnInfo_)
        {
            // When turnInfo_ is null by RWUtils.IsNull, the current round, turn and player on turn
            // are used as the state to wait on.
            if (RWUtils.IsNull(turnInfo_, round_))
            {
                round_ = RWUtils.GManagerMB.CurrentRound;

                turnInfo_ = new GameManager.TurnInfo() { turn = RWUtils.GManagerMB.CurrentTurn, player = RWUtils.GManagerMB.CurrentPlayerTurn };
            }

            // Counts only time while GameSparks is available; each time the service drops, it goes
            // back to zero. For example, a drop at 40 seconds means a full 60 seconds must pass
            // again before a winner is forced.
            float timer_ = 0;
            const int TIME_LIMIT = 60;
            const int TIME_BEFORE_MESSAGE = 3;
            bool bWaitMessageIsVisible_ = false;

            // The wait ends as soon as the round, the turn or the player on turn changes, and hides
            // the message if it showed it.
            while
            (
                RWUtils.GManagerMB.CurrentRound == round_ &&
                    RWUtils.GManagerMB.CurrentTurn == turnInfo_.turn && RWUtils.GManagerMB.CurrentPlayerTurn == turnInfo_.player
            )
            {
                // While the service is unavailable, the message is hidden and the check repeats
                // each second.
                while (!ZalteNiaSparksManager.IsGSAvailable)
                {
                    if (bWaitMessageIsVisible_)
                    {
                        WaitingForOtherPlayerMessage.Hide();
                        bWaitMessageIsVisible_ = false;
                    }

                    timer_ = 0;
                    yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }

                // After more than 3 seconds the message is shown with 57 seconds, which is 60
                // minus 3, and it is shown only once.
                if (timer_ > TIME_BEFORE_MESSAGE && !bWaitMessageIsVisible_)
                {
                    WaitingForOtherPlayerMessage.Show(TIME_LIMIT - TIME_BEFORE_MESSAGE);
                    bWaitMessageIsVisible_ = true;
                }

                // After more than 60 seconds the ending is forced only in a valid game scene, and
                // not if the game has already ended. Outside the game scene the loop keeps
                // waiting.
                if (timer_ > TIME_LIMIT && SceneInfo.InGame && GameManager.IsValid)
                {
                    if (GameManager.MeMB.BGameHasEnded) { yield break; }

                    WaitingForOtherPlayerMessage.Hide();

                    RWDebug.LogWError("4391 opponent is not playing for 60 seconds after time is already up! forcing end game");

                    DecideForcedWinner();
                    yield break;
                }

                timer_ += Time.deltaTime;
                yield return null;
            }

            if (bWaitMessageIsVisible_) { WaitingForOtherPlayerMessage.Hide(); }
        }

        static void DecideForcedWinner()
        {
            if (RWUtils.IsNull(GameManager.serverMatchData, "1020"))
            {
                GameManager.ForcedWinner = RWNetworkManager.GetMyPlayer();
                GameManager.MeMB.BEndGameDueToOpponentDisconnection = true;
                GameManagerFunctions.EndGame(RWUtils.GManagerMB);
                return;
            }

            string matchId_ = MatchId;
            string player1Id_ = GameManager.serverMatchData.Player1.PlayerId;
            string player2Id_ = GameManager.serverMatchData.Player2.PlayerId;
            Action<bool, LogEventResponse> action = (lBsuccess_, lResponse_) =>
            {
                // The "WINNER" string is parsed as an Owner, falling back to None. The game ends
                // whatever the result, and the success flag is not checked.
                GameManager.ForcedWinner = RWUtils.GetAsEnum(lResponse_.ScriptData.Get("1033", (x) => { return x.GetString("WINNER"); }), "1034",
                    UserObject.Owner.None);

                if (GameManager.ForcedWinner == RWUtils.Me)
                {
                    GameManager.MeMB.BEndGameDueToOpponentDisconnection = true;
                }

                GameManagerFunctions.EndGame(RWUtils.GManagerMB);
            };

            GetMatchForcedWinner(matchId_, player1Id_, player2Id_, action);
        }

        public static void OnChallengeStartedMessageReceived(ChallengeStartedMessage challengeStartedMessage)
        {
            // The cancel button is hidden while the search panel is the current menu, even if the
            // status check below rejects the message.
            if (MenuPanel.Current == SearchingForGamePanel.Instance)
            {
                CancelGameSearchingButton.Hide();
            }

            // Only a player who is searching, or BattleReady as set by StartRankedBotMatch, acts
            // on the challenge; any other status ignores it.
            if (RWPlayer.Me.playerStatus == Constants.PLAYERSTATUS.SearchingForAGame || RWPlayer.Me.playerStatus == Constants.PLAYERSTATUS.BattleReady)
            {
                if (RWDebug.IsDebug) { RWDebug.LogWarning("GetChallengeStartedMessage Old Match: " + GameManager.serverMatchData?.MatchId); }

                if (SceneInfo.InFriendlyChallenge)
                {
                    // In a friendly challenge the status becomes InBattle, and only then are the
                    // match details read and the friendly match started, so both run after the
                    // status update.
                    UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InBattle, () =>
                   {
                       GetMatchInfo(challengeStartedMessage);
                       FriendlyChallenge.FCManager.StartMatch();
                   });
                }
                else //from matchmaking
                {
                    // A matchmaking challenge is ignored when either start is already in progress,
                    // which keeps a ranked bot start from also opening a human match.
                    if (IsBotMatchStarting) { return; }
                    if (IsMultiplayerMatchStarting) { return; }

                    CancelRankedBotTimer();

                    ZalteNiaAnalytics.SendSearchingForMatchTillChallengeDuration(RWPlayer.Me.LastMatchType, GetTimeSinceLastStartSearchingForMatch());

                    if (RWDebug.IsDebug) { RWDebug.LogWarning("=========ChallangeStarted========> " + challengeStartedMessage.BaseData.JSON); }

                    // The status update comes first, then the match details are read, and only
                    // then does the search panel start the match, which needs serverMatchData in
                    // place.
                    UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerGame, () =>
                    {
                        GetMatchInfo(challengeStartedMessage);
                        SearchingForGamePanel.StartMatch();
                    });
                }
            }
        }

        static void GetMatchInfo(ChallengeStartedMessage data_)
        {
            ExtractMatchInfo(data_);
        }

        /// <summary>
        /// Reads BaseData.challenge.scriptData; if any level is missing, it returns and leaves
        /// serverMatchData unchanged.
        /// </summary>
        static void ExtractMatchInfo(GSMessage data_)
        {
            if (RWUtils.IsNull(data_, "1")) { return; }
            if (RWUtils.IsNull(data_.BaseData, "2")) { return; }

            GSData challenge = data_.BaseData.GetGSData("challenge");
            if (RWUtils.IsNull(challenge, "3")) { return; }

            GSData scriptData = challenge.GetGSData("scriptData");
            if (RWUtils.IsNull(scriptData, "4")) { return; }

            ExtractMatchInfoImplement(scriptData);
        }

        static void ExtractMatchInfoImplement(GSData data_)
        {
            if (RWUtils.IsNull(data_, "1")) { return; }

            // Replacing serverMatchData also changes MatchId, which every later request and
            // incoming-move check compares against.
            GameManager.serverMatchData = new RWMatch(data_);

            if (RWDebug.IsDebug) { RWDebug.LogWarning("ExtractMatchInfo Match: " + GameManager.serverMatchData.MatchId); }

            // Sides are chosen by comparing Player1 with my own id. Any other case, including an
            // id that matches neither player, makes me Player2 and makes Player1 the opponent.
            if (GameManager.serverMatchData.Player1.PlayerId == ZalteNiaSparksManager.MyPlayerId)
            {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player1);
                GameManager.Opponent = GameManager.serverMatchData.Player2;
                GameManager.MyPlayer = GameManager.serverMatchData.Player1;
            }
            else
            {
                RWNetworkManager.SetMyPlayer(UserObject.Owner.Player2);
                GameManager.Opponent = GameManager.serverMatchData.Player1;
                GameManager.MyPlayer = GameManager.serverMatchData.Player2;
            }
        }


        public static void StartRankedBotMatch()
        {
            // Refused while either start is under way; the flag set below then blocks multiplayer
            // starts and challenge-started handling.
            if (IsMultiplayerMatchStarting) { return; }

            if (IsBotMatchStarting) { return; }

            IsBotMatchStarting = true;

            CancelGameSearchingButton.Hide();

            // Unhooks the multiplayer start, so the flipper stopping for this bot match cannot
            // load a human match.
            SearchingForGamePanel.Instance.Get((x) => { return x.flipper; }, "1").Do("2", (x) =>
            {
                x.onStoppedFlipper -= StartMultiplayerMatch;
            });

            bool lNotifyOpponent_ = true;

            // The current match is left with a notice to the opponent, using reason
            // StartingRankedBotMatch, before the status changes to BattleReady.
            CancelCurrentMatch(lNotifyOpponent_, () => 
            {
                UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.BattleReady, () =>
                {
                    SearchingForGamePanel.Instance.flipper.Do("1238", (lFlipper_) =>
                    {
                        // Declared before it is assigned so the lambda can refer to itself and
                        // unhook after it runs, which makes it fire on only the first flipper
                        // stop.
                        Action action_ = null;
                        action_ = (() =>
                        {
                            PlayAgainstRankedBotButton.ClickMe();
                            lFlipper_.onStoppedFlipper -= action_;
                        });

                        lFlipper_.onStoppedFlipper += action_;
                    });

                    SearchingForGamePanel.StartMatch();
                });
            }, LeaveMatchReason.StartingRankedBotMatch);
        }

        public static void StartTurn(int turnTime)
        {
            // Runs only while MeMB is a live Unity object. It sends the ids of both players with
            // the current round, turn, player on turn and turn time.
            if (GameManager.MeMB)
            {
                new LogEventRequest_startTurn().
                    Set_matchId(MatchId).
                    Set_player1Id(GameManager.serverMatchData.Player1.PlayerId).
                    Set_player2Id(GameManager.serverMatchData.Player2.PlayerId).
                    Set_round(GameManager.MeMB.CurrentRound).
                    Set_turn(GameManager.MeMB.CurrentTurn).
                    Set_playerTurn(GameManager.MeMB.CurrentPlayerTurn.ToString()).
                    Set_turnTime(turnTime).
                    SetDurable(true).
                    Send((response) =>
                {
                    if (!response.HasErrors)
                    {
                        RWDebug.LogSuccess("startTurn successfully ");
                    }
                    else
                    {
                        // Only timeouts send the request again; other errors are just logged.
                        if (RWUtils.IsTimeout(response))
                        {
                            StartTurn(turnTime);
                        }

                        RWDebug.LogGameSparksError("startTurn error " + response.Errors.JSON);
                    }
                });
            }
        }

        public static void ReportMatchResult(Dictionary<string, object> matchData, Action<bool, GSData> onFinish_, ZalteNiaAnalytics.MatchOutCome outCome_)
        {
            // The dictionary is wrapped as GSData and reported under the current server match id.
            GSData data = new GSData(matchData);

            new LogEventRequest_reportMatchResult()
                .Set_matchResultData(data)
                .Set_matchId(GameManager.serverMatchData.MatchId)
                .SetDurable(true)
                .Send((response) =>
                {
                    if(RWDebug.IsDebug) { RWDebug.LogDevelopmentOnly("Reported match success: " + response.JSONString); }

                    if (!response.HasErrors)
                    {
                        onFinish_.Run(true, response.ScriptData);

                        if (RWDebug.IsDebug) { RWDebug.LogSuccess("Reported match : " + response.ScriptData.JSON); }
                    }
                    else
                    {
                        // A timeout sends the report again and gives no callback for this attempt.
                        // Any other error passes false along with the error response's script
                        // data.
                        if (RWUtils.IsTimeout(response))
                        {
                            ReportMatchResult(matchData, onFinish_, outCome_);
                        }
                        
                        else { onFinish_.Run(false, response.ScriptData); }

                        RWDebug.LogGameSparksError("Reported match JSON: " + response.JSONString);
                    }


                    
                    // This runs after every response except a timeout, and outside debugging mode,
                    // so non-timeout errors also update quests and send analytics. For example, a
                    // timeout followed by a success sends analytics once, from the successful
                    // response.
                    if (!RWUtils.IsTimeout(response) && !GameManager.BDebuggingMode)
                    {
                        UserProfile.UpdateQuestsAndAchievements(response.ScriptData, true);
                        ZalteNiaAnalytics.SendMatchFinished(RWPlayer.Me.LastMatchType, GameManager.LastMatchDetailsForGameAnalyticsGenerated, outCome_);
                    }
                });
        }
    }
}
