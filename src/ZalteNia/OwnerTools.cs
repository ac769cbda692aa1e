using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Per-owner look-ups: from a side (UserObject.Owner) to its board and the board's parts, its
    /// power points, its player data and its board effects. The plain getters go through
    /// GameManager.Me, so inside the AI simulation they give the simulated board; the ...MB getters
    /// always give the MonoBehaviours of the real game scene.
    /// </summary>
    public static class OwnerTools
    {
        #region Sides
        /// <summary>
        /// Player1 and Player2 swap; None stays None.
        /// </summary>
        public static UserObject.Owner GetOpponent(this UserObject.Owner player_)
        {
            switch (player_)
            {
                case UserObject.Owner.Player1:
                    return UserObject.Owner.Player2;
                case UserObject.Owner.Player2:
                    return UserObject.Owner.Player1;
                default:
                    return UserObject.Owner.None;
            }
        }

        /// <summary>
        /// True for the side this client plays.
        /// </summary>
        public static bool IsMe(this UserObject.Owner player_)
        {
            return player_ == RWNetworkManager.GetMyPlayer();
        }
        #endregion

        #region Board and its parts
        /// <summary>
        /// Null (with a log) for an owner that has no board, such as None, or when no game exists.
        /// </summary>
        public static IUserBoard GetBoard(this UserObject.Owner player_)
        {
            IGameManager gameManager_ = GameManager.Me;
            if (RWUtils.IsNull(gameManager_, "GameManager " + player_))
            {
                return null;
            }

            IUserBoard board_ = null;
            switch (player_)
            {
                case UserObject.Owner.Player1:
                    board_ = gameManager_.Player1Board;
                    break;
                case UserObject.Owner.Player2:
                    board_ = gameManager_.Player2Board;
                    break;
                default:
                    RWDebug.LogError("OwnerTools.GetBoard: " + player_ + " has no board!");
                    return null;
            }

            // A game manager the scene did not link to its boards gets the boards that woke in the
            // scene.
            if (board_ == null && gameManager_ is GameManager)
            {
                board_ = GetBoardMB(player_);
            }
            return board_;
        }

        public static UserBoard GetBoardMB(this UserObject.Owner player_)
        {
            GameManager gameManager_ = GameManager.GetRealGameInstance();
            if (gameManager_ != null)
            {
                IUserBoard board_ = null;
                if (player_ == UserObject.Owner.Player1)
                {
                    board_ = gameManager_.Player1Board;
                }
                else if (player_ == UserObject.Owner.Player2)
                {
                    board_ = gameManager_.Player2Board;
                }

                if (board_ is UserBoard)
                {
                    return (UserBoard)board_;
                }
            }

            // Before the game manager holds its boards, the boards that woke in the scene answer.
            return UserBoard.Get(player_);
        }

        public static IUserHand GetHand(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetHand " + player_, x => x.MyHand);
        }

        public static UserHand GetHandMB(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetHandMB " + player_, x => x.Hand);
        }

        public static IUserDeck GetDeck(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetDeck " + player_, x => x.MyDeck);
        }

        public static IUserGraveyard GetGraveyard(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetGraveyard " + player_, x => x.MyGraveyard);
        }

        public static UserGraveyard GetGraveyardMB(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetGraveyardMB " + player_, x => x.Graveyard);
        }

        public static IUserBattleField GetBattleField(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetBattleField " + player_, x => x.MyBattleField);
        }

        public static UserBattleField GetBattleFieldMB(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetBattleFieldMB " + player_, x => x.BattleField);
        }

        public static IUserActiveHero GetActiveHero(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetActiveHero " + player_, x => x.MyActiveHero);
        }

        public static UserActiveHero GetActiveHeroMB(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetActiveHeroMB " + player_, x => x.ActiveHero);
        }

        public static IUserMiddleGrid GetMiddleGrid(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetMiddleGrid " + player_, x => x.MyMiddleGrid);
        }

        public static UserMiddleGrid GetMiddleGridMB(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetMiddleGridMB " + player_, x => x.MiddleGrid);
        }

        public static UserPowerPointsDisplay GetPowerPointsDisplay(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoardMB(player_), "GetPowerPointsDisplay " + player_, x => x.PowerPointsDisplay);
        }
        #endregion

        #region Board values
        /// <summary>
        /// The side's total: the power of its cards on the battlefield plus the points abilities
        /// gave it.
        /// </summary>
        public static int GetPowerPoints(this UserObject.Owner player_)
        {
            IUserBoard board_ = GetBoard(player_);
            if (board_ == null) { return 0; }
            return board_.GetTotalPowerPoints();
        }

        /// <summary>
        /// The total in the real game even while the AI simulates.
        /// </summary>
        public static int GetPowerPointsMB(this UserObject.Owner player_)
        {
            UserBoard board_ = GetBoardMB(player_);
            if (board_ == null) { return 0; }
            return board_.GetTotalPowerPoints();
        }

        /// <summary>
        /// Negative points never take the total below zero (see AddPowerPointsByAbility).
        /// </summary>
        public static void AddPowerPoints(this UserObject.Owner player_, int powerPoints_, bool bRefreshDisplay_ = true)
        {
            RWUtils.Do(GetBoard(player_), "AddPowerPoints " + player_, x => x.AddPowerPointsByAbility(powerPoints_, bRefreshDisplay_));
        }

        public static bool GetBPassed(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetBPassed " + player_, x => x.BPlayerPressedPass);
        }

        public static int GetWins(this UserObject.Owner player_)
        {
            return RWUtils.Get(GetBoard(player_), "GetWins " + player_, x => x.Wins);
        }

        /// <summary>
        /// The id of the side's hero card; before the hero is on the board, the hero of the deck
        /// the side plays this match. Constants.GAMECARD.NO_CARD when neither is known.
        /// </summary>
        public static int GetHeroID(this UserObject.Owner player_)
        {
            IUserActiveHero activeHero_ = GetActiveHero(player_);
            if (activeHero_ != null && activeHero_.HeroCard != null)
            {
                return activeHero_.HeroCard.ID;
            }

            GamePlayer gamePlayer_ = GetGamePlayerFromMatch(player_);
            if (gamePlayer_ != null && gamePlayer_.Deck != null)
            {
                return gamePlayer_.Deck.HeroID;
            }

            return Constants.GAMECARD.NO_CARD;
        }
        #endregion

        #region Players
        /// <summary>
        /// The player data of this side as the match record from the server gives it.
        /// </summary>
        public static GamePlayer GetGamePlayerFromMatch(this UserObject.Owner player_)
        {
            if (RWUtils.IsNull(GameManager.serverMatchData, "serverMatchData " + player_))
            {
                return null;
            }

            switch (player_)
            {
                case UserObject.Owner.Player1:
                    return GameManager.serverMatchData.Player1;
                case UserObject.Owner.Player2:
                    return GameManager.serverMatchData.Player2;
                default:
                    RWDebug.LogError("OwnerTools.GetGamePlayerFromMatch: " + player_ + " is not a player!");
                    return null;
            }
        }

        /// <summary>
        /// My side gives GameManager.MyPlayer, the other side GameManager.Opponent.
        /// </summary>
        public static GamePlayer GetGamePlayer(this UserObject.Owner player_)
        {
            return IsMe(player_) ? GameManager.MyPlayer : GameManager.Opponent;
        }
        #endregion

        #region Board effects
        // The effects are visuals only; a board without one simply shows nothing.
        public static void ShowTurnFireEffect(this UserObject.Owner player_, bool bShow_)
        {
            RWUtils.Do(GetBoardMB(player_), "ShowTurnFireEffect " + player_, x => RWUtils.Do(x.TurnFireEffect, string.Empty, y => y.Show(bShow_)));
        }

        public static void ShowPassEffect(this UserObject.Owner player_, bool bShow_)
        {
            RWUtils.Do(GetBoardMB(player_), "ShowPassEffect " + player_, x => RWUtils.Do(x.PassEffect, string.Empty, y => y.Show(bShow_)));
        }

        public static void ShowWinOneEffect(this UserObject.Owner player_, bool bShow_)
        {
            RWUtils.Do(GetBoardMB(player_), "ShowWinOneEffect " + player_, x => RWUtils.Do(x.WinOneEffect, string.Empty, y => y.Show(bShow_)));
        }

        public static void ShowWinTwoEffect(this UserObject.Owner player_, bool bShow_)
        {
            RWUtils.Do(GetBoardMB(player_), "ShowWinTwoEffect " + player_, x => RWUtils.Do(x.WinTwoEffect, string.Empty, y => y.Show(bShow_)));
        }
        #endregion
    }
}
