// Stand-in for the game's server: who is online and the messages pushed to players. Programs started on one
// SaveFolder share players.json: a message for another player waits in that player's record ("inbox") until
// the program connected as that player takes it (Shared, from its GS.Update frames, Poll); a player is online
// while a program connected as the player refreshes "lastSeen".
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Variables
        /// <summary>A player whose program has not refreshed "lastSeen" for this long is offline.</summary>
        const long ONLINE_MILLIS = 10000;
        /// <summary>How often (wall time) a program refreshes its player's "lastSeen" and takes its messages.</summary>
        const long POLL_MILLIS = 200;
        long _lastPoll;
        static bool _bExitHooked;
        #endregion

        #region Online
        /// <summary>True while a program is connected as the player (this one, or another on the same SaveFolder).</summary>
        public bool IsOnline(string playerId_)
        {
            return Shared(() =>
            {
                PlayerRecord p_ = Player(playerId_);
                return p_ != null && (p_.Id == CurrentPlayerId || NowMillis() - p_.GetLong("lastSeen") < ONLINE_MILLIS);
            });
        }

        /// <summary>Called by GS.Update every frame: the connected player's program refreshes "lastSeen", takes
        /// its messages (Shared) and ends the turns of its match whose time is up.</summary>
        internal static void PollInstance()
        {
            GSServerStandIn server_ = _instance;
            if (server_ == null || server_.CurrentPlayerId == null || NowMillis() - server_._lastPoll < POLL_MILLIS) return;
            server_._lastPoll = NowMillis();
            server_.Shared(() =>
            {
                PlayerRecord me_ = server_.Player(server_.CurrentPlayerId);
                if (me_ != null)
                {
                    me_.SetLong("lastSeen", NowMillis());
                    server_.EndTurnIfTimeUp(me_);
                }
                return 0;
            });
        }

        /// <summary>The connected player goes offline (log-out, the program's end) and leaves matchmaking; the friends
        /// hear it as the player's status 0 (Offline) on the team chat, as the client sends its status ("updateStatus:N").</summary>
        void GoOffline()
        {
            if (CurrentPlayerId == null) return;
            Shared(() =>
            {
                PlayerRecord me_ = Player(CurrentPlayerId);
                if (me_ == null) return 0;
                me_.SetLong("lastSeen", 0);
                SetSearching(me_, null);
                SendTeamChatMessage(new GSData(Obj("message", "updateStatus:0")), me_);
                return 0;
            });
        }

        /// <summary>At the program's end its player goes offline.</summary>
        static void HookExit()
        {
            if (_bExitHooked) return;
            _bExitHooked = true;
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (_instance != null) _instance.GoOffline(); };
        }
        #endregion

        #region Messages
        /// <summary>
        /// Pushes a message (its JSON with "@class") to a player (null: the connected one). It waits in the
        /// player's record for the program connected as that player, which delivers it as a reply (on the next
        /// frame); all players see the messages in the order they were pushed. A message for a player who is
        /// offline is dropped.
        /// </summary>
        public void PushMessage(string playerId_, Dictionary<string, object> message_)
        {
            Shared(() =>
            {
                PlayerRecord p_ = Player(playerId_ ?? CurrentPlayerId);
                if (p_ != null && IsOnline(p_.Id)) p_.List("inbox").Add(GSJson.From(GSJson.To(message_)));
                return 0;
            });
        }

        /// <summary>A ScriptMessage with extCode_ and data_ for a player (null: the connected one).</summary>
        public void PushScriptMessage(string extCode_, Dictionary<string, object> data_, string playerId_ = null)
        {
            Dictionary<string, object> message_ = new Dictionary<string, object>();
            message_["@class"] = ".ScriptMessage";
            message_["extCode"] = extCode_;
            message_["messageId"] = NewId();
            message_["data"] = data_ ?? new Dictionary<string, object>();
            PushMessage(playerId_, message_);
        }

        /// <summary>Takes the messages waiting for the connected player.</summary>
        List<object> TakeInbox()
        {
            PlayerRecord me_ = Player(CurrentPlayerId);
            if (me_ == null) return new List<object>();
            List<object> inbox_ = new List<object>(me_.List("inbox"));
            me_.List("inbox").Clear();
            return inbox_;
        }
        #endregion
    }
}
