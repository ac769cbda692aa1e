using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;
using ZalteNia;

/// <summary>
/// One entry per player action of a match. Offline (against the AI, tutorial, debugging) the
/// action runs here at once through NetworkActionsImplementations. Online it is only sent as a move
/// through NetworkHandler and RWMatchManager.SendDataMessage; the server hands it back to both
/// players and NetworkHandler.ExecuteMove runs it on each side. An offline match that friends
/// spectate runs the action here and also sends it to them. Inside the AI's simulation the rules
/// are called directly and nothing is sent.
/// </summary>
public static class RWNetworkManager
{
    #region Players

    static UserObject.Owner _myPlayer = UserObject.Owner.Player1;

    public static UserObject.Owner GetMyPlayer()
    {
        return _myPlayer;
    }

    public static void SetMyPlayer(UserObject.Owner player_)
    {
        _myPlayer = player_;
    }

    #endregion


    #region Helpers

    static bool BSimulating
    {
        get { return OpponentAI.InSimulatingModeOrOtherThread; }
    }

    /// <summary>
    /// True when the action waits for the server's copy instead of running here (a spectator waits
    /// for the watched player's).
    /// </summary>
    static bool BOnlineOnly
    {
        get { return GameManager.BOnlineMode || GameManager.BSpectateMode; }
    }

    /// <summary>
    /// The seed that both sides set right before running a game move, so random outcomes inside
    /// it are the same on both. It is drawn from the match's shared generator, so an offline match
    /// stays reproducible from its match seed.
    /// </summary>
    static int GetSeedForMove()
    {
        IGameManager game_ = RWUtils.GManager;
        return game_ == null ? UnityEngine.Random.Range(1, int.MaxValue) : game_.GetSharedRandomNumber(1, int.MaxValue);
    }

    static void Send(NetworkHandler.DataType type_, List<int> params_, GSRequestData extra_ = null, bool bDurable_ = true)
    {
        if (!GameManager.BShouldSendData)
        {
            return;
        }
        NetworkHandler.SendData(type_, params_, extra_, bDurable_);
    }

    /// <summary>
    /// Sends a game move and, unless the match is online, runs it here as well. The type is kept
    /// in DurableNetworkActionsInProgress until its implementation has run.
    /// </summary>
    static void SendOrRun(NetworkHandler.DataType type_, List<int> params_, Action runLocally_, bool bTrack_)
    {
        if (bTrack_)
        {
            GameManager.DurableNetworkActionsInProgress.Add(type_);
        }

        Send(type_, params_);

        if (!BOnlineOnly)
        {
            runLocally_();
        }
    }

    static List<int> GetUniqueIDs(List<IGameCard> cards_)
    {
        List<int> ids_ = new List<int>();
        if (cards_ == null)
        {
            return ids_;
        }
        foreach (IGameCard card_ in cards_)
        {
            if (card_ != null)
            {
                ids_.Add(card_.GetUniqueID());
            }
        }
        return ids_;
    }

    #endregion


    #region Game moves

    public static void PlayCard(IGameCard card_, bool bAfterDragDropRelease_, int overrideBattleFieldSectionID_)
    {
        if (RWUtils.IsNull(card_, "1"))
        {
            return;
        }

        if (BSimulating)
        {
            card_.PlayCardImplement(bAfterDragDropRelease_: bAfterDragDropRelease_, overrideBattleFieldSectionID_: overrideBattleFieldSectionID_);
            return;
        }

        int seed_ = GetSeedForMove();
        SendOrRun(NetworkHandler.DataType.PlayCard,
            new List<int> { card_.GetUniqueID(), bAfterDragDropRelease_.ToInt(), overrideBattleFieldSectionID_, seed_ },
            () => NetworkActionsImplementations.PlayCard(card_, bAfterDragDropRelease_, overrideBattleFieldSectionID_, seed_),
            true);
    }

    public static void ChooseCard(IGameCard card_, IGameCard clickedCard_, bool bOptionCard_)
    {
        if (RWUtils.IsNull(card_, "1") || RWUtils.IsNull(clickedCard_, "2"))
        {
            return;
        }

        if (BSimulating)
        {
            card_.ChooseCardImplement(clickedCard_);
            return;
        }

        int cardUid_ = card_.GetUniqueID();
        int clickedUid_ = clickedCard_.GetUniqueID();
        int seed_ = GetSeedForMove();
        SendOrRun(NetworkHandler.DataType.ChooseCard,
            new List<int> { cardUid_, clickedUid_, bOptionCard_.ToInt(), seed_ },
            () => NetworkActionsImplementations.ChooseCard(cardUid_, clickedUid_, bOptionCard_, seed_),
            true);
    }

    public static void ChooseSection(IGameCard card_, IBattleFieldSection section_)
    {
        if (RWUtils.IsNull(card_, "1") || RWUtils.IsNull(section_, "2"))
        {
            return;
        }

        if (BSimulating)
        {
            card_.ChooseSectionImplement(section_);
            return;
        }

        int cardUid_ = card_.GetUniqueID();
        int sectionId_ = section_.ID;
        int seed_ = GetSeedForMove();
        SendOrRun(NetworkHandler.DataType.ChooseSection,
            new List<int> { cardUid_, sectionId_, seed_ },
            () => NetworkActionsImplementations.ChooseSection(cardUid_, sectionId_, seed_),
            true);
    }

    public static void Pass(UserObject.Owner player_, bool bDuoTimeUp_ = false)
    {
        if (BSimulating)
        {
            PassButton.PassImplement(player_, bDuoTimeUp_);
            return;
        }

        int seed_ = GetSeedForMove();
        SendOrRun(NetworkHandler.DataType.Pass,
            new List<int> { (int)player_, bDuoTimeUp_.ToInt(), seed_ },
            () => NetworkActionsImplementations.Pass(player_, bDuoTimeUp_, seed_),
            true);
    }

    /// <summary>
    /// Online both clients reach the end of a turn; only the player whose turn it is sends it,
    /// and both wait for that move.
    /// </summary>
    public static void EndTurn()
    {
        if (BSimulating)
        {
            GameActions.EndTurnImplement();
            return;
        }

        if (BOnlineOnly)
        {
            if (GameManager.MeMB != null)
            {
                GameManager.MeMB.BWaitingForEndTurnMessage = true;
            }
            if (RWUtils.GManager.CurrentPlayerTurn != GetMyPlayer())
            {
                return;
            }
        }

        SendOrRun(NetworkHandler.DataType.EndTurn, new List<int>(), NetworkActionsImplementations.EndTurn, true);
    }

    public static void SetPlayerLoadedGameSceneSuccessfully(UserObject.Owner player_)
    {
        SendOrRun(NetworkHandler.DataType.PlayerLoadedGameScene, new List<int> { (int)player_ },
            () => NetworkActionsImplementations.SetPlayerLoadedGameSceneSuccessfully(player_), false);
    }

    public static void Ready()
    {
        Send(NetworkHandler.DataType.Ready, new List<int>());

        if (!BOnlineOnly)
        {
            NetworkActionsImplementations.Ready(true);
        }
    }

    public static void TimeIsUp(UserObject.Owner player_)
    {
        SendOrRun(NetworkHandler.DataType.TimeIsUp, new List<int> { (int)player_ },
            () => NetworkActionsImplementations.TimeIsUp(player_), false);
    }

    public static void SetForcedwinner(UserObject.Owner player_)
    {
        SendOrRun(NetworkHandler.DataType.SetForcedWinner, new List<int> { (int)player_ },
            () => NetworkActionsImplementations.SetForcedWinner(player_), false);
    }

    /// <summary>
    /// The end of a redraw: the cards sent back to the deck and the cards that go to the hand.
    /// After the first round the move also carries the round, which tells the opponent that this
    /// side is done.
    /// </summary>
    public static void CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(List<IGameCard> replacedCards_, List<IGameCard> toHandCards_)
    {
        List<int> replacedIds_ = GetUniqueIDs(replacedCards_);
        List<int> toHandIds_ = GetUniqueIDs(toHandCards_);

        GSRequestData extra_ = new GSRequestData();
        extra_.AddNumberList("replacedCards", replacedIds_);
        extra_.AddNumberList("toHandCards", toHandIds_);
        if (GameManager.IsValid && GameManager.MeMB.BGameHasBegan)
        {
            NetworkHandler.GameState.GetCurrent().AddTo(extra_);
        }

        Send(NetworkHandler.DataType.CarouselDoneRedraw, new List<int>(), extra_);

        if (!BOnlineOnly)
        {
            NetworkActionsImplementations.CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(
                new JSONObject("[" + string.Join(",", replacedIds_) + "]"),
                new JSONObject("[" + string.Join(",", toHandIds_) + "]"));
        }
    }

    #endregion


    #region Messages to the other side

    /// <summary>
    /// Plays the emote over my hero at once; online the opponent is told to play it too.
    /// </summary>
    public static void PlayMyHeroEmote(ZalteNia.UserControllers.UserAvatars.HeroEmoteType type_, Action onFinish_ = null)
    {
        HeroPlayEmotesPanel panel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(GetMyPlayer());
        if (panel_ != null)
        {
            panel_.PlayEmote(type_, onFinish_);
        }
        else
        {
            RWUtils.Run(onFinish_);
        }

        Send(NetworkHandler.DataType.HeroEmote, new List<int> { (int)type_ }, null, false);
    }

    public static void TellOpponentILeftTheMatch(string matchId_)
    {
        if (!BOnlineOnly)
        {
            return;
        }
        GSRequestData extra_ = new GSRequestData();
        extra_.AddString("matchId", matchId_);
        Send(NetworkHandler.DataType.OpponentLeftMatch, new List<int>(), extra_, false);
    }

    public static void TellOpponentIAmReadyGeneric(string state_)
    {
        GSRequestData extra_ = new GSRequestData();
        extra_.AddString("state", state_);
        Send(NetworkHandler.DataType.SyncReady, new List<int>(), extra_);
    }

    public static void TellOpponentIAmReadyToRedrawForNewRound(int round_)
    {
        Send(NetworkHandler.DataType.ReadyToRedrawForNewRound, new List<int> { round_ });
    }

    /// <summary>
    /// The redraw view moves below are for the friends who spectate.
    /// </summary>
    public static void SendRedrawCard(IGameCard card_)
    {
        if (RWUtils.IsNull(card_, "1"))
        {
            return;
        }
        Send(NetworkHandler.DataType.RedrawCard, new List<int> { card_.GetUniqueID() });
    }

    public static void SendFocusOnCardWhileRedrawing(IGameCard card_, int redrawsCounter_)
    {
        if (RWUtils.IsNull(card_, "1"))
        {
            return;
        }
        Send(NetworkHandler.DataType.FocusOnCardWhileRedrawing, new List<int> { card_.GetUniqueID(), redrawsCounter_ });
    }

    public static void SendDoneRedraw(int redrawsCounter_)
    {
        Send(NetworkHandler.DataType.DoneRedraw, new List<int> { redrawsCounter_ });
    }

    /// <summary>
    /// Sends my state digest; the opponent compares it with its own.
    /// </summary>
    public static void SendAutomaticNetworkDebuggingSyncCheckTest()
    {
        GSRequestData extra_ = new GSRequestData();
        extra_.AddString("md5", NetworkHandler.GameState.GetMD5ForCurrentState());
        Send(NetworkHandler.DataType.SyncCheckTest, new List<int>(), extra_, false);
    }

    #endregion


    #region Debugging

    public static void InitiateHero_Debugging(UserObject.Owner player_, int id_)
    {
        SendOrRun(NetworkHandler.DataType.InitiateHero_Debugging, new List<int> { (int)player_, id_ },
            () => NetworkActionsImplementations.InitiateHero_Debugging(player_, id_), false);
    }

    public static void SendToGraveyard_Debugging(IGameCard card_)
    {
        if (RWUtils.IsNull(card_, "1"))
        {
            return;
        }
        SendOrRun(NetworkHandler.DataType.SendToGraveyard_Debugging, new List<int> { card_.GetUniqueID() },
            () => NetworkActionsImplementations.SendToGraveyard_Debugging(card_), false);
    }

    public static void SetDropZone_Debugging(IGameCard card_, IDropZone dropZone_)
    {
        if (RWUtils.IsNull(card_, "1") || RWUtils.IsNull(dropZone_, "2"))
        {
            return;
        }
        int dropZoneId_ = dropZone_.ID;
        SendOrRun(NetworkHandler.DataType.SetDropZone_Debugging, new List<int> { card_.GetUniqueID(), dropZoneId_ },
            () => NetworkActionsImplementations.SetDropZone_Debugging(card_, dropZoneId_), false);
    }

    public static void SetTimeLeft_Debugging(UserObject.Owner player_, int time_)
    {
        SendOrRun(NetworkHandler.DataType.SetTimeLeft_Debugging, new List<int> { (int)player_, time_ },
            () => NetworkActionsImplementations.SetTimeLeft_Debugging(player_, time_), false);
    }

    #endregion
}
