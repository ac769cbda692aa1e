/*
 * Holds the coroutines that run when a card's ability activates, one static method per ability,
 * each taking the acting card and an activation delay. Most of them wait out that delay and play
 * their visual effects only when BNorm is set, while the game changes (power points, drop zones,
 * immunity, summons, history entries) run in both modes, so the outcome does not depend on the
 * presentation. Abilities that need a target are handed to Try_ClickAbilityRoutine through
 * MB.StartCoroutine without being yielded on, and a few forward to PassiveDelegates handlers;
 * those methods do not call EndTurn here. Most of the rest resolve on the spot and finish with
 * GameActions.EndTurn, even when they find nothing to act on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


using static RandomManager;
using static GameCardFunctions;
using static RWUtils;
using static GameActions;
using static OwnerTools;
using static GameManagerFunctions;
using static ManagersProvider;
using static CoroutinesYieldsCollection;
using static VisualEffectsManager;
using static MBRuntimeAccess;
using static GameCampaignHelper;
using static GameVariables;
using static UserBoardFunctions;
using static UserGraveyardFunctions;
using static BFFunctions;
using static DropZoneFunctions;
using RW.CardActions;
using static GameRules;
using static AbilityLogic;
using static RWDebug;
using CardActions;
using static UserObjectFunctions;
using static GameExpansionDataLoad;
using static HistoryFunctions;


namespace Game
{
    public partial class Ability
    {
        public static partial class Delegates
        {
            /// <summary>
            /// Asks GetRandomCards for three of the influenceable cards and calls SetAbility with
            /// -1 on each before moving it into a battlefield section; the reveal plays only if
            /// something was picked, but EndTurn runs in every case.
            /// </summary>
            public static IEnumerator Witchcraft(IGameCard this_/*Summon*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                var cards_ = GetAbilityInfluenceableCards(this_);
                cards_ = GetRandomCards(this_, cards_, 3);

                if(cards_.Count > 0)
                {
                    if (BNorm)
                    {
                        yield return GetForDuration(0.2f);
                    }

                    foreach(var c in cards_)
                    {
                        // The section comes from the battlefield of the picked card's own Player,
                        // chosen by its MyAffiliation, so the card is moved within its owner's
                        // battlefield.
                        var section_ = UserBattleFieldFunctions.GetSection(GetBattleField(c.Player), c.MyAffiliation);

                        GameActions.SetAbility(this_, c, -1, false, false);

                        // The card is snapped to the section's position before SetDropZone and
                        // hidden right after it, so it stays out of sight until the ShowCard loop
                        // below runs after the effect.
                        if (BNorm)
                        {
                            ((GameCard)c).GetTransform().position = ((BattleFieldSection)section_).transform.position;
                        }

                        GameActions.SetDropZone(this_, c, section_.ID, true, true, false, false, true, true);

                        if(BNorm)
                        {
                            GameActions.HideCard((GameCard)c);
                        }                        
                    }

                    if (BNorm)
                    {
                        // The real cards are hidden at this point, so the WitchQueenMain effect is
                        // played on each entry of the list that
                        // ExecuteOnDummiesCardsInFuturePositionsOnBattleField hands to this
                        // action.
                        System.Action<List<GameCard>> action_ = (List<GameCard> dCards_) =>
                        {
                            foreach (var s in dCards_)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectType.WitchQueenMain, s);
                            }
                        };

                        ExecuteOnDummiesCardsInFuturePositionsOnBattleField(cards_.ToMBGameCards(), action_);

                        // Timing: 1.1 s of effect before the real cards are shown, then 1.6 s more
                        // before the turn ends.
                        yield return GetForDuration(1.1f);

                        foreach (var s in cards_)
                        {
                            GameActions.ShowCard((GameCard)s);
                        }

                        yield return GetForDuration(1.6f);
                    }
                }              

                GameActions.EndTurn();
            }

            /// <summary>
            /// Waits the delay, then starts Try_ClickAbilityRoutine as a separate coroutine that is
            /// not yielded on, so this coroutine ends at once; no EndTurn is called here.
            /// </summary>
            public static IEnumerator Sacrifice(IGameCard this_/*random attack for 1 power points*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator AncientManticore(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Adds the power of one random card from the opponent's graveyard to this card, but
            /// only while this player is behind on power points; the turn ends in every case.
            /// </summary>
            public static IEnumerator Succubus(IGameCard this_/*Steal Graveyard Unit Power to This Unit */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // The comparison is strict: with equal power points nothing is taken. Example: 10
                // against 12 passes, and a picked graveyard card with 4 power adds 4 to this card.
                if (GetPowerPoints(this_.Player) < GetPowerPoints(GetOpponent(this_.Player))) //Only if our PP is less
                {
                    var cards_ = GetGraveyard(GetOpponent(this_.Player)).Cards;

                    if (cards_.Count > 0)
                    {
                        var card_ = GetRandomCard(this_, cards_);

                        // Power is added only when the random pick passes IsValid; an empty
                        // graveyard or a failed check still reaches EndTurn.
                        if (card_.IsValid("3482"))
                        {
                            GameActions.AddPowerPointsToCard(this_: this_,
                                                             carriage_: this_,
                                                             amount_: GameCardFunctions.GetPowerPoints(card_),
                                                             bOverrideArrangeHand_: false);
                        }
                    }
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Rend(IGameCard this_/*Destroy shielded unit*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator TerrorizingHowl(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // If the opponent has already passed, the turn ends here and the click routine is
                // never started; yield break stops the coroutine right after EndTurn.
                if (OwnerTools.GetBPassed(OwnerTools.GetOpponent(this_.Player)))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// No card or board change is made in this method; only a history entry for the
            /// activation is recorded before the turn ends.
            /// </summary>
            public static IEnumerator HeraldOfWinter(IGameCard this_/*update weather*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }

            /// <summary>
            /// The dust effect starts before the wait, and the Ganglionor effect plays only when
            /// BShowEnteringVisualEffect is set; the click routine starts in both modes.
            /// </summary>
            public static IEnumerator ShockingImpact(IGameCard this_/*Destroy allied unit*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    var mbThis_ = ((GameCard)this_);

                    GameActions.EnableDustEffect(mbThis_);
                    

                    // The wait is 0.2 s shorter than delayBeforeActivation; with the default delay
                    // of 0 the argument passed is -0.2f.
                    yield return GetForDuration(delayBeforeActivation - 0.2f);

                    if (mbThis_.BShowEnteringVisualEffect)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.Ganglionor, mbThis_);
                    }
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Entry effects need BShowEnteringVisualEffect, but the waits do not. The history
            /// entry sits between two waits, the second being delayBeforeActivation + 1.5 s, so a
            /// delay of 0.5 gives 0.5 s before and 2 s after.
            /// </summary>
            public static IEnumerator VampireMark(IGameCard this_/*draw from enemy deck*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    if(((GameCard)this_).BShowEnteringVisualEffect)
                    {
                        GameActions.EnableDustEffect(((GameCard)this_));
                        GameActions.AddVisualEffect(VisualEffectType.Patriarch, (GameCard)this_);
                    }

                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);

                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation + 1.5f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Duplicate(IGameCard this_/*Create Copies of summon Summon: */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Adds a flat 3 power points to this card when at least one influenceable card exists;
            /// the bonus does not grow with the count, unlike Feast.
            /// </summary>
            public static IEnumerator Devour(IGameCard this_/*+3 PP if there was any enemy unit to effect*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                var cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, 3);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Damnation(IGameCard this_/*Destroy */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Sets immunity on this card itself, as both the acting and the target argument are
            /// this_, with the visual effect and dummy shown, then ends the turn.
            /// </summary>
            public static IEnumerator BlackKnight(IGameCard this_/*The Scales Of Immunity... Immune Own Summon*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.SetImmuned(this_,
                                       this_,
                                       true,
                                       showVisualEffect_: true,
                                       bShowDummy_: true);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Makes the same SetImmuned call as BlackKnight, on this card only; no other card is
            /// looked up here.
            /// </summary>
            public static IEnumerator Wyrmscale(IGameCard this_/*The Scales Of Immunity... Immune Ally ANY Summon(who on battlefield). */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.SetImmuned(this_,
                                       this_,
                                       true,
                                       showVisualEffect_: true,
                                       bShowDummy_: true);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Body is identical to BlackKnight and Wyrmscale.
            /// </summary>
            public static IEnumerator BlackGuard(IGameCard this_/*The Scales Of Immunity... Immune Own Player Summon*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.SetImmuned(this_,
                                        this_,
                                        true,
                                        showVisualEffect_: true,
                                        bShowDummy_: true);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Paralysis82/*Border Guard*/(IGameCard this_/*Reduce up to 2 Target Enemy*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Paralysis142/*Black Rider*/(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Deathweaver(IGameCard this_/*Spawn up to 3 Spiderlings Randomly(1, 4) random amounts , after end turns */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(VisualEffectType.QueenofSpidersWeb);
                }

                // One number from GetSharedRandomNumber with bounds 1 and 4 feeds both the summon
                // count argument and the story log text; whether 4 itself can be drawn depends on
                // that function.
                int amount_ = GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 1, 4);
                var newCards_ = SummonUnitsToOwnerSide(this_, 104, amount_);

                if(BNorm)
                {
                    RWDebug.GameStory(this_, newCards_, "Deathweaver spawns " + amount_);
                }

                // Yields until WaitForBSettingCardsDropZonesInProgress finishes, so the new cards
                // are hidden and targeted only after their drop zones have been set.
                if (BNorm)
                {
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                }

                if (BNorm)
                {
                    // Each summoned card is hidden while its target effect plays for 1.6 s, then
                    // all are shown and 1.5 s more pass before EndTurn.
                    foreach (GameCard r in newCards_)
                    {
                        GameActions.HideCard(r);
                        GameActions.ActivateVisualEffect(VisualEffectType.QueenofSpidersTarget, r);
                    }

                    yield return GetForDuration(1.6f);

                    foreach (GameCard r in newCards_)
                    {
                        GameActions.ShowCard(r);
                    }

                    yield return GetForDuration(1.5f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same flow as Deathweaver with 105 instead of 104, no opening web effect,
            /// TheGoblinKing on each new card, and waits of 1 s and 2.4 s.
            /// </summary>
            public static IEnumerator MasterOfCoin(IGameCard this_/*Spawn up to 3 Goblins Randomly(1, 4) random amounts , after end turns */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                int amount_ = GetSharedRandomNumber(GameManager.GetInterfaceInstance(), 1, 4);
                var newCards_ = SummonUnitsToOwnerSide(this_, 105, amount_);

                if (BNorm)
                {
                    RWDebug.GameStory(this_, newCards_, "Master Of Coin spawns " + amount_);
                }

                if (BNorm)
                {
                    yield return MB.StartCoroutine(WaitForBSettingCardsDropZonesInProgress());
                }

                if (BNorm)
                {
                    foreach (GameCard r in newCards_)
                    {
                        GameActions.HideCard(r);
                        GameActions.ActivateVisualEffect(VisualEffectType.TheGoblinKing, r);
                    }

                    yield return GetForDuration(1f);

                    foreach (GameCard r in newCards_)
                    {
                        GameActions.ShowCard(r);
                    }

                    yield return GetForDuration(2.4f);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Yaggrasil shows a dialogue, shakes the board and creates card 3091. The dialogue and
            /// effects run only when BNorm is set; the card and EndTurn happen either way.
            /// </summary>
            public static IEnumerator Yaggrasil(IGameCard this_/*Summon Yaggrasil Token once*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                if (BNorm)
                {
                    if (CampaignInGameDialogueManager.GetDialogueBubbleOpponent.IsValid("GetDialogueBubbleOpponent 3742"))
                    {
                        CampaignInGameDialogueManager.GetDialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.DragonAbilityMessage);
                    }

                    // BHoldGame stays true until the dialogue invokes its callback, the only place
                    // here that clears it; this coroutine does not wait for that callback and
                    // carries on with the shakes and the token.
                    GameManager.BHoldGame = true;
                    CampaignInGameDialogueManager.ShowAbilitySpecialDialogue(
                        () =>
                        {
                            GameManager.BHoldGame = false;
                            return;
                        }
                    );

                    if (BNorm)
                    {
                        GameActions.PlaySoundImmediately(SoundsViaNetworkManager.SoundType.Yaggrasil_SFX);
                    }

                    // First beat: a 0.2 s pause, a light shake, then wait_ (0.6 s) and another 1 s
                    // before the second identical shake.
                    var wait_ = GetForDuration(0.6f);
                    
                    yield return GetForDuration(0.2f);

                    GameActions.ShakeBoard(0.2f, 0.17f, 0.1f, 0.004f, 0.1f, 1f);

                    yield return wait_;
                    yield return GetForDuration(1f);

                    GameActions.ShakeBoard(0.2f, 0.17f, 0.1f, 0.004f, 0.1f, 1f);

                    // The token is created after both shakes; its reveal animation runs only when
                    // IsMB passes for it, while EndTurn follows in either case.
                    var card_ = CreateCard(this_, 3091);
                    if (card_.IsMB("3685"))
                    {
                        var mbCard_ = card_ as GameCard;

                        mbCard_.BActivateCardDissapearEffect = false;

                        // After creation the card is hidden at 0.6 s and shown again 0.9 s later;
                        // 0.55 s after that the smash effect plays, a heavier shake follows at
                        // 0.05 s, the Yaggrasil effect at 0.4 s, then 2.5 s before the turn ends.
                        yield return GetForDuration(0.6f);
                        GameActions.HideCard(mbCard_);
                        yield return GetForDuration(0.9f);
                        GameActions.ShowCard(mbCard_);

                        yield return GetForDuration(0.4f);
                        yield return GetForDuration(0.15f);
                        GameActions.ActivateVisualEffect(VisualEffectType.CardSmashEffect, mbCard_);
                        yield return GetForDuration(0.05f);
                        GameActions.ShakeBoard(0.5f, 0.5f, 0.1f, 0.015f, 0.1f, 1f);
                        yield return GetForDuration(0.4f);
                        GameActions.ActivateVisualEffect(VisualEffectType.CampaignYaggrasilEffect, mbCard_);
                        yield return GetForDuration(2.5f);
                    }

                    GameActions.EndTurn();
                }
                else
                {
                    // Without BNorm the token is still created and the turn ended, and BHoldGame
                    // is never set.
                    CreateCard(this_, 3091);
                    GameActions.EndTurn();
                }
            }

            public static IEnumerator FlockOfTalons(IGameCard this_/*Spawn 2 Harpies as permanents in Fly row, after end turn*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // Counted from this card's fitting section before the two new cards are placed.
                // Example: 4 cards there gives 2, while 6 or more gives 0 or less, which skips the
                // Harpies effect and the ShowCard loop below.
                int availablePlacesAmount_ = 6 - GetFittingBattleFieldSection(this_).Cards.Count;

                // Two cards are requested from CreateCards whatever that count is; the story line
                // reads "Flock Of Talons spawns 2".
                var newCards_ = CreateCards(this_, 96, 2);

                if(BNorm)
                {
                    RWDebug.GameStory(this_, newCards_, "Flock Of Talons spawns " + 2);

                    // Under BNorm the grid lays out the new cards' transforms as if they were its
                    // children before any drop zone is set.
                    var grid_ = ((DropZone)GetFittingBattleFieldSection(this_)).Grid;
                    grid_.PositionAsIfChildren(newCards_.ToTransforms(), true, true);
                }

                foreach (var s in newCards_)
                {
                    // Each card's drop zone comes from its own fitting section, looked up per card
                    // rather than reused from this_.
                    GameActions.SetDropZone(this_, s, GetFittingBattleFieldSection(s).ID, true, true, true, false, true, true);
                }

                if (BNorm)
                {
                    if (availablePlacesAmount_ > 0)
                    {
                        yield return GetForDuration(0.25f);

                        foreach (GameCard r in newCards_)
                        {
                            // Only cards that ended up InBattleField get the Harpies effect; the
                            // ShowCard loop still covers every new card.
                            if (r.InBattleField)
                            {
                                GameActions.ActivateVisualEffect(VisualEffectType.Harpies, r);
                            }
                        }

                        yield return GetForDuration(0.5f);

                        foreach (GameCard r in newCards_)
                        {
                            GameActions.ShowCard(r);
                        }
                    }

                    // This 0.2 s pause runs whether or not there was room.
                    yield return GetForDuration(0.2f);
                }

                GameActions.EndTurn();
            }

            public static IEnumerator WatchfulGaze(IGameCard this_/*Self Overseer On Influenced Cards, after end turn*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);

                    // Influenceable cards are fetched only under BNorm and only drive the effects;
                    // when some exist, delayBeforeActivation is waited a second time after them.
                    var cards_ = GetAbilityInfluenceableCards(this_);

                    if (cards_.Count > 0)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.OverseerOnSelfEffect, (GameCard)this_, (GameCard)this_, this_.Player, Card.Affiliation.None);

                        foreach (var s in cards_)
                        {
                            GameActions.ActivateVisualEffect(VisualEffectType.OverseerOnCardEffect, (GameCard)s);
                        }

                        yield return GetForDuration(delayBeforeActivation);
                    }
                }

                // The history entry is recorded in both modes and whether or not any card was
                // influenced.
                GameActions.AddToHistoryForAbilityActivation(this_);

                GameActions.EndTurn();
            }

            public static IEnumerator Sandstorm(IGameCard this_/*Run(play) random unit from enemy deck twice, after end Turn */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                var cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    // One random influenceable card is picked; with none, the else branch ends the
                    // turn instead.
                    var card_ = GetRandomCard(this_, cards_);

                    if (BNorm)
                    {
                        var mbThis_ = ((GameCard)this_);

                        // Under BNorm the pick is replaced by its GetAsMB form before the history,
                        // presenter and show-before-go calls, and that form is the card that gets
                        // played.
                        card_ = card_.GetAsMB();

                        var mbCard_ = ((GameCard)card_);
                        GameActions.AddPlayedSpellFromDeckToMatchHistory(mbThis_, mbCard_);
                        GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(mbThis_, card_.ID, false); //use this, so in case of Omission we can show source card
                        GameActions.SendToShowBeforeGo(mbCard_);

                        yield return GetForDuration(2f);
                    }

                    // This branch plays the picked card through PlayCardImplement and does not
                    // call EndTurn itself.
                    GameCardFunctions.PlayCardImplement(card_, false, -4, false, false);
                }
                else
                {
                    if(BNorm)
                    {
                        // With nothing to pick, NoCardsLeftEffect is shown for this player before
                        // the turn ends.
                        GameActions.ActivateVisualEffect(VisualEffectType.NoCardsLeftEffect, null, null, this_.Player, Card.Affiliation.None);
                    }

                    GameActions.EndTurn();
                }
            }

            public static IEnumerator Undertaker(IGameCard this_/*Select up to 2 random enemy graveyard spells and show them, so to remove(kill) them in future*/, float delayBeforeActivation = 0f)
            {
                // Under BNorm this coroutine yields on RaiseTheDead and ends only after it;
                // otherwise RaiseTheDead is started and this one returns at once.
                if (BNorm)
                {
                    yield return MB.StartCoroutine(RaiseTheDead(this_, delayBeforeActivation));
                }
                else
                {
                    MB.StartCoroutine(RaiseTheDead(this_, delayBeforeActivation));
                }
            }

            public static IEnumerator RaiseTheDead(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if(BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // onSuccess_ stays null without BNorm, so Try_ClickAbilityRoutine gets no success
                // callback in that mode.
                System.Action onSuccess_ = null;

                if (BNorm)
                {
                    // The graveyard is read when the callback runs, not when it is built. Each
                    // card is set to Normal state; then, when GetIsMine(this_) is true, the
                    // opponent's graveyard is opened via OpenAndAffectHideButton, otherwise the
                    // waiting message is shown.
                    onSuccess_ = () =>
                    {
                        foreach (GameCard s in GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards)
                        {
                            s.SetState(GameCard.State.Normal); //Cause it uses downscale, show is useless here
                        }

                        if (GetIsMine(this_))
                        {
                            GetGraveyardMB(OwnerTools.GetOpponent(this_.Player)).OpenAndAffectHideButton();
                        }
                        else
                        {
                            WaitingForOtherPlayerToChooseFromGraveywardMessage.Show(true);
                        }
                    };
                }              

                // Candidate targets are the opponent's graveyard cards as read at this call.
                MB.StartCoroutine(Try_ClickAbilityRoutine(this_,
                    onSuccess_: onSuccess_,
                    candidateTargets_: GetGraveyard(OwnerTools.GetOpponent(this_.Player)).Cards)
                    );
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator SafePassage(IGameCard this_/*Change Recall playing Condition back*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Feast/*Trophy Hunter*/(IGameCard this_/*+1 Power For Each Influenced Unit, after end Turn */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // One power point per influenceable card: three cards give +3, and with none no
                // call is made.
                var cards_ = GetAbilityInfluenceableCards(this_);

                if (cards_.Count > 0)
                {
                    GameActions.AddPowerPointsToCard(this_, this_, cards_.Count);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Frostbite(IGameCard this_ /*Arctic Snow Wolf and ewone(might be in future) similar, Destroy Enemy Unit with less or equal to 3 Power Points*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Terrorwyrm(IGameCard this_/*Enter with extra power points of Damaged Enemy Unit */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // The work is forwarded to PassiveDelegates.Handle_Terrorwyrm with true; no
                // EndTurn is called here.
                PassiveDelegates.Handle_Terrorwyrm(this_, true);
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator QuickHands(IGameCard this_/*Destroy Them*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator EnergySteal/*Frost Vampire And Ewone Like That*/(IGameCard this_/*Steal 1 Power*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator TheWinterSoldiers/*Ashenwalker*/(IGameCard this_/*Summon random Unit From Enemy Graveyard To Enter In Own Battle Field*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                var cards_ = GetAbilityInfluenceableCards(this_);

                // Two random picks are requested; each is moved to the section for its own Player
                // and MyAffiliation, not this card's.
                var randomCards_ = GetRandomCards(this_, cards_, 2);

                foreach(var s in randomCards_)
                {
                    var section_ = UserBattleFieldFunctions.GetSection(GetBattleField(s.Player), s.MyAffiliation);

                    if (BNorm)
                    {
                        // The area effect is started once per picked card inside the loop, and
                        // each card is hidden before its move.
                        GameActions.ActivateVisualEffect(VisualEffectType.AshenwalkerAreaEffect, (GameCard)this_, (GameCard)this_, this_.Player, Card.Affiliation.None);
                        GameActions.HideCard((GameCard)s);
                    }

                    // The ability change and move happen only when IsValid passes for the section;
                    // SetAbility here gets true as its last argument where Witchcraft passes
                    // false.
                    if (section_.IsValid("3969"))
                    {
                        GameActions.SetAbility(this_, s, -1, false, true);
                        GameActions.SetDropZone(this_, s, section_.ID, true, true, false, false, true, true);
                    }
                }

                if(BNorm)
                {
                    yield return GetForDuration(0.6f);
                    

                    // Picked cards get AshenwalkerEffect after 0.6 s and are shown 1 s later,
                    // including any whose section failed the check.
                    foreach(var s in randomCards_)
                    {
                        GameActions.ActivateVisualEffect(VisualEffectType.AshenwalkerEffect, (GameCard)s);
                    }

                    yield return GetForDuration(1f);

                    foreach(var s in randomCards_)
                    {
                        GameActions.ShowCard((GameCard)s);
                    }
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Like HeraldOfWinter, only a history entry is recorded before the turn ends.
            /// </summary>
            public static IEnumerator NightIsComing(IGameCard this_/*+3 PP*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }

            /// <summary>
            /// Like HeraldOfWinter, only a history entry is recorded before the turn ends.
            /// </summary>
            public static IEnumerator RottingFlesh(IGameCard this_/*-5 PP*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }

            /// <summary>
            /// Like HeraldOfWinter, only a history entry is recorded before the turn ends.
            /// </summary>
            public static IEnumerator UndeadArmy(IGameCard this_/*Additional PP for each Undead Unit, per damaged card*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator GhostTouch(IGameCard this_/*PermanentDamage */, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }
            
            public static IEnumerator HairySwarm(IGameCard this_ /*additional power based on Food Facry amount*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // Forwarded to PassiveDelegates.Handle_HairySwarm with true; no EndTurn is called
                // here.
                PassiveDelegates.Handle_HairySwarm(this_, true);
            }
            
            public static IEnumerator TheGoldenHost(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // Three power points per influenceable card, e.g. 2 cards give 6; a count of zero
                // skips the call.
                int powerPoints_ = GetAbilityInfluenceableCards(this_: this_).Count * 3;

                if(powerPoints_ > 0)
                {
                    GameActions.AddPowerPointsToCard(
                        this_: this_,
                        carriage_: this_,
                        amount_: powerPoints_,
                        bOverrideArrangeHand_: false);
                }

                GameActions.EndTurn();
            }
            
            public static IEnumerator TheAstralChildrens(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                // Forwarded to PassiveDelegates.Hadnle_TheAstralChildrens with true; no EndTurn is
                // called here.
                PassiveDelegates.Hadnle_TheAstralChildrens(this_, true);
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Typhus(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator WaveOfMight(IGameCard this_, float delayBeforeActivation = 0f)
            {
                // Ignores delayBeforeActivation and uses fixed waits of 0.6 s before and 1.6 s
                // after the effect.
                if (BNorm)
                {
                    yield return GetForDuration(0.6f);
                    GameActions.ActivateVisualEffect(VisualEffectType.WaveofMight);
                    yield return GetForDuration(1.6f);
                }

                var cards_ = GetAbilityInfluenceableCards(this_);

                // Each influenceable card gets +1 in its own AddPowerPointsToCard call; an empty
                // list still ends the turn.
                foreach (var s in cards_)
                {
                    GameActions.AddPowerPointsToCard(this_, s, 1);
                }

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator PowerLust/*Frost Demoness*/(IGameCard this_/*+1 PP Destroy a Unit that Shares their Power*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Symbiosis/*Nightwish*/(IGameCard this_/*+1 Power Lock Player Hand till end of Enemy turn, Destroy Untill End Of Turn if this card destroyed*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator BackToTheRoots/*Zinater*//*Maffy*/(IGameCard this_/*+1 Power Damage Summon if it's last card Destroys Player, Destroy other summons*/, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }

            public static IEnumerator Coercion/*Amadi Medium*/(IGameCard this_/*End the turn, Opponent can't pass*/, float delayBeforeActivation = 0f)
            {
                var opponent_ = OwnerTools.GetOpponent(this_.Player);

                // Checked before any wait: if the opponent has passed or GetBPlayerHaveCardsToPlay
                // finds nothing for their board, the turn ends at once with no delay or effect.
                if (OwnerTools.GetBPassed(opponent_) ||
                    !GetBPlayerHaveCardsToPlay(GetBoard(opponent_)))
                {
                    GameActions.EndTurn();
                    yield break;
                }

                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);

                    GameActions.ActivateVisualEffect(VisualEffectType.Coercion, null, null, this_.Player, Card.Affiliation.None);

                    yield return GetForDuration(4f);
                }

                // One extra turn is forced on the opponent and the next one turn is marked
                // unpassable for them, both set before EndTurn is called.
                GameActions.ForceExtraTurns(this_, opponent_, 1, true);
                GameActions.SetNextTurnsAsUnPassable(this_, opponent_, 1, true);

                GameActions.EndTurn();
            }

            /// <summary>
            /// Same click-routine hand-off as Sacrifice.
            /// </summary>
            public static IEnumerator Charm(IGameCard this_, float delayBeforeActivation = 0f)
            {
                if (BNorm)
                {
                    yield return GetForDuration(delayBeforeActivation);
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_));
            }
        }
    }
}
