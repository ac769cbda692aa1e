// Stand-in for the GameSparks SDK: the messages that the server pushes (GSMessage and its kinds), each with
// its static Listener, and GSMessageHandler._AllMessages, which sees every message first.
using System;
using System.Collections.Generic;
using GameSparks.Core;

namespace GameSparks.Api.Messages
{
    /// <summary>A message from the server: its JSON ("@class", "extCode", "data" ...).</summary>
    public class GSMessage
    {
        protected readonly GSData _data;

        public GSMessage(GSData data)
        {
            _data = data ?? new GSData();
        }

        public GSData BaseData { get { return _data; } }

        public IDictionary<string, object> JSONData { get { return _data.BaseData; } }

        public string JSONString { get { return _data.JSON; } }

        public string MessageId { get { return _data.GetString("messageId"); } }

        public string ExtCode { get { return _data.GetString("extCode"); } }

        public string Title { get { return _data.GetString("title"); } }

        public string SubTitle { get { return _data.GetString("subTitle"); } }

        public string Summary { get { return _data.GetString("summary"); } }

        public GSData Data { get { return _data.GetGSData("data"); } }

        public override string ToString() { return _data.JSON; }

        /// <summary>Builds the message of the kind its "@class" names and hands it to its listeners.</summary>
        internal static void Dispatch(GSData data_)
        {
            string kind_ = data_.GetString("@class") ?? string.Empty;
            GSMessage message_;
            switch (kind_)
            {
                case ".ScriptMessage": message_ = new ScriptMessage(data_); break;
                case ".MatchFoundMessage": message_ = new MatchFoundMessage(data_); break;
                case ".MatchNotFoundMessage": message_ = new MatchNotFoundMessage(data_); break;
                case ".ChallengeStartedMessage": message_ = new ChallengeStartedMessage(data_); break;
                case ".AchievementEarnedMessage": message_ = new AchievementEarnedMessage(data_); break;
                case ".SessionTerminatedMessage": message_ = new SessionTerminatedMessage(data_); break;
                case ".TeamChatMessage": message_ = new TeamChatMessage(data_); break;
                case ".FriendMessage": message_ = new FriendMessage(data_); break;
                // Any "@class" not listed above, including message kinds for which GameSparks has
                // its own class such as NewHighScoreMessage, becomes a plain GSMessage in this
                // stub, so only _AllMessages sees it and no typed Listener is called.
                default: message_ = new GSMessage(data_); break;
            }
            if (GSMessageHandler._AllMessages != null) GSMessageHandler._AllMessages(message_);
            message_.NotifyListeners();
        }

        protected virtual void NotifyListeners() { }
    }

    public static class GSMessageHandler
    {
        /// <summary>Called with every message before its own listener.</summary>
        public static Action<GSMessage> _AllMessages;
    }

    public class ScriptMessage : GSMessage
    {
        public static Action<ScriptMessage> Listener;
        public ScriptMessage(GSData data) : base(data) { }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class MatchFoundMessage : GSMessage
    {
        public static Action<MatchFoundMessage> Listener;
        public MatchFoundMessage(GSData data) : base(data) { }
        public string MatchId { get { return _data.GetString("matchId"); } }
        public string MatchShortCode { get { return _data.GetString("matchShortCode"); } }
        public long? MatchGroup { get { return _data.GetNumber("matchGroup"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class MatchNotFoundMessage : GSMessage
    {
        public static Action<MatchNotFoundMessage> Listener;
        public MatchNotFoundMessage(GSData data) : base(data) { }
        public string MatchShortCode { get { return _data.GetString("matchShortCode"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class ChallengeStartedMessage : GSMessage
    {
        public static Action<ChallengeStartedMessage> Listener;
        public ChallengeStartedMessage(GSData data) : base(data) { }
        public GSData Challenge { get { return _data.GetGSData("challenge"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class AchievementEarnedMessage : GSMessage
    {
        public static Action<AchievementEarnedMessage> Listener;
        public AchievementEarnedMessage(GSData data) : base(data) { }
        public string AchievementName { get { return _data.GetString("achievementName"); } }
        public string AchievementShortCode { get { return _data.GetString("achievementShortCode"); } }
        public string CurrencyAwards { get { return _data.GetString("currencyAwards"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class SessionTerminatedMessage : GSMessage
    {
        public static Action<SessionTerminatedMessage> Listener;
        public SessionTerminatedMessage(GSData data) : base(data) { }
        public string AuthToken { get { return _data.GetString("authToken"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class TeamChatMessage : GSMessage
    {
        public static Action<TeamChatMessage> Listener;
        public TeamChatMessage(GSData data) : base(data) { }
        public string Message { get { return _data.GetString("message"); } }
        public string OwnerId { get { return _data.GetString("ownerId"); } }
        public string TeamId { get { return _data.GetString("teamId"); } }
        public string TeamType { get { return _data.GetString("teamType"); } }
        public string Who { get { return _data.GetString("who"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }

    public class FriendMessage : GSMessage
    {
        public static Action<FriendMessage> Listener;
        public FriendMessage(GSData data) : base(data) { }
        public string FromId { get { return _data.GetString("fromId"); } }
        public string Message { get { return _data.GetString("message"); } }
        public string Who { get { return _data.GetString("who"); } }
        protected override void NotifyListeners() { if (Listener != null) Listener(this); }
    }
}
