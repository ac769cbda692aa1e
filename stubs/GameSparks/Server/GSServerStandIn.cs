// Stand-in for the game's server (the GameSparks back end), in-process: keeps accounts and each player's
// data, and answers every request and event that the SDK stand-in sends, from the request, the stored
// state and the data folder. Nothing here contacts the network. See README.md in this folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Variables
        static GSServerStandIn _instance;
        static string _dataFolder;
        static string _saveFolder;

        /// <summary>The player authenticated on this connection, or null.</summary>
        public string CurrentPlayerId { get; private set; }

        readonly Random _random = new Random();
        #endregion

        #region Settings
        /// <summary>
        /// The folder of the server's data (cards, texts, configuration, AI decks, goods). Set it before
        /// the first request, or call Restart after; default: the environment variable GS_STANDIN_DATA,
        /// else "GameSparks/Data" beside the program (where the stubs project copies it).
        /// </summary>
        public static string DataFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_dataFolder))
                {
                    string env_ = Environment.GetEnvironmentVariable("GS_STANDIN_DATA");
                    _dataFolder = !string.IsNullOrEmpty(env_) ? env_ : Path.Combine(AppContext.BaseDirectory, "GameSparks", "Data");
                }
                return _dataFolder;
            }
            set { _dataFolder = value; }
        }

        /// <summary>
        /// The folder where the accounts and players' data are kept (players.json); null or empty keeps
        /// them in memory only. Default: the environment variable GS_STANDIN_SAVE, else the engine's
        /// Application.persistentDataPath.
        /// </summary>
        public static string SaveFolder
        {
            get
            {
                if (_saveFolder == null)
                {
                    string env_ = Environment.GetEnvironmentVariable("GS_STANDIN_SAVE");
                    _saveFolder = env_ ?? DefaultSaveFolder();
                }
                return _saveFolder;
            }
            set { _saveFolder = value; }
        }

        static string DefaultSaveFolder()
        {
            return UnityEngine.Application.persistentDataPath;
        }
        #endregion

        #region Instance
        /// <summary>The one server, made on first use from DataFolder and SaveFolder.</summary>
        public static GSServerStandIn Instance
        {
            get
            {
                if (_instance == null) _instance = new GSServerStandIn();
                return _instance;
            }
        }

        GSServerStandIn()
        {
            LoadData();
            LoadPlayers();
            HookExit();
        }

        /// <summary>Drops the server (session, data and players in memory); the next request makes it anew
        /// from DataFolder and SaveFolder.</summary>
        public static void Restart()
        {
            _instance = null;
        }
        #endregion

        #region Session
        /// <summary>Ends the session of the connection (the player is no longer authenticated).</summary>
        public void EndSession()
        {
            GoOffline();
            CurrentPlayerId = null;
        }

        void StartSession(string playerId_)
        {
            CurrentPlayerId = playerId_;
            Player(playerId_).SetLong("lastSeen", NowMillis());
            Player(playerId_).List("inbox").Clear();
            GS.RaiseAuthenticated(playerId_);
        }
        #endregion

        #region Requests
        /// <summary>Answers one request (its JSON with "@class") with the reply's JSON.</summary>
        public GSData Handle(GSData request_)
        {
            string kind_ = request_.GetString("@class") ?? string.Empty;
            return Shared(() => HandleShared(kind_, request_));
        }

        GSData HandleShared(string kind_, GSData request_)
        {
            GSData response_;
            try
            {
                switch (kind_)
                {
                    case ".AuthenticationRequest": response_ = Authenticate(request_); break;
                    case ".RegistrationRequest": response_ = Register(request_); break;
                    case ".FacebookConnectRequest":
                    case ".GooglePlayConnectRequest":
                    case ".SteamConnectRequest":
                        // The platforms are not signed in here, so no platform token is ever valid.
                        response_ = ErrorResponse(request_, "accessToken", "NOTAUTHENTICATED");
                        break;
                    default:
                        if (CurrentPlayerId == null)
                        {
                            response_ = ErrorResponse(request_, "authentication", "NOTAUTHORIZED");
                            break;
                        }
                        response_ = HandleAuthenticated(kind_, request_, Player(CurrentPlayerId));
                        break;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("GSServerStandIn: " + kind_ + " " + request_.GetString("eventKey") + " failed: " + e);
                response_ = ErrorResponse(request_, "error", "SERVER_ERROR");
            }
            return response_;
        }

        GSData HandleAuthenticated(string kind_, GSData request_, PlayerRecord player_)
        {
            switch (kind_)
            {
                case ".LogEventRequest": return HandleEvent(request_, player_);
                case ".ChangeUserDetailsRequest": return ChangeUserDetails(request_, player_);
                case ".BuyVirtualGoodsRequest": return BuyVirtualGoods(request_, player_);
                case ".MatchmakingRequest": return Matchmaking(request_, player_);
                case ".WithdrawChallengeRequest":
                    // No path of the client sends it (RWMatchManager.WithdrawChallengeRequest has no caller).
                    return ErrorResponse(request_, "challengeInstanceId", "INVALID");
                case ".AroundMeLeaderboardRequest": return AroundMeLeaderboard(request_, player_);
                case ".GetTeamRequest": return GetTeam(request_, player_);
                case ".SendFriendMessageRequest": return SendFriendMessage(request_, player_);
                case ".SendTeamChatMessageRequest": return SendTeamChatMessage(request_, player_);
                case ".AnalyticsRequest": return NewResponse(request_);
                case ".IOSBuyGoodsRequest":
                case ".GooglePlayBuyGoodsRequest":
                case ".SteamBuyGoodsRequest":
                    return BuyGoodsWithRealMoney(request_, player_);
                default:
                    return ErrorResponse(request_, "@class", "UNKNOWN_REQUEST");
            }
        }

        /// <summary>A reply holding one error entry {key: value}.</summary>
        public static GSData ErrorResponse(GSData request_, string key_, string value_)
        {
            GSData response_ = NewResponse(request_);
            Dictionary<string, object> error_ = new Dictionary<string, object>();
            error_[key_] = value_;
            response_.BaseData["error"] = error_;
            return response_;
        }

        /// <summary>An empty reply of the kind that answers request_.</summary>
        public static GSData NewResponse(GSData request_)
        {
            GSData response_ = new GSData();
            string kind_ = request_ == null ? null : request_.GetString("@class");
            if (kind_ != null && kind_.EndsWith("Request")) kind_ = kind_.Substring(0, kind_.Length - "Request".Length) + "Response";
            response_.BaseData["@class"] = kind_ ?? ".Response";
            if (request_ != null && request_.ContainsKey("requestId")) response_.BaseData["requestId"] = request_.GetString("requestId");
            return response_;
        }

        /// <summary>A reply whose "scriptData" is scriptData_.</summary>
        static GSData ScriptResponse(GSData request_, Dictionary<string, object> scriptData_)
        {
            GSData response_ = NewResponse(request_);
            response_.BaseData["scriptData"] = scriptData_ ?? new Dictionary<string, object>();
            return response_;
        }
        #endregion

        #region Helpers
        static string NewId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 24);
        }

        static long NowMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        static Dictionary<string, object> Obj(params object[] keysAndValues_)
        {
            Dictionary<string, object> dict_ = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keysAndValues_.Length; i += 2)
                dict_[(string)keysAndValues_[i]] = GSRequestData.Normalise(keysAndValues_[i + 1]);
            return dict_;
        }
        #endregion
    }
}
