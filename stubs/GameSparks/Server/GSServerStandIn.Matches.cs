// Stand-in for the game's server: starting matches (against the AI: the match record with the AI deck of
// the data folder; matchmaking: no other player is ever found), the turn bookkeeping, and the report of a
// finished match (the client's outcome, turned into XP, gold, rating and progress).
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Variables
        static readonly string[] AI_MATCH_TYPES = { "Single", "Campaign", "Tutorial", "Adventure", "EventCampaign", "RankedBot" };
        static readonly string[] RACE_NAMES = { "None", "Humans", "Nature", "Monsters", "Mercenaries", "Dwarves" };
        #endregion

        #region Start
        /// <summary>
        /// Against the AI: answers the match record {matchId, matchType, player1 (the player with the deck
        /// last set by SET_LAST_USED_DECK), player2 (the AI with a deck of aiDecks.json for the asked race
        /// and difficulty)}. Matchmaking types: the search is accepted and, after matchmakingTimeoutSeconds
        /// of engine time, a MatchNotFoundMessage comes (unless the search was stopped first).
        /// </summary>
        GSData Ev_StartMatch(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("shortCode") ?? "Single";
            p.SetString("lastMatchType", type_);
            if (Array.IndexOf(AI_MATCH_TYPES, type_) < 0)
            {
                string searchId_ = NewId();
                p.SetString("searchingForMatch", searchId_);
                string playerId_ = p.Id;
                float timeout_ = (float)(ServerConfig.GetDouble("matchmakingTimeoutSeconds") ?? 30);
                GS.DeliverAfterSeconds(timeout_, () =>
                {
                    PlayerRecord searcher_ = Player(playerId_);
                    if (searcher_ == null || searcher_.GetString("searchingForMatch") != searchId_ || CurrentPlayerId != playerId_) return;
                    searcher_.SetString("searchingForMatch", null);
                    PushMatchNotFound(type_);
                });
                return ScriptResponse(r, Obj("message", "SEARCHING_FOR_MATCH", "matchShortCode", type_));
            }

            string matchId_ = NewId();
            GSData myDeck_ = DeckById(p, p.GetString("lastUsedDeck"));
            if (myDeck_ == null && p.List("decks").Count > 0) myDeck_ = new GSData((Dictionary<string, object>)p.List("decks")[0]);

            string race_ = r.GetString("race");
            string difficulty_ = r.GetString("difficulty");
            Dictionary<string, object> aiDeck_ = PickAIDeck(race_, difficulty_);

            Dictionary<string, object> me_ = PublicPlayerData(p);
            me_["deck"] = myDeck_ == null ? Obj("deckId", string.Empty, "cards", new List<object>()) : Copy(myDeck_.BaseData);
            Dictionary<string, object> ai_ = Obj("playerId", "AI_" + matchId_, "userName", "AI", "displayName",
                aiDeck_.ContainsKey("displayName") ? aiDeck_["displayName"] : "AI", "rating", p.Data.GetLong("rating") ?? 1000,
                "currentCardBack", "Default", "deck", aiDeck_);

            Dictionary<string, object> match_ = Obj("matchId", matchId_, "matchType", type_, "player1", me_, "player2", ai_,
                "difficulty", difficulty_ ?? string.Empty, "started", NowMillis());
            p.Doc["currentMatch"] = Copy(match_);
            p.SetString("currentMatchId", matchId_);
            return ScriptResponse(r, match_);
        }

        /// <summary>A deck of aiDecks.json ("AIDecks" → "decks" → "optionN" → race → difficulty); missing
        /// race or difficulty picks among those present.</summary>
        Dictionary<string, object> PickAIDeck(string race_, string difficulty_)
        {
            GSData decks_ = new GSData(_aiDecks).GetGSData("AIDecks");
            decks_ = decks_ == null ? null : decks_.GetGSData("decks");
            if (decks_ == null || decks_.BaseData.Count == 0) return Obj("deckId", "AI", "deckName", "AI", "raceCode", 1, "heroId", 0, "cards", new List<object>());

            List<string> options_ = new List<string>(decks_.BaseData.Keys);
            GSData option_ = decks_.GetGSData(options_[_random.Next(options_.Count)]);
            GSData race_Data = (race_ != null ? option_.GetGSData(race_) : null);
            if (race_Data == null)
            {
                List<string> races_ = new List<string>(option_.BaseData.Keys);
                race_Data = option_.GetGSData(races_[_random.Next(races_.Count)]);
            }
            GSData deck_ = difficulty_ != null ? race_Data.GetGSData(difficulty_) : null;
            if (deck_ == null)
            {
                List<string> levels_ = new List<string>(race_Data.BaseData.Keys);
                deck_ = race_Data.GetGSData(levels_.Contains("Normal") ? "Normal" : levels_[_random.Next(levels_.Count)]);
            }
            Dictionary<string, object> copy_ = CopyObject((Dictionary<string, object>)deck_.BaseData);
            if (!copy_.ContainsKey("deckId")) copy_["deckId"] = "AI_" + NewId();
            return copy_;
        }
        #endregion

        #region During a match
        GSData Ev_StartTurn(GSData r, PlayerRecord p)
        {
            p.Doc["currentTurn"] = Obj("matchId", r.GetString("matchId"), "round", r.GetLong("round") ?? 0, "turn", r.GetLong("turn") ?? 0,
                "playerTurn", r.GetString("playerTurn"), "turnTime", r.GetLong("turnTime") ?? 0, "started", NowMillis());
            return ScriptResponse(r, null);
        }

        /// <summary>The time left of the turn that startTurn announced; -1 when no turn timer runs.</summary>
        GSData Ev_CheckMatchStatus(GSData r, PlayerRecord p)
        {
            GSData turn_ = p.Data.GetGSData("currentTurn");
            if (turn_ == null || turn_.GetString("matchId") != r.GetString("matchId") || (turn_.GetLong("turnTime") ?? 0) <= 0)
                return ScriptResponse(r, Obj("turnTimeLeft", -1, "round", r.GetLong("round") ?? 0, "turn", r.GetLong("turn") ?? 0));
            double left_ = (turn_.GetLong("turnTime") ?? 0) - (NowMillis() - (turn_.GetLong("started") ?? 0)) / 1000.0;
            return ScriptResponse(r, Obj("turnTimeLeft", Math.Max(0, left_), "round", turn_.GetLong("round") ?? 0,
                "turn", turn_.GetLong("turn") ?? 0, "playerTurn", turn_.GetString("playerTurn")));
        }

        /// <summary>Moves of a single-player game need no relay; in a match with another player the opponent
        /// is never connected here, so the answer says the opponent left.</summary>
        GSData Ev_DataTransmission(GSData r, PlayerRecord p)
        {
            if ((r.GetLong("bSingleplayerGame") ?? 0) != 0 || string.IsNullOrEmpty(r.GetString("targetPlayerId")))
                return ScriptResponse(r, Obj("messageId", r.GetLong("messageId") ?? -1));
            return ScriptResponse(r, Obj("message", "OPPONENT_LEFT_REASON_Disconnected"));
        }
        #endregion

        #region Report
        /// <summary>
        /// Records a finished match from the client's report (WinnerPlayer, else Player1Wins against
        /// Player2Wins; in a match against the AI the player is Player1): per-race statistics, XP and gold
        /// of server.json "matchRewards", rating for Ranked, campaign, adventure and event progress, and the
        /// match history. Answers {result, xp, gold, ratingChange, rewards}.
        /// </summary>
        GSData Ev_ReportMatchResult(GSData r, PlayerRecord p)
        {
            GSData report_ = r.GetGSData("matchResultData") ?? new GSData();
            string matchId_ = r.GetString("matchId");
            GSData match_ = p.Data.GetGSData("currentMatch");
            if (match_ != null && matchId_ != null && match_.GetString("matchId") != matchId_) match_ = null;
            string type_ = match_ != null ? match_.GetString("matchType") : (p.GetString("lastMatchType") ?? "Single");

            string result_ = MatchResult(report_, match_, p);
            int raceCode_ = 1;
            if (match_ != null)
            {
                GSData me_ = match_.GetGSData("player1");
                GSData deck_ = me_ == null ? null : me_.GetGSData("deck");
                raceCode_ = deck_ == null ? 1 : (deck_.GetInt("raceCode") ?? 1);
            }
            string raceName_ = raceCode_ > 0 && raceCode_ < RACE_NAMES.Length ? RACE_NAMES[raceCode_] : "Humans";

            // Rewards of the match type and result.
            GSData rewardsByType_ = ServerConfig.GetGSData("matchRewards");
            GSData typeRewards_ = rewardsByType_ == null ? null : (rewardsByType_.GetGSData(type_) ?? rewardsByType_.GetGSData("default"));
            GSData bundle_ = typeRewards_ == null ? null : typeRewards_.GetGSData(result_);
            Dictionary<string, object> given_ = GrantBundle(p, bundle_, raceName_);

            UpdateRaceStatistics(p, raceName_, type_, result_, report_.GetDouble("minutesPlayed") ?? 0);
            if (result_ == "win")
            {
                p.AddLong("totalWins", 1);
                if (Array.IndexOf(AI_MATCH_TYPES, type_) >= 0) p.AddLong("aiWins", 1);
            }

            long ratingChange_ = 0;
            if (type_ == "Ranked" || type_ == "RankedBot")
            {
                ratingChange_ = result_ == "win" ? 25 : result_ == "loss" ? -20 : 0;
                long rating_ = Math.Max(0, (p.Data.GetLong("rating") ?? 1000) + ratingChange_);
                p.SetLong("rating", rating_);
                if (rating_ > (p.Data.GetLong("highestRating") ?? 1000)) p.SetLong("highestRating", rating_);
                List<object> placement_ = p.List("matchesPlacement");
                if (placement_.Count < 10) placement_.Add(result_ == "win" ? (object)1L : result_ == "loss" ? (object)0L : 0.5);
            }

            if (result_ == "win")
            {
                switch (type_)
                {
                    case "Campaign":
                        long stage_ = report_.GetLong("campaignStage") ?? 0;
                        if (stage_ > p.GetLong("campaignStatus")) p.SetLong("campaignStatus", stage_);
                        break;
                    case "Adventure":
                        long won_ = p.GetLong("adventureStatus") + 1;
                        p.SetLong("adventureStatus", won_);
                        List<object> available_ = p.List("availableAdventureRewardsByStages");
                        if (!available_.Contains("stage" + won_)) available_.Add("stage" + won_);
                        break;
                    case "EventCampaign":
                        string ecType_ = report_.GetString("eventCampaignType") ?? string.Empty;
                        long ecStage_ = report_.GetLong("eventCampaignStage") ?? 0;
                        Dictionary<string, object> campaigns_ = p.Object("eventCampaigns");
                        GSData progress_ = new GSData(campaigns_).GetGSData(ecType_);
                        if (progress_ == null) campaigns_[ecType_] = Obj("stage", ecStage_, "opened", new List<object>());
                        else if ((progress_.GetLong("stage") ?? 0) < ecStage_) progress_.BaseData["stage"] = ecStage_;
                        break;
                }
            }

            List<object> updatedQuests_ = UpdateQuests(p, report_, type_, raceName_, result_);

            p.List("matchHistory").Add(Obj("matchId", matchId_, "matchType", type_, "result", result_, "race", raceName_,
                "opponent", match_ == null || match_.GetGSData("player2") == null ? string.Empty : match_.GetGSData("player2").GetString("displayName"),
                "ratingChange", ratingChange_, "date", NowMillis()));
            p.Doc.Remove("currentMatch");
            p.SetString("currentMatchId", null);
            UpdateJourney(p);

            return ScriptResponse(r, Obj("result", result_, "xp", bundle_ == null ? 0 : (bundle_.GetLong("xp") ?? 0),
                "gold", bundle_ == null ? 0 : (bundle_.GetLong("gold") ?? 0), "ratingChange", ratingChange_, "rewards", given_,
                "playerRaces", Copy(p.Object("playerRaces")), "updatedQuests", updatedQuests_));
        }

        /// <summary>
        /// Counts a match towards the player's active quests: a quest of this match type (or of any)
        /// and race (or any) adds the report's value of its achievementType ("wins" counts a won match).
        /// A quest that reaches its goal pays its prize, becomes inactive, and the next quest of
        /// server.json "regularQuests" that the player does not hold starts. Returns the changed quests.
        /// </summary>
        List<object> UpdateQuests(PlayerRecord p, GSData report_, string type_, string race_, string result_)
        {
            List<object> updated_ = new List<object>();
            List<object> quests_ = p.List("regularQuests");
            int finished_ = 0;
            foreach (object q in quests_)
            {
                Dictionary<string, object> quest_ = (Dictionary<string, object>)q;
                GSData d_ = new GSData(quest_);
                if ((d_.GetLong("status") ?? 0) != 0) continue;
                string questType_ = d_.GetString("matchType");
                string questRace_ = d_.GetString("race");
                if (!string.IsNullOrEmpty(questType_) && questType_ != type_) continue;
                if (!string.IsNullOrEmpty(questRace_) && questRace_ != "None" && questRace_ != race_) continue;
                string counted_ = d_.GetString("achievementType") ?? string.Empty;
                long add_ = counted_ == "wins" ? (result_ == "win" ? 1 : 0) : (long)Math.Floor(report_.GetDouble(counted_) ?? 0);
                if (add_ <= 0) continue;
                long counter_ = Math.Min((d_.GetLong("counter") ?? 0) + add_, d_.GetLong("goal") ?? long.MaxValue);
                quest_["counter"] = counter_;
                if (counter_ >= (d_.GetLong("goal") ?? long.MaxValue))
                {
                    quest_["status"] = 1L;
                    quest_["finishedCount"] = (d_.GetLong("finishedCount") ?? 0) + 1;
                    quest_["lastFinishedDate"] = NowMillis();
                    GrantQuestPrize(p, d_, race_);
                    finished_++;
                }
                updated_.Add(Copy(quest_));
            }
            for (int i = 0; i < finished_; i++)
            {
                Dictionary<string, object> next_ = NextQuest(p);
                if (next_ == null) break;
                quests_.Add(next_);
                updated_.Add(Copy(next_));
            }
            quests_.RemoveAll(x => (new GSData((Dictionary<string, object>)x).GetLong("status") ?? 0) != 0);
            return updated_;
        }

        /// <summary>A fresh copy of the first quest of server.json "regularQuests" that the player does not hold.</summary>
        Dictionary<string, object> NextQuest(PlayerRecord p)
        {
            List<string> held_ = new List<string>();
            foreach (object q in p.List("regularQuests")) held_.Add(new GSData((Dictionary<string, object>)q).GetString("shortCode"));
            foreach (GSData template_ in ServerConfig.GetGSDataList("regularQuests") ?? new List<GSData>())
            {
                if (template_ == null || held_.Contains(template_.GetString("shortCode"))) continue;
                Dictionary<string, object> quest_ = CopyObject((Dictionary<string, object>)template_.BaseData);
                quest_["status"] = 0L;
                quest_["counter"] = 0L;
                quest_["lastStartedDate"] = NowMillis();
                quest_["kind"] = "quest";
                return quest_;
            }
            return null;
        }

        /// <summary>A quest's prize: gold, runes or XP by amount; a chest by worth (Low chest1 ... Epic chest4); a random card.</summary>
        void GrantQuestPrize(PlayerRecord p, GSData quest_, string race_)
        {
            int amount_ = quest_.GetInt("prize") ?? 0;
            switch (quest_.GetString("prizeType") ?? "Gold")
            {
                case "Runes": GrantBundle(p, new GSData(Obj("runes", amount_))); break;
                case "XP": GrantBundle(p, new GSData(Obj("xp", amount_)), race_); break;
                case "Chest":
                    string worth_ = quest_.GetString("prizeWorth") ?? "Low";
                    int chest_ = worth_ == "Epic" ? 4 : worth_ == "High" ? 3 : worth_ == "Medium" ? 2 : 1;
                    GrantGood(p, "chest" + chest_, Math.Max(1, amount_));
                    break;
                case "Card":
                    List<int> pool_ = CardsOfRarity(RARITY_RARE);
                    if (pool_.Count > 0) AddCard(p, pool_[_random.Next(pool_.Count)]);
                    break;
                default: GrantBundle(p, new GSData(Obj("gold", amount_))); break;
            }
        }

        /// <summary>"win", "loss" or "draw" for the reporting player.</summary>
        static string MatchResult(GSData report_, GSData match_, PlayerRecord p)
        {
            string mySide_ = "Player1";
            if (match_ != null && match_.GetGSData("player2") != null && match_.GetGSData("player2").GetString("playerId") == p.Id) mySide_ = "Player2";
            string winner_ = report_.GetString("WinnerPlayer");
            if (!string.IsNullOrEmpty(winner_) && winner_ != "None") return winner_ == mySide_ ? "win" : "loss";
            double p1_ = report_.GetDouble("Player1Wins") ?? 0;
            double p2_ = report_.GetDouble("Player2Wins") ?? 0;
            if (p1_ == p2_) return "draw";
            bool bP1Won_ = p1_ > p2_;
            return bP1Won_ == (mySide_ == "Player1") ? "win" : "loss";
        }

        void UpdateRaceStatistics(PlayerRecord p, string race_, string type_, string result_, double minutes_)
        {
            Dictionary<string, object> races_ = p.Object("playerRaces");
            if (!races_.ContainsKey(race_) || !(races_[race_] is Dictionary<string, object>)) races_[race_] = NewRaceData();
            Dictionary<string, object> data_ = (Dictionary<string, object>)races_[race_];
            GSData d_ = new GSData(data_);

            string prefix_;
            switch (type_)
            {
                case "Ranked": case "RankedBot": prefix_ = "ranked"; break;
                case "UnRanked": prefix_ = "unranked"; break;
                case "Campaign": prefix_ = "campaign"; break;
                case "Adventure": prefix_ = "adventure"; break;
                case "Battle": prefix_ = "battle"; break;
                case "Single": prefix_ = "single"; break;
                default: return;
            }
            string counter_ = result_ == "win" ? "Wins" : result_ == "loss" ? "Losses" : "Draws";
            data_[prefix_ + counter_] = (d_.GetLong(prefix_ + counter_) ?? 0) + 1;
            data_[prefix_ + "WinStreak"] = result_ == "win" ? (d_.GetLong(prefix_ + "WinStreak") ?? 0) + 1 : 0L;
            // The minutes key is spelt as the client reads it.
            string minutesKey_ = prefix_ == "adventure" || prefix_ == "battle" ? prefix_ + "Minutesplayed" : prefix_ + "MinutesPlayed";
            data_[minutesKey_] = (d_.GetLong(minutesKey_) ?? 0) + (long)Math.Round(minutes_);
        }

        /// <summary>Adds XP to a race; each level needs server.json "xpPerLevel" (default 100) times the level.</summary>
        void AddXp(PlayerRecord p, string race_, long xp_)
        {
            Dictionary<string, object> races_ = p.Object("playerRaces");
            if (!races_.ContainsKey(race_) || !(races_[race_] is Dictionary<string, object>)) races_[race_] = NewRaceData();
            Dictionary<string, object> data_ = (Dictionary<string, object>)races_[race_];
            GSData d_ = new GSData(data_);
            long perLevel_ = ServerConfig.GetLong("xpPerLevel") ?? 100;
            long xpTotal_ = (d_.GetLong("xp") ?? 0) + xp_;
            long level_ = 1;
            long lastLevelXp_ = 0;
            while (xpTotal_ >= lastLevelXp_ + perLevel_ * level_)
            {
                lastLevelXp_ += perLevel_ * level_;
                level_++;
            }
            data_["xp"] = xpTotal_;
            data_["level"] = level_;
            data_["xpToLastLevel"] = lastLevelXp_;
            data_["xpToNextLevel"] = lastLevelXp_ + perLevel_ * level_;
        }

        Dictionary<string, object> NewRaceData()
        {
            long perLevel_ = ServerConfig.GetLong("xpPerLevel") ?? 100;
            return Obj("xp", 0, "level", 1, "xpToLastLevel", 0, "xpToNextLevel", perLevel_);
        }
        #endregion
    }
}
