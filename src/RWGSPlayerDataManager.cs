/*
 * Sends player-related events to the GameSparks backend: onboarding status, server-side prefs,
 * script data, deck additions and removals, and player status. Every request is marked durable.
 * Each method either retries itself on timeout, or hands RWUtils.RWSend a lambda that re-issues
 * the same call with the same arguments. PlayerStatus keeps a counter so that only the most recent
 * status update keeps repeating.
 */
using System;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;

public static class RWGSPlayerDataManager
{
    public static void UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus newStatus, Action onFinish_)
    {
        // The status enum is sent as its integer value. A timed-out response makes the method call
        // itself again with the same arguments. So onFinish_ runs only once a response arrives
        // that is not a timeout, whether or not it has errors.
        new LogEventRequest_updateOnboardingStatus()
            .Set_status((int)newStatus)
            .SetDurable(true)
            .Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (RWDebug.IsDebug)
                    RWDebug.LogDevelopmentOnly("UpdateUserOnBoardingStatus: " + response.ScriptData.JSON);
            }
            else
                RWDebug.LogGameSparksError("UpdateUserOnBoardingStatus JSON: " + response.JSONString);

            if (RWUtils.IsTimeout(response))
                UpdateUserOnBoardingStatus(newStatus, onFinish_);
            else
                RWUtils.Run(onFinish_);
        });
    }

    public static void UpdatePlayerPrefs(RWServerPlayerPrefs.Type key_, string value_, System.Action onSuccess_ = null, System.Action onFailed_ = null)
    {
        // The success flag decides which optional callback runs, and the lambda after it repeats
        // the whole call with the original arguments.
        RWUtils.RWSend<LogEventRequest_updatePlayerPrefs>(
            new LogEventRequest_updatePlayerPrefs()
                .Set_prefKey(key_.ToString())
                .Set_prefValue(value_)
                .SetDurable(true),
            (bSuccess_) =>
            {
                if (bSuccess_)
                    RWUtils.Run(onSuccess_);
                else
                    RWUtils.Run(onFailed_);
            },
            () => UpdatePlayerPrefs(key_, value_, onSuccess_, onFailed_),
            false);
    }

    public static void SetPlayerScriptData(GSRequestData data_, Action onFinish_)
    {
        // onFinish_ is run whatever the success flag is, and the second lambda repeats the call
        // with the same data.
        RWUtils.RWSend<LogEventRequest_setPlayerScriptData>(new LogEventRequest_setPlayerScriptData().Set_gsData(data_).SetDurable(true), (x) => RWUtils.Run(onFinish_), () => SetPlayerScriptData(data_, onFinish_), false);
    }

    public static void AddDeck (string deckId, string deckName, int deckRace, int deckHero, List<int> cards)
    {
        // The card ids travel as a number list under the "cards" key inside a GSRequestData. No
        // completion callback is passed, only the lambda that repeats the call.
        GSRequestData gsData = new GSRequestData().AddNumberList("cards", cards);
        RWUtils.RWSend<LogEventRequest_ADD_DECK>(new LogEventRequest_ADD_DECK().Set_deckid(deckId).Set_deckname(deckName).Set_racecode(deckRace).Set_heroid(deckHero).Set_cards(gsData).SetDurable(true), () => AddDeck(deckId, deckName, deckRace, deckHero, cards), false);
    }

    public static void RemoveDecks (List<string> deckIds)
    {
        GSRequestData gsData = new GSRequestData().AddStringList("deckids", deckIds);
        RWUtils.RWSend<LogEventRequest_REMOVE_DECKS>(new LogEventRequest_REMOVE_DECKS().Set_deckids(gsData).SetDurable(true), () => RemoveDecks(deckIds), false);
    }

    public static class PlayerStatus
    {
        /// <summary>
        /// Incremented by every Update call, so its current value identifies the newest status
        /// request.
        /// </summary>
        static int _messageIdCounter = 0;
        
        public static void Update(int newStatus, Action<bool> onFinish_)
        {
            ++_messageIdCounter;
            UpdateImplement(newStatus, _messageIdCounter, onFinish_);
        }

        static void UpdateImplement (int newStatus, int messageId_, Action<bool> onFinish_)
        {
            Action<bool, LogEventResponse> sendOnFinish = (lBSuccess_, lResponse_) =>
            {
                RWUtils.Run(onFinish_, lBSuccess_);
            };

            RWUtils.RWSend(
                new LogEventRequest_updatePlayerStatus().Set_status(newStatus).Set_localDeviceUniqueID(RWDebug.LocalDeviceUniqueID).SetDurable(true),
                sendOnFinish,
                () => { if (messageId_ == _messageIdCounter) UpdateImplement(newStatus, messageId_, onFinish_); }, false);
        }
    }
}
