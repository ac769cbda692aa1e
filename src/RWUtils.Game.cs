using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using ZalteNia;

public static partial class RWUtils
{
    #region Game manager and players

    /// <summary>
    /// The game manager of the running match: the simulation's during AI thinking.
    /// </summary>
    public static IGameManager GManager { get { return ZalteNia.GameManager.Me; } }

    /// <summary>
    /// The game manager of the scene, also during AI thinking.
    /// </summary>
    public static ZalteNia.GameManager GManagerMB { get { return ZalteNia.GameManager.MeMB; } }

    /// <summary>
    /// A host for coroutines of static code outside a match.
    /// </summary>
    public static MonoBehaviour MB { get { return MBInstance.Instance; } }

    /// <summary>
    /// The side this client plays.
    /// </summary>
    public static UserObject.Owner Me { get { return RWNetworkManager.GetMyPlayer(); } }
    public static UserObject.Owner Opponent { get { return OwnerTools.GetOpponent(Me); } }
    public static UserObject.Owner P1 { get { return UserObject.Owner.Player1; } }
    public static UserObject.Owner P2 { get { return UserObject.Owner.Player2; } }

    static readonly List<UserObject.Owner> _players = new List<UserObject.Owner>() { UserObject.Owner.Player1, UserObject.Owner.Player2 };

    /// <summary>
    /// Both players, Player1 first.
    /// </summary>
    public static List<UserObject.Owner> GetPlayers()
    {
        return new List<UserObject.Owner>(_players);
    }

    /// <summary>
    /// True once the running turn has been ended by its timer.
    /// </summary>
    public static bool GetBCurrentTurnEndedByTime()
    {
        if (!ZalteNia.GameManager.IsValid)
        {
            return false;
        }
        UserObject.Owner player_;
        return GManagerMB.GetBCurrentTurnEndedByTime(out player_);
    }

    public static void LogReport(string report_)
    {
        RWDebug.Log("Report: " + report_);
    }

    #endregion

    #region Simulation coroutines

    /// <summary>
    /// Guards against a routine that waits for something that never happens without frames.
    /// </summary>
    const int MAX_SIMULATION_STEPS = 100000;

    /// <summary>
    /// Runs a coroutine to its end at once, as the AI's simulation does: waits are skipped and
    /// nested routines run in place.
    /// </summary>
    public static void RunSimCoroutine(this IEnumerator this_)
    {
        if (this_ == null)
        {
            return;
        }
        int steps_ = 0;
        Stack<IEnumerator> stack_ = new Stack<IEnumerator>();
        stack_.Push(this_);
        while (stack_.Count > 0)
        {
            if (++steps_ > MAX_SIMULATION_STEPS)
            {
                RWDebug.LogError("RunSimCoroutine stopped after " + MAX_SIMULATION_STEPS + " steps");
                return;
            }
            IEnumerator top_ = stack_.Peek();
            if (!top_.MoveNext())
            {
                stack_.Pop();
                continue;
            }
            IEnumerator nested_ = top_.Current as IEnumerator;
            if (nested_ != null)
            {
                stack_.Push(nested_);
            }
        }
    }

    #endregion

    #region Game cards

    /// <summary>
    /// The scene card of card_, made now for a card that so far lived only in the logic (a deck
    /// card).
    /// </summary>
    public static GameCard GetOrCreateMB(IGameCard card_)
    {
        if (card_ == null)
        {
            return null;
        }
        return card_.GetOrCreateMB();
    }

    public static List<GameCard> GetOrCreateMBGameCards(List<IGameCard> cards_)
    {
        List<GameCard> result_ = new List<GameCard>();
        if (cards_ == null)
        {
            return result_;
        }
        foreach (IGameCard iCard_ in cards_)
        {
            GameCard mb_ = GetOrCreateMB(iCard_);
            if (mb_ != null)
            {
                result_.Add(mb_);
            }
        }
        return result_;
    }

    /// <summary>
    /// The cards of the list that are scene cards.
    /// </summary>
    public static List<GameCard> GetMBGameCards(this List<IGameCard> cards_)
    {
        List<GameCard> result_ = new List<GameCard>();
        if (cards_ == null)
        {
            return result_;
        }
        foreach (IGameCard iCard_ in cards_)
        {
            GameCard mb_ = iCard_ as GameCard;
            if (mb_ != null)
            {
                result_.Add(mb_);
            }
        }
        return result_;
    }

    /// <summary>
    /// The scene card behind card_, found by its unique id when card_ is a logic copy; null when
    /// there is none.
    /// </summary>
    public static GameCard GetAsMB(this IGameCard this_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return null;
        }
        GameCard mb_ = this_ as GameCard;
        if (mb_ != null)
        {
            return mb_;
        }
        if (!ZalteNia.GameManager.IsValid)
        {
            return null;
        }
        IGameCard sceneCard_ = GManagerMB.AllCardsInGame.Get(this_.UniqueID, logIfError_);
        return sceneCard_ as GameCard;
    }

    /// <summary>
    /// The card as a scene card, or null (logged when logIfError_ is given) when it is not one.
    /// </summary>
    public static GameCard Cast(this IGameCard this_, string logIfError_ = "")
    {
        return Cast<GameCard>(this_, logIfError_);
    }

    public static BattleFieldSection GetAsMB(this IBattleFieldSection this_, string logIfError_ = "")
    {
        return Cast<BattleFieldSection>(this_, logIfError_);
    }

    public static BattleFieldSection GetAsBattleFieldSectionMB(this IDropZone dropZone_, string logIfError_ = "")
    {
        return Cast<BattleFieldSection>(dropZone_, logIfError_);
    }

    /// <summary>
    /// The cards of the running match with these unique ids, in the same order; unknown ids are
    /// skipped.
    /// </summary>
    public static List<IGameCard> GetIGameCardsFromUniqueIDs(List<int> uniqueIDs_)
    {
        List<IGameCard> result_ = new List<IGameCard>();
        if (uniqueIDs_ == null)
        {
            return result_;
        }
        Dictionary<int, IGameCard> allCards_ = GManager.AllCardsInGame;
        foreach (int iUniqueID_ in uniqueIDs_)
        {
            IGameCard card_ = allCards_.Get(iUniqueID_, "GetIGameCardsFromUniqueIDs");
            if (card_ != null)
            {
                result_.Add(card_);
            }
        }
        return result_;
    }

    /// <summary>
    /// The same cards as the running match holds them, for lists that may hold stale copies.
    /// </summary>
    public static List<IGameCard> GetFromMainDictionary(List<IGameCard> cards_)
    {
        return GetIGameCardsFromUniqueIDs(GetUniqueIDs(cards_));
    }

    public static List<int> GetUniqueIDs(this List<IGameCard> this_, string logIfError_ = "")
    {
        List<int> result_ = new List<int>();
        if (this_.IsNull(logIfError_))
        {
            return result_;
        }
        foreach (IGameCard iCard_ in this_)
        {
            if (iCard_ != null)
            {
                result_.Add(iCard_.UniqueID);
            }
        }
        return result_;
    }

    public static List<int> GetCardsUniqueIDs(List<IGameCard> cards_)
    {
        return GetUniqueIDs(cards_);
    }

    /// <summary>
    /// The cards with the highest power points among those meeting condition_; getPower_ may
    /// replace PowerPoints as the measure.
    /// </summary>
    public static List<IGameCard> GetStrongestCards(List<IGameCard> cards_, Predicate<IGameCard> condition_ = null, Func<IGameCard, int> getPower_ = null, IGameCard byCard_ = null, bool bUseLocalRandom_ = false)
    {
        return GetExtremeCards(cards_, condition_, getPower_, true);
    }

    public static List<IGameCard> GetWeakestCards(List<IGameCard> cards_, Predicate<IGameCard> condition_ = null, Func<IGameCard, int> getPower_ = null, IGameCard byCard_ = null, bool bUseLocalRandom_ = false)
    {
        return GetExtremeCards(cards_, condition_, getPower_, false);
    }

    /// <summary>
    /// One of the strongest cards (a tie is broken the way AbilityLogic.GetRandomCard picks), or
    /// null when no card meets condition_.
    /// </summary>
    public static IGameCard GetStrongestCard(List<IGameCard> cards_, Predicate<IGameCard> condition_ = null, Func<IGameCard, int> getPower_ = null, IGameCard byCard_ = null, bool bUseLocalRandom_ = false)
    {
        List<IGameCard> strongest_ = GetStrongestCards(cards_, condition_, getPower_, byCard_, bUseLocalRandom_);
        return strongest_.Count == 0 ? null : AbilityLogic.GetRandomCard(byCard_, strongest_, null, bUseLocalRandom_);
    }

    public static IGameCard GetWeakestCard(List<IGameCard> cards_, Predicate<IGameCard> condition_ = null, Func<IGameCard, int> getPower_ = null, IGameCard byCard_ = null, bool bUseLocalRandom_ = false)
    {
        List<IGameCard> weakest_ = GetWeakestCards(cards_, condition_, getPower_, byCard_, bUseLocalRandom_);
        return weakest_.Count == 0 ? null : AbilityLogic.GetRandomCard(byCard_, weakest_, null, bUseLocalRandom_);
    }

    static List<IGameCard> GetExtremeCards(List<IGameCard> cards_, Predicate<IGameCard> condition_, Func<IGameCard, int> getPower_, bool bStrongest_)
    {
        List<IGameCard> result_ = new List<IGameCard>();
        if (cards_ == null)
        {
            return result_;
        }
        int best_ = 0;
        foreach (IGameCard iCard_ in cards_)
        {
            if (iCard_ == null || (condition_ != null && !condition_(iCard_)))
            {
                continue;
            }
            int power_ = getPower_ != null ? getPower_(iCard_) : iCard_.PowerPoints;
            if (result_.Count == 0 || (bStrongest_ ? power_ > best_ : power_ < best_))
            {
                result_.Clear();
                best_ = power_;
            }
            if (power_ == best_)
            {
                result_.Add(iCard_);
            }
        }
        return result_;
    }

    /// <summary>
    /// amount_ different cards taken at random from cards_[minIndex_..maxIndex_] (both included),
    /// with the match's shared random so both clients take the same; all of them when the range
    /// holds no more.
    /// </summary>
    public static List<IGameCard> GetRandomCards(int amount_, int minIndex_, int maxIndex_, List<IGameCard> cards_)
    {
        List<IGameCard> pool_ = new List<IGameCard>();
        if (cards_ == null)
        {
            return pool_;
        }
        for (int i = Mathf.Max(0, minIndex_); i <= maxIndex_ && i < cards_.Count; i++)
        {
            pool_.Add(cards_[i]);
        }
        List<IGameCard> result_ = new List<IGameCard>();
        while (result_.Count < amount_ && pool_.Count > 0)
        {
            int index_ = GameManagerFunctions.GetSharedRandomNumber(GManager, 0, pool_.Count);
            result_.Add(pool_[index_]);
            pool_.RemoveAt(index_);
        }
        return result_;
    }

    /// <summary>
    /// The cards of the highest rarity in the list.
    /// </summary>
    public static List<IGameCard> GetWithHighestRarity(List<IGameCard> cards_)
    {
        List<IGameCard> result_ = new List<IGameCard>();
        if (cards_ == null)
        {
            return result_;
        }
        foreach (IGameCard iCard_ in cards_)
        {
            if (iCard_ == null)
            {
                continue;
            }
            if (result_.Count > 0 && iCard_.MyRarity < result_[0].MyRarity)
            {
                continue;
            }
            if (result_.Count > 0 && iCard_.MyRarity > result_[0].MyRarity)
            {
                result_.Clear();
            }
            result_.Add(iCard_);
        }
        return result_;
    }

    /// <summary>
    /// What the abilities of player_'s cards in the list add to that player's power: their active
    /// gains plus the passive gains they give to player_.
    /// </summary>
    public static int GetAbilitiesPowerPointsGain(List<IGameCard> cards_, UserObject.Owner player_)
    {
        if (cards_ == null)
        {
            return 0;
        }
        List<IGameCard> playersCards_ = cards_.FindAll(x => x != null && x.Player == player_);
        return playersCards_.GetActiveAbilitiesPowerPointsGainOnList() + cards_.GetPassiveAbilitiesPowerPointsGainFromList(player_);
    }

    /// <summary>
    /// Whether a card of this affiliation still fits on player_'s battlefield section.
    /// </summary>
    public static bool GetBHasAvailablePlaceOnTheBattlefieldForPlayer(this Card.Affiliation this_, UserObject.Owner player_)
    {
        IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player_), this_);
        if (section_.IsNull("GetBHasAvailablePlaceOnTheBattlefieldForPlayer " + this_ + " " + player_))
        {
            return false;
        }
        return BattleFieldSectionFunctions.GetCanBePlacedOn(section_);
    }

    /// <summary>
    /// Abilities that other cards give (Constants.GivenAbilities) rather than a card's own.
    /// </summary>
    public static bool IsGivenAbilityID(int abilityID_)
    {
        return Constants.GivenAbilities.Contains(abilityID_);
    }

    /// <summary>
    /// Takes the value stored under key_ and removes it, so that it is used once; 0 when none is
    /// stored.
    /// </summary>
    public static int Use<K>(Dictionary<K, int> params_, K key_, string logIfError_ = "")
    {
        if (IsKeyNotValid(params_, key_, logIfError_))
        {
            return 0;
        }
        int value_ = params_[key_];
        params_.Remove(key_);
        return value_;
    }

    #endregion

    #region Game images

    public static List<AppliedAbility> GetCopies(List<AppliedAbility> list_)
    {
        return list_ == null ? new List<AppliedAbility>() : list_.ConvertAll(x => x == null ? null : x.GetCopy());
    }
    public static List<ZalteNia.GameManager.ClickAbilitiesParams> GetCopies(List<ZalteNia.GameManager.ClickAbilitiesParams> list_)
    {
        return list_ == null ? new List<ZalteNia.GameManager.ClickAbilitiesParams>() : list_.ConvertAll(x => x == null ? null : x.GetCopy());
    }
    public static List<GlobalAbilityRegisteredObject> GetCopies(List<GlobalAbilityRegisteredObject> list_)
    {
        return GetDeepCopies(list_);
    }
    public static List<RoundAbilityRegisteredObject> GetCopies(List<RoundAbilityRegisteredObject> list_)
    {
        return GetDeepCopies(list_);
    }

    /// <summary>
    /// A new list of copies of the registered objects, so an image does not share them with the game.
    /// </summary>
    public static List<GlobalAbilityRegisteredObject> GetDeepCopies(List<GlobalAbilityRegisteredObject> list_)
    {
        return list_ == null ? new List<GlobalAbilityRegisteredObject>() : list_.ConvertAll(x => x == null ? null : x.GetCopy());
    }
    public static List<RoundAbilityRegisteredObject> GetDeepCopies(List<RoundAbilityRegisteredObject> list_)
    {
        return list_ == null ? new List<RoundAbilityRegisteredObject>() : list_.ConvertAll(x => x == null ? null : x.GetCopy());
    }

    public static Dictionary<int, GameCardImage> GetImages(Dictionary<int, IGameCard> cards_)
    {
        Dictionary<int, GameCardImage> result_ = new Dictionary<int, GameCardImage>();
        if (cards_ == null)
        {
            return result_;
        }
        foreach (KeyValuePair<int, IGameCard> iPair_ in cards_)
        {
            result_[iPair_.Key] = iPair_.Value == null ? null : GameCardFunctions.GetImage(iPair_.Value);
        }
        return result_;
    }

    public static Dictionary<int, DropZoneImage> GetImages(Dictionary<int, IDropZone> dropZones_)
    {
        Dictionary<int, DropZoneImage> result_ = new Dictionary<int, DropZoneImage>();
        if (dropZones_ == null)
        {
            return result_;
        }
        foreach (KeyValuePair<int, IDropZone> iPair_ in dropZones_)
        {
            result_[iPair_.Key] = iPair_.Value == null ? null : iPair_.Value.GetImage();
        }
        return result_;
    }

    public static List<AbilityPassive.PassiveInfluenceManipulationType> GetAbilityPassiveInfluenceManipulationTypes(List<int> ints_)
    {
        List<AbilityPassive.PassiveInfluenceManipulationType> result_ = new List<AbilityPassive.PassiveInfluenceManipulationType>();
        if (ints_ != null)
        {
            ints_.ForEach(x => result_.Add((AbilityPassive.PassiveInfluenceManipulationType)x));
        }
        return result_;
    }

    public static List<int> GetInts(List<AbilityPassive.PassiveInfluenceManipulationType> types_)
    {
        List<int> result_ = new List<int>();
        if (types_ != null)
        {
            types_.ForEach(x => result_.Add((int)x));
        }
        return result_;
    }

    /// <summary>
    /// The MD5 of the text as lower-case hex; both clients compare it to check they are in sync.
    /// </summary>
    public static string GetMD5(string text_)
    {
        using (MD5 md5_ = MD5.Create())
        {
            byte[] hash_ = md5_.ComputeHash(Encoding.UTF8.GetBytes(text_ ?? string.Empty));
            StringBuilder builder_ = new StringBuilder(hash_.Length * 2);
            foreach (byte iByte_ in hash_)
            {
                builder_.Append(iByte_.ToString("x2"));
            }
            return builder_.ToString();
        }
    }

    #endregion
}
