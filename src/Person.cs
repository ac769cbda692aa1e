/*
 * Holds a player's profile, built from a GameSparks GSData payload. InitiateFromPlayerData
 * overwrites the top-level fields and replaces two collections: the placement results and the
 * per-race statistics. ParsePlayerRaces turns the "playerRaces" sub-object into one RaceInfo per
 * fixed race, and each RaceInfo reads its own counters. Every aggregate getter sums one RaceInfo
 * value over all entries in PlayerRaces, so all totals are 0 until data has been loaded. The count
 * of placement results decides whether the rating and league are shown at all.
 */
using System;
using System.Collections.Generic;
using GameSparks.Core;

public class Person
{
    #region Properties

    public string UserName = String.Empty;

    public string DisplayName = String.Empty;
    public string PlayerId = String.Empty;
    /// <summary>
    /// InitiateFromPlayerData reassigns this field, so the Online initializer only holds for an
    /// instance that was never loaded.
    /// </summary>
    public Constants.PLAYERSTATUS playerStatus = Constants.PLAYERSTATUS.Online;
    
    /// <summary>
    /// InitiateFromPlayerData passes 1000 to ToLong for both ratings, which matches these
    /// initializers.
    /// </summary>
    public long Rating = 1000; 
    public long HighestRating = 1000;
    public long Runes;
    public long Gold;
    public long TotalGoldEarned;
    public long TotalRunesEarned;
    
    public string LastUsedDeck;
    public bool BInPlacementMatche;
    public List<EndGame.EGPlacementState> PlacementMatchesStatus = new List<EndGame.EGPlacementState>();

    /// <summary>
    /// Only the number of entries counts, not the outcomes, and InQueue entries count too. With 9
    /// entries this is false, so GetRatingDisplayString returns "?" and GetLeagueName returns
    /// UnRanked. A 10th entry of any kind makes it true.
    /// </summary>
    public bool BFinishedPlacementMatches => PlacementMatchesStatus.Count >= 10;

    public CardBack.Type currentCardBack = CardBack.Type.Default;
    /// <summary>
    /// Keyed by race. It stays empty until InitiateFromPlayerData replaces it with a new
    /// dictionary.
    /// </summary>
    public Dictionary<Card.Race, RaceInfo> PlayerRaces
        = new Dictionary<Card.Race, RaceInfo>();

    #endregion //Properties


    #region Methods
    
    /// <summary>
    /// Identity is PlayerId alone: two instances with equal ids match even if every other field
    /// differs. A null argument returns false.
    /// </summary>
    public bool IsSame(
        Person person_        
    )
    {
        if (RWUtils.IsNull(person_))
        {
            return false;
        }
        return PlayerId == person_.PlayerId;
    }

    /// <summary>
    /// Fields that are not read here, such as PlayerId, LastUsedDeck and currentCardBack, keep
    /// their previous values. PlayerRaces and PlacementMatchesStatus are replaced with new objects
    /// rather than changed in place.
    /// </summary>
    public virtual void InitiateFromPlayerData(GSData playerData_)
    {
        { // Main information
            // The status arrives as an int and is turned into a string first, because GetAsEnum
            // parses from a string.
            playerStatus = RWUtils.GetAsEnum<Constants.PLAYERSTATUS>(
                RWUtils.ToStringNullOk(playerData_.GetInt("playerStatus")),
                "7",
                Constants.PLAYERSTATUS.Offline);
            UserName = playerData_.GetString("userName");
            DisplayName = playerData_.GetString("displayName");
            Rating = RWUtils.ToLong(playerData_.GetLong("rating"), String.Empty, 1000L);
            HighestRating = RWUtils.ToLong(playerData_.GetLong("highestRating"), String.Empty, 1000L);
            Runes = RWUtils.ToLong(playerData_.GetLong("runes"));
            Gold = RWUtils.ToLong(playerData_.GetLong("gold"));
            TotalRunesEarned = RWUtils.ToLong(playerData_.GetLong("totalRunes"));
            TotalGoldEarned = RWUtils.ToLong(playerData_.GetLong("totalGold"));
            // If the sub-object is null, ParsePlayerRaces returns an empty dictionary, and every
            // per-race total below then becomes 0.
            PlayerRaces = ParsePlayerRaces(playerData_.GetGSData("playerRaces"));
            // Each value from "matchesPlacement" becomes one entry: 1 is Won, 0 is Lost and 0.5
            // is Draw. The length of this list is what BFinishedPlacementMatches checks.
            PlacementMatchesStatus = RWUtils.GetFrom(
                playerData_.GetFloatList("matchesPlacement"),
                x_ =>
                {
                    // The cases test exact float equality, so only exactly 1.0 and 0.0 match them.
                    switch (x_)
                    {
                        case 1:
                            return EndGame.EGPlacementState.Won;
                        case 0:
                            return EndGame.EGPlacementState.Lost;
                        default:
                            // Any other value becomes InQueue. For example, 0.25 or 2 give
                            // InQueue, while 0.5 gives Draw.
                            return x_ == 0.5f
                                ? EndGame.EGPlacementState.Draw
                                : EndGame.EGPlacementState.InQueue;
                    }
                });
        }
    }


    /// <summary>
    /// Each aggregate getter adds one RaceInfo value for every entry through a closure over total_.
    /// With no races it returns 0.
    /// </summary>
    public long GetAllMinutesPlayed()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllMinutesPlayed());
        return total_;
    }
    
    /// <summary>
    /// Counts ranked wins, losses and draws summed over every race.
    /// </summary>
    public long GetAllRankedGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllRankedGames());
        return total_;
    }
    
    /// <summary>
    /// Single counts only the against-AI games and leaves out campaign games, unlike
    /// GetAllSingleplayerGames. Any match type without a case here returns 0.
    /// </summary>
    public long GetGamesAmountForMatchType(Constants.MatchType type_)
    {
        long total_ = 0;

        switch (type_)
        {
            case Constants.MatchType.Ranked:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllRankedGames());
                break;
            case Constants.MatchType.UnRanked:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllUnrankedGames());
                break;
            case Constants.MatchType.Single:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllAgainstAIGames());
                break;
            case Constants.MatchType.Campaign:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllCampaignGames());
                break;
            case Constants.MatchType.Battle:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllBattleGames());
                break;
            case Constants.MatchType.Adventure:
                RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllAdventureGames());
                break;
        }

        return total_;
    }

    /// <summary>
    /// Sums the raw AdventureWins field of each race.
    /// </summary>
    public long GetAdventureWins()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.AdventureWins);
        return total_;
    }
    
    /// <summary>
    /// Streaks are added across races, so a streak of 3 with Humans and 2 with Dwarves gives 5.
    /// </summary>
    public long GetRankedWinStreak()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.RankedWinStreak);
        return total_;
    }
    
    public long GetUnRankedWinStreak()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.UnrankedWinStreak);
        return total_;
    }
    
    /// <summary>
    /// Counts single and campaign wins only. Adventure and battle wins are left out.
    /// </summary>
    public long GetAllSingleplayerWins()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllSingleplayerWins());
        return total_;
    }
    
    /// <summary>
    /// Counts ranked plus unranked wins.
    /// </summary>
    public long GetAllMultiplayerWins()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllMultiplayerWins());
        return total_;
    }

    public string GetRatingDisplayString()
    {
        if (!BFinishedPlacementMatches)
        {
            return "?";
        }
        return Rating.ToString();
    }

    /// <summary>
    /// The league comes from Rating only after placement is done. RWUtils.Get then reads the name
    /// of the league found.
    /// </summary>
    public League.Name GetLeagueName()
    {
        if (!BFinishedPlacementMatches)
        {
            return League.Name.UnRanked;
        }
        return RWUtils.Get(League.GetLeagueByRating(Rating), "150", x_ => x_.name);
    }
    
    /// <summary>
    /// Unlike the singleplayer and multiplayer getters, this total also includes adventure and
    /// battle wins.
    /// </summary>
    public long GetAllWins()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllWins());
        return total_;
    }
    
    /// <summary>
    /// The sum of every mode's wins, losses and draws. Streaks and minutes are not counted.
    /// </summary>
    public long GetAllGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllGames());
        return total_;
    }
    
    public long GetAllAdventureGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllAdventureGames());
        return total_;
    }
    
    public long GetAllBattleGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllBattleGames());
        return total_;
    }
    
    public long GetAllSingleplayerGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllSingleplayerGames());
        return total_;
    }
    
    public long GetAllMultiplayerGames()
    {
        long total_ = 0;
        RWUtils.ForEachValue(PlayerRaces, x_ => total_ += x_.GetAllMultiplayerGames());
        return total_;
    }
    
    /// <summary>
    /// Builds a fresh dictionary with exactly the four races listed, so duplicate keys cannot
    /// occur. A null input returns an empty dictionary. A race whose sub-object is null is still
    /// added, but its RaceInfo keeps every counter at 0.
    /// </summary>
    public static Dictionary<Card.Race, RaceInfo> ParsePlayerRaces(GSData playerRacesData)
    {
        Dictionary<Card.Race, RaceInfo> playerRaces
            = new Dictionary<Card.Race, RaceInfo>();

        if (playerRacesData != null)
        {
            playerRaces.Add(Card.Race.Humans,
                new RaceInfo(playerRacesData.GetGSData("Humans"), "Humans"));
            playerRaces.Add(Card.Race.Monsters,
                new RaceInfo(playerRacesData.GetGSData("Monsters"), "Monsters"));
            playerRaces.Add(Card.Race.Nature,
                new RaceInfo(playerRacesData.GetGSData("Nature"), "Nature"));
            playerRaces.Add(Card.Race.Dwarves,
                new RaceInfo(playerRacesData.GetGSData("Dwarves"), "Dwarves"));
        }

        return playerRaces;
    }
    #endregion //Methods



    /// <summary>
    /// Statistics for one race: XP and level values, plus a win streak, wins, losses, draws and
    /// minutes played for each of the six modes.
    /// </summary>
    public class RaceInfo
    {
        /// <summary>
        /// Set from the raceName argument rather than from the data. It stays at its default when
        /// the data is null.
        /// </summary>
        public Card.Race race;
        
        public long Xp;
        public long level;
        public long xpToNextLevel;
        public long xpToLastLevel;

        // Multiplayer
        public long RankedWinStreak;
        public long RankedWins;
        public long RankedLosses;
        public long RankedDraws;
        public long RankedMinutesplayed;

        public long UnrankedWinStreak;
        public long UnrankedWins;
        public long UnrankedLosses;
        public long UnrankedDraws;
        public long UnrankedMinutesplayed;

        // Singleplayer
        
        public long SingleWinStreak;
        public long SingleWins;
        public long SingleLosses;
        public long SingleDraws;
        public long SingleMinutesplayed;
        
        public long CampaignWinStreak;
        public long CampaignWins;
        public long CampaignLosses;
        public long CampaignDraws;
        public long CampaignMinutesplayed;
        
        public long AdventureWinStreak;
        public long AdventureWins;
        public long AdventureLosses;
        public long AdventureDraws;
        public long AdventureMinutesplayed;
        
        public long BattleWinStreak;
        public long BattleWins;
        public long BattleLosses;
        public long BattleDraws;
        public long BattleMinutesplayed;
        
        /// <summary>
        /// Leaves every counter at 0.
        /// </summary>
        public RaceInfo()
        {}
        
        /// <summary>
        /// A null playerRaceData leaves the whole object at its defaults. The key strings must
        /// match the payload's field names exactly. The adventure and battle minute keys are
        /// spelled with lowercase "played", unlike the other modes.
        /// </summary>
        public RaceInfo(GSData playerRaceData, string raceName)
        {
            if (playerRaceData != null)
            {
                race = RWUtils.GetAsEnum<Card.Race>(raceName, raceName, Card.Race.None);
                
                Xp = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("xp"), "1");
                level = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("level"), "2");
                xpToNextLevel = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("xpToNextLevel"), "3");
                xpToLastLevel = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("xpToLastLevel"), "4");

                // Multiplayer
                
                {
                    RankedWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("rankedWinStreak"));
                    RankedWins = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("rankedWins"));
                    RankedLosses = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("rankedLosses"));
                    RankedDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("rankedDraws"));
                    RankedMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("rankedMinutesPlayed"));
                }
                {
                    UnrankedWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("unrankedWinStreak"));
                    UnrankedWins = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("unrankedWins"));
                    UnrankedLosses = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("unrankedLosses"));
                    UnrankedDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("unrankedDraws"));
                    UnrankedMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("unrankedMinutesPlayed"));
                }

                // Singleplayer
                {
                    SingleWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("singleWinStreak"));
                    SingleWins = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("singleWins"));
                    SingleLosses = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("singleLosses"));
                    SingleDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("singleDraws"));
                    SingleMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("singleMinutesPlayed"));
                }
                {
                    CampaignWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("campaignWinStreak"));
                    CampaignWins = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("campaignWins"));
                    CampaignLosses = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("campaignLosses"));
                    CampaignDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("campaignDraws"));
                    CampaignMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("campaignMinutesPlayed"));
                }
                {
                    AdventureWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("adventureWinStreak"));
                    AdventureWins = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("adventureWins"));
                    AdventureLosses = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("adventureLosses"));
                    AdventureDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("adventureDraws"));
                    AdventureMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("adventureMinutesplayed"));
                }
                {
                    BattleWinStreak = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("battleWinStreak"));
                    BattleWins = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("battleWins"));
                    BattleLosses = RWUtils.ToLongOnlyPositive(
                        playerRaceData.GetNumber("battleLosses"));
                    BattleDraws = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("battleDraws"));
                    BattleMinutesplayed = RWUtils.ToLongOnlyPositive(playerRaceData.GetNumber("battleMinutesplayed"));
                }
            }
        }
        
        /// <summary>
        /// Adds the minutes of all six modes.
        /// </summary>
        public long GetAllMinutesPlayed()
        {
            return UnrankedMinutesplayed + RankedMinutesplayed +
                   SingleMinutesplayed + CampaignMinutesplayed + 
                   AdventureMinutesplayed + BattleMinutesplayed;
        }

        /// <summary>
        /// Campaign wins count as singleplayer here. Adventure and battle wins are added only in
        /// GetAllWins.
        /// </summary>
        public long GetAllSingleplayerWins()
        {
            return SingleWins + CampaignWins;
        }
        
        public long GetAllMultiplayerWins()
        {
            return UnrankedWins + RankedWins;
        }
        
        public long GetAllWins()
        {
            // Example: ranked 2, unranked 1, single 3, campaign 0, adventure 1 and battle 0 give 3
            // + 3 + 1 + 0 = 7.
            return GetAllMultiplayerWins() + GetAllSingleplayerWins() + AdventureWins + BattleWins;
        }

        public long GetAllGames()
        {
            return GetAllSingleplayerGames() + GetAllMultiplayerGames() + GetAllAdventureGames() + GetAllBattleGames();
        }
        
        public long GetAllAdventureGames()
        {
            return AdventureWins + AdventureLosses + AdventureDraws;
        }
        
        public long GetAllBattleGames()
        {
            return BattleWins + BattleLosses + BattleDraws;
        }
        
        
        /// <summary>
        /// Campaign plus against-AI games. Adventure and battle games are counted separately.
        /// </summary>
        public long GetAllSingleplayerGames()
        {
            return GetAllCampaignGames() + GetAllAgainstAIGames();
        }
        
        public long GetAllAgainstAIGames()
        {
            return SingleWins + SingleLosses + SingleDraws;
        }
        
        public long GetAllCampaignGames()
        {
            return CampaignWins + CampaignLosses + CampaignDraws;
        }

        /// <summary>
        /// Ranked plus unranked games.
        /// </summary>
        public long GetAllMultiplayerGames()
        {
            return GetAllRankedGames() + GetAllUnrankedGames();
        }
        
        public long GetAllRankedGames()
        {
            return RankedWins + RankedLosses + RankedDraws;
        }
        
        public long GetAllUnrankedGames()
        {
            return UnrankedWins + UnrankedLosses + UnrankedDraws;
        }
    }
}
