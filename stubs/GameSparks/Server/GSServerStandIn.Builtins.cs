// Stand-in for the game's server: the built-in requests besides log-in (buying goods, matchmaking,
// leaderboards, teams and chat) and the granting of virtual goods.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Variables
        string _paidRealMoneyGood;
        #endregion

        #region Virtual goods
        /// <summary>
        /// Buys quantity of a good with gold (currency type 1) or runes (2) at its price in the login
        /// configuration (a discount the player holds lowers the gold price); the good is granted.
        /// Not enough currency answers {"currency1"|"currency2": "INSUFFICIENT_FUNDS"}.
        /// </summary>
        GSData BuyVirtualGoods(GSData request_, PlayerRecord player_)
        {
            string shortCode_ = request_.GetString("shortCode");
            int quantity_ = Math.Max(1, request_.GetInt("quantity") ?? 1);
            int currencyType_ = request_.GetInt("currencyType") ?? 1;
            GSData good_ = VirtualGood(shortCode_);
            if (good_ == null) return ErrorResponse(request_, "shortCode", "UNRECOGNISED");
            // A currency pack's costs are what it holds: it is sold for real money only.
            if (IsCurrencyPack(shortCode_)) return ErrorResponse(request_, "shortCode", "NOT_FOR_SALE");

            string currencyKey_ = currencyType_ == 2 ? "runes" : "gold";
            long price_ = (good_.GetInt(currencyType_ == 2 ? "currency2Cost" : "currency1Cost") ?? 0);
            if (currencyType_ != 2)
            {
                List<object> discounts_ = player_.List("userAvailableDiscounts");
                GSData discountPrices_ = LoginConfig.GetGSData("virtualGoodsDiscountGoldPrices");
                if (discounts_.Contains(shortCode_) && discountPrices_ != null && discountPrices_.GetLong(shortCode_).HasValue)
                {
                    price_ = discountPrices_.GetLong(shortCode_).Value;
                    discounts_.Remove(shortCode_);
                }
            }
            if (price_ <= 0) return ErrorResponse(request_, "shortCode", "NOT_FOR_SALE");
            long total_ = price_ * quantity_;
            if (player_.GetLong(currencyKey_) < total_)
                return ErrorResponse(request_, currencyType_ == 2 ? "currency2" : "currency1", "INSUFFICIENT_FUNDS");

            player_.AddLong(currencyKey_, -total_);
            GrantGood(player_, shortCode_, quantity_);

            GSData response_ = NewResponse(request_);
            response_.BaseData["boughtItems"] = new List<object> { Obj("shortCode", shortCode_, "quantity", quantity_) };
            response_.BaseData["currencyConsumed"] = total_;
            response_.BaseData["currencyType"] = (long)currencyType_;
            response_.BaseData["transactionIds"] = new List<object> { NewId() };
            response_.BaseData["scriptData"] = Obj("gold", player_.GetLong("gold"), "runes", player_.GetLong("runes"));
            return response_;
        }

        /// <summary>
        /// Gives a player quantity_ of a good: a bundle gives its contents, a gold or rune pack adds what it
        /// holds, a campaign act unlocks the act, every other good (chests, adventure types) is held
        /// until used.
        /// </summary>
        void GrantGood(PlayerRecord player_, string shortCode_, int quantity_)
        {
            GSData good_ = VirtualGood(shortCode_);
            List<GSData> bundle_ = good_ == null ? null : good_.GetGSDataList("bundle");
            if (bundle_ != null && bundle_.Count > 0)
            {
                for (int q = 0; q < quantity_; q++)
                    foreach (GSData item_ in bundle_)
                        if (item_ != null) GrantGood(player_, item_.GetString("shortCode"), item_.GetInt("qty") ?? 1);
                return;
            }

            string lower_ = (shortCode_ ?? string.Empty).ToLowerInvariant();
            if (IsCurrencyPack(shortCode_))
            {
                // A currency pack holds its gold in currency1Cost and its runes in currency2Cost.
                long gold_ = (long)(good_.GetInt("currency1Cost") ?? 0) * quantity_;
                long runes_ = (long)(good_.GetInt("currency2Cost") ?? 0) * quantity_;
                player_.AddLong("gold", gold_);
                player_.AddLong("totalGold", gold_);
                player_.AddLong("runes", runes_);
                player_.AddLong("totalRunes", runes_);
                return;
            }

            Dictionary<string, object> goods_ = player_.Object("virtualGoods");
            GSData goodsData_ = new GSData(goods_);
            goods_[shortCode_] = (goodsData_.GetLong(shortCode_) ?? 0) + quantity_;

            if (lower_.StartsWith("campaign_act"))
            {
                int act_;
                if (int.TryParse(lower_.Substring("campaign_act".Length), out act_))
                {
                    List<object> acts_ = player_.List("campaignActs");
                    if (!acts_.Contains((long)act_)) acts_.Add((long)act_);
                }
            }
            else if (lower_.StartsWith("adventure_type"))
            {
                // A new adventure map starts from its first stage.
                player_.SetLong("adventureStatus", 0);
                player_.List("availableAdventureRewardsByStages").Clear();
            }
        }

        /// <summary>True for a good of the login configuration's currencyPackList (gold and rune packs).</summary>
        bool IsCurrencyPack(string shortCode_)
        {
            foreach (GSData good_ in LoginConfig.GetGSDataList("currencyPackList") ?? new List<GSData>())
            {
                if (good_ != null && good_.GetString("shortCode") == shortCode_) return true;
            }
            return false;
        }

        /// <summary>Lets the next real-money purchase (store receipt, PayPal, credit card, Steam, Bazaar,
        /// Ario) of shortCode_ count as paid. Only a test calls this; without it every such purchase is
        /// answered unpaid.</summary>
        public void PayNextRealMoneyPurchase(string shortCode_)
        {
            _paidRealMoneyGood = shortCode_;
        }

        /// <summary>True once for the good a test marked paid; the mark is used up.</summary>
        bool TakeRealMoneyPayment(ref string shortCode_)
        {
            if (_paidRealMoneyGood == null) return false;
            if (shortCode_ != null && shortCode_ != _paidRealMoneyGood) return false;
            shortCode_ = _paidRealMoneyGood;
            _paidRealMoneyGood = null;
            return true;
        }

        /// <summary>Store receipts (Apple, Google Play, Steam) are never valid here: answered unpaid unless
        /// a test marked the purchase paid.</summary>
        GSData BuyGoodsWithRealMoney(GSData request_, PlayerRecord player_)
        {
            string shortCode_ = null;
            if (!TakeRealMoneyPayment(ref shortCode_)) return ErrorResponse(request_, "verificationError", "NOT_PAID");
            GrantGood(player_, shortCode_, 1);
            GSData response_ = NewResponse(request_);
            response_.BaseData["boughtItems"] = new List<object> { Obj("shortCode", shortCode_, "quantity", 1) };
            response_.BaseData["transactionIds"] = new List<object> { NewId() };
            return response_;
        }
        #endregion

        #region Matchmaking
        /// <summary>A matchmaking request is accepted; no other player is ever found (see StartMatch).</summary>
        GSData Matchmaking(GSData request_, PlayerRecord player_)
        {
            string action_ = request_.GetString("action");
            if (action_ == "cancel")
            {
                SetSearching(player_, null);
                return NewResponse(request_);
            }
            PushMatchNotFound(request_.GetString("matchShortCode"));
            return NewResponse(request_);
        }

        void PushMatchNotFound(string matchShortCode_)
        {
            PushMessage(CurrentPlayerId, Obj("@class", ".MatchNotFoundMessage", "matchShortCode", matchShortCode_, "messageId", NewId()));
        }
        #endregion

        #region Leaderboards
        /// <summary>The ranked leaderboard (by rating) around the player: all players, or only friends when social.</summary>
        GSData AroundMeLeaderboard(GSData request_, PlayerRecord player_)
        {
            int count_ = Math.Max(1, request_.GetInt("entryCount") ?? 10);
            int includeFirst_ = request_.GetInt("includeFirst") ?? 0;
            bool bSocial_ = request_.GetBoolean("social") ?? false;
            List<object> friends_ = player_.List("friends");

            List<PlayerRecord> ranked_ = new List<PlayerRecord>();
            foreach (PlayerRecord p_ in AllPlayers())
            {
                if (bSocial_ && p_.Id != player_.Id && !friends_.Contains(p_.Id)) continue;
                ranked_.Add(p_);
            }
            ranked_.Sort((a, b) => (b.Data.GetLong("rating") ?? 1000).CompareTo(a.Data.GetLong("rating") ?? 1000));

            int myIndex_ = ranked_.FindIndex(x => x.Id == player_.Id);
            int start_ = Math.Max(0, myIndex_ - count_ / 2);
            List<object> data_ = new List<object>();
            for (int i = start_; i < ranked_.Count && data_.Count < count_; i++) data_.Add(LeaderboardEntry(ranked_[i], i + 1));
            List<object> first_ = new List<object>();
            for (int i = 0; i < ranked_.Count && i < includeFirst_; i++) first_.Add(LeaderboardEntry(ranked_[i], i + 1));

            GSData response_ = NewResponse(request_);
            response_.BaseData["leaderboardShortCode"] = request_.GetString("leaderboardShortCode");
            response_.BaseData["social"] = bSocial_;
            response_.BaseData["data"] = data_;
            response_.BaseData["first"] = first_;
            return response_;
        }

        Dictionary<string, object> LeaderboardEntry(PlayerRecord p_, int rank_)
        {
            long rating_ = p_.Data.GetLong("rating") ?? 1000;
            return Obj("userId", p_.Id, "userName", p_.DisplayName, "rank", rank_, "rating", rating_, "RATING", rating_,
                "when", DateTimeOffset.FromUnixTimeMilliseconds(p_.GetLong("lastLogin")).UtcDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"));
        }
        #endregion

        #region Teams and chat
        /// <summary>The "friendsList" team: the player and the friends as members; pending friend requests in scriptData.</summary>
        GSData GetTeam(GSData request_, PlayerRecord player_)
        {
            List<object> members_ = new List<object> { TeamMember(player_) };
            foreach (object id_ in player_.List("friends"))
            {
                PlayerRecord friend_ = Player(id_ as string);
                if (friend_ != null) members_.Add(TeamMember(friend_));
            }
            GSData response_ = NewResponse(request_);
            response_.BaseData["teamId"] = player_.Id + "friendsList";
            response_.BaseData["teamType"] = request_.GetString("teamType") ?? "friendsList";
            response_.BaseData["teamName"] = player_.DisplayName;
            response_.BaseData["owner"] = TeamMember(player_);
            response_.BaseData["members"] = members_;
            response_.BaseData["scriptData"] = Obj("friendRequests", Copy(player_.List("friendRequests")));
            return response_;
        }

        Dictionary<string, object> TeamMember(PlayerRecord p_)
        {
            bool bOnline_ = IsOnline(p_.Id);
            return Obj("id", p_.Id, "displayName", p_.DisplayName, "online", bOnline_,
                "scriptData", PublicPlayerData(p_));
        }

        /// <summary>What other players may see of a player (friends list, search, match opponent).</summary>
        Dictionary<string, object> PublicPlayerData(PlayerRecord p_)
        {
            return Obj("playerId", p_.Id, "displayName", p_.DisplayName, "userName", p_.UserName,
                "playerStatus", IsOnline(p_.Id) ? p_.GetLong("playerStatus") : 0L,
                "rating", p_.Data.GetLong("rating") ?? 1000, "highestRating", p_.Data.GetLong("highestRating") ?? 1000,
                "playerRaces", Copy(p_.Object("playerRaces")), "currentCardBack", p_.GetString("currentCardBack"),
                "friendStatus", "normal");
        }

        /// <summary>A friend message reaches each friend named (FriendMessage {fromId, who, message}).</summary>
        GSData SendFriendMessage(GSData request_, PlayerRecord player_)
        {
            List<string> ids_ = request_.GetStringList("friendIds") ?? new List<string>();
            List<object> friends_ = player_.List("friends");
            foreach (string id_ in ids_)
                if (!friends_.Contains(id_)) return ErrorResponse(request_, "friendIds", "NOT_A_FRIEND");
            foreach (string id_ in ids_)
                PushMessage(id_, Obj("@class", ".FriendMessage", "fromId", player_.Id, "who", player_.DisplayName,
                    "message", request_.GetString("message"), "messageId", NewId()));
            return NewResponse(request_);
        }

        /// <summary>A chat line of the player's "friendsList" team reaches the friends (TeamChatMessage).</summary>
        GSData SendTeamChatMessage(GSData request_, PlayerRecord player_)
        {
            foreach (object id_ in player_.List("friends"))
                PushMessage(id_ as string, Obj("@class", ".TeamChatMessage", "ownerId", player_.Id, "who", player_.DisplayName,
                    "fromId", player_.Id, "teamId", player_.Id + "friendsList", "teamType", "friendsList",
                    "message", request_.GetString("message"), "messageId", NewId()));
            return NewResponse(request_);
        }
        #endregion
    }
}
