// Stand-in for the game's server: the answers to the game's own server events (LogEventRequest_<eventKey>):
// player data, cards, decks, crafting, chests, rewards, quests, friends and matches against the AI.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Dispatch
        GSData HandleEvent(GSData r, PlayerRecord p)
        {
            string key_ = r.GetString("eventKey") ?? string.Empty;
            switch (key_)
            {
                // Card data
                case "getCardsCollection": return ScriptResponse(r, CopyObject(_cards));
                case "getCardsText": return ScriptResponse(r, CardsTexts(r.GetString("languageType") ?? "EN"));
                case "getGlobalParams": return ScriptResponse(r, Obj("globalParams", Copy(LoginConfig.GetGSData("globalParams") == null ? null : LoginConfig.GetGSData("globalParams").BaseData)));
                case "getAIDecks": return ScriptResponse(r, CopyObject(_aiDecks));
                case "getRankedBotData": return ScriptResponse(r, Obj("rankedBotData", Copy(LoginConfig.GetGSData("rankedBotData") == null ? null : LoginConfig.GetGSData("rankedBotData").BaseData)));

                // Player data and state
                case "getUserData": UpdateJourney(p); return ScriptResponse(r, UserData(p));
                case "getPlayerVirtualGoods": return ScriptResponse(r, Obj("virtualGoods", Copy(p.Object("virtualGoods"))));
                case "setUserLoginDetails": p.SetString("lastAuthenticationCheckUniqueId", r.GetString("uniqueId")); return ScriptResponse(r, null);
                case "updatePlayerStatus": return Ev_UpdatePlayerStatus(r, p);
                case "updateOnboardingStatus": return Ev_UpdateOnboardingStatus(r, p);
                case "updatePlayerPrefs": p.Object("playerPrefs")[r.GetString("prefKey") ?? string.Empty] = r.GetString("prefValue"); return ScriptResponse(r, Obj("playerPrefs", Copy(p.Object("playerPrefs"))));
                case "setPlayerScriptData": return Ev_SetPlayerScriptData(r, p);
                case "setOneSignalPlayerId": p.SetString("oneSignalPlayerId", r.GetString("oneSignalPlayerId")); return ScriptResponse(r, null);
                case "updateLastAlive": p.SetLong("lastAlive", NowMillis()); return ScriptResponse(r, null);
                case "logMeOut": p.SetLong("playerStatus", 0); return ScriptResponse(r, Obj("message", "LOGGED_OUT"));
                case "logError": ReceivedLogs.Add(r.JSON); return ScriptResponse(r, null);
                case "TEST1": return ScriptResponse(r, Obj("gsData", Copy(r.GetGSData("gsData") == null ? null : r.GetGSData("gsData").BaseData)));
                case "viewedNewCard": p.List("newCards").Remove((long)(r.GetInt("cardId") ?? -1)); return ScriptResponse(r, null);
                case "updateOneTimeAchievements": return Ev_UpdateOneTimeAchievement(r, p);
                case "getOnBoardingQuests": return ScriptResponse(r, Obj("data", Obj("message", "none"), "onBoardingQuests", Copy(p.List("onBoardingQuests"))));
                case "getSeasonMatchHistory": return ScriptResponse(r, Obj("matches", Copy(p.List("matchHistory")), "season", LoginConfig.GetGSDataList("seasons") == null ? 0 : LoginConfig.GetGSDataList("seasons").Count));

                // Decks
                case "ADD_DECK": return Ev_AddDeck(r, p);
                case "REMOVE_DECKS": return Ev_RemoveDecks(r, p);
                case "SET_LAST_USED_DECK": p.SetString("lastUsedDeck", r.GetString("deckid")); return ScriptResponse(r, Obj("lastUsedDeck", p.GetString("lastUsedDeck")));

                // Crafting
                case "craftCard": return Ev_CraftCard(r, p);
                case "salvageCard": return Ev_SalvageCard(r, p);
                case "salvageAll": return Ev_SalvageAll(r, p);
                case "transmuteCards": return Ev_TransmuteCards(r, p);
                case "craftCardBack": return Ev_CraftCardBack(r, p);
                case "salvageCardBack": return Ev_SalvageCardBack(r, p);
                case "getRunesForCraftingOnBoarding": return Ev_GetRunesForCraftingOnBoarding(r, p);

                // Chests and rewards
                case "openChest": return Ev_OpenChest(r, p);
                case "tryGetDailyReward": return Ev_TryGetDailyReward(r, p);
                case "openAdventureReward": return Ev_OpenAdventureReward(r, p);
                case "resetAdventureStatus": return Ev_ResetAdventureStatus(r, p);
                case "openEventCampaignReward": return Ev_OpenEventCampaignReward(r, p);
                case "openJourneyReward": return Ev_OpenJourneyReward(r, p);

                // Purchases with real money: never paid here unless a test marked them paid.
                case "buyVirtualGoodPaypal":
                case "buyVirtualGoodCreditCard":
                case "buyVirtualGoodBazaar":
                case "buyVirtualGoodArio":
                    return Ev_BuyWithRealMoney(r, p, r.GetString("virtualGood"), r.GetInt("amount") ?? 1);
                case "initiateSteamBuyVirtualGood":
                    return ErrorResponse(r, "message", "STEAM_NOT_AVAILABLE");
                case "finalizeSteamBuyVirtualGood":
                    return Ev_BuyWithRealMoney(r, p, null, 1);

                // Friends
                case "findPlayer": return Ev_FindPlayer(r, p);
                case "sendFriendRequest": return Ev_SendFriendRequest(r, p);
                case "acceptFriendRequest": return Ev_AnswerFriendRequest(r, p, true, "FriendRequestAccepted");
                case "declineFriendRequest": return Ev_AnswerFriendRequest(r, p, false, "FriendRequestDeclined");
                case "CancelPendingFriendRequest": return Ev_AnswerFriendRequest(r, p, false, "CancelPendingRequest");
                case "removeFriend": return Ev_RemoveFriend(r, p);

                // Matches
                case "startMatch": return Ev_StartMatch(r, p);
                case "reportMatchResult": return Ev_ReportMatchResult(r, p);
                case "stopSearchingForMatch": SetSearching(p, null); return ScriptResponse(r, null);
                case "leaveMatch": return Ev_LeaveMatch(r, p);
                case "startTurn": return Ev_StartTurn(r, p);
                case "checkMatchStatus": return Ev_CheckMatchStatus(r, p);
                case "dataTransmission": return Ev_DataTransmission(r, p);
                case "playerRecievedMove": return Ev_PlayerRecievedMove(r, p);
                case "getMatchForcedWinner": return ScriptResponse(r, Obj("WINNER", "None"));

                // Friendly challenges: each event reaches the friend as the script message the client expects.
                case "startBattleMatchRequest": return Ev_ToChallengedFriend(r, p, "startBattleMatchReceived");
                case "startBattleMatchApprove": return Ev_ToChallengedFriend(r, p, "startBattleMatchApproved");
                case "startBattleMatchDecline": return Ev_ToChallengedFriend(r, p, "startBattleMatchDeclined");
                case "startBattleMatchCanceled": return Ev_ToChallengedFriend(r, p, "startBattleMatchCanceled");
                case "sendDataToFriendlyChallengeOpponent": return Ev_ToChallengedFriend(r, p, "FriendlyChallengeDataFromOpponent");
                case "startBattleMatch": return Ev_StartBattleMatch(r, p);

                // Spectating: relayed to the player being watched (or to the spectator).
                case "joinFriendMatchAsSpectator": return Ev_JoinFriendMatchAsSpectator(r, p);
                case "RequestMatchImageFromFriend": PushScriptMessage("SpectatorRequest", Obj("playerId", p.Id), r.GetString("friendPlayerId")); return ScriptResponse(r, null);
                case "sendMatchImageToSpectator":
                    PushScriptMessage("MatchImage", Obj("fromPlayer", p.Id, "image", r.GetGSData("image"), "matchData", r.GetGSData("matchData")), r.GetString("thePlayerId"));
                    return ScriptResponse(r, null);
                case "leaveFriendMatchAsSpectator": PushScriptMessage("SpectatorLeft", Obj("playerId", p.Id), r.GetString("friendPlayerId")); return ScriptResponse(r, null);
                case "addSpectatorToMe": Spectators(p).Add(Obj("playerId", r.GetString("spectatorId"), "friendId", p.Id)); return ScriptResponse(r, null);
                case "removeSpectatorFromMe": Spectators(p).RemoveAll(x => (string)((Dictionary<string, object>)x)["playerId"] == r.GetString("spectatorId")); return ScriptResponse(r, null);

                default:
                    return ErrorResponse(r, "eventKey", "UNRECOGNISED");
            }
        }
        #endregion

        #region Player data
        static readonly string[] PLAYER_DATA_KEYS =
        {
            "playerId", "userName", "displayName", "email", "playerStatus", "rating", "highestRating", "runes", "gold",
            "totalRunes", "totalGold", "playerRaces", "matchesPlacement", "onboardingStatus", "campaignStatus",
            "adventureStatus", "adventureResetsAvailable", "questsGroup", "regularQuests", "achievements",
            "lastClaimedDailyRewardIndex", "lastMatchType", "lastUsedDeck", "currentCardBack", "newCards",
            "registeredInThisVersion", "connectedTo", "rank", "leaderboardRank", "playerPrefs", "scriptData",
        };

        /// <summary>The "playerData" block: the player's stored fields, with the timers worked out now.</summary>
        Dictionary<string, object> PlayerData(PlayerRecord p)
        {
            Dictionary<string, object> data_ = new Dictionary<string, object>();
            foreach (string key_ in PLAYER_DATA_KEYS)
            {
                object value_;
                if (p.Doc.TryGetValue(key_, out value_)) data_[key_] = Copy(value_);
            }
            long dailyLeft_ = DailyRewardTimeLeftMillis(p);
            data_["canCollectDailyReward"] = dailyLeft_ <= 0;
            data_["timeLeftBeforeCanClaimDailyReward"] = Math.Max(0, dailyLeft_);
            data_["timeLeftBeforeCanResetAdventure"] = Math.Max(0, p.GetLong("adventureResetTime") - NowMillis());
            data_["rank"] = (long)LeaderboardRank(p);
            data_["timedOffers"] = TimedOffersLeftMillis(p);
            return data_;
        }

        /// <summary>The player's timed offers ("timedOffers": good short code → the time it ends, in ms since
        /// 1970) that have not ended, with the milliseconds each has left.</summary>
        Dictionary<string, object> TimedOffersLeftMillis(PlayerRecord p)
        {
            Dictionary<string, object> left_ = new Dictionary<string, object>();
            GSData offers_ = new GSData(p.Object("timedOffers"));
            foreach (string code_ in offers_.BaseData.Keys)
            {
                long ms_ = (offers_.GetLong(code_) ?? 0) - NowMillis();
                if (ms_ > 0) left_[code_] = ms_;
            }
            return left_;
        }

        int LeaderboardRank(PlayerRecord p)
        {
            long rating_ = p.Data.GetLong("rating") ?? 1000;
            int rank_ = 1;
            foreach (PlayerRecord other_ in AllPlayers())
                if ((other_.Data.GetLong("rating") ?? 1000) > rating_) rank_++;
            return rank_;
        }

        /// <summary>The answer of getUserData: playerData and the collections that LoadUserData reads.</summary>
        Dictionary<string, object> UserData(PlayerRecord p)
        {
            List<object> acts_ = new List<object>();
            foreach (object act_ in p.List("campaignActs")) acts_.Add(Obj("act", act_));
            Dictionary<string, object> deckContentParams_ = new Dictionary<string, object>();
            GSData limits_ = ServerConfig.GetGSData("deckContentParams");
            if (limits_ != null) deckContentParams_ = CopyObject((Dictionary<string, object>)limits_.BaseData);

            Dictionary<string, object> data_ = Obj(
                "playerData", PlayerData(p),
                "cards", Copy(p.List("cards")),
                "heroes", Copy(p.List("heroes")),
                "decks", Copy(p.List("decks")),
                "userCardBacks", Copy(p.List("userCardBacks")),
                "userAvailableDiscounts", Copy(p.List("userAvailableDiscounts")),
                "rewardsDetails", Copy(p.List("rewardsDetails")),
                "availableAdventureRewardsByStages", Copy(p.List("availableAdventureRewardsByStages")),
                "journeyQuestsStatus", Copy(p.Object("journeyQuestsStatus")),
                "availableJourneyRewards", Copy(p.Object("availableJourneyRewards")),
                "upgradedCards", Copy(p.List("upgradedCards")),
                "campaignActs", acts_);
            data_["deckContentParams"] = deckContentParams_;
            // Reward details are shown once.
            p.List("rewardsDetails").Clear();
            return data_;
        }

        GSData Ev_UpdatePlayerStatus(GSData r, PlayerRecord p)
        {
            long status_ = r.GetLong("status") ?? 1;
            p.SetLong("playerStatus", status_);
            string device_ = r.GetString("localDeviceUniqueID");
            if (device_ != null) p.SetString("lastAuthenticationCheckUniqueId", device_);
            return ScriptResponse(r, Obj("playerStatus", status_));
        }

        /// <summary>The onboarding status only goes up.</summary>
        GSData Ev_UpdateOnboardingStatus(GSData r, PlayerRecord p)
        {
            long status_ = r.GetLong("status") ?? 0;
            if (status_ > p.GetLong("onboardingStatus")) p.SetLong("onboardingStatus", status_);
            return ScriptResponse(r, Obj("onboardingStatus", p.GetLong("onboardingStatus")));
        }

        GSData Ev_SetPlayerScriptData(GSData r, PlayerRecord p)
        {
            GSData data_ = r.GetGSData("gsData");
            if (data_ != null)
            {
                Dictionary<string, object> stored_ = p.Object("scriptData");
                // The equipped card back is the record's currentCardBack, which the log-in and the public data read.
                foreach (KeyValuePair<string, object> pair_ in data_.BaseData) (pair_.Key == "currentCardBack" ? p.Doc : stored_)[pair_.Key] = Copy(pair_.Value);
            }
            return ScriptResponse(r, Obj("scriptData", Copy(p.Object("scriptData"))));
        }

        GSData Ev_UpdateOneTimeAchievement(GSData r, PlayerRecord p)
        {
            string name_ = r.GetString("achievementName");
            List<object> done_ = p.List("oneTimeAchievements");
            if (name_ != null && !done_.Contains(name_)) done_.Add(name_);
            return ScriptResponse(r, Obj("achievementName", name_));
        }
        #endregion

        #region Decks
        /// <summary>Stores a deck (a new id adds it, a known id replaces it); the limits are the client's.</summary>
        GSData Ev_AddDeck(GSData r, PlayerRecord p)
        {
            string id_ = r.GetString("deckid");
            if (string.IsNullOrEmpty(id_)) return ErrorResponse(r, "deckid", "REQUIRED");
            GSData cardsData_ = r.GetGSData("cards");
            List<int> cards_ = cardsData_ == null ? new List<int>() : (cardsData_.GetIntList("cards") ?? new List<int>());
            List<object> cardList_ = new List<object>();
            foreach (int c in cards_) cardList_.Add((long)c);
            Dictionary<string, object> deck_ = Obj("deckId", id_, "deckName", r.GetString("deckname") ?? string.Empty,
                "raceCode", r.GetLong("racecode") ?? 1, "heroId", r.GetLong("heroid") ?? 0, "cards", cardList_);

            List<object> decks_ = p.List("decks");
            int index_ = decks_.FindIndex(x => new GSData((Dictionary<string, object>)x).GetString("deckId") == id_);
            if (index_ >= 0) decks_[index_] = deck_;
            else decks_.Add(deck_);
            return ScriptResponse(r, Obj("deck", Copy(deck_)));
        }

        GSData Ev_RemoveDecks(GSData r, PlayerRecord p)
        {
            GSData idsData_ = r.GetGSData("deckids");
            List<string> ids_ = idsData_ == null ? new List<string>() : (idsData_.GetStringList("deckids") ?? new List<string>());
            p.List("decks").RemoveAll(x => ids_.Contains(new GSData((Dictionary<string, object>)x).GetString("deckId")));
            if (ids_.Contains(p.GetString("lastUsedDeck"))) p.SetString("lastUsedDeck", string.Empty);
            return ScriptResponse(r, Obj("removed", ids_));
        }

        GSData DeckById(PlayerRecord p, string id_)
        {
            foreach (object deck_ in p.List("decks"))
            {
                GSData d_ = new GSData((Dictionary<string, object>)deck_);
                if (d_.GetString("deckId") == id_) return d_;
            }
            return null;
        }
        #endregion

        #region Cards and crafting
        void AddCard(PlayerRecord p, int id_)
        {
            CardInfo info_ = Card(id_);
            if (info_ != null && info_.Rarity == RARITY_HERO)
            {
                List<object> heroes_ = p.List("heroes");
                if (!heroes_.Contains((long)id_)) heroes_.Add((long)id_);
            }
            else
            {
                p.List("cards").Add((long)id_);
            }
            List<object> new_ = p.List("newCards");
            if (!new_.Contains((long)id_)) new_.Add((long)id_);
        }

        int CountCard(PlayerRecord p, int id_)
        {
            int n_ = 0;
            foreach (object c in p.List("cards")) if (Convert.ToInt64(c) == id_) n_++;
            return n_;
        }

        /// <summary>Craft: takes the rarity's rune price from the login configuration and adds the card.</summary>
        GSData Ev_CraftCard(GSData r, PlayerRecord p)
        {
            int id_;
            if (!int.TryParse(r.GetString("cardid"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id_)) return ErrorResponse(r, "cardid", "INVALID");
            CardInfo info_ = Card(id_);
            if (info_ == null || !info_.BCraftable || info_.Rarity == RARITY_HERO) return ErrorResponse(r, "message", "Card is not craftable");
            int price_ = CraftingPrice(info_.Rarity, true);
            if (p.GetLong("runes") < price_) return ErrorResponse(r, "message", "Not enough runes");
            p.AddLong("runes", -price_);
            AddCard(p, id_);
            return ScriptResponse(r, Obj("runes", p.GetLong("runes"), "cardid", id_));
        }

        /// <summary>Salvage: removes one copy and gives the rarity's salvage runes.</summary>
        GSData Ev_SalvageCard(GSData r, PlayerRecord p)
        {
            int id_;
            if (!int.TryParse(r.GetString("cardid"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id_)) return ErrorResponse(r, "cardid", "INVALID");
            CardInfo info_ = Card(id_);
            if (info_ == null || CountCard(p, id_) == 0) return ErrorResponse(r, "message", "Card not owned");
            p.List("cards").Remove((long)id_);
            int price_ = CraftingPrice(info_.Rarity, false);
            p.AddLong("runes", price_);
            p.AddLong("totalRunes", price_);
            return ScriptResponse(r, Obj("runes", p.GetLong("runes"), "cardid", id_));
        }

        /// <summary>Salvage all: every copy above the most a deck may hold of that card (its amount).</summary>
        GSData Ev_SalvageAll(GSData r, PlayerRecord p)
        {
            Dictionary<int, int> counts_ = new Dictionary<int, int>();
            foreach (object c in p.List("cards"))
            {
                int id_ = (int)Convert.ToInt64(c);
                counts_[id_] = (counts_.ContainsKey(id_) ? counts_[id_] : 0) + 1;
            }
            long runes_ = 0;
            foreach (KeyValuePair<int, int> pair_ in counts_)
            {
                CardInfo info_ = Card(pair_.Key);
                if (info_ == null) continue;
                int keep_ = Math.Max(1, info_.Amount);
                for (int i = keep_; i < pair_.Value; i++)
                {
                    p.List("cards").Remove((long)pair_.Key);
                    runes_ += CraftingPrice(info_.Rarity, false);
                }
            }
            p.AddLong("runes", runes_);
            p.AddLong("totalRunes", runes_);
            return ScriptResponse(r, Obj("runesEarned", runes_, "runes", p.GetLong("runes")));
        }

        /// <summary>
        /// Fusion: the rarities of the given cards must match a recipe of the login configuration's
        /// fusionParams (in any order); the cards are taken and a random card of the recipe's rarity is
        /// given ("randomCardByRarity"). No recipe answers "No such combination exists".
        /// </summary>
        GSData Ev_TransmuteCards(GSData r, PlayerRecord p)
        {
            GSData data_ = r.GetGSData("data");
            List<int> ids_ = data_ == null ? null : data_.GetIntList("cardids");
            if (ids_ == null || ids_.Count == 0) return ErrorResponse(r, "message", "No such combination exists");

            List<object> owned_ = new List<object>(p.List("cards"));
            List<int> rarities_ = new List<int>();
            foreach (int id_ in ids_)
            {
                CardInfo info_ = Card(id_);
                if (info_ == null || !owned_.Remove((long)id_)) return ErrorResponse(r, "message", "Card not owned");
                rarities_.Add(info_.Rarity);
            }
            rarities_.Sort();

            int fusionRarity_ = 0;
            foreach (GSData recipe_ in LoginConfig.GetGSDataList("fusionParams") ?? new List<GSData>())
            {
                List<int> wanted_ = recipe_ == null ? null : recipe_.GetIntList("transmuteRarity");
                if (wanted_ == null) continue;
                wanted_.Sort();
                if (wanted_.Count == rarities_.Count && !wanted_.Exists(x => wanted_.FindAll(y => y == x).Count != rarities_.FindAll(y => y == x).Count))
                {
                    fusionRarity_ = recipe_.GetInt("fusionRarity") ?? 0;
                    break;
                }
            }
            if (fusionRarity_ == 0) return ErrorResponse(r, "message", "No such combination exists");

            List<int> candidates_ = CardsOfRarity(fusionRarity_);
            if (fusionRarity_ == RARITY_HERO) candidates_.RemoveAll(x => p.List("heroes").Contains((long)x));
            if (candidates_.Count == 0) return ErrorResponse(r, "message", "No such combination exists");

            int earned_ = candidates_[_random.Next(candidates_.Count)];
            p.Doc["cards"] = owned_;
            AddCard(p, earned_);
            return ScriptResponse(r, Obj("randomCardByRarity", earned_));
        }

        GSData CardBackData(string type_)
        {
            foreach (GSData back_ in LoginConfig.GetGSDataList("cardBacks") ?? new List<GSData>())
                if (back_ != null && back_.GetString("type") == type_) return back_;
            return null;
        }

        GSData Ev_CraftCardBack(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("type");
            GSData back_ = CardBackData(type_);
            if (back_ == null || !(back_.GetBoolean("bCraftable") ?? false)) return ErrorResponse(r, "message", "Card back is not craftable");
            List<object> owned_ = p.List("userCardBacks");
            if (owned_.Contains(type_)) return ErrorResponse(r, "message", "Card back already owned");
            int price_ = back_.GetInt("buyPrice") ?? 0;
            if (p.GetLong("runes") < price_) return ErrorResponse(r, "message", "Not enough runes");
            p.AddLong("runes", -price_);
            owned_.Add(type_);
            return ScriptResponse(r, Obj("runes", p.GetLong("runes")));
        }

        GSData Ev_SalvageCardBack(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("type");
            GSData back_ = CardBackData(type_);
            List<object> owned_ = p.List("userCardBacks");
            if (back_ == null || !(back_.GetBoolean("bSalvageable") ?? false) || !owned_.Contains(type_))
                return ErrorResponse(r, "message", "Card back is not salvageable");
            owned_.Remove(type_);
            p.AddLong("runes", back_.GetInt("sellPrice") ?? 0);
            if (p.GetString("currentCardBack") == type_) p.SetString("currentCardBack", "Default");
            return ScriptResponse(r, Obj("runes", p.GetLong("runes")));
        }

        /// <summary>The crafting lesson's free runes, given once.</summary>
        GSData Ev_GetRunesForCraftingOnBoarding(GSData r, PlayerRecord p)
        {
            long runes_ = 0;
            if (p.GetLong("gotCraftingOnBoardingRunes") == 0)
            {
                runes_ = ServerConfig.GetLong("craftingOnBoardingRunes") ?? 0;
                p.AddLong("runes", runes_);
                p.AddLong("totalRunes", runes_);
                p.SetLong("gotCraftingOnBoardingRunes", 1);
            }
            return ScriptResponse(r, Obj("runes", runes_));
        }
        #endregion

        #region Chests and rewards
        /// <summary>
        /// Opens one held chest: rolls its cards by the chest's rarity weights in server.json ("chests")
        /// and gives them. Answers {"reward": {"cards": [...]}}.
        /// </summary>
        GSData Ev_OpenChest(GSData r, PlayerRecord p)
        {
            string code_ = r.GetString("chestShortCode");
            Dictionary<string, object> goods_ = p.Object("virtualGoods");
            long held_ = new GSData(goods_).GetLong(code_ ?? string.Empty) ?? 0;
            if (held_ <= 0) return ErrorResponse(r, "message", "No such chest");
            goods_[code_] = held_ - 1;

            GSData chests_ = ServerConfig.GetGSData("chests");
            GSData chest_ = chests_ == null ? null : (chests_.GetGSData(code_) ?? chests_.GetGSData("default"));
            int count_ = chest_ == null ? 5 : (chest_.GetInt("cards") ?? 5);
            GSData weights_ = chest_ == null ? null : chest_.GetGSData("rarityWeights");

            List<object> cards_ = new List<object>();
            for (int i = 0; i < count_; i++)
            {
                int rarity_ = RollRarity(weights_);
                List<int> pool_ = CardsOfRarity(rarity_);
                if (pool_.Count == 0) pool_ = CardsOfRarity(RARITY_BASIC);
                if (pool_.Count == 0) break;
                int id_ = pool_[_random.Next(pool_.Count)];
                AddCard(p, id_);
                cards_.Add((long)id_);
            }
            Dictionary<string, object> reward_ = Obj("cards", cards_);
            if (chest_ != null && chest_.GetInt("gold").HasValue)
            {
                p.AddLong("gold", chest_.GetInt("gold").Value);
                reward_["gold"] = (long)chest_.GetInt("gold").Value;
            }
            return ScriptResponse(r, Obj("reward", reward_, "chestShortCode", code_));
        }

        int RollRarity(GSData weights_)
        {
            int[] rarities_ = { RARITY_BASIC, RARITY_RARE, RARITY_UNIQUE, RARITY_MYTHICAL };
            int[] w_ = new int[rarities_.Length];
            int total_ = 0;
            for (int i = 0; i < rarities_.Length; i++)
            {
                w_[i] = weights_ == null ? (i == 0 ? 70 : i == 1 ? 22 : i == 2 ? 6 : 2) : (weights_.GetInt(RarityName(rarities_[i])) ?? 0);
                total_ += w_[i];
            }
            if (total_ <= 0) return RARITY_BASIC;
            int roll_ = _random.Next(total_);
            for (int i = 0; i < rarities_.Length; i++)
            {
                if (roll_ < w_[i]) return rarities_[i];
                roll_ -= w_[i];
            }
            return RARITY_BASIC;
        }

        /// <summary>
        /// Gives a reward bundle (gold, runes, xp, cards, virtualGoods, cardBacks) to a player and returns
        /// the bundle as given (with "playerRacesAfterXpAddition" when it held xp).
        /// </summary>
        Dictionary<string, object> GrantBundle(PlayerRecord p, GSData bundle_, string race_ = null)
        {
            Dictionary<string, object> given_ = bundle_ == null ? new Dictionary<string, object>() : CopyObject((Dictionary<string, object>)GSJson.From(bundle_.JSON));
            if (bundle_ == null) return given_;
            long gold_ = bundle_.GetLong("gold") ?? 0;
            long runes_ = bundle_.GetLong("runes") ?? 0;
            p.AddLong("gold", gold_);
            p.AddLong("totalGold", gold_);
            p.AddLong("runes", runes_);
            p.AddLong("totalRunes", runes_);
            foreach (int id_ in bundle_.GetIntList("cards") ?? new List<int>()) AddCard(p, id_);
            foreach (string code_ in bundle_.GetStringList("virtualGoods") ?? new List<string>()) GrantGood(p, code_, 1);
            foreach (string back_ in bundle_.GetStringList("cardBacks") ?? new List<string>())
                if (!p.List("userCardBacks").Contains(back_)) p.List("userCardBacks").Add(back_);
            long xp_ = bundle_.GetLong("xp") ?? 0;
            if (xp_ > 0)
            {
                AddXp(p, race_ ?? "Humans", xp_);
                given_["playerRacesAfterXpAddition"] = Copy(p.Object("playerRaces"));
            }
            return given_;
        }

        long DailyRewardTimeLeftMillis(PlayerRecord p)
        {
            long interval_ = (ServerConfig.GetLong("dailyRewardIntervalSeconds") ?? 86400) * 1000;
            long last_ = p.GetLong("lastDailyRewardTime");
            return last_ == 0 ? 0 : last_ + interval_ - NowMillis();
        }

        /// <summary>The next daily reward of the login configuration's list, once per interval.</summary>
        GSData Ev_TryGetDailyReward(GSData r, PlayerRecord p)
        {
            if (DailyRewardTimeLeftMillis(p) > 0) return ErrorResponse(r, "message", "DAILY_REWARD_NOT_READY");
            List<GSData> rewards_ = LoginConfig.GetGSDataList("dailyRewards");
            if (rewards_ == null || rewards_.Count == 0) return ErrorResponse(r, "message", "NO_DAILY_REWARDS");
            long index_ = (p.Data.GetLong("lastClaimedDailyRewardIndex") ?? -1) + 1;
            if (index_ >= rewards_.Count) index_ = 0;
            Dictionary<string, object> given_ = GrantBundle(p, rewards_[(int)index_]);
            p.SetLong("lastClaimedDailyRewardIndex", index_);
            p.SetLong("lastDailyRewardTime", NowMillis());
            return ScriptResponse(r, Obj("rewards", given_, "index", index_));
        }

        /// <summary>An adventure stage's reward, once its stage was won (availableAdventureRewardsByStages).</summary>
        GSData Ev_OpenAdventureReward(GSData r, PlayerRecord p)
        {
            int stage_ = r.GetInt("stage") ?? -1;
            List<object> available_ = p.List("availableAdventureRewardsByStages");
            if (!available_.Remove("stage" + stage_)) return ErrorResponse(r, "message", "REWARD_NOT_AVAILABLE");
            GSData rewards_ = ServerConfig.GetGSData("adventureRewards");
            GSData bundle_ = rewards_ == null ? null : (rewards_.GetGSData("stage" + stage_) ?? rewards_.GetGSData("default"));
            return ScriptResponse(r, Obj("rewards", GrantBundle(p, bundle_), "stage", stage_));
        }

        /// <summary>Starts the adventure map again; a reset is available once per adventureResetIntervalSeconds.</summary>
        GSData Ev_ResetAdventureStatus(GSData r, PlayerRecord p)
        {
            long interval_ = (ServerConfig.GetLong("adventureResetIntervalSeconds") ?? 86400) * 1000;
            if (p.GetLong("adventureResetTime") > NowMillis() && p.GetLong("adventureResetsAvailable") <= 0)
                return ErrorResponse(r, "message", "RESET_NOT_AVAILABLE");
            if (p.GetLong("adventureResetsAvailable") > 0) p.AddLong("adventureResetsAvailable", -1);
            p.SetLong("adventureStatus", 0);
            p.List("availableAdventureRewardsByStages").Clear();
            p.SetLong("adventureResetTime", NowMillis() + interval_);
            return ScriptResponse(r, Obj("adventureTimeLeftForReset", interval_));
        }

        /// <summary>An event campaign stage's reward, once per stage after the stage was won.</summary>
        GSData Ev_OpenEventCampaignReward(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("type") ?? string.Empty;
            int stage_ = r.GetInt("stage") ?? -1;
            Dictionary<string, object> progress_ = p.Object("eventCampaigns");
            GSData typeProgress_ = new GSData(progress_).GetGSData(type_);
            long won_ = typeProgress_ == null ? 0 : (typeProgress_.GetLong("stage") ?? 0);
            List<string> opened_ = typeProgress_ == null ? null : typeProgress_.GetStringList("opened");
            if (stage_ > won_ || (opened_ != null && opened_.Contains("stage" + stage_))) return ErrorResponse(r, "message", "REWARD_NOT_AVAILABLE");

            Dictionary<string, object> entry_ = typeProgress_ == null ? Obj("stage", won_) : (Dictionary<string, object>)typeProgress_.BaseData;
            if (!entry_.ContainsKey("opened")) entry_["opened"] = new List<object>();
            ((List<object>)entry_["opened"]).Add("stage" + stage_);
            progress_[type_] = entry_;

            GSData rewards_ = ServerConfig.GetGSData("eventCampaignRewards");
            GSData bundle_ = rewards_ == null ? null : (rewards_.GetGSData("stage" + stage_) ?? rewards_.GetGSData("default"));
            return ScriptResponse(r, Obj("rewards", GrantBundle(p, bundle_), "type", type_, "stage", stage_));
        }

        /// <summary>A journey reward that became collectable (see UpdateJourney), once.</summary>
        GSData Ev_OpenJourneyReward(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("type") ?? string.Empty;
            string name_ = r.GetString("name") ?? string.Empty;
            Dictionary<string, object> available_ = p.Object("availableJourneyRewards");
            GSData typeData_ = new GSData(available_).GetGSData(type_);
            if (typeData_ == null || !typeData_.ContainsKey(name_)) return ErrorResponse(r, "message", "REWARD_NOT_AVAILABLE");
            typeData_.BaseData.Remove(name_);

            GSData bundle_ = null;
            foreach (GSData quest_ in LoginConfig.GetGSDataList("journeyQuestsRewards") ?? new List<GSData>())
            {
                if (quest_ == null || quest_.GetString("type") != type_) continue;
                GSData rewards_ = quest_.GetGSData("rewards");
                bundle_ = rewards_ == null ? null : rewards_.GetGSData(name_);
            }
            Dictionary<string, object> status_ = p.Object("journeyQuestsStatus");
            if (!status_.ContainsKey(type_) || !(status_[type_] is Dictionary<string, object>)) status_[type_] = new Dictionary<string, object>();
            ((Dictionary<string, object>)status_[type_])[name_] = true;
            return ScriptResponse(r, Obj("rewards", GrantBundle(p, bundle_), "type", type_, "name", name_));
        }

        /// <summary>
        /// Marks collectable the journey rewards of the login configuration ("journeyQuestsRewards": type
        /// and rewards by name) that the player reached and has neither collectable nor collected. The
        /// number that ends a reward's name is its goal: the race's level for level_<Race>, the campaign
        /// stage for campaign, the adventure stage for adventure, the wins against the AI for playAgainstAI
        /// (e.g. "level5", "stage3", "wins10").
        /// </summary>
        void UpdateJourney(PlayerRecord p)
        {
            Dictionary<string, object> available_ = p.Object("availableJourneyRewards");
            Dictionary<string, object> status_ = p.Object("journeyQuestsStatus");
            foreach (GSData quest_ in LoginConfig.GetGSDataList("journeyQuestsRewards") ?? new List<GSData>())
            {
                string type_ = quest_ == null ? null : quest_.GetString("type");
                GSData rewards_ = quest_ == null ? null : quest_.GetGSData("rewards");
                if (type_ == null || rewards_ == null) continue;
                long reached_;
                if (type_.StartsWith("level_"))
                {
                    GSData race_ = new GSData(p.Object("playerRaces")).GetGSData(type_.Substring("level_".Length));
                    reached_ = race_ == null ? 1 : (race_.GetLong("level") ?? 1);
                }
                else if (type_ == "campaign") reached_ = p.GetLong("campaignStatus");
                else if (type_ == "adventure") reached_ = p.GetLong("adventureStatus");
                else if (type_ == "playAgainstAI") reached_ = p.GetLong("aiWins");
                else continue;

                foreach (string name_ in rewards_.BaseData.Keys)
                {
                    int digits_ = name_.Length;
                    while (digits_ > 0 && char.IsDigit(name_[digits_ - 1])) digits_--;
                    long goal_;
                    if (!long.TryParse(name_.Substring(digits_), out goal_) || reached_ < goal_) continue;
                    GSData done_ = new GSData(status_).GetGSData(type_);
                    if (done_ != null && done_.ContainsKey(name_)) continue;
                    if (!available_.ContainsKey(type_) || !(available_[type_] is Dictionary<string, object>)) available_[type_] = new Dictionary<string, object>();
                    ((Dictionary<string, object>)available_[type_])[name_] = true;
                }
            }
        }

        /// <summary>Unpaid unless a test marked the purchase paid. PayPal opens an order (a plain success reply)
        /// whose outcome is the buyVirtualGoodPaypalResponse script message, as the client waits for it: an unpaid
        /// order is one the buyer never pays (nothing granted, no message); a paid one is granted and confirmed.</summary>
        GSData Ev_BuyWithRealMoney(GSData r, PlayerRecord p, string shortCode_, int amount_)
        {
            bool bPayPal_ = r.GetString("eventKey") == "buyVirtualGoodPaypal";
            if (!TakeRealMoneyPayment(ref shortCode_)) return bPayPal_ ? ScriptResponse(r, null) : ErrorResponse(r, "message", "PAYMENT_NOT_COMPLETED");
            GrantGood(p, shortCode_, Math.Max(1, amount_));
            if (bPayPal_)
                PushScriptMessage("buyVirtualGoodPaypalResponse", Obj("status", "success", "virtualGoodShortCode", shortCode_, "message", "success"));
            return ScriptResponse(r, Obj("virtualGood", shortCode_, "amount", amount_, "message", "success"));
        }
        #endregion

        #region Friends
        GSData Ev_FindPlayer(GSData r, PlayerRecord p)
        {
            string name_ = r.GetString("displayName") ?? r.GetString("email") ?? string.Empty;
            int count_ = Math.Max(1, r.GetInt("entryCount") ?? 1);
            int offset_ = Math.Max(0, r.GetInt("offset") ?? 0);
            List<object> found_ = new List<object>();
            int skipped_ = 0;
            foreach (PlayerRecord other_ in AllPlayers())
            {
                if (other_.Id == p.Id) continue;
                bool bMatch_ = (other_.DisplayName ?? string.Empty).IndexOf(name_, StringComparison.OrdinalIgnoreCase) >= 0
                    || string.Equals(other_.GetString("email"), name_, StringComparison.OrdinalIgnoreCase);
                if (!bMatch_ || name_.Length == 0) continue;
                if (skipped_++ < offset_) continue;
                if (found_.Count >= count_) break;
                found_.Add(PublicPlayerData(other_));
            }
            if (found_.Count == 0) return ErrorResponse(r, "message", "PLAYER_NOT_FOUND");
            return ScriptResponse(r, Obj("players", found_, "player", found_[0]));
        }

        GSData Ev_SendFriendRequest(GSData r, PlayerRecord p)
        {
            PlayerRecord other_ = Player(r.GetString("toPlayerId"));
            if (other_ == null || other_.Id == p.Id) return ErrorResponse(r, "message", "PLAYER_NOT_FOUND");
            if (p.List("friends").Contains(other_.Id)) return ErrorResponse(r, "message", "ALREADY_FRIENDS");
            foreach (object req_ in p.List("friendRequests"))
            {
                GSData d_ = new GSData((Dictionary<string, object>)req_);
                if (d_.GetString("receiverId") == other_.Id || d_.GetString("senderId") == other_.Id) return ErrorResponse(r, "message", "REQUEST_EXISTS");
            }
            Dictionary<string, object> request_ = Obj("friendRequestId", NewId(), "senderId", p.Id, "receiverId", other_.Id,
                "senderDisplayName", p.DisplayName, "receiverDisplayName", other_.DisplayName, "friendStatus", "request");
            // The sender sees the request as pending, the receiver as a request to answer.
            Dictionary<string, object> sent_ = (Dictionary<string, object>)Copy(request_);
            sent_["friendStatus"] = "pending";
            p.List("friendRequests").Add(sent_);
            other_.List("friendRequests").Add(Copy(request_));
            PushScriptMessage("FriendRequest", Obj("senderDisplayName", p.DisplayName), other_.Id);
            return ScriptResponse(r, Obj("friendRequest", Copy(request_)));
        }

        /// <summary>Accepting makes both players friends; accepting, declining or cancelling ends the request for both,
        /// and the other player gets the script message extCode_.</summary>
        GSData Ev_AnswerFriendRequest(GSData r, PlayerRecord p, bool bAccept_, string extCode_)
        {
            string requestId_ = r.GetString("friendRequestId");
            PlayerRecord other_ = Player(r.GetString("otherPlayerId"));
            int removed_ = p.List("friendRequests").RemoveAll(x => new GSData((Dictionary<string, object>)x).GetString("friendRequestId") == requestId_);
            if (removed_ == 0 || other_ == null) return ErrorResponse(r, "message", "NO_SUCH_REQUEST");
            other_.List("friendRequests").RemoveAll(x => new GSData((Dictionary<string, object>)x).GetString("friendRequestId") == requestId_);
            if (bAccept_)
            {
                if (!p.List("friends").Contains(other_.Id)) p.List("friends").Add(other_.Id);
                if (!other_.List("friends").Contains(p.Id)) other_.List("friends").Add(p.Id);
            }
            PushScriptMessage(extCode_, Obj("senderDisplayName", p.DisplayName), other_.Id);
            return ScriptResponse(r, Obj("otherPlayerId", other_.Id, "accepted", bAccept_));
        }

        GSData Ev_RemoveFriend(GSData r, PlayerRecord p)
        {
            string id_ = r.GetString("friendPlayerId");
            PlayerRecord other_ = Player(id_);
            if (!p.List("friends").Remove(id_)) return ErrorResponse(r, "message", "NOT_A_FRIEND");
            if (other_ != null) other_.List("friends").Remove(p.Id);
            PushScriptMessage("RemovePlayer", Obj("senderDisplayName", p.DisplayName), id_);
            return ScriptResponse(r, Obj("friendPlayerId", id_));
        }
        #endregion

        #region Friendly challenges
        /// <summary>The client's PLAYERSTATUS.BattleReady: the player chose a deck and is ready in the challenge.</summary>
        const long BATTLE_READY_STATUS = 11;

        /// <summary>The script message extCode_ {senderId, data = the event's gsData} to the challenged friend
        /// (opponentId); PLAYER_NOT_ONLINE when no program is connected as the friend.</summary>
        GSData Ev_ToChallengedFriend(GSData r, PlayerRecord p, string extCode_)
        {
            string id_ = r.GetString("opponentId");
            if (!IsOnline(id_)) return ErrorResponse(r, "message", "PLAYER_NOT_ONLINE");
            GSData data_ = r.GetGSData("gsData");
            PushScriptMessage(extCode_, Obj("senderId", p.Id, "data", data_ == null ? null : Copy(data_.BaseData)), id_);
            return ScriptResponse(r, null);
        }

        /// <summary>Once both players of the challenge are battle ready, the Battle match starts for both as a
        /// matchmade match does (the friend who got ready first is player1).</summary>
        GSData Ev_StartBattleMatch(GSData r, PlayerRecord p)
        {
            PlayerRecord friend_ = Player(r.GetString("opponentId"));
            if (friend_ == null || !IsOnline(friend_.Id)) return ErrorResponse(r, "message", "PLAYER_NOT_ONLINE");
            if (friend_.GetLong("playerStatus") == BATTLE_READY_STATUS && p.GetLong("playerStatus") == BATTLE_READY_STATUS)
                StartPlayersMatch("Battle", friend_, p);
            return ScriptResponse(r, null);
        }
        #endregion
    }
}
