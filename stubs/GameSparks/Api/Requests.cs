// Stand-in for the GameSparks SDK: the built-in requests that the game sends, each a JSON object with
// builder setters; Send goes to the in-process server stand-in.
using System;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests
{
    public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, AuthenticationResponse>
    {
        public AuthenticationRequest() : base(".AuthenticationRequest", x => new AuthenticationResponse(x)) { }
        public AuthenticationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
        public AuthenticationRequest SetPassword(string password) { request.AddString("password", password); return this; }
    }

    public class RegistrationRequest : GSTypedRequest<RegistrationRequest, RegistrationResponse>
    {
        public RegistrationRequest() : base(".RegistrationRequest", x => new RegistrationResponse(x)) { }
        public RegistrationRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
        public RegistrationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
        public RegistrationRequest SetPassword(string password) { request.AddString("password", password); return this; }
    }

    public class ChangeUserDetailsRequest : GSTypedRequest<ChangeUserDetailsRequest, ChangeUserDetailsResponse>
    {
        public ChangeUserDetailsRequest() : base(".ChangeUserDetailsRequest", x => new ChangeUserDetailsResponse(x)) { }
        public ChangeUserDetailsRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
        public ChangeUserDetailsRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
        public ChangeUserDetailsRequest SetNewPassword(string newPassword) { request.AddString("newPassword", newPassword); return this; }
        public ChangeUserDetailsRequest SetOldPassword(string oldPassword) { request.AddString("oldPassword", oldPassword); return this; }
        public ChangeUserDetailsRequest SetLanguage(string language) { request.AddString("language", language); return this; }
    }

    public class BuyVirtualGoodsRequest : GSTypedRequest<BuyVirtualGoodsRequest, BuyVirtualGoodResponse>
    {
        public BuyVirtualGoodsRequest() : base(".BuyVirtualGoodsRequest", x => new BuyVirtualGoodResponse(x)) { }
        public BuyVirtualGoodsRequest SetShortCode(string shortCode) { request.AddString("shortCode", shortCode); return this; }
        public BuyVirtualGoodsRequest SetCurrencyType(long currencyType) { request.AddNumber("currencyType", currencyType); return this; }
        public BuyVirtualGoodsRequest SetQuantity(long quantity) { request.AddNumber("quantity", quantity); return this; }
    }

    public class MatchmakingRequest : GSTypedRequest<MatchmakingRequest, MatchmakingResponse>
    {
        public MatchmakingRequest() : base(".MatchmakingRequest", x => new MatchmakingResponse(x)) { }
        public MatchmakingRequest SetAction(string action) { request.AddString("action", action); return this; }
        public MatchmakingRequest SetMatchShortCode(string matchShortCode) { request.AddString("matchShortCode", matchShortCode); return this; }
        public MatchmakingRequest SetMatchGroup(string matchGroup) { request.AddString("matchGroup", matchGroup); return this; }
        public MatchmakingRequest SetSkill(long skill) { request.AddNumber("skill", skill); return this; }
        public MatchmakingRequest SetMatchData(GSData matchData) { request.AddObject("matchData", matchData); return this; }
    }

    public class WithdrawChallengeRequest : GSTypedRequest<WithdrawChallengeRequest, WithdrawChallengeResponse>
    {
        public WithdrawChallengeRequest() : base(".WithdrawChallengeRequest", x => new WithdrawChallengeResponse(x)) { }
        public WithdrawChallengeRequest SetChallengeInstanceId(string challengeInstanceId) { request.AddString("challengeInstanceId", challengeInstanceId); return this; }
        public WithdrawChallengeRequest SetMessage(string message) { request.AddString("message", message); return this; }
    }

    public class AroundMeLeaderboardRequest : GSTypedRequest<AroundMeLeaderboardRequest, AroundMeLeaderboardResponse>
    {
        public AroundMeLeaderboardRequest() : base(".AroundMeLeaderboardRequest", x => new AroundMeLeaderboardResponse(x)) { }
        public AroundMeLeaderboardRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
        public AroundMeLeaderboardRequest SetIncludeFirst(long includeFirst) { request.AddNumber("includeFirst", includeFirst); return this; }
        public AroundMeLeaderboardRequest SetIncludeLast(long includeLast) { request.AddNumber("includeLast", includeLast); return this; }
        public AroundMeLeaderboardRequest SetLeaderboardShortCode(string leaderboardShortCode) { request.AddString("leaderboardShortCode", leaderboardShortCode); return this; }
        public AroundMeLeaderboardRequest SetSocial(bool social) { request.AddBoolean("social", social); return this; }
        public AroundMeLeaderboardRequest SetTeamTypes(List<string> teamTypes) { request.AddStringList("teamTypes", teamTypes); return this; }
    }

    public class SendFriendMessageRequest : GSTypedRequest<SendFriendMessageRequest, SendFriendMessageResponse>
    {
        public SendFriendMessageRequest() : base(".SendFriendMessageRequest", x => new SendFriendMessageResponse(x)) { }
        public SendFriendMessageRequest SetFriendIds(List<string> friendIds) { request.AddStringList("friendIds", friendIds); return this; }
        public SendFriendMessageRequest SetMessage(string message) { request.AddString("message", message); return this; }
    }

    public class SendTeamChatMessageRequest : GSTypedRequest<SendTeamChatMessageRequest, SendTeamChatMessageResponse>
    {
        public SendTeamChatMessageRequest() : base(".SendTeamChatMessageRequest", x => new SendTeamChatMessageResponse(x)) { }
        public SendTeamChatMessageRequest SetMessage(string message) { request.AddString("message", message); return this; }
        public SendTeamChatMessageRequest SetOwnerId(string ownerId) { request.AddString("ownerId", ownerId); return this; }
        public SendTeamChatMessageRequest SetTeamId(string teamId) { request.AddString("teamId", teamId); return this; }
        public SendTeamChatMessageRequest SetTeamType(string teamType) { request.AddString("teamType", teamType); return this; }
    }

    public class GetTeamRequest : GSTypedRequest<GetTeamRequest, GetTeamResponse>
    {
        public GetTeamRequest() : base(".GetTeamRequest", x => new GetTeamResponse(x)) { }
        public GetTeamRequest SetOwnerId(string ownerId) { request.AddString("ownerId", ownerId); return this; }
        public GetTeamRequest SetTeamId(string teamId) { request.AddString("teamId", teamId); return this; }
        public GetTeamRequest SetTeamType(string teamType) { request.AddString("teamType", teamType); return this; }
    }

    public class AnalyticsRequest : GSTypedRequest<AnalyticsRequest, AnalyticsResponse>
    {
        public AnalyticsRequest() : base(".AnalyticsRequest", x => new AnalyticsResponse(x)) { }
        public AnalyticsRequest SetData(GSData data) { request.AddObject("data", data); return this; }
        public AnalyticsRequest SetKey(string key) { request.AddString("key", key); return this; }
        public AnalyticsRequest SetStart(bool start) { request.AddBoolean("start", start); return this; }
        public AnalyticsRequest SetEnd(bool end) { request.AddBoolean("end", end); return this; }
    }

    public class FacebookConnectRequest : GSTypedRequest<FacebookConnectRequest, AuthenticationResponse>
    {
        public FacebookConnectRequest() : base(".FacebookConnectRequest", x => new AuthenticationResponse(x)) { }
        public FacebookConnectRequest SetAccessToken(string accessToken) { request.AddString("accessToken", accessToken); return this; }
        public FacebookConnectRequest SetCode(string code) { request.AddString("code", code); return this; }
        public FacebookConnectRequest SetDoNotLinkToCurrentPlayer(bool doNotLinkToCurrentPlayer) { request.AddBoolean("doNotLinkToCurrentPlayer", doNotLinkToCurrentPlayer); return this; }
        public FacebookConnectRequest SetErrorOnSwitch(bool errorOnSwitch) { request.AddBoolean("errorOnSwitch", errorOnSwitch); return this; }
        public FacebookConnectRequest SetSwitchIfPossible(bool switchIfPossible) { request.AddBoolean("switchIfPossible", switchIfPossible); return this; }
        public FacebookConnectRequest SetSyncDisplayName(bool syncDisplayName) { request.AddBoolean("syncDisplayName", syncDisplayName); return this; }
    }

    public class GooglePlayConnectRequest : GSTypedRequest<GooglePlayConnectRequest, AuthenticationResponse>
    {
        public GooglePlayConnectRequest() : base(".GooglePlayConnectRequest", x => new AuthenticationResponse(x)) { }
        public GooglePlayConnectRequest SetAccessToken(string accessToken) { request.AddString("accessToken", accessToken); return this; }
        public GooglePlayConnectRequest SetCode(string code) { request.AddString("code", code); return this; }
        public GooglePlayConnectRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
        public GooglePlayConnectRequest SetRedirectUri(string redirectUri) { request.AddString("redirectUri", redirectUri); return this; }
        public GooglePlayConnectRequest SetDoNotLinkToCurrentPlayer(bool doNotLinkToCurrentPlayer) { request.AddBoolean("doNotLinkToCurrentPlayer", doNotLinkToCurrentPlayer); return this; }
        public GooglePlayConnectRequest SetSwitchIfPossible(bool switchIfPossible) { request.AddBoolean("switchIfPossible", switchIfPossible); return this; }
    }

    public class SteamConnectRequest : GSTypedRequest<SteamConnectRequest, AuthenticationResponse>
    {
        public SteamConnectRequest() : base(".SteamConnectRequest", x => new AuthenticationResponse(x)) { }
        public SteamConnectRequest SetSessionTicket(string sessionTicket) { request.AddString("sessionTicket", sessionTicket); return this; }
        public SteamConnectRequest SetDoNotLinkToCurrentPlayer(bool doNotLinkToCurrentPlayer) { request.AddBoolean("doNotLinkToCurrentPlayer", doNotLinkToCurrentPlayer); return this; }
        public SteamConnectRequest SetSwitchIfPossible(bool switchIfPossible) { request.AddBoolean("switchIfPossible", switchIfPossible); return this; }
    }

    public class IOSBuyGoodsRequest : GSTypedRequest<IOSBuyGoodsRequest, BuyVirtualGoodResponse>
    {
        public IOSBuyGoodsRequest() : base(".IOSBuyGoodsRequest", x => new BuyVirtualGoodResponse(x)) { }
        public IOSBuyGoodsRequest SetReceipt(string receipt) { request.AddString("receipt", receipt); return this; }
        public IOSBuyGoodsRequest SetSandbox(bool sandbox) { request.AddBoolean("sandbox", sandbox); return this; }
        public IOSBuyGoodsRequest SetUniqueTransactionByPlayer(bool uniqueTransactionByPlayer) { request.AddBoolean("uniqueTransactionByPlayer", uniqueTransactionByPlayer); return this; }
    }

    public class GooglePlayBuyGoodsRequest : GSTypedRequest<GooglePlayBuyGoodsRequest, BuyVirtualGoodResponse>
    {
        public GooglePlayBuyGoodsRequest() : base(".GooglePlayBuyGoodsRequest", x => new BuyVirtualGoodResponse(x)) { }
        public GooglePlayBuyGoodsRequest SetSignedData(string signedData) { request.AddString("signedData", signedData); return this; }
        public GooglePlayBuyGoodsRequest SetSignature(string signature) { request.AddString("signature", signature); return this; }
        public GooglePlayBuyGoodsRequest SetUniqueTransactionByPlayer(bool uniqueTransactionByPlayer) { request.AddBoolean("uniqueTransactionByPlayer", uniqueTransactionByPlayer); return this; }
    }

    public class SteamBuyGoodsRequest : GSTypedRequest<SteamBuyGoodsRequest, BuyVirtualGoodResponse>
    {
        public SteamBuyGoodsRequest() : base(".SteamBuyGoodsRequest", x => new BuyVirtualGoodResponse(x)) { }
        public SteamBuyGoodsRequest SetOrderId(string orderId) { request.AddString("orderId", orderId); return this; }
        public SteamBuyGoodsRequest SetUniqueTransactionByPlayer(bool uniqueTransactionByPlayer) { request.AddBoolean("uniqueTransactionByPlayer", uniqueTransactionByPlayer); return this; }
    }
}
