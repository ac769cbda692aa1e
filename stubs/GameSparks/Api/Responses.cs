// Stand-in for the GameSparks SDK: the typed replies of the requests that the game sends, read from the
// reply's JSON.
using System;
using System.Collections.Generic;
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
    public class LogEventResponse : GSTypedResponse
    {
        public LogEventResponse(GSData data) : base(data) { }
    }

    public class AuthenticationResponse : GSTypedResponse
    {
        public AuthenticationResponse(GSData data) : base(data) { }
        public string AuthToken { get { return response.GetString("authToken"); } }
        public string DisplayName { get { return response.GetString("displayName"); } }
        public bool? NewPlayer { get { return response.GetBoolean("newPlayer"); } }
        public string UserId { get { return response.GetString("userId"); } }
    }

    public class RegistrationResponse : GSTypedResponse
    {
        public RegistrationResponse(GSData data) : base(data) { }
        public string AuthToken { get { return response.GetString("authToken"); } }
        public string DisplayName { get { return response.GetString("displayName"); } }
        public bool? NewPlayer { get { return response.GetBoolean("newPlayer"); } }
        public string UserId { get { return response.GetString("userId"); } }
    }

    public class ChangeUserDetailsResponse : GSTypedResponse
    {
        public ChangeUserDetailsResponse(GSData data) : base(data) { }
    }

    public class BuyVirtualGoodResponse : GSTypedResponse
    {
        public BuyVirtualGoodResponse(GSData data) : base(data) { }

        public class _Boughtitem
        {
            readonly GSData _data;
            public _Boughtitem(GSData data) { _data = data ?? new GSData(); }
            public string ShortCode { get { return _data.GetString("shortCode"); } }
            public int? Quantity { get { return _data.GetInt("quantity"); } }
            public GSData BaseData { get { return _data; } }
        }

        public GSEnumerable<_Boughtitem> BoughtItems
        {
            get { return new GSEnumerable<_Boughtitem>(response.GetGSDataList("boughtItems"), x => new _Boughtitem(x)); }
        }

        public long? CurrencyConsumed { get { return response.GetNumber("currencyConsumed"); } }
        public long? CurrencyType { get { return response.GetNumber("currencyType"); } }
        public List<string> TransactionIds { get { return response.GetStringList("transactionIds"); } }
    }

    public class AroundMeLeaderboardResponse : GSTypedResponse
    {
        public AroundMeLeaderboardResponse(GSData data) : base(data) { }

        public class _LeaderboardData
        {
            readonly GSData _data;
            public _LeaderboardData(GSData data) { _data = data ?? new GSData(); }
            public GSData BaseData { get { return _data; } }
            public string City { get { return _data.GetString("city"); } }
            public string Country { get { return _data.GetString("country"); } }
            public string UserName { get { return _data.GetString("userName"); } }
            public string UserId { get { return _data.GetString("userId"); } }
            public string When { get { return _data.GetString("when"); } }
            public long? Rank { get { return _data.GetNumber("rank"); } }
            public string ExternalIds { get { return _data.GetString("externalIds"); } }
            public object GetNumberValue(string name) { return _data.GetNumber(name); }
            public string GetStringValue(string name) { return _data.GetString(name); }
        }

        public GSEnumerable<_LeaderboardData> Data
        {
            get { return new GSEnumerable<_LeaderboardData>(response.GetGSDataList("data"), x => new _LeaderboardData(x)); }
        }

        public GSEnumerable<_LeaderboardData> First
        {
            get { return new GSEnumerable<_LeaderboardData>(response.GetGSDataList("first"), x => new _LeaderboardData(x)); }
        }

        public string LeaderboardShortCode { get { return response.GetString("leaderboardShortCode"); } }
        public bool? Social { get { return response.GetBoolean("social"); } }
    }

    public class GetTeamResponse : GSTypedResponse
    {
        public GetTeamResponse(GSData data) : base(data) { }

        public class _Player
        {
            readonly GSData _data;
            public _Player(GSData data) { _data = data ?? new GSData(); }
            public GSData BaseData { get { return _data; } }
            public string Id { get { return _data.GetString("id"); } }
            public string DisplayName { get { return _data.GetString("displayName"); } }
            public bool? Online { get { return _data.GetBoolean("online"); } }
            public GSData ScriptData { get { return _data.GetGSData("scriptData"); } }
            public GSData ExternalIds { get { return _data.GetGSData("externalIds"); } }
            public List<string> Achievements { get { return _data.GetStringList("achievements"); } }
            public GSData VirtualGoods { get { return _data.GetGSData("virtualGoods"); } }
        }

        public GSEnumerable<_Player> Members
        {
            get { return new GSEnumerable<_Player>(response.GetGSDataList("members"), x => new _Player(x)); }
        }

        public _Player Owner
        {
            get { GSData owner_ = response.GetGSData("owner"); return owner_ == null ? null : new _Player(owner_); }
        }

        public string TeamId { get { return response.GetString("teamId"); } }
        public string TeamName { get { return response.GetString("teamName"); } }
        public string TeamType { get { return response.GetString("teamType"); } }
    }

    public class MatchmakingResponse : GSTypedResponse
    {
        public MatchmakingResponse(GSData data) : base(data) { }
    }

    public class WithdrawChallengeResponse : GSTypedResponse
    {
        public WithdrawChallengeResponse(GSData data) : base(data) { }
        public string ChallengeInstanceId { get { return response.GetString("challengeInstanceId"); } }
    }

    public class SendFriendMessageResponse : GSTypedResponse
    {
        public SendFriendMessageResponse(GSData data) : base(data) { }
    }

    public class SendTeamChatMessageResponse : GSTypedResponse
    {
        public SendTeamChatMessageResponse(GSData data) : base(data) { }
    }

    public class AnalyticsResponse : GSTypedResponse
    {
        public AnalyticsResponse(GSData data) : base(data) { }
    }
}
