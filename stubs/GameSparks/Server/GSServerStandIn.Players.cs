// Stand-in for the game's server: the accounts and the players' records, kept in memory and in
// players.json under SaveFolder (when set), which the programs started on one folder share: each request
// reads it fresh and writes it back under a lock. Passwords are kept as SHA-256 hashes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GameSparks.Api.Messages;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        /// <summary>One player's record: a JSON object (account, currencies, cards, decks, prefs, progress).</summary>
        public class PlayerRecord
        {
            public readonly Dictionary<string, object> Doc;

            public PlayerRecord(Dictionary<string, object> doc_) { Doc = doc_; }

            public GSData Data { get { return new GSData(Doc); } }

            public string Id { get { return Data.GetString("playerId"); } }
            public string UserName { get { return Data.GetString("userName"); } }
            public string DisplayName { get { return Data.GetString("displayName"); } set { Doc["displayName"] = value; } }

            public long GetLong(string key_) { return Data.GetLong(key_) ?? 0; }
            public void SetLong(string key_, long value_) { Doc[key_] = value_; }
            public void AddLong(string key_, long delta_) { Doc[key_] = GetLong(key_) + delta_; }

            public string GetString(string key_) { return Data.GetString(key_); }
            public void SetString(string key_, string value_) { Doc[key_] = value_; }

            /// <summary>The list under key_, made empty when missing.</summary>
            public List<object> List(string key_)
            {
                object value_;
                if (!Doc.TryGetValue(key_, out value_) || !(value_ is List<object>))
                {
                    value_ = new List<object>();
                    Doc[key_] = value_;
                }
                return (List<object>)value_;
            }

            /// <summary>The object under key_, made empty when missing.</summary>
            public Dictionary<string, object> Object(string key_)
            {
                object value_;
                if (!Doc.TryGetValue(key_, out value_) || !(value_ is Dictionary<string, object>))
                {
                    value_ = new Dictionary<string, object>();
                    Doc[key_] = value_;
                }
                return (Dictionary<string, object>)value_;
            }

            public List<int> Ints(string key_)
            {
                return Data.GetIntList(key_) ?? new List<int>();
            }

            public void SetInts(string key_, List<int> values_)
            {
                List<object> list_ = new List<object>();
                foreach (int v in values_) list_.Add((long)v);
                Doc[key_] = list_;
            }
        }

        #region Variables
        Dictionary<string, object> _players = new Dictionary<string, object>();
        /// <summary>The matches between two players (matchId → the match), shared in players.json.</summary>
        Dictionary<string, object> _matches = new Dictionary<string, object>();
        int _sharedDepth;
        #endregion

        #region Players
        /// <summary>The record of the player with id playerId_, or null.</summary>
        public PlayerRecord Player(string playerId_)
        {
            object doc_;
            if (playerId_ == null || !_players.TryGetValue(playerId_, out doc_)) return null;
            return new PlayerRecord((Dictionary<string, object>)doc_);
        }

        /// <summary>The record of the player whose user name (any case) or e-mail is name_, or null.</summary>
        public PlayerRecord FindPlayerByNameOrEmail(string name_)
        {
            if (string.IsNullOrEmpty(name_)) return null;
            foreach (object doc_ in _players.Values)
            {
                PlayerRecord p_ = new PlayerRecord((Dictionary<string, object>)doc_);
                if (string.Equals(p_.UserName, name_, StringComparison.OrdinalIgnoreCase)) return p_;
                if (string.Equals(p_.GetString("email"), name_, StringComparison.OrdinalIgnoreCase)) return p_;
            }
            return null;
        }

        public IEnumerable<PlayerRecord> AllPlayers()
        {
            foreach (object doc_ in _players.Values) yield return new PlayerRecord((Dictionary<string, object>)doc_);
        }

        static string HashPassword(string playerId_, string password_)
        {
            using (SHA256 sha_ = SHA256.Create())
            {
                byte[] hash_ = sha_.ComputeHash(Encoding.UTF8.GetBytes(playerId_ + ":" + (password_ ?? string.Empty)));
                return Convert.ToBase64String(hash_);
            }
        }

        /// <summary>
        /// Makes an account (as a registration does) and returns its player id; null when the user name
        /// or e-mail is taken. For tests and the start: the player starts with the new-player state of
        /// the data folder (newPlayer.json).
        /// </summary>
        public string CreateAccount(string userName_, string password_, string email_ = null, string displayName_ = null)
        {
            if (FindPlayerByNameOrEmail(userName_) != null) return null;
            if (!string.IsNullOrEmpty(email_) && FindPlayerByNameOrEmail(email_) != null) return null;

            string id_ = NewId();
            Dictionary<string, object> doc_ = NewPlayerDoc();
            doc_["playerId"] = id_;
            doc_["userName"] = userName_;
            doc_["displayName"] = string.IsNullOrEmpty(displayName_) ? userName_ : displayName_;
            doc_["email"] = email_ ?? string.Empty;
            doc_["passwordHash"] = HashPassword(id_, password_);
            doc_["created"] = NowMillis();
            _players[id_] = doc_;
            // A new player starts with the first quests of server.json.
            PlayerRecord player_ = new PlayerRecord(doc_);
            long questCount_ = ServerConfig.GetLong("activeQuests") ?? 3;
            for (int i = player_.List("regularQuests").Count; i < questCount_; i++)
            {
                Dictionary<string, object> quest_ = NextQuest(player_);
                if (quest_ == null) break;
                player_.List("regularQuests").Add(quest_);
            }
            SavePlayers();
            return id_;
        }

        bool CheckPassword(PlayerRecord player_, string password_)
        {
            return player_.GetString("passwordHash") == HashPassword(player_.Id, password_);
        }

        void SetPassword(PlayerRecord player_, string password_)
        {
            player_.SetString("passwordHash", HashPassword(player_.Id, password_));
        }
        #endregion

        #region Persistence
        string PlayersFile
        {
            get { return string.IsNullOrEmpty(SaveFolder) ? null : Path.Combine(SaveFolder, "GameSparksStandIn", "players.json"); }
        }

        void LoadPlayers()
        {
            string file_ = PlayersFile;
            if (file_ == null) return;
            _players = new Dictionary<string, object>();
            _matches = new Dictionary<string, object>();
            if (!File.Exists(file_)) return;
            Dictionary<string, object> root_ = GSJson.From(File.ReadAllText(file_)) as Dictionary<string, object>;
            object players_;
            if (root_ != null && root_.TryGetValue("players", out players_) && players_ is Dictionary<string, object>)
                _players = (Dictionary<string, object>)players_;
            if (root_ != null && root_.TryGetValue("matches", out players_) && players_ is Dictionary<string, object>)
                _matches = (Dictionary<string, object>)players_;
        }

        /// <summary>
        /// Runs handle_ on the records as the other programs on SaveFolder left them: under a lock on
        /// players.json (a lock file that one program at a time holds open), it reads the file, runs handle_,
        /// takes the messages waiting for the connected player and writes the file back; the messages are then
        /// delivered (on the next frame). Memory only (no SaveFolder): the records stay in memory.
        /// </summary>
        public T Shared<T>(Func<T> handle_)
        {
            if (_sharedDepth > 0) return handle_();
            FileStream lock_ = null;
            List<object> mine_;
            T result_;
            try
            {
                _sharedDepth++;
                for (int i = 0; PlayersFile != null && lock_ == null; i++)
                {
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(PlayersFile));
                        lock_ = new FileStream(PlayersFile + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    }
                    catch (IOException) when (i < 5000) { Thread.Sleep(2); }
                }
                LoadPlayers();
                result_ = handle_();
                mine_ = TakeInbox();
                SavePlayers();
            }
            finally
            {
                _sharedDepth--;
                if (lock_ != null) lock_.Dispose();
            }
            foreach (object message_ in mine_)
            {
                GSData data_ = new GSData((Dictionary<string, object>)message_);
                GS.Deliver(() => GSMessage.Dispatch(data_));
            }
            return result_;
        }

        void SavePlayers()
        {
            string file_ = PlayersFile;
            if (file_ == null) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file_));
                Dictionary<string, object> root_ = new Dictionary<string, object>();
                root_["players"] = _players;
                root_["matches"] = _matches;
                File.WriteAllText(file_, GSJson.To(root_));
            }
            catch (IOException e)
            {
                UnityEngine.Debug.LogError("GSServerStandIn: could not save " + file_ + ": " + e.Message);
            }
        }
        #endregion
    }
}
