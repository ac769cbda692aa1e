// Stand-in for the game's server: the data that the server serves, read from the JSON files of DataFolder
// (see README.md in the data folder): card definitions and texts, the login configuration, the new
// player's state, AI decks, chests and match rewards, UI strings and the game status.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        /// <summary>What the server itself needs of a card definition.</summary>
        public class CardInfo
        {
            public int Id;
            public int Race;
            public int Affiliation;
            public int Amount;
            public int Rarity;
            public bool BCraftable;
        }

        #region Variables
        Dictionary<string, object> _cards;
        Dictionary<string, object> _loginConfig;
        Dictionary<string, object> _newPlayer;
        Dictionary<string, object> _serverConfig;
        Dictionary<string, object> _aiDecks;
        Dictionary<string, object> _gameStatus;
        Dictionary<string, object> _introAssetBundles;
        readonly Dictionary<int, CardInfo> _cardInfos = new Dictionary<int, CardInfo>();

        public const int RARITY_HERO = 1;
        public const int RARITY_MYTHICAL = 2;
        public const int RARITY_UNIQUE = 3;
        public const int RARITY_RARE = 4;
        public const int RARITY_BASIC = 5;
        #endregion

        #region Loading
        void LoadData()
        {
            _cards = ReadDataObject("cards.json");
            _loginConfig = ReadDataObject("loginConfig.json");
            _newPlayer = ReadDataObject("newPlayer.json");
            _serverConfig = ReadDataObject("server.json");
            _aiDecks = ReadDataObject("aiDecks.json");
            _gameStatus = ReadDataObject("gameStatus.json");
            _introAssetBundles = ReadDataObject("introAssetBundles.json");

            _cardInfos.Clear();
            foreach (GSData card_ in new GSData(_cards).GetGSDataList("cardsCollection") ?? new List<GSData>())
            {
                List<int> a_ = card_ == null ? null : card_.GetIntList("a");
                if (a_ == null || a_.Count < 5) continue;
                CardInfo info_ = new CardInfo
                {
                    Id = a_[0],
                    Race = a_[1],
                    Affiliation = a_[2],
                    Amount = a_[3],
                    Rarity = a_[4],
                    BCraftable = a_.Count > 8 ? a_[8] == 0 : true,
                };
                _cardInfos[info_.Id] = info_;
            }
        }

        /// <summary>The JSON object in DataFolder/name_; empty when the file is missing or not an object.</summary>
        static Dictionary<string, object> ReadDataObject(string name_)
        {
            string file_ = Path.Combine(DataFolder, name_);
            if (!File.Exists(file_))
            {
                UnityEngine.Debug.LogWarning("GSServerStandIn: no data file " + file_);
                return new Dictionary<string, object>();
            }
            Dictionary<string, object> data_ = GSJson.From(File.ReadAllText(file_)) as Dictionary<string, object>;
            if (data_ == null) UnityEngine.Debug.LogError("GSServerStandIn: " + file_ + " is not a JSON object");
            return data_ ?? new Dictionary<string, object>();
        }

        /// <summary>A deep copy of a JSON value (so that served data is never changed by a player).</summary>
        static object Copy(object value_)
        {
            return GSJson.From(GSJson.To(value_));
        }

        static Dictionary<string, object> CopyObject(Dictionary<string, object> value_)
        {
            return (Dictionary<string, object>)Copy(value_);
        }
        #endregion

        #region Cards
        public CardInfo Card(int id_)
        {
            CardInfo info_;
            return _cardInfos.TryGetValue(id_, out info_) ? info_ : null;
        }

        /// <summary>The ids of the cards of a rarity (heroes excluded unless asked), of any race or one, for the
        /// random draws: a card earned only by an upgrade (a "to" of loginConfig's cardsUpgrades) or an uncraftable one
        /// other than a hero (made only by an ability, as 225 The Keystone) is left out.</summary>
        List<int> CardsOfRarity(int rarity_, int race_ = 0)
        {
            List<int> ids_ = new List<int>();
            List<GSData> upgrades_ = LoginConfig.GetGSDataList("cardsUpgrades") ?? new List<GSData>();
            foreach (CardInfo info_ in _cardInfos.Values)
            {
                if (info_.Rarity != rarity_) continue;
                if (race_ != 0 && info_.Race != race_) continue;
                if (upgrades_.Exists(x => x.GetInt("to") == info_.Id) || (!info_.BCraftable && rarity_ != RARITY_HERO)) continue;
                ids_.Add(info_.Id);
            }
            ids_.Sort();
            return ids_;
        }

        /// <summary>The crafting price (craft or salvage, in runes) of a rarity, from the login configuration.</summary>
        int CraftingPrice(int rarity_, bool bCraft_)
        {
            string name_ = RarityName(rarity_);
            foreach (GSData entry_ in new GSData(_loginConfig).GetGSDataList("crafting") ?? new List<GSData>())
            {
                if (entry_ != null && entry_.GetString("type") == name_)
                    return entry_.GetInt(bCraft_ ? "craft" : "salvage") ?? 0;
            }
            return 0;
        }

        static string RarityName(int rarity_)
        {
            switch (rarity_)
            {
                case RARITY_HERO: return "Hero";
                case RARITY_MYTHICAL: return "Mythical";
                case RARITY_UNIQUE: return "Unique";
                case RARITY_RARE: return "Rare";
                case RARITY_BASIC: return "Basic";
                default: return "None";
            }
        }

        static int RarityFromName(string name_)
        {
            switch (name_)
            {
                case "Hero": return RARITY_HERO;
                case "Mythical": return RARITY_MYTHICAL;
                case "Unique": return RARITY_UNIQUE;
                case "Rare": return RARITY_RARE;
                case "Basic": return RARITY_BASIC;
                default: return 0;
            }
        }

        /// <summary>The card texts of a language ({"texts": [...]}) from cardsTexts_LANG.json, else English.</summary>
        Dictionary<string, object> CardsTexts(string language_)
        {
            string file_ = Path.Combine(DataFolder, "cardsTexts_" + language_ + ".json");
            return ReadDataObject(File.Exists(file_) ? "cardsTexts_" + language_ + ".json" : "cardsTexts_EN.json");
        }

        /// <summary>The UI strings of a language from uiLanguage_LANG.json, else English.</summary>
        Dictionary<string, object> UILanguage(string language_)
        {
            string file_ = Path.Combine(DataFolder, "uiLanguage_" + language_ + ".json");
            return ReadDataObject(File.Exists(file_) ? "uiLanguage_" + language_ + ".json" : "uiLanguage_EN.json");
        }
        #endregion

        #region Configuration
        GSData LoginConfig { get { return new GSData(_loginConfig); } }

        GSData ServerConfig { get { return new GSData(_serverConfig); } }

        /// <summary>The virtual good with shortCode_ from the login configuration's virtualGoodsList or currencyPackList.</summary>
        GSData VirtualGood(string shortCode_)
        {
            foreach (string list_ in new[] { "virtualGoodsList", "currencyPackList" })
            {
                foreach (GSData good_ in LoginConfig.GetGSDataList(list_) ?? new List<GSData>())
                {
                    if (good_ != null && good_.GetString("shortCode") == shortCode_) return good_;
                }
            }
            return null;
        }

        Dictionary<string, object> NewPlayerDoc()
        {
            return CopyObject(_newPlayer);
        }
        #endregion
    }
}
