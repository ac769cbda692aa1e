// Stand-in for the game's server: starting matches (against the AI: the match record with the AI deck of
// the data folder; matchmaking: two online players searching the same match type meet), the turn
// bookkeeping, the relay of a match's moves between its players, and the report of a finished match (the
// client's outcome, turned into XP, gold, rating and progress).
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
        /// and difficulty)}. Matchmaking types: the search is accepted; it meets another online player searching
        /// the same type (StartPlayersMatch), else after matchmakingTimeoutSeconds of engine time a
        /// MatchNotFoundMessage comes (unless the search was stopped or met first).
        /// </summary>
        GSData Ev_StartMatch(GSData r, PlayerRecord p)
        {
            string type_ = r.GetString("shortCode") ?? "Single";
            p.SetString("lastMatchType", type_);
            if (Array.IndexOf(AI_MATCH_TYPES, type_) < 0)
            {
                string searchId_ = NewId();
                SetSearching(p, searchId_);
                string playerId_ = p.Id;
                // The search meets after its answer (on the next frame), as a server's matchmaking does.
                GS.Deliver(() => Shared(() =>
                {
                    PlayerRecord searcher_ = Player(playerId_);
                    if (searcher_ == null || searcher_.GetString("searchingForMatch") != searchId_) return 0;
                    foreach (PlayerRecord other_ in AllPlayers())
                    {
                        if (other_.Id == playerId_ || string.IsNullOrEmpty(other_.GetString("searchingForMatch")) || other_.GetString("lastMatchType") != type_ || !IsOnline(other_.Id)) continue;
                        StartPlayersMatch(type_, other_, searcher_);
                        break;
                    }
                    return 0;
                }));
                float timeout_ = (float)(ServerConfig.GetDouble("matchmakingTimeoutSeconds") ?? 30);
                GS.DeliverAfterSeconds(timeout_, () => Shared(() =>
                {
                    PlayerRecord searcher_ = Player(playerId_);
                    if (searcher_ == null || searcher_.GetString("searchingForMatch") != searchId_ || CurrentPlayerId != playerId_) return 0;
                    SetSearching(searcher_, null);
                    PushMatchNotFound(type_);
                    return 0;
                }));
                return ScriptResponse(r, Obj("message", "SEARCHING_FOR_MATCH", "matchShortCode", type_));
            }

            string matchId_ = NewId();
            string race_ = r.GetString("race");
            string difficulty_ = r.GetString("difficulty");
            Dictionary<string, object> aiDeck_ = PickAIDeck(race_, difficulty_);

            Dictionary<string, object> me_ = MatchPlayer(p);
            Dictionary<string, object> ai_ = Obj("playerId", "AI_" + matchId_, "userName", "AI", "displayName",
                aiDeck_.ContainsKey("displayName") ? aiDeck_["displayName"] : "AI", "rating", p.Data.GetLong("rating") ?? 1000,
                "currentCardBack", "Default", "deck", aiDeck_);

            Dictionary<string, object> match_ = Obj("matchId", matchId_, "matchType", type_, "player1", me_, "player2", ai_,
                "difficulty", difficulty_ ?? string.Empty, "started", NowMillis());
            p.Doc["currentMatch"] = Copy(match_);
            p.SetString("currentMatchId", matchId_);
            return ScriptResponse(r, match_);
        }

        /// <summary>The player's search starts (searchId_) or ends (null, once): the record keeps it, and the other online
        /// players hear it as the script message playerStartSearchingForMatch or playerStopSearchingForMatch {playerId,
        /// matchType}.</summary>
        void SetSearching(PlayerRecord p, string searchId_)
        {
            if (searchId_ == null && string.IsNullOrEmpty(p.GetString("searchingForMatch"))) return;
            p.SetString("searchingForMatch", searchId_);
            foreach (PlayerRecord other_ in AllPlayers())
            {
                if (other_.Id != p.Id) PushScriptMessage(searchId_ == null ? "playerStopSearchingForMatch" : "playerStartSearchingForMatch", Obj("playerId", p.Id, "matchType", p.GetString("lastMatchType")), other_.Id);
            }
        }

        /// <summary>A player of a match: the public data and the deck last set by SET_LAST_USED_DECK (dealt shuffled).</summary>
        Dictionary<string, object> MatchPlayer(PlayerRecord p)
        {
            GSData myDeck_ = DeckById(p, p.GetString("lastUsedDeck"));
            if (myDeck_ == null && p.List("decks").Count > 0) myDeck_ = new GSData((Dictionary<string, object>)p.List("decks")[0]);
            Dictionary<string, object> me_ = PublicPlayerData(p);
            me_["deck"] = myDeck_ == null ? Obj("deckId", string.Empty, "cards", new List<object>()) : Shuffled((Dictionary<string, object>)Copy(myDeck_.BaseData));
            return me_;
        }

        /// <summary>The deck with its cards in a new random order, as a match deals it.</summary>
        Dictionary<string, object> Shuffled(Dictionary<string, object> deck_)
        {
            List<object> cards_ = (List<object>)deck_["cards"];
            for (int i = cards_.Count - 1; i > 0; i--)
            {
                int j = _random.Next(i + 1);
                object card_ = cards_[i];
                cards_[i] = cards_[j];
                cards_[j] = card_;
            }
            return deck_;
        }

        /// <summary>
        /// Two searching players meet: the match {matchId, matchType, player1 (the one who searched first),
        /// player2} is kept in both records and shared (players, the reason each left, spectators: the
        /// {playerId, friendId} watching friendId's side, the turn, the moves each sent), and each gets a
        /// MatchFoundMessage (matchId, participants) and a ChallengeStartedMessage with the match as the challenge's
        /// scriptData.
        /// </summary>
        void StartPlayersMatch(string type_, PlayerRecord first_, PlayerRecord second_)
        {
            string matchId_ = NewId();
            Dictionary<string, object> match_ = Obj("matchId", matchId_, "matchType", type_, "player1", MatchPlayer(first_),
                "player2", MatchPlayer(second_), "started", NowMillis());
            _matches[matchId_] = Obj("matchId", matchId_, "matchType", type_, "players", new List<object> { first_.Id, second_.Id },
                "left", new Dictionary<string, object>(), "done", new List<object>(), "spectators", new List<object>(),
                "moves", Obj(first_.Id, SentMoves(matchId_), second_.Id, SentMoves(matchId_)));
            List<object> participants_ = new List<object>();
            foreach (PlayerRecord q in new[] { first_, second_ }) participants_.Add(Obj("id", q.Id, "displayName", q.DisplayName, "online", true));
            foreach (PlayerRecord q in new[] { first_, second_ })
            {
                SetSearching(q, null);
                q.SetString("lastMatchType", type_);
                q.Doc["currentMatch"] = Copy(match_);
                q.SetString("currentMatchId", matchId_);
                PushMessage(q.Id, Obj("@class", ".MatchFoundMessage", "matchId", matchId_, "matchShortCode", type_, "participants", participants_, "messageId", NewId()));
                PushMessage(q.Id, Obj("@class", ".ChallengeStartedMessage", "messageId", NewId(),
                    "challenge", Obj("challengeId", matchId_, "shortCode", type_, "scriptData", match_)));
            }
        }

        /// <summary>The shared match matchId_ between two players, or null.</summary>
        GSData SharedMatch(string matchId_)
        {
            object match_;
            return matchId_ != null && _matches.TryGetValue(matchId_, out match_) ? new GSData((Dictionary<string, object>)match_) : null;
        }

        /// <summary>A player's moves in a shared match, as checkMatchStatus gives them to the opponent (opponentlastMatchData).</summary>
        static Dictionary<string, object> SentMoves(string matchId_)
        {
            return Obj("matchId", matchId_, "moves", new List<object>(), "messagesIds", new List<object>());
        }

        /// <summary>The other player of a shared match.</summary>
        static string OpponentIn(GSData match_, string playerId_)
        {
            List<string> players_ = match_.GetStringList("players");
            return players_[0] == playerId_ ? players_[1] : players_[0];
        }

        /// <summary>Null while the opponent plays on; else why the opponent left ("Disconnected" when offline).</summary>
        string OpponentLeftReason(GSData match_, string playerId_)
        {
            string opponentId_ = OpponentIn(match_, playerId_);
            return match_.GetGSData("left").GetString(opponentId_) ?? (IsOnline(opponentId_) ? null : "Disconnected");
        }

        /// <summary>A player is done with a shared match (reported or left); the match goes when both are.</summary>
        void DoneWithSharedMatch(string matchId_, string playerId_)
        {
            GSData match_ = SharedMatch(matchId_);
            if (match_ == null) return;
            List<object> done_ = (List<object>)match_.BaseData["done"];
            if (!done_.Contains(playerId_)) done_.Add(playerId_);
            if (done_.Count >= 2) _matches.Remove(matchId_);
        }

        /// <summary>The end-turn time-up of the player's match: once the turn that startTurn announced has run its
        /// time, both players of a shared match (else the player alone) get the EndTurn script message {matchId,
        /// round, turn, playerTurn}.</summary>
        void EndTurnIfTimeUp(PlayerRecord p)
        {
            GSData match_ = SharedMatch(p.GetString("currentMatchId"));
            GSData turn_ = match_ == null ? p.Data.GetGSData("currentTurn") : match_.GetGSData("currentTurn");
            if (turn_ == null || (turn_.GetBoolean("ended") ?? false) || (turn_.GetLong("turnTime") ?? 0) <= 0) return;
            if (NowMillis() - (turn_.GetLong("started") ?? 0) < (turn_.GetLong("turnTime") ?? 0) * 1000) return;
            turn_.BaseData["ended"] = true;
            foreach (string id_ in match_ == null ? new List<string> { p.Id } : match_.GetStringList("players"))
                PushScriptMessage("EndTurn", Obj("matchId", turn_.GetString("matchId"), "round", turn_.GetLong("round"), "turn", turn_.GetLong("turn"),
                    "playerTurn", turn_.GetString("playerTurn")), id_);
        }

        /// <summary>A deck of aiDecks.json ("AIDecks" → "decks" → "optionN" → race → difficulty), dealt shuffled; missing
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
            Dictionary<string, object> copy_ = Shuffled(CopyObject((Dictionary<string, object>)deck_.BaseData));
            if (!copy_.ContainsKey("deckId")) copy_["deckId"] = "AI_" + NewId();
            return copy_;
        }
        #endregion

        #region During a match
        /// <summary>The turn's start and time; in a shared match kept in the match, once (both players announce it).</summary>
        GSData Ev_StartTurn(GSData r, PlayerRecord p)
        {
            GSData match_ = SharedMatch(r.GetString("matchId"));
            GSData known_ = match_ == null ? null : match_.GetGSData("currentTurn");
            if (known_ != null && known_.GetLong("round") == (r.GetLong("round") ?? 0) && known_.GetLong("turn") == (r.GetLong("turn") ?? 0))
                return ScriptResponse(r, null);
            (match_ == null ? p.Doc : match_.BaseData)["currentTurn"] = Obj("matchId", r.GetString("matchId"), "round", r.GetLong("round") ?? 0, "turn", r.GetLong("turn") ?? 0,
                "playerTurn", r.GetString("playerTurn"), "turnTime", r.GetLong("turnTime") ?? 0, "started", NowMillis());
            return ScriptResponse(r, null);
        }

        /// <summary>The time left of the turn that startTurn announced (in a shared match: "TIME_UP" once it is
        /// over, and "OPPONENT_LEFT_REASON_..." once the opponent left or went offline); -1 when no turn timer runs.
        /// In a shared match it also gives the opponent's moves (opponentlastMatchData), so that the player takes
        /// one whose message came before the player's program knew the match.</summary>
        GSData Ev_CheckMatchStatus(GSData r, PlayerRecord p)
        {
            GSData match_ = SharedMatch(r.GetString("matchId"));
            string left_ = match_ == null ? null : OpponentLeftReason(match_, p.Id);
            if (left_ != null) return ScriptResponse(r, Obj("message", "OPPONENT_LEFT_REASON_" + left_));
            object moves_ = match_ == null ? null : match_.GetGSData("moves").BaseData[OpponentIn(match_, p.Id)];
            GSData turn_ = match_ != null ? match_.GetGSData("currentTurn") : p.Data.GetGSData("currentTurn");
            if (turn_ == null || turn_.GetString("matchId") != r.GetString("matchId") || (turn_.GetLong("turnTime") ?? 0) <= 0)
                return ScriptResponse(r, Obj("turnTimeLeft", -1, "round", r.GetLong("round") ?? 0, "turn", r.GetLong("turn") ?? 0, "opponentlastMatchData", moves_));
            double timeLeft_ = (turn_.GetLong("turnTime") ?? 0) - (NowMillis() - (turn_.GetLong("started") ?? 0)) / 1000.0;
            return ScriptResponse(r, Obj("turnTimeLeft", Math.Max(0, timeLeft_), "round", turn_.GetLong("round") ?? 0,
                "turn", turn_.GetLong("turn") ?? 0, "playerTurn", turn_.GetString("playerTurn"), "message", match_ != null && timeLeft_ <= 0 ? "TIME_UP" : string.Empty,
                "opponentlastMatchData", moves_));
        }

        /// <summary>
        /// A move goes to the spectators ("Spectate" script message {d, matchId, sender as seen by the friend they
        /// watch, lastMove: the durable move's id}); a single-player game needs no other relay. In a shared match
        /// the move also goes back to its player (sender "Me") and to the opponent ("Opponent") as a
        /// "dataTransmission" script message, and the durable move is kept for checkMatchStatus; once the
        /// opponent left, the answer says so.
        /// </summary>
        GSData Ev_DataTransmission(GSData r, PlayerRecord p)
        {
            long moveId_ = r.GetLong("messageId") ?? -1;
            Func<bool, Dictionary<string, object>> move_ = bMine_ =>
            {
                Dictionary<string, object> data_ = Obj("d", r.GetString("messageData"), "matchId", r.GetString("matchId"), "sender", bMine_ ? "Me" : "Opponent");
                if (moveId_ >= 0) data_["lastMove"] = moveId_;
                return data_;
            };
            if ((r.GetLong("bSingleplayerGame") ?? 0) == 0 && !string.IsNullOrEmpty(r.GetString("targetPlayerId")))
            {
                GSData match_ = SharedMatch(r.GetString("matchId"));
                string left_ = match_ == null ? "Disconnected" : OpponentLeftReason(match_, p.Id);
                if (left_ != null) return ScriptResponse(r, Obj("message", "OPPONENT_LEFT_REASON_" + left_));
                PushScriptMessage("dataTransmission", move_(true), p.Id);
                PushScriptMessage("dataTransmission", move_(false), OpponentIn(match_, p.Id));
                IDictionary<string, object> sent_ = match_.GetGSData("moves").GetGSData(p.Id).BaseData;
                if (moveId_ >= 0) { ((List<object>)sent_["moves"]).Add(r.GetString("messageData")); ((List<object>)sent_["messagesIds"]).Add(moveId_); }
            }
            foreach (Dictionary<string, object> spectator_ in Spectators(p))
                PushScriptMessage("Spectate", move_((string)spectator_["friendId"] == p.Id), (string)spectator_["playerId"]);
            return ScriptResponse(r, Obj("messageId", moveId_));
        }

        /// <summary>A player got a move of the other player: the mover hears of it (opponentReceivedMove).</summary>
        GSData Ev_PlayerRecievedMove(GSData r, PlayerRecord p)
        {
            string moverId_ = r.GetString("opponentId");
            if (moverId_ != p.Id && SharedMatch(r.GetString("matchId")) != null)
                PushScriptMessage("PlayerReceivedMove", Obj("opponentReceivedMove", r.GetLong("moveNumber"), "matchId", r.GetString("matchId")), moverId_);
            return ScriptResponse(r, null);
        }

        /// <summary>The player leaves the current match; in a shared match the opponent learns why (checkMatchStatus).</summary>
        GSData Ev_LeaveMatch(GSData r, PlayerRecord p)
        {
            GSData match_ = SharedMatch(p.GetString("currentMatchId"));
            if (match_ != null) match_.GetGSData("left").BaseData[p.Id] = r.GetString("reason") ?? "None";
            DoneWithSharedMatch(p.GetString("currentMatchId"), p.Id);
            p.SetString("currentMatchId", null);
            return ScriptResponse(r, null);
        }
        #endregion

        #region Spectating
        /// <summary>The spectators {playerId, friendId: the player they watch} of the player's current match: the
        /// shared match's, or those kept in the player's match against the AI.</summary>
        List<object> Spectators(PlayerRecord p)
        {
            GSData match_ = SharedMatch(p.GetString("currentMatchId"));
            if (match_ != null) return (List<object>)match_.BaseData["spectators"];
            if (!p.Doc.ContainsKey("currentMatch")) return new List<object>();
            Dictionary<string, object> current_ = p.Object("currentMatch");
            if (!current_.ContainsKey("spectators")) current_["spectators"] = new List<object>();
            return (List<object>)current_["spectators"];
        }

        /// <summary>A friend who is online and in a match can be watched: the friend hears of the spectator
        /// (SpectatorJoined); else PLAYER_NOT_ONLINE.</summary>
        GSData Ev_JoinFriendMatchAsSpectator(GSData r, PlayerRecord p)
        {
            PlayerRecord friend_ = Player(r.GetString("friendPlayerId"));
            if (friend_ == null || !IsOnline(friend_.Id) || string.IsNullOrEmpty(friend_.GetString("currentMatchId"))) return ErrorResponse(r, "message", "PLAYER_NOT_ONLINE");
            PushScriptMessage("SpectatorJoined", Obj("playerId", p.Id), friend_.Id);
            return ScriptResponse(r, null);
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
            // In a match between two players the reporting player may be player2.
            bool bPlayer2_ = match_ != null && match_.GetGSData("player2") != null && match_.GetGSData("player2").GetString("playerId") == p.Id;
            int raceCode_ = 1;
            if (match_ != null)
            {
                GSData me_ = match_.GetGSData(bPlayer2_ ? "player2" : "player1");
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
                        if (stage_ > p.GetLong("campaignStatus"))
                        {
                            p.SetLong("campaignStatus", stage_);
                            UpgradeCardsOfStage(p, stage_);
                        }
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
                "opponent", match_ == null || match_.GetGSData(bPlayer2_ ? "player1" : "player2") == null ? string.Empty : match_.GetGSData(bPlayer2_ ? "player1" : "player2").GetString("displayName"),
                "ratingChange", ratingChange_, "date", NowMillis()));
            p.Doc.Remove("currentMatch");
            DoneWithSharedMatch(matchId_, p.Id);
            p.SetString("currentMatchId", null);
            UpdateJourney(p);

            return ScriptResponse(r, Obj("result", result_, "xp", bundle_ == null ? 0 : (bundle_.GetLong("xp") ?? 0),
                "gold", bundle_ == null ? 0 : (bundle_.GetLong("gold") ?? 0), "ratingChange", ratingChange_, "rewards", given_,
                "playerRaces", Copy(p.Object("playerRaces")), "updatedQuests", updatedQuests_));
        }

        /// <summary>
        /// A campaign stage's first win upgrades the stage's card (loginConfig.json "cardsUpgrades" {from, to,
        /// campaignStage}): the upgrade is kept in the player's upgradedCards, and the player's copies of the card,
        /// in the collection and in the decks, become the upgraded card.
        /// </summary>
        void UpgradeCardsOfStage(PlayerRecord p, long stage_)
        {
            foreach (GSData upgrade_ in LoginConfig.GetGSDataList("cardsUpgrades") ?? new List<GSData>())
            {
                if (upgrade_.GetLong("campaignStage") != stage_) continue;
                int from_ = upgrade_.GetInt("from") ?? 0, to_ = upgrade_.GetInt("to") ?? 0;
                p.List("upgradedCards").Add(Obj("from", (long)from_, "to", (long)to_));
                int copies_ = CountCard(p, from_);
                p.List("cards").RemoveAll(c => Convert.ToInt64(c) == from_);
                for (int i = 0; i < copies_; i++) AddCard(p, to_);
                foreach (object deck_ in p.List("decks"))
                {
                    List<object> cards_ = (List<object>)((Dictionary<string, object>)deck_)["cards"];
                    for (int i = 0; i < cards_.Count; i++) if (Convert.ToInt64(cards_[i]) == from_) cards_[i] = (long)to_;
                }
            }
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
