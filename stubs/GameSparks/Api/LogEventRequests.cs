// Stand-in for the game's custom GameSparks SDK (generated per game from the server's event list): one
// request class per server event, LogEventRequest_<eventKey>, with a Set_<attribute> setter per event
// attribute (string, number or JSON object). Send goes to the in-process server stand-in, which answers
// the event by its eventKey.
using System;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests
{
    /// <summary>The shared part of the event requests: the eventKey and the attribute setters.</summary>
    public abstract class LogEventRequestBase<TRequest> : GSTypedRequest<TRequest, LogEventResponse>
        where TRequest : LogEventRequestBase<TRequest>
    {
        protected LogEventRequestBase(string eventKey_) : base(".LogEventRequest", x => new LogEventResponse(x))
        {
            request.AddString("eventKey", eventKey_);
        }

        public string EventKey { get { return request.GetString("eventKey"); } }

        /// <summary>
        /// Every attribute setter in this stub comes in all three overloads, string, long and
        /// GSData, whatever type the attribute has on the server. The GameSparks-generated SDK
        /// emits only the one overload that matches the attribute's declared type. So here a call
        /// with the wrong value type still compiles and is added to the request under that type.
        /// </summary>
        protected TRequest SetEventAttribute(string attribute_, string value_) { request.AddString(attribute_, value_); return (TRequest)this; }

        protected TRequest SetEventAttribute(string attribute_, long value_) { request.AddNumber(attribute_, value_); return (TRequest)this; }

        protected TRequest SetEventAttribute(string attribute_, GSData value_) { request.AddObject(attribute_, value_); return (TRequest)this; }
    }

    public class LogEventRequest_ADD_DECK : LogEventRequestBase<LogEventRequest_ADD_DECK>
    {
        public LogEventRequest_ADD_DECK() : base("ADD_DECK") { }
        public LogEventRequest_ADD_DECK Set_cards(string value) { return SetEventAttribute("cards", value); }
        public LogEventRequest_ADD_DECK Set_cards(long value) { return SetEventAttribute("cards", value); }
        public LogEventRequest_ADD_DECK Set_cards(GSData value) { return SetEventAttribute("cards", value); }
        public LogEventRequest_ADD_DECK Set_deckid(string value) { return SetEventAttribute("deckid", value); }
        public LogEventRequest_ADD_DECK Set_deckid(long value) { return SetEventAttribute("deckid", value); }
        public LogEventRequest_ADD_DECK Set_deckid(GSData value) { return SetEventAttribute("deckid", value); }
        public LogEventRequest_ADD_DECK Set_deckname(string value) { return SetEventAttribute("deckname", value); }
        public LogEventRequest_ADD_DECK Set_deckname(long value) { return SetEventAttribute("deckname", value); }
        public LogEventRequest_ADD_DECK Set_deckname(GSData value) { return SetEventAttribute("deckname", value); }
        public LogEventRequest_ADD_DECK Set_heroid(string value) { return SetEventAttribute("heroid", value); }
        public LogEventRequest_ADD_DECK Set_heroid(long value) { return SetEventAttribute("heroid", value); }
        public LogEventRequest_ADD_DECK Set_heroid(GSData value) { return SetEventAttribute("heroid", value); }
        public LogEventRequest_ADD_DECK Set_racecode(string value) { return SetEventAttribute("racecode", value); }
        public LogEventRequest_ADD_DECK Set_racecode(long value) { return SetEventAttribute("racecode", value); }
        public LogEventRequest_ADD_DECK Set_racecode(GSData value) { return SetEventAttribute("racecode", value); }
    }

    public class LogEventRequest_CancelPendingFriendRequest : LogEventRequestBase<LogEventRequest_CancelPendingFriendRequest>
    {
        public LogEventRequest_CancelPendingFriendRequest() : base("CancelPendingFriendRequest") { }
        public LogEventRequest_CancelPendingFriendRequest Set_friendRequestId(string value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_CancelPendingFriendRequest Set_friendRequestId(long value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_CancelPendingFriendRequest Set_friendRequestId(GSData value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_CancelPendingFriendRequest Set_otherPlayerId(string value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_CancelPendingFriendRequest Set_otherPlayerId(long value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_CancelPendingFriendRequest Set_otherPlayerId(GSData value) { return SetEventAttribute("otherPlayerId", value); }
    }

    public class LogEventRequest_REMOVE_DECKS : LogEventRequestBase<LogEventRequest_REMOVE_DECKS>
    {
        public LogEventRequest_REMOVE_DECKS() : base("REMOVE_DECKS") { }
        public LogEventRequest_REMOVE_DECKS Set_deckids(string value) { return SetEventAttribute("deckids", value); }
        public LogEventRequest_REMOVE_DECKS Set_deckids(long value) { return SetEventAttribute("deckids", value); }
        public LogEventRequest_REMOVE_DECKS Set_deckids(GSData value) { return SetEventAttribute("deckids", value); }
    }

    public class LogEventRequest_RequestMatchImageFromFriend : LogEventRequestBase<LogEventRequest_RequestMatchImageFromFriend>
    {
        public LogEventRequest_RequestMatchImageFromFriend() : base("RequestMatchImageFromFriend") { }
        public LogEventRequest_RequestMatchImageFromFriend Set_friendPlayerId(string value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_RequestMatchImageFromFriend Set_friendPlayerId(long value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_RequestMatchImageFromFriend Set_friendPlayerId(GSData value) { return SetEventAttribute("friendPlayerId", value); }
    }

    public class LogEventRequest_SET_LAST_USED_DECK : LogEventRequestBase<LogEventRequest_SET_LAST_USED_DECK>
    {
        public LogEventRequest_SET_LAST_USED_DECK() : base("SET_LAST_USED_DECK") { }
        public LogEventRequest_SET_LAST_USED_DECK Set_deckid(string value) { return SetEventAttribute("deckid", value); }
        public LogEventRequest_SET_LAST_USED_DECK Set_deckid(long value) { return SetEventAttribute("deckid", value); }
        public LogEventRequest_SET_LAST_USED_DECK Set_deckid(GSData value) { return SetEventAttribute("deckid", value); }
    }

    public class LogEventRequest_TEST1 : LogEventRequestBase<LogEventRequest_TEST1>
    {
        public LogEventRequest_TEST1() : base("TEST1") { }
        public LogEventRequest_TEST1 Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_TEST1 Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_TEST1 Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
    }

    public class LogEventRequest_acceptFriendRequest : LogEventRequestBase<LogEventRequest_acceptFriendRequest>
    {
        public LogEventRequest_acceptFriendRequest() : base("acceptFriendRequest") { }
        public LogEventRequest_acceptFriendRequest Set_friendRequestId(string value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_acceptFriendRequest Set_friendRequestId(long value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_acceptFriendRequest Set_friendRequestId(GSData value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_acceptFriendRequest Set_otherPlayerId(string value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_acceptFriendRequest Set_otherPlayerId(long value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_acceptFriendRequest Set_otherPlayerId(GSData value) { return SetEventAttribute("otherPlayerId", value); }
    }

    public class LogEventRequest_addSpectatorToMe : LogEventRequestBase<LogEventRequest_addSpectatorToMe>
    {
        public LogEventRequest_addSpectatorToMe() : base("addSpectatorToMe") { }
        public LogEventRequest_addSpectatorToMe Set_spectatorId(string value) { return SetEventAttribute("spectatorId", value); }
        public LogEventRequest_addSpectatorToMe Set_spectatorId(long value) { return SetEventAttribute("spectatorId", value); }
        public LogEventRequest_addSpectatorToMe Set_spectatorId(GSData value) { return SetEventAttribute("spectatorId", value); }
    }

    public class LogEventRequest_buyVirtualGoodArio : LogEventRequestBase<LogEventRequest_buyVirtualGoodArio>
    {
        public LogEventRequest_buyVirtualGoodArio() : base("buyVirtualGoodArio") { }
        public LogEventRequest_buyVirtualGoodArio Set_amount(string value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodArio Set_amount(long value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodArio Set_amount(GSData value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodArio Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodArio Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodArio Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodArio Set_virtualGood(string value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodArio Set_virtualGood(long value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodArio Set_virtualGood(GSData value) { return SetEventAttribute("virtualGood", value); }
    }

    public class LogEventRequest_buyVirtualGoodBazaar : LogEventRequestBase<LogEventRequest_buyVirtualGoodBazaar>
    {
        public LogEventRequest_buyVirtualGoodBazaar() : base("buyVirtualGoodBazaar") { }
        public LogEventRequest_buyVirtualGoodBazaar Set_amount(string value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_amount(long value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_amount(GSData value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_virtualGood(string value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_virtualGood(long value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodBazaar Set_virtualGood(GSData value) { return SetEventAttribute("virtualGood", value); }
    }

    public class LogEventRequest_buyVirtualGoodCreditCard : LogEventRequestBase<LogEventRequest_buyVirtualGoodCreditCard>
    {
        public LogEventRequest_buyVirtualGoodCreditCard() : base("buyVirtualGoodCreditCard") { }
        public LogEventRequest_buyVirtualGoodCreditCard Set_amount(string value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_amount(long value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_amount(GSData value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_cvv2(string value) { return SetEventAttribute("cvv2", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_cvv2(long value) { return SetEventAttribute("cvv2", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_cvv2(GSData value) { return SetEventAttribute("cvv2", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_month(string value) { return SetEventAttribute("expire_month", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_month(long value) { return SetEventAttribute("expire_month", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_month(GSData value) { return SetEventAttribute("expire_month", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_year(string value) { return SetEventAttribute("expire_year", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_year(long value) { return SetEventAttribute("expire_year", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_expire_year(GSData value) { return SetEventAttribute("expire_year", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_first_name(string value) { return SetEventAttribute("first_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_first_name(long value) { return SetEventAttribute("first_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_first_name(GSData value) { return SetEventAttribute("first_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_last_name(string value) { return SetEventAttribute("last_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_last_name(long value) { return SetEventAttribute("last_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_last_name(GSData value) { return SetEventAttribute("last_name", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_number(string value) { return SetEventAttribute("number", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_number(long value) { return SetEventAttribute("number", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_number(GSData value) { return SetEventAttribute("number", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_type(GSData value) { return SetEventAttribute("type", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_virtualGood(string value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_virtualGood(long value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodCreditCard Set_virtualGood(GSData value) { return SetEventAttribute("virtualGood", value); }
    }

    public class LogEventRequest_buyVirtualGoodPaypal : LogEventRequestBase<LogEventRequest_buyVirtualGoodPaypal>
    {
        public LogEventRequest_buyVirtualGoodPaypal() : base("buyVirtualGoodPaypal") { }
        public LogEventRequest_buyVirtualGoodPaypal Set_amount(string value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodPaypal Set_amount(long value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodPaypal Set_amount(GSData value) { return SetEventAttribute("amount", value); }
        public LogEventRequest_buyVirtualGoodPaypal Set_virtualGood(string value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodPaypal Set_virtualGood(long value) { return SetEventAttribute("virtualGood", value); }
        public LogEventRequest_buyVirtualGoodPaypal Set_virtualGood(GSData value) { return SetEventAttribute("virtualGood", value); }
    }

    public class LogEventRequest_checkMatchStatus : LogEventRequestBase<LogEventRequest_checkMatchStatus>
    {
        public LogEventRequest_checkMatchStatus() : base("checkMatchStatus") { }
        public LogEventRequest_checkMatchStatus Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_checkMatchStatus Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_checkMatchStatus Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_checkMatchStatus Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_checkMatchStatus Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_checkMatchStatus Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_checkMatchStatus Set_round(string value) { return SetEventAttribute("round", value); }
        public LogEventRequest_checkMatchStatus Set_round(long value) { return SetEventAttribute("round", value); }
        public LogEventRequest_checkMatchStatus Set_round(GSData value) { return SetEventAttribute("round", value); }
        public LogEventRequest_checkMatchStatus Set_turn(string value) { return SetEventAttribute("turn", value); }
        public LogEventRequest_checkMatchStatus Set_turn(long value) { return SetEventAttribute("turn", value); }
        public LogEventRequest_checkMatchStatus Set_turn(GSData value) { return SetEventAttribute("turn", value); }
    }

    public class LogEventRequest_craftCard : LogEventRequestBase<LogEventRequest_craftCard>
    {
        public LogEventRequest_craftCard() : base("craftCard") { }
        public LogEventRequest_craftCard Set_cardid(string value) { return SetEventAttribute("cardid", value); }
        public LogEventRequest_craftCard Set_cardid(long value) { return SetEventAttribute("cardid", value); }
        public LogEventRequest_craftCard Set_cardid(GSData value) { return SetEventAttribute("cardid", value); }
    }

    public class LogEventRequest_craftCardBack : LogEventRequestBase<LogEventRequest_craftCardBack>
    {
        public LogEventRequest_craftCardBack() : base("craftCardBack") { }
        public LogEventRequest_craftCardBack Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_craftCardBack Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_craftCardBack Set_type(GSData value) { return SetEventAttribute("type", value); }
    }

    public class LogEventRequest_dataTransmission : LogEventRequestBase<LogEventRequest_dataTransmission>
    {
        public LogEventRequest_dataTransmission() : base("dataTransmission") { }
        public LogEventRequest_dataTransmission Set_bSingleplayerGame(string value) { return SetEventAttribute("bSingleplayerGame", value); }
        public LogEventRequest_dataTransmission Set_bSingleplayerGame(long value) { return SetEventAttribute("bSingleplayerGame", value); }
        public LogEventRequest_dataTransmission Set_bSingleplayerGame(GSData value) { return SetEventAttribute("bSingleplayerGame", value); }
        public LogEventRequest_dataTransmission Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_dataTransmission Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_dataTransmission Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_dataTransmission Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_dataTransmission Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_dataTransmission Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_dataTransmission Set_messageData(string value) { return SetEventAttribute("messageData", value); }
        public LogEventRequest_dataTransmission Set_messageData(long value) { return SetEventAttribute("messageData", value); }
        public LogEventRequest_dataTransmission Set_messageData(GSData value) { return SetEventAttribute("messageData", value); }
        public LogEventRequest_dataTransmission Set_messageId(string value) { return SetEventAttribute("messageId", value); }
        public LogEventRequest_dataTransmission Set_messageId(long value) { return SetEventAttribute("messageId", value); }
        public LogEventRequest_dataTransmission Set_messageId(GSData value) { return SetEventAttribute("messageId", value); }
        public LogEventRequest_dataTransmission Set_targetPlayerId(string value) { return SetEventAttribute("targetPlayerId", value); }
        public LogEventRequest_dataTransmission Set_targetPlayerId(long value) { return SetEventAttribute("targetPlayerId", value); }
        public LogEventRequest_dataTransmission Set_targetPlayerId(GSData value) { return SetEventAttribute("targetPlayerId", value); }
    }

    public class LogEventRequest_declineFriendRequest : LogEventRequestBase<LogEventRequest_declineFriendRequest>
    {
        public LogEventRequest_declineFriendRequest() : base("declineFriendRequest") { }
        public LogEventRequest_declineFriendRequest Set_friendRequestId(string value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_declineFriendRequest Set_friendRequestId(long value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_declineFriendRequest Set_friendRequestId(GSData value) { return SetEventAttribute("friendRequestId", value); }
        public LogEventRequest_declineFriendRequest Set_otherPlayerId(string value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_declineFriendRequest Set_otherPlayerId(long value) { return SetEventAttribute("otherPlayerId", value); }
        public LogEventRequest_declineFriendRequest Set_otherPlayerId(GSData value) { return SetEventAttribute("otherPlayerId", value); }
    }

    public class LogEventRequest_finalizeSteamBuyVirtualGood : LogEventRequestBase<LogEventRequest_finalizeSteamBuyVirtualGood>
    {
        public LogEventRequest_finalizeSteamBuyVirtualGood() : base("finalizeSteamBuyVirtualGood") { }
        public LogEventRequest_finalizeSteamBuyVirtualGood Set_orderID(string value) { return SetEventAttribute("orderID", value); }
        public LogEventRequest_finalizeSteamBuyVirtualGood Set_orderID(long value) { return SetEventAttribute("orderID", value); }
        public LogEventRequest_finalizeSteamBuyVirtualGood Set_orderID(GSData value) { return SetEventAttribute("orderID", value); }
    }

    public class LogEventRequest_findPlayer : LogEventRequestBase<LogEventRequest_findPlayer>
    {
        public LogEventRequest_findPlayer() : base("findPlayer") { }
        public LogEventRequest_findPlayer Set_displayName(string value) { return SetEventAttribute("displayName", value); }
        public LogEventRequest_findPlayer Set_displayName(long value) { return SetEventAttribute("displayName", value); }
        public LogEventRequest_findPlayer Set_displayName(GSData value) { return SetEventAttribute("displayName", value); }
        public LogEventRequest_findPlayer Set_email(string value) { return SetEventAttribute("email", value); }
        public LogEventRequest_findPlayer Set_email(long value) { return SetEventAttribute("email", value); }
        public LogEventRequest_findPlayer Set_email(GSData value) { return SetEventAttribute("email", value); }
        public LogEventRequest_findPlayer Set_entryCount(string value) { return SetEventAttribute("entryCount", value); }
        public LogEventRequest_findPlayer Set_entryCount(long value) { return SetEventAttribute("entryCount", value); }
        public LogEventRequest_findPlayer Set_entryCount(GSData value) { return SetEventAttribute("entryCount", value); }
        public LogEventRequest_findPlayer Set_offset(string value) { return SetEventAttribute("offset", value); }
        public LogEventRequest_findPlayer Set_offset(long value) { return SetEventAttribute("offset", value); }
        public LogEventRequest_findPlayer Set_offset(GSData value) { return SetEventAttribute("offset", value); }
    }

    public class LogEventRequest_getAIDecks : LogEventRequestBase<LogEventRequest_getAIDecks>
    {
        public LogEventRequest_getAIDecks() : base("getAIDecks") { }
    }

    public class LogEventRequest_getCardsCollection : LogEventRequestBase<LogEventRequest_getCardsCollection>
    {
        public LogEventRequest_getCardsCollection() : base("getCardsCollection") { }
    }

    public class LogEventRequest_getCardsText : LogEventRequestBase<LogEventRequest_getCardsText>
    {
        public LogEventRequest_getCardsText() : base("getCardsText") { }
        public LogEventRequest_getCardsText Set_languageType(string value) { return SetEventAttribute("languageType", value); }
        public LogEventRequest_getCardsText Set_languageType(long value) { return SetEventAttribute("languageType", value); }
        public LogEventRequest_getCardsText Set_languageType(GSData value) { return SetEventAttribute("languageType", value); }
    }

    public class LogEventRequest_getGlobalParams : LogEventRequestBase<LogEventRequest_getGlobalParams>
    {
        public LogEventRequest_getGlobalParams() : base("getGlobalParams") { }
    }

    public class LogEventRequest_getMatchForcedWinner : LogEventRequestBase<LogEventRequest_getMatchForcedWinner>
    {
        public LogEventRequest_getMatchForcedWinner() : base("getMatchForcedWinner") { }
        public LogEventRequest_getMatchForcedWinner Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_getMatchForcedWinner Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_getMatchForcedWinner Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_getMatchForcedWinner Set_player1Id(string value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_getMatchForcedWinner Set_player1Id(long value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_getMatchForcedWinner Set_player1Id(GSData value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_getMatchForcedWinner Set_player2Id(string value) { return SetEventAttribute("player2Id", value); }
        public LogEventRequest_getMatchForcedWinner Set_player2Id(long value) { return SetEventAttribute("player2Id", value); }
        public LogEventRequest_getMatchForcedWinner Set_player2Id(GSData value) { return SetEventAttribute("player2Id", value); }
    }

    public class LogEventRequest_getOnBoardingQuests : LogEventRequestBase<LogEventRequest_getOnBoardingQuests>
    {
        public LogEventRequest_getOnBoardingQuests() : base("getOnBoardingQuests") { }
    }

    public class LogEventRequest_getPlayerVirtualGoods : LogEventRequestBase<LogEventRequest_getPlayerVirtualGoods>
    {
        public LogEventRequest_getPlayerVirtualGoods() : base("getPlayerVirtualGoods") { }
    }

    public class LogEventRequest_getRankedBotData : LogEventRequestBase<LogEventRequest_getRankedBotData>
    {
        public LogEventRequest_getRankedBotData() : base("getRankedBotData") { }
    }

    public class LogEventRequest_getRunesForCraftingOnBoarding : LogEventRequestBase<LogEventRequest_getRunesForCraftingOnBoarding>
    {
        public LogEventRequest_getRunesForCraftingOnBoarding() : base("getRunesForCraftingOnBoarding") { }
    }

    public class LogEventRequest_getSeasonMatchHistory : LogEventRequestBase<LogEventRequest_getSeasonMatchHistory>
    {
        public LogEventRequest_getSeasonMatchHistory() : base("getSeasonMatchHistory") { }
    }

    public class LogEventRequest_getUserData : LogEventRequestBase<LogEventRequest_getUserData>
    {
        public LogEventRequest_getUserData() : base("getUserData") { }
    }

    public class LogEventRequest_initiateSteamBuyVirtualGood : LogEventRequestBase<LogEventRequest_initiateSteamBuyVirtualGood>
    {
        public LogEventRequest_initiateSteamBuyVirtualGood() : base("initiateSteamBuyVirtualGood") { }
        public LogEventRequest_initiateSteamBuyVirtualGood Set_gsdata(string value) { return SetEventAttribute("gsdata", value); }
        public LogEventRequest_initiateSteamBuyVirtualGood Set_gsdata(long value) { return SetEventAttribute("gsdata", value); }
        public LogEventRequest_initiateSteamBuyVirtualGood Set_gsdata(GSData value) { return SetEventAttribute("gsdata", value); }
    }

    public class LogEventRequest_joinFriendMatchAsSpectator : LogEventRequestBase<LogEventRequest_joinFriendMatchAsSpectator>
    {
        public LogEventRequest_joinFriendMatchAsSpectator() : base("joinFriendMatchAsSpectator") { }
        public LogEventRequest_joinFriendMatchAsSpectator Set_friendPlayerId(string value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_joinFriendMatchAsSpectator Set_friendPlayerId(long value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_joinFriendMatchAsSpectator Set_friendPlayerId(GSData value) { return SetEventAttribute("friendPlayerId", value); }
    }

    public class LogEventRequest_leaveFriendMatchAsSpectator : LogEventRequestBase<LogEventRequest_leaveFriendMatchAsSpectator>
    {
        public LogEventRequest_leaveFriendMatchAsSpectator() : base("leaveFriendMatchAsSpectator") { }
        public LogEventRequest_leaveFriendMatchAsSpectator Set_friendPlayerId(string value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_leaveFriendMatchAsSpectator Set_friendPlayerId(long value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_leaveFriendMatchAsSpectator Set_friendPlayerId(GSData value) { return SetEventAttribute("friendPlayerId", value); }
    }

    public class LogEventRequest_leaveMatch : LogEventRequestBase<LogEventRequest_leaveMatch>
    {
        public LogEventRequest_leaveMatch() : base("leaveMatch") { }
        public LogEventRequest_leaveMatch Set_reason(string value) { return SetEventAttribute("reason", value); }
        public LogEventRequest_leaveMatch Set_reason(long value) { return SetEventAttribute("reason", value); }
        public LogEventRequest_leaveMatch Set_reason(GSData value) { return SetEventAttribute("reason", value); }
    }

    public class LogEventRequest_logError : LogEventRequestBase<LogEventRequest_logError>
    {
        public LogEventRequest_logError() : base("logError") { }
        public LogEventRequest_logError Set_extraInfo(string value) { return SetEventAttribute("extraInfo", value); }
        public LogEventRequest_logError Set_extraInfo(long value) { return SetEventAttribute("extraInfo", value); }
        public LogEventRequest_logError Set_extraInfo(GSData value) { return SetEventAttribute("extraInfo", value); }
        public LogEventRequest_logError Set_strackTrace(string value) { return SetEventAttribute("strackTrace", value); }
        public LogEventRequest_logError Set_strackTrace(long value) { return SetEventAttribute("strackTrace", value); }
        public LogEventRequest_logError Set_strackTrace(GSData value) { return SetEventAttribute("strackTrace", value); }
        public LogEventRequest_logError Set_text(string value) { return SetEventAttribute("text", value); }
        public LogEventRequest_logError Set_text(long value) { return SetEventAttribute("text", value); }
        public LogEventRequest_logError Set_text(GSData value) { return SetEventAttribute("text", value); }
        public LogEventRequest_logError Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_logError Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_logError Set_type(GSData value) { return SetEventAttribute("type", value); }
    }

    public class LogEventRequest_logMeOut : LogEventRequestBase<LogEventRequest_logMeOut>
    {
        public LogEventRequest_logMeOut() : base("logMeOut") { }
    }

    public class LogEventRequest_openAdventureReward : LogEventRequestBase<LogEventRequest_openAdventureReward>
    {
        public LogEventRequest_openAdventureReward() : base("openAdventureReward") { }
        public LogEventRequest_openAdventureReward Set_stage(string value) { return SetEventAttribute("stage", value); }
        public LogEventRequest_openAdventureReward Set_stage(long value) { return SetEventAttribute("stage", value); }
        public LogEventRequest_openAdventureReward Set_stage(GSData value) { return SetEventAttribute("stage", value); }
    }

    public class LogEventRequest_openChest : LogEventRequestBase<LogEventRequest_openChest>
    {
        public LogEventRequest_openChest() : base("openChest") { }
        public LogEventRequest_openChest Set_chestShortCode(string value) { return SetEventAttribute("chestShortCode", value); }
        public LogEventRequest_openChest Set_chestShortCode(long value) { return SetEventAttribute("chestShortCode", value); }
        public LogEventRequest_openChest Set_chestShortCode(GSData value) { return SetEventAttribute("chestShortCode", value); }
    }

    public class LogEventRequest_openEventCampaignReward : LogEventRequestBase<LogEventRequest_openEventCampaignReward>
    {
        public LogEventRequest_openEventCampaignReward() : base("openEventCampaignReward") { }
        public LogEventRequest_openEventCampaignReward Set_stage(string value) { return SetEventAttribute("stage", value); }
        public LogEventRequest_openEventCampaignReward Set_stage(long value) { return SetEventAttribute("stage", value); }
        public LogEventRequest_openEventCampaignReward Set_stage(GSData value) { return SetEventAttribute("stage", value); }
        public LogEventRequest_openEventCampaignReward Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_openEventCampaignReward Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_openEventCampaignReward Set_type(GSData value) { return SetEventAttribute("type", value); }
    }

    public class LogEventRequest_openJourneyReward : LogEventRequestBase<LogEventRequest_openJourneyReward>
    {
        public LogEventRequest_openJourneyReward() : base("openJourneyReward") { }
        public LogEventRequest_openJourneyReward Set_name(string value) { return SetEventAttribute("name", value); }
        public LogEventRequest_openJourneyReward Set_name(long value) { return SetEventAttribute("name", value); }
        public LogEventRequest_openJourneyReward Set_name(GSData value) { return SetEventAttribute("name", value); }
        public LogEventRequest_openJourneyReward Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_openJourneyReward Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_openJourneyReward Set_type(GSData value) { return SetEventAttribute("type", value); }
    }

    public class LogEventRequest_playerRecievedMove : LogEventRequestBase<LogEventRequest_playerRecievedMove>
    {
        public LogEventRequest_playerRecievedMove() : base("playerRecievedMove") { }
        public LogEventRequest_playerRecievedMove Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_playerRecievedMove Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_playerRecievedMove Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_playerRecievedMove Set_moveNumber(string value) { return SetEventAttribute("moveNumber", value); }
        public LogEventRequest_playerRecievedMove Set_moveNumber(long value) { return SetEventAttribute("moveNumber", value); }
        public LogEventRequest_playerRecievedMove Set_moveNumber(GSData value) { return SetEventAttribute("moveNumber", value); }
        public LogEventRequest_playerRecievedMove Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_playerRecievedMove Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_playerRecievedMove Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_removeFriend : LogEventRequestBase<LogEventRequest_removeFriend>
    {
        public LogEventRequest_removeFriend() : base("removeFriend") { }
        public LogEventRequest_removeFriend Set_friendPlayerId(string value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_removeFriend Set_friendPlayerId(long value) { return SetEventAttribute("friendPlayerId", value); }
        public LogEventRequest_removeFriend Set_friendPlayerId(GSData value) { return SetEventAttribute("friendPlayerId", value); }
    }

    public class LogEventRequest_removeSpectatorFromMe : LogEventRequestBase<LogEventRequest_removeSpectatorFromMe>
    {
        public LogEventRequest_removeSpectatorFromMe() : base("removeSpectatorFromMe") { }
        public LogEventRequest_removeSpectatorFromMe Set_spectatorId(string value) { return SetEventAttribute("spectatorId", value); }
        public LogEventRequest_removeSpectatorFromMe Set_spectatorId(long value) { return SetEventAttribute("spectatorId", value); }
        public LogEventRequest_removeSpectatorFromMe Set_spectatorId(GSData value) { return SetEventAttribute("spectatorId", value); }
    }

    public class LogEventRequest_reportMatchResult : LogEventRequestBase<LogEventRequest_reportMatchResult>
    {
        public LogEventRequest_reportMatchResult() : base("reportMatchResult") { }
        public LogEventRequest_reportMatchResult Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_reportMatchResult Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_reportMatchResult Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_reportMatchResult Set_matchResultData(string value) { return SetEventAttribute("matchResultData", value); }
        public LogEventRequest_reportMatchResult Set_matchResultData(long value) { return SetEventAttribute("matchResultData", value); }
        public LogEventRequest_reportMatchResult Set_matchResultData(GSData value) { return SetEventAttribute("matchResultData", value); }
    }

    public class LogEventRequest_resetAdventureStatus : LogEventRequestBase<LogEventRequest_resetAdventureStatus>
    {
        public LogEventRequest_resetAdventureStatus() : base("resetAdventureStatus") { }
    }

    public class LogEventRequest_salvageAll : LogEventRequestBase<LogEventRequest_salvageAll>
    {
        public LogEventRequest_salvageAll() : base("salvageAll") { }
    }

    public class LogEventRequest_salvageCard : LogEventRequestBase<LogEventRequest_salvageCard>
    {
        public LogEventRequest_salvageCard() : base("salvageCard") { }
        public LogEventRequest_salvageCard Set_cardid(string value) { return SetEventAttribute("cardid", value); }
        public LogEventRequest_salvageCard Set_cardid(long value) { return SetEventAttribute("cardid", value); }
        public LogEventRequest_salvageCard Set_cardid(GSData value) { return SetEventAttribute("cardid", value); }
    }

    public class LogEventRequest_salvageCardBack : LogEventRequestBase<LogEventRequest_salvageCardBack>
    {
        public LogEventRequest_salvageCardBack() : base("salvageCardBack") { }
        public LogEventRequest_salvageCardBack Set_type(string value) { return SetEventAttribute("type", value); }
        public LogEventRequest_salvageCardBack Set_type(long value) { return SetEventAttribute("type", value); }
        public LogEventRequest_salvageCardBack Set_type(GSData value) { return SetEventAttribute("type", value); }
    }

    public class LogEventRequest_sendDataToFriendlyChallengeOpponent : LogEventRequestBase<LogEventRequest_sendDataToFriendlyChallengeOpponent>
    {
        public LogEventRequest_sendDataToFriendlyChallengeOpponent() : base("sendDataToFriendlyChallengeOpponent") { }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_sendDataToFriendlyChallengeOpponent Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_sendFriendRequest : LogEventRequestBase<LogEventRequest_sendFriendRequest>
    {
        public LogEventRequest_sendFriendRequest() : base("sendFriendRequest") { }
        public LogEventRequest_sendFriendRequest Set_toPlayerId(string value) { return SetEventAttribute("toPlayerId", value); }
        public LogEventRequest_sendFriendRequest Set_toPlayerId(long value) { return SetEventAttribute("toPlayerId", value); }
        public LogEventRequest_sendFriendRequest Set_toPlayerId(GSData value) { return SetEventAttribute("toPlayerId", value); }
    }

    public class LogEventRequest_sendMatchImageToSpectator : LogEventRequestBase<LogEventRequest_sendMatchImageToSpectator>
    {
        public LogEventRequest_sendMatchImageToSpectator() : base("sendMatchImageToSpectator") { }
        public LogEventRequest_sendMatchImageToSpectator Set_image(string value) { return SetEventAttribute("image", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_image(long value) { return SetEventAttribute("image", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_image(GSData value) { return SetEventAttribute("image", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_matchData(string value) { return SetEventAttribute("matchData", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_matchData(long value) { return SetEventAttribute("matchData", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_matchData(GSData value) { return SetEventAttribute("matchData", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_thePlayerId(string value) { return SetEventAttribute("thePlayerId", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_thePlayerId(long value) { return SetEventAttribute("thePlayerId", value); }
        public LogEventRequest_sendMatchImageToSpectator Set_thePlayerId(GSData value) { return SetEventAttribute("thePlayerId", value); }
    }

    public class LogEventRequest_setOneSignalPlayerId : LogEventRequestBase<LogEventRequest_setOneSignalPlayerId>
    {
        public LogEventRequest_setOneSignalPlayerId() : base("setOneSignalPlayerId") { }
        public LogEventRequest_setOneSignalPlayerId Set_oneSignalPlayerId(string value) { return SetEventAttribute("oneSignalPlayerId", value); }
        public LogEventRequest_setOneSignalPlayerId Set_oneSignalPlayerId(long value) { return SetEventAttribute("oneSignalPlayerId", value); }
        public LogEventRequest_setOneSignalPlayerId Set_oneSignalPlayerId(GSData value) { return SetEventAttribute("oneSignalPlayerId", value); }
    }

    public class LogEventRequest_setPlayerScriptData : LogEventRequestBase<LogEventRequest_setPlayerScriptData>
    {
        public LogEventRequest_setPlayerScriptData() : base("setPlayerScriptData") { }
        public LogEventRequest_setPlayerScriptData Set_gsData(string value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_setPlayerScriptData Set_gsData(long value) { return SetEventAttribute("gsData", value); }
        public LogEventRequest_setPlayerScriptData Set_gsData(GSData value) { return SetEventAttribute("gsData", value); }
    }

    public class LogEventRequest_setUserLoginDetails : LogEventRequestBase<LogEventRequest_setUserLoginDetails>
    {
        public LogEventRequest_setUserLoginDetails() : base("setUserLoginDetails") { }
        public LogEventRequest_setUserLoginDetails Set_uniqueId(string value) { return SetEventAttribute("uniqueId", value); }
        public LogEventRequest_setUserLoginDetails Set_uniqueId(long value) { return SetEventAttribute("uniqueId", value); }
        public LogEventRequest_setUserLoginDetails Set_uniqueId(GSData value) { return SetEventAttribute("uniqueId", value); }
    }

    public class LogEventRequest_startBattleMatch : LogEventRequestBase<LogEventRequest_startBattleMatch>
    {
        public LogEventRequest_startBattleMatch() : base("startBattleMatch") { }
        public LogEventRequest_startBattleMatch Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatch Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatch Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_startBattleMatchApprove : LogEventRequestBase<LogEventRequest_startBattleMatchApprove>
    {
        public LogEventRequest_startBattleMatchApprove() : base("startBattleMatchApprove") { }
        public LogEventRequest_startBattleMatchApprove Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchApprove Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchApprove Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_startBattleMatchCanceled : LogEventRequestBase<LogEventRequest_startBattleMatchCanceled>
    {
        public LogEventRequest_startBattleMatchCanceled() : base("startBattleMatchCanceled") { }
        public LogEventRequest_startBattleMatchCanceled Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchCanceled Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchCanceled Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_startBattleMatchDecline : LogEventRequestBase<LogEventRequest_startBattleMatchDecline>
    {
        public LogEventRequest_startBattleMatchDecline() : base("startBattleMatchDecline") { }
        public LogEventRequest_startBattleMatchDecline Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchDecline Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchDecline Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_startBattleMatchRequest : LogEventRequestBase<LogEventRequest_startBattleMatchRequest>
    {
        public LogEventRequest_startBattleMatchRequest() : base("startBattleMatchRequest") { }
        public LogEventRequest_startBattleMatchRequest Set_opponentId(string value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchRequest Set_opponentId(long value) { return SetEventAttribute("opponentId", value); }
        public LogEventRequest_startBattleMatchRequest Set_opponentId(GSData value) { return SetEventAttribute("opponentId", value); }
    }

    public class LogEventRequest_startMatch : LogEventRequestBase<LogEventRequest_startMatch>
    {
        public LogEventRequest_startMatch() : base("startMatch") { }
        public LogEventRequest_startMatch Set_data(string value) { return SetEventAttribute("data", value); }
        public LogEventRequest_startMatch Set_data(long value) { return SetEventAttribute("data", value); }
        public LogEventRequest_startMatch Set_data(GSData value) { return SetEventAttribute("data", value); }
        public LogEventRequest_startMatch Set_difficulty(string value) { return SetEventAttribute("difficulty", value); }
        public LogEventRequest_startMatch Set_difficulty(long value) { return SetEventAttribute("difficulty", value); }
        public LogEventRequest_startMatch Set_difficulty(GSData value) { return SetEventAttribute("difficulty", value); }
        public LogEventRequest_startMatch Set_race(string value) { return SetEventAttribute("race", value); }
        public LogEventRequest_startMatch Set_race(long value) { return SetEventAttribute("race", value); }
        public LogEventRequest_startMatch Set_race(GSData value) { return SetEventAttribute("race", value); }
        public LogEventRequest_startMatch Set_shortCode(string value) { return SetEventAttribute("shortCode", value); }
        public LogEventRequest_startMatch Set_shortCode(long value) { return SetEventAttribute("shortCode", value); }
        public LogEventRequest_startMatch Set_shortCode(GSData value) { return SetEventAttribute("shortCode", value); }
    }

    public class LogEventRequest_startTurn : LogEventRequestBase<LogEventRequest_startTurn>
    {
        public LogEventRequest_startTurn() : base("startTurn") { }
        public LogEventRequest_startTurn Set_matchId(string value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_startTurn Set_matchId(long value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_startTurn Set_matchId(GSData value) { return SetEventAttribute("matchId", value); }
        public LogEventRequest_startTurn Set_player1Id(string value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_startTurn Set_player1Id(long value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_startTurn Set_player1Id(GSData value) { return SetEventAttribute("player1Id", value); }
        public LogEventRequest_startTurn Set_player2Id(string value) { return SetEventAttribute("player2Id", value); }
        public LogEventRequest_startTurn Set_player2Id(long value) { return SetEventAttribute("player2Id", value); }
        public LogEventRequest_startTurn Set_player2Id(GSData value) { return SetEventAttribute("player2Id", value); }
        public LogEventRequest_startTurn Set_playerTurn(string value) { return SetEventAttribute("playerTurn", value); }
        public LogEventRequest_startTurn Set_playerTurn(long value) { return SetEventAttribute("playerTurn", value); }
        public LogEventRequest_startTurn Set_playerTurn(GSData value) { return SetEventAttribute("playerTurn", value); }
        public LogEventRequest_startTurn Set_round(string value) { return SetEventAttribute("round", value); }
        public LogEventRequest_startTurn Set_round(long value) { return SetEventAttribute("round", value); }
        public LogEventRequest_startTurn Set_round(GSData value) { return SetEventAttribute("round", value); }
        public LogEventRequest_startTurn Set_turn(string value) { return SetEventAttribute("turn", value); }
        public LogEventRequest_startTurn Set_turn(long value) { return SetEventAttribute("turn", value); }
        public LogEventRequest_startTurn Set_turn(GSData value) { return SetEventAttribute("turn", value); }
        public LogEventRequest_startTurn Set_turnTime(string value) { return SetEventAttribute("turnTime", value); }
        public LogEventRequest_startTurn Set_turnTime(long value) { return SetEventAttribute("turnTime", value); }
        public LogEventRequest_startTurn Set_turnTime(GSData value) { return SetEventAttribute("turnTime", value); }
    }

    public class LogEventRequest_stopSearchingForMatch : LogEventRequestBase<LogEventRequest_stopSearchingForMatch>
    {
        public LogEventRequest_stopSearchingForMatch() : base("stopSearchingForMatch") { }
    }

    public class LogEventRequest_transmuteCards : LogEventRequestBase<LogEventRequest_transmuteCards>
    {
        public LogEventRequest_transmuteCards() : base("transmuteCards") { }
        public LogEventRequest_transmuteCards Set_data(string value) { return SetEventAttribute("data", value); }
        public LogEventRequest_transmuteCards Set_data(long value) { return SetEventAttribute("data", value); }
        public LogEventRequest_transmuteCards Set_data(GSData value) { return SetEventAttribute("data", value); }
    }

    public class LogEventRequest_tryGetDailyReward : LogEventRequestBase<LogEventRequest_tryGetDailyReward>
    {
        public LogEventRequest_tryGetDailyReward() : base("tryGetDailyReward") { }
    }

    public class LogEventRequest_updateLastAlive : LogEventRequestBase<LogEventRequest_updateLastAlive>
    {
        public LogEventRequest_updateLastAlive() : base("updateLastAlive") { }
    }

    public class LogEventRequest_updateOnboardingStatus : LogEventRequestBase<LogEventRequest_updateOnboardingStatus>
    {
        public LogEventRequest_updateOnboardingStatus() : base("updateOnboardingStatus") { }
        public LogEventRequest_updateOnboardingStatus Set_status(string value) { return SetEventAttribute("status", value); }
        public LogEventRequest_updateOnboardingStatus Set_status(long value) { return SetEventAttribute("status", value); }
        public LogEventRequest_updateOnboardingStatus Set_status(GSData value) { return SetEventAttribute("status", value); }
    }

    public class LogEventRequest_updateOneTimeAchievements : LogEventRequestBase<LogEventRequest_updateOneTimeAchievements>
    {
        public LogEventRequest_updateOneTimeAchievements() : base("updateOneTimeAchievements") { }
        public LogEventRequest_updateOneTimeAchievements Set_achievementName(string value) { return SetEventAttribute("achievementName", value); }
        public LogEventRequest_updateOneTimeAchievements Set_achievementName(long value) { return SetEventAttribute("achievementName", value); }
        public LogEventRequest_updateOneTimeAchievements Set_achievementName(GSData value) { return SetEventAttribute("achievementName", value); }
    }

    public class LogEventRequest_updatePlayerPrefs : LogEventRequestBase<LogEventRequest_updatePlayerPrefs>
    {
        public LogEventRequest_updatePlayerPrefs() : base("updatePlayerPrefs") { }
        public LogEventRequest_updatePlayerPrefs Set_prefKey(string value) { return SetEventAttribute("prefKey", value); }
        public LogEventRequest_updatePlayerPrefs Set_prefKey(long value) { return SetEventAttribute("prefKey", value); }
        public LogEventRequest_updatePlayerPrefs Set_prefKey(GSData value) { return SetEventAttribute("prefKey", value); }
        public LogEventRequest_updatePlayerPrefs Set_prefValue(string value) { return SetEventAttribute("prefValue", value); }
        public LogEventRequest_updatePlayerPrefs Set_prefValue(long value) { return SetEventAttribute("prefValue", value); }
        public LogEventRequest_updatePlayerPrefs Set_prefValue(GSData value) { return SetEventAttribute("prefValue", value); }
    }

    public class LogEventRequest_updatePlayerStatus : LogEventRequestBase<LogEventRequest_updatePlayerStatus>
    {
        public LogEventRequest_updatePlayerStatus() : base("updatePlayerStatus") { }
        public LogEventRequest_updatePlayerStatus Set_localDeviceUniqueID(string value) { return SetEventAttribute("localDeviceUniqueID", value); }
        public LogEventRequest_updatePlayerStatus Set_localDeviceUniqueID(long value) { return SetEventAttribute("localDeviceUniqueID", value); }
        public LogEventRequest_updatePlayerStatus Set_localDeviceUniqueID(GSData value) { return SetEventAttribute("localDeviceUniqueID", value); }
        public LogEventRequest_updatePlayerStatus Set_status(string value) { return SetEventAttribute("status", value); }
        public LogEventRequest_updatePlayerStatus Set_status(long value) { return SetEventAttribute("status", value); }
        public LogEventRequest_updatePlayerStatus Set_status(GSData value) { return SetEventAttribute("status", value); }
    }

    public class LogEventRequest_viewedNewCard : LogEventRequestBase<LogEventRequest_viewedNewCard>
    {
        public LogEventRequest_viewedNewCard() : base("viewedNewCard") { }
        public LogEventRequest_viewedNewCard Set_cardId(string value) { return SetEventAttribute("cardId", value); }
        public LogEventRequest_viewedNewCard Set_cardId(long value) { return SetEventAttribute("cardId", value); }
        public LogEventRequest_viewedNewCard Set_cardId(GSData value) { return SetEventAttribute("cardId", value); }
    }

}
