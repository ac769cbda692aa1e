/*
 * Creates cards on behalf of an ability and stages them on screen. CreateCards is the core: it
 * resolves the owner, builds drop-zone params per card, tags each card with its creator, records
 * history and registers a one-shot turn-end record. CreateCard, the dummy helpers and
 * SummonUnitsToOwnerSide are wrappers over it. Option cards go through CreateOptionCards or
 * CreateOptionCard and then HandleCreatedOptionCard. The show routines move chosen cards to the
 * middle grid and either send them back and end the turn, or keep them and call back once their
 * animations settle. Most visual steps and waits run only while BNorm is true.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public partial class Ability
	{
        public static partial class Delegates
        {
            /// <summary>
            /// Places one invisible dummy per card at the slots those cards would take in the drop
            /// zone of cards_[0], hands the dummies to action_, and destroys them destroyAfter_
            /// seconds later. cards_ must not be empty, and every card is assumed to share the zone
            /// of cards_[0].
            /// </summary>
            public static void ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection(List<GameCard> cards_, Action<List<GameCard>> action_, float destroyAfter_)
            {
                List<GameCard> dummyCards_ = new List<GameCard>();
                for (int i = 0; i < cards_.Count; i++)
                {
                    // Section id -2 makes CreateCards take the owner from the source card.
                    GameCard dummyCard = CreateDummyInvisibleCard(cards_[i], -2) as GameCard;
                    // Each dummy is activated, set to the hidden battlefield state and scaled at
                    // once to the battlefield card scale before it is positioned.
                    dummyCard.SetCardActive(true);
                    dummyCard.SetState(GameCard.State.BattleFieldHidden);
                    dummyCard.ScaleImmediately(Constants.GetBattleFieldCardScale());
                    dummyCards_.Add(dummyCard);
                }

                List<Transform> grid = new List<Transform>();
                // One throwaway transform is made per card already listed in the zone, so
                // PositionAsIfChildren has that many slots to lay out.
                for (int i2 = 0; i2 < cards_[0].CurrentDropZone.Cards.Count; i2++)
                {
                    GameObject item = new GameObject();
                    item.name = "DummyObject_for_ExecuteOnDummiesCardsInFuturePositionsOnBattleFieldSection";
                    grid.Add(item.transform);
                }
                // The helper transforms are positioned against the drop zone's Grid through
                // RWUtils.PositionAsIfChildren, and only their resulting world positions are used.
                RWUtils.PositionAsIfChildren((cards_[0].CurrentDropZone as DropZone).Grid, grid, true, true);
                // The offset picks the last cards_.Count slots. With 2 dummies and a zone of 5
                // cards the offset is 3, and GetRange returns slots 3 and 4. The offset plus
                // cards_.Count has to fit inside the grid.
                int index_ = Mathf.Abs(dummyCards_.Count - grid.Count);
                List<Transform> range = grid.GetRange(index_, cards_.Count);
                for (int i3 = 0; i3 < cards_.Count; i3++)
                    dummyCards_[i3].GetTransform().position = range[i3].position;

                // The callback sees the dummies already at their target positions. Their positions
                // were copied off the helpers, so the helper objects can be destroyed right after
                // it returns.
                if (action_ != null)
                    action_(dummyCards_);

                // This destroys only the helper GameObjects, not the dummies.
                grid.ForEach((Transform item_) => { UnityEngine.Object.Destroy(item_.gameObject); });

                // The dummies outlive the callback by destroyAfter_ seconds on the GameManager
                // timer, and then go through DestroyMe(card, false).
                GameManager.GMSetTimer(() =>
                {
                    foreach (var card in dummyCards_)
                        GameCardFunctions.DestroyMe(card, false);
                }, destroyAfter_);
            }

            /// <summary>
            /// Single-card variant of the method above. It checks the card, its zone, the dummy and
            /// the cast DropZone, and after logging through RWUtils.IsNull it returns quietly when
            /// any of them is missing. The dummy goes to the last laid-out slot instead of a range.
            /// </summary>
            public static void ExecuteOnDummyCardInFuturePositionOnBattleField(GameCard card_, Action<GameCard> action_, float destroyAfter_)
            {
                if (RWUtils.IsNull(card_, "5413 card_")) return;
                if (RWUtils.IsNull(card_.CurrentDropZone, "5416 card_.CurrentDropZone")) return;

                GameCard dummyCard_ = CreateDummyInvisibleCard(card_, -2) as GameCard;

                if (RWUtils.IsNull(dummyCard_, "5377 dummyCard_ null")) return;

                dummyCard_.SetCardActive(true);
                dummyCard_.SetState(GameCard.State.BattleFieldHidden);
                dummyCard_.ScaleImmediately(Constants.GetBattleFieldCardScale());

                List<Transform> grid = new List<Transform>();
                for (int i2 = 0; i2 < card_.CurrentDropZone.Cards.Count; i2++)
                {
                    GameObject item = new GameObject();
                    item.name = "DummyObject_for_ExecuteOnDummyCardInFuturePositionOnBattleField";
                    grid.Add(item.transform);
                }
                DropZone dropZone = card_.CurrentDropZone as DropZone;
                if (RWUtils.IsNull(dropZone, "5394 dropZone_ null")) return;
                RWUtils.PositionAsIfChildren(dropZone.Grid, grid, true, true);
                // RWUtils.GetLast takes the final slot of the laid-out helper list.
                dummyCard_.GetTransform().position = RWUtils.GetLast(grid).position;

                if (action_ != null)
                    action_(dummyCard_);

                grid.ForEach((Transform item_) =>
                {
                    // Unity's overloaded truth test skips transforms or objects that were already
                    // destroyed elsewhere.
                    if (item_ && item_.gameObject)
                    {
                        UnityEngine.Object.Destroy(item_.gameObject);
                    }
                });

                GameManager.GMSetTimer(() =>
                { 
                    // The dummy may already be gone when the timer fires, so it is tested the same
                    // way before DestroyMe.
                    if (dummyCard_)
                    {
                        GameCardFunctions.DestroyMe(dummyCard_, false);
                    }
                }, destroyAfter_);
            }

            /// <summary>
            /// Creates amount_ units of card id_ for the owner of byCard_ (section -1), with
            /// force-hide on, no animation, their ability removed and a history entry per card. In
            /// BNorm the pre-initialization callback counts cards and silences the talking sound on
            /// all but the last one. With amount_ 3, cards 1 and 2 are silenced and card 3 keeps
            /// its sound.
            /// </summary>
            static List<IGameCard> SummonUnitsToOwnerSide(IGameCard byCard_, int id_, int amount_)
            {
                int createdCounter_ = 0;
                List<IGameCard> cards = CreateCards(byCard_, id_, amount_, -1, true, true, false, true, true, (IGameCard dCard_) =>
                {
                    if (BNorm)
                    {
                        createdCounter_++;
                        if (createdCounter_ != amount_)
                        {
                            GameActions.SetDontPlayTalkingSoundOnNextPlacingOnBattleField(dCard_ as GameCard, true);
                        }
                    }
                });

                return cards;               
            }

            /// <summary>
            /// Offers one option card per id. With bUseSpecialDescriptions_ the option numbers run
            /// 1, 2, 3… in id order. Otherwise every entry is -3, which makes
            /// HandleCreatedOptionCard leave the option number and description untouched.
            /// </summary>
            static List<IGameCard> ActivateMyBattleFormation(IGameCard this_, bool bUseSpecialDescriptions_ = true, params int[] ids_)
            {
                List<int> forDescriptions_ = new List<int>();
                for (int i = 0; i < ids_.Length; i++)
                {
                    int forDescription_ = !bUseSpecialDescriptions_ ? -3 : i + 1;
                    forDescriptions_.Add(forDescription_);
                }

                List<IGameCard> optionCards_ = CreateOptionCards(this_, ids_.ToList(), null, forDescriptions_);

                // hideCards stays null outside BNorm, so the click routine gets no visual step
                // there.
                Action hideCards = null;
                if (BNorm)
                {
                    // All options are hidden first and each starts its appear effect. They are
                    // shown again only after Constants.GetDelayBeforeShowingBettleFormationCard
                    // seconds.
                    hideCards = () =>
                    {
                        for (int i = 0; i < optionCards_.Count; i++)
                            GameActions.HideCard(optionCards_[i] as GameCard);

                        for (int i = 0; i < optionCards_.Count; i++)
                        {
                            GameCard card = optionCards_[i] as GameCard;
                            card.ActivateBattleFormationAppearEffect();
                        }

                        GameManager.GMSetTimer(() =>
                        {
                            for (int i = 0; i < optionCards_.Count; i++)
                                GameActions.ShowCard(optionCards_[i] as GameCard);
                        }, Constants.GetDelayBeforeShowingBettleFormationCard());
                    };

                    // The hide-cards button appears only for the owner of the ability card on this
                    // client.
                    if (UserObjectFunctions.GetIsMine(this_))
                    {
                        HideCardsButton.Show(HideCardsButton.Target.MiddleGrid);
                    }
                }

                // The option cards go to Try_ClickAbilityRoutine together with hideCards. The
                // method returns the same list at once, without waiting for the choice.
                MB.StartCoroutine(Try_ClickAbilityRoutine(this_, null, hideCards, optionCards_, false, false));

                return optionCards_;
            }

            /// <summary>
            /// Builds a click filter for swapping a card for one of the neighbouring rarity.
            /// bAbove_ true looks one rarity up and false looks one down. Mythical cards fail the
            /// upward test and Basic cards fail the downward test before any lookup.
            /// </summary>
            public static Predicate<IGameCard> GetClickConditionForChangeRarity(bool bAbove_)
            {
                Predicate<IGameCard> condition = (IGameCard dCard_) =>
                {
                    if (bAbove_ && dCard_.MyRarity == Card.Rarity.Mythical) return false;
                    if (!bAbove_ && dCard_.MyRarity == Card.Rarity.Basic) return false;

                    // A candidate must be a unit. It qualifies when the section of its affiliation
                    // on the clicked card owner's battlefield accepts cards, or when its
                    // affiliation equals the clicked card's.
                    Predicate<Card.Params> condition2 = (Card.Params dParams_) =>
                    {
                        if (!dParams_.IsUnit) return false;

                        return BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(dCard_.Player), dParams_.affiliation)) || dCard_.MyAffiliation == dParams_.affiliation;
                    };


                    // GetBelow and GetAbove give the neighbouring rarity. The two extremes were
                    // already rejected above.
                    Card.Rarity rarity_ =  !bAbove_ ? dCard_.MyRarity.GetBelow() : dCard_.MyRarity.GetAbove();

                    List<Card.Params> cardsOfBellowRarity = Card.Params.GetUnitsWithRarity(rarity_, condition2);

                    // The card is clickable when at least one candidate unit exists at that
                    // rarity.
                    return cardsOfBellowRarity.Count > 0;
                };

                return condition;
            }

            /// <summary>
            /// In BNorm delayBeforeActivation is used twice: once before the click routine starts,
            /// and again inside ifSuccess_. With 1 second, the reincarnation effect plays on the
            /// active hero of this_'s player 1 second after the success callback fires. Outside
            /// BNorm there is no wait and no effect.
            /// </summary>
            static IEnumerator MetamorphosisOrReincarnation(IGameCard this_, float delayBeforeActivation)
            {
                if (BNorm)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(delayBeforeActivation);
                }

                Action ifSuccess_ = null;
                if (BNorm)
                {
                    ifSuccess_ = delegate
                    {
                        GameManager.GMSetTimer(() =>
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Reincarnate_hero, OwnerTools.GetActiveHero(this_.Player).HeroCard as GameCard);
                        }, delayBeforeActivation);
                    };
                }

                MB.StartCoroutine(Try_ClickAbilityRoutine(this_, null, ifSuccess_, null, false, false));
            }

            /// <summary>
            /// Registers a global delegate object with this_ as both source and target, lets
            /// this_'s active ability run in the passive pass too, and ends the turn. Both settings
            /// are in place before EndTurn is called.
            /// </summary>
            static void ElderSister(IGameCard this_, RegisteredDelegateObject.DelegateName delegateName_, RegisteredDelegateObject.Type type_)
            {
                GameActions.RegisterGlobalDelegateObject(false, this_, this_, delegateName_, type_, 999);
                GameActions.SetBWorkInActivePassToo(this_, true);
                GameActions.EndTurn();
            }

            /// <summary>
            /// The two entry points differ only in the zone: the opponent's hand here, the
            /// opponent's deck in ShowOpponentDeck. The routine is started and not awaited.
            /// </summary>
            static void ShowOpponentHand(IGameCard this_, int amount, Predicate<IGameCard> extraCondition_ = null, bool bKeepOnMiddle_ = false,
                Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false, Action onNoCards_ = null)
            {
                MB.StartCoroutine(ShowOpponentCards(this_, OwnerTools.GetHand(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_, onNoCards_));
            }

            static void ShowOpponentDeck(IGameCard this_, int amount, Predicate<IGameCard> extraCondition_ = null, bool bKeepOnMiddle_ = false,
                Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false, Action onNoCards_ = null)
            {
                MB.StartCoroutine(ShowOpponentCards(this_, OwnerTools.GetDeck(OwnerTools.GetOpponent(this_.Player)), amount, extraCondition_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_, onNoCards_));
            }

            /// <summary>
            /// Picks amount_ random cards from fromDropZone_ through AbilityLogic.GetRandomCards,
            /// filtered by extraCondition_, and then shows them.
            /// </summary>
            static IEnumerator ShowOpponentCards(IGameCard this_, IDropZone fromDropZone_, int amount_, Predicate<IGameCard> extraCondition_ = null, bool bKeepOnMiddle_ = false,
                Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false, Action onNoCards_ = null)
            {
                List<IGameCard> randomCards_ = AbilityLogic.GetRandomCards(this_, fromDropZone_.Cards, amount_, extraCondition_);

                if (bKeepOnMiddle_)
                {
                    // When the picks stay on the middle, every other card in the zone is flagged
                    // BExcludeFromBeenAutoClicked. Invalid entries are skipped.
                    List<IGameCard> remainingCards = fromDropZone_.Cards.FindAll((IGameCard dCard_) =>
                    {
                        return !randomCards_.Contains(dCard_);
                    });

                    foreach (var item in remainingCards)
                    {
                        if (RWUtils.IsValid(item, "6890"))
                        {
                            item.BExcludeFromBeenAutoClicked = true;
                        }
                    }
                }

                // With nothing picked, onNoCards_ runs first and the turn still ends here.
                if (randomCards_.Count == 0)
                {
                    onNoCards_?.Invoke();

                    GameActions.EndTurn();
                    yield break;
                }

                // In BNorm the showing runs on its own. In the other mode it is yielded, so it
                // completes before this routine does.
                if (BNorm)
                {
                    ShowCards(this_, randomCards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_);
                }
                else
                {
                    yield return MB.StartCoroutine(ShowCardsCoroutine(this_, randomCards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_));
                }
            }

            static void ShowCards(IGameCard this_, List<IGameCard> cards_, bool bKeepOnMiddle_ = false, Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false)
            {
                MB.StartCoroutine(ShowCardsCoroutine(this_, cards_, bKeepOnMiddle_, _onKeptOnMiddle, bHideFromOwner_));
            }

            /// <summary>
            /// In BNorm each entry of cards_ is replaced in place by its MonoBehaviour form, so the
            /// caller's list changes too. Each card is turned face up, or with bHideFromOwner_
            /// flipped opposite to its ownership.
            /// </summary>
            static IEnumerator ShowCardsCoroutine(IGameCard this_, List<IGameCard> cards_, bool bKeepOnMiddle_ = false, Action<List<IGameCard>> _onKeptOnMiddle = null, bool bHideFromOwner_ = false)
            {
                if (BNorm)
                {
                    for (int i = 0; i < cards_.Count; i++)
                    {
                        IGameCard dCard = cards_[i];
                        var card = RWUtils.GetAsMB(dCard);
                        cards_[i] = card;

                        if (bHideFromOwner_)
                            GameActions.SetFlippedCardOppositeToOwnership(card);
                        else
                            GameActions.SetFlippedCard(card, false);
                    }
                }

                // The cards go to the middle grid with owner None, and bKeepOnMiddle_ is passed
                // along.
                GameActions.SendToMiddle(cards_, true, UserObject.Owner.None, bKeepOnMiddle_);
                // Without keeping, the cards stay shown 4.5 seconds in BNorm and each valid one is
                // added to this_'s match history. They are then sent back (false) and the turn
                // ends. Outside BNorm they go back at once.
                if (!bKeepOnMiddle_)
                {
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(4.5f);
                        foreach (var card in cards_)
                        {
                            if (RWUtils.IsValid(card, "6915"))
                            {
                                if (GameCardFunctions.IsMB(this_, "6935"))
                                {
                                    GameActions.AddCardToMatchHistory(this_ as GameCard, card as GameCard);
                                }
                            }
                        }
                    }

                    GameActions.SendToMiddle(cards_, false, UserObject.Owner.None, false);
                    GameActions.EndTurn();
                }

                // When keeping with a callback, the routine lets one frame pass and then polls
                // every 0.3 seconds until the real middle grid has cards and none is animating.
                // The timer breaks once it exceeds 5. It reads 5.1 after 17 polls, so the wait
                // lasts about 5.1 seconds at most.
                if (BNorm)
                {
                    if (bKeepOnMiddle_ && _onKeptOnMiddle != null)
                    {
                        GameMiddleGrid grid_ = GameManager.GetRealGameMiddleGrid();

                        if (RWUtils.IsValid(grid_, "6487 grid_"))
                        {
                            float safeTimer_ = 0;
                            float waitIntervals_ = 0.3f;
                            float maxTime_ = 5f;
                            var wait_ = CoroutinesYieldsCollection.GetForDuration(waitIntervals_);
                            yield return null; //first it should have been populated

                            while (grid_.Cards.Count == 0 || grid_.Cards.Exists((IGameCard dCard_) => { return (dCard_ is GameCard) && (dCard_ as GameCard).BAnimationInProgress; }))
                            {
                                if (safeTimer_ > maxTime_)
                                {
                                    RWDebug.LogSafeTimerError("6941 safeTimer was needed! " + maxTime_ + " seconds passed...");
                                    break;
                                }

                                if (RWDebug.IsDebug)
                                {
                                    RWDebug.Log("Waiting cards for animation to finish...");
                                }

                                yield return wait_;

                                safeTimer_ += waitIntervals_;
                            }
                        }
                    }
                }

                // The callback gets cards_ whenever it is set, whether or not bKeepOnMiddle_ is
                // true. Outside BNorm it is called at once.
                if (_onKeptOnMiddle != null)
                {
                    _onKeptOnMiddle(cards_);
                }
            }

            /// <summary>
            /// Both dummy helpers pass id -5 with smoothing and force-hide on, no animation,
            /// ability kept and no history. CreateCards skips the creator tag for that id, and
            /// skips the non-dummy steps when GetIsDummy is true.
            /// </summary>
            public static List<IGameCard> CreateDummyInvisibleCards(IGameCard byCard_, int amount_, int toSectionId_)
            {
                return CreateCards(byCard_, -5, amount_, toSectionId_, true, true, false, false, false);
            }

            public static IGameCard CreateDummyInvisibleCard(IGameCard byCard_, int toSectionId_)
            {
                return CreateCard(byCard_, -5, toSectionId_, true, true, false, false, false);
            }

            /// <summary>
            /// Returns null when CreateCards yields no card, for example when no owner could be
            /// resolved; the index check logs first.
            /// </summary>
            public static IGameCard CreateCard(IGameCard byCard_, int id_, int toSectionId_ = -1, bool bSmoothDestinationGrid_ = true, bool bForceHide_ = false,
                bool bAnimate_ = true, bool bNoAbility_ = false, bool bAddToHistory_ = false, Action<IGameCard> onPreInitialization_ = null)
            {
                List<IGameCard> cards = CreateCards(byCard_, id_, 1, toSectionId_, bSmoothDestinationGrid_, bForceHide_, bAnimate_, bNoAbility_, bAddToHistory_, onPreInitialization_);

                if (RWUtils.IsIndexNotValid(cards, 0, "1")) return null;

                return cards[0];
            }

            /// <summary>
            /// Creates amount_ cards of id_ for one owner and starts moving each to toSectionId_.
            /// The owner comes from byCard_ for -1, for -2, or for a zone that is not a battlefield
            /// section. For a battlefield section it comes from the section itself.
            /// </summary>
            public static List<IGameCard> CreateCards(IGameCard byCard_, int id_, int amount_, int toSectionId_ = -1, bool bSmoothDestinationGrid_ = true, bool bForceHide_ = false,
                      bool bAnimate_ = true, bool bNoAbility_ = false, bool bAddToHistory_ = false, Action<IGameCard> onPreInitialization_ = null)
            {
                UserObject.Owner player_ = UserObject.Owner.None;

                if (toSectionId_ == -1)
                {
                    if (RWUtils.IsValid(byCard_, "1"))
                        player_ = byCard_.Player;
                }
                else if (toSectionId_ == -2)
                {
                    if (RWUtils.IsValid(byCard_, "2"))
                        player_ = byCard_.Player;
                }
                else
                {
                    IDropZone dropZone_ = DropZone.GetByID(toSectionId_);

                    if (DropZoneFunctions.GetIsBattleFieldSection(dropZone_))
                    {
                        IBattleFieldSection section_ = dropZone_ as IBattleFieldSection;

                        if (section_ == null)
                        {
                            RWDebug.LogError("Ability.CreateCardsForBothPlayers section_ is null!");
                        }
                        else
                        {
                            player_ = section_.Player;
                        }
                    }
                    else
                    {
                        if (RWUtils.IsValid(byCard_, "3"))
                            player_ = byCard_.Player;
                    }
                }

                // An owner still at None stops everything before the flag is set, and an empty
                // list is returned.
                if (player_ == UserObject.Owner.None)
                {
                    RWDebug.LogError("Ability.CreateCardsForBothPlayers forPlayer_ is None!");
                    return new List<IGameCard>();
                }

                List<IGameCard> cards_ = new List<IGameCard>();

                // The flag stays set until the last card's drop zone change finishes.
                if (amount_ > 0) Ability.BSettingCardsDropZonesInProgress = true;

                for (int i = 0; i < amount_; i++)
                {
                    GameCard.SetDropZoneParams params_ = new GameCard.SetDropZoneParams()
                    {
                        dropZoneID = toSectionId_,
                        bSmoothDestinationGrid = bSmoothDestinationGrid_,
                        bForceHide = bForceHide_,
                        bAnimate = bAnimate_
                    };

                    // i == amount_ - 1 selects the last card; with amount_ 3 that is i 2. Only its
                    // params object carries the flag-clearing callback.
                    if (i == amount_ - 1)
                    {
                        params_.AddOnFinish(() => { Ability.BSettingCardsDropZonesInProgress = false; });
                    }


                    // This runs when the card's last drop-zone change ends. A unit may get its
                    // destination corrected by GameActions. With bAddToHistory_, a SetDropZone
                    // change from -3 to params_.dropZoneID is recorded against byCard_.
                    Action<IGameCard> onEndLastSetDropZone = (IGameCard dCard_) =>
                    {
                        if (GameCardFunctions.GetIsUnit(dCard_))
                        {
                            bool bDestinationChangedByThisGameAction;
                            GameActions.CorrectDestinationDropZoneForCardIfNeeded(dCard_, params_, out bDestinationChangedByThisGameAction);
                        }

                        if (bAddToHistory_)
                        {
                            AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, dCard_,
                                    -3, params_.dropZoneID);

                            GameActions.AddToHistory(byCard_, change, dCard_, true);
                        }
                    };

                    // Real cards get byCard_'s unique id as CreatedByCardUniqueID before
                    // initialization. The setter is added to the caller-supplied
                    // pre-initialization handler.
                    if (id_ != -5)
                    {
                        onPreInitialization_ += (IGameCard dCard_) =>
                        {
                            if (RWUtils.IsValid(byCard_, "byCard_") && RWUtils.IsValid(dCard_, "dCard_"))
                                dCard_.CreatedByCardUniqueID = GameCardFunctions.GetUniqueID(byCard_);
                        };
                    }

                    IGameCard card_ = GameCard.Create(id_, player_, params_, onPreInitialization_, onEndLastSetDropZone, false);

                    // In debug builds the card's debug history names its creator, or "Null" when
                    // byCard_ is null.
                    if (RWDebug.IsDebug)
                    {
                        string sByCard_name = "Null";
                        if (byCard_ != null)
                        {
                            sByCard_name = byCard_.Name + " UniqueID " + GameCardFunctions.GetUniqueID(byCard_);
                        }

                        if (RWUtils.IsValid(card_, "7323"))
                            card_.HistoryForDebugging.Add("Created by: " + sByCard_name);
                    }

                    if (!GameCardFunctions.GetIsDummy(card_))
                    {
                        // A unit that is created after the game began, sent to a zone other than
                        // -1 and not yet summoned is marked summoned.
                        if (GameManager.GetInterfaceInstance().BGameHasBegan && params_.dropZoneID != -1 && GameCardFunctions.GetIsUnit(card_) && !card_.IsSummoned)
                        {
                            GameCardFunctions.SetSummoned(card_, true);
                        }

                        // bIsGraveyard_ is true unless the destination is the graveyard of the
                        // card's owner. It also stays true when card_ is not valid.
                        bool bIsGraveyard_ = true;
                        if (RWUtils.IsValid(card_, "7344"))
                        {
                            bIsGraveyard_ = params_.dropZoneID != OwnerTools.GetGraveyard(card_.Player).ID;
                        }

                        // In BNorm, when that flag holds and byCard_ is a MonoBehaviour card,
                        // byCard_ keeps a copy of the created id's params for its enlarged-card
                        // presenter. With bNoAbility_ the ability params of that copy are reset
                        // and the card's MyAbility is set to null.
                        if (BNorm)
                        {
                            if (bIsGraveyard_ && GameCardFunctions.IsMB(byCard_, "1"))
                                (byCard_ as GameCard).ParamsForGrantedAbilityPresentorCardForEnlargedCard = Card.Params.GetCopyByID(id_, false);
                        }

                        if (bNoAbility_)
                        {
                            if (BNorm)
                            {
                                if (bIsGraveyard_ && GameCardFunctions.IsMB(byCard_, "2"))
                                    (byCard_ as GameCard).ParamsForGrantedAbilityPresentorCardForEnlargedCard.abilityParams = new Params();
                            }

                            if (RWUtils.IsValid(card_, "7375"))
                                card_.MyAbility = null;
                        }

                        // action_ is declared before it is assigned so the lambda can unsubscribe
                        // itself. At the next turn end it runs once. If byCard_ has an applied
                        // ability, it adds a SetDropZone change with the card's zone id at that
                        // moment (-3 when there is none), then removes itself.
                        Action action_ = null;
                        action_ = () =>
                        {
                            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(byCard_);
                            if (appliedAbility != null) 
                            {
                                if (RWUtils.IsValid(card_, "7385"))
                                {
                                    int dropZoneId = card_.CurrentDropZone == null ? -3 : card_.CurrentDropZone.ID;

                                AppliedAbility.ActiveChange change = new AppliedAbility.ActiveChange(Actions.SetDropZone, card_,
                                        -3, dropZoneId);

                                appliedAbility.ActiveChanges.Add(change);
                                }
                            }

                            var gm_ = RWUtils.GManager;
                            gm_.OnTurnEndAction -= action_;
                        };

                        var gm = RWUtils.GManager;
                        gm.OnTurnEndAction += action_;
                    }

                    // The result holds every created card, dummies included, in creation order.
                    cards_.Add(card_);
                }

                return cards_;
            }




            /// <summary>
            /// affiliations_ defaults to None per id and the option-number list to -3 per id. When
            /// given, each list must hold at least IDs_.Count entries, because both are indexed in
            /// step with IDs_. Option cards belong to byCard_'s player.
            /// </summary>
            static List<IGameCard> CreateOptionCards(IGameCard byCard_, List<int> IDs_, List<Card.Affiliation> affiliations_ = null, List<int> setDescriptionForBattleFormationOptionNumbers_ = null)
            {
                if (affiliations_ == null)
                {
                    affiliations_ = new List<Card.Affiliation>();
                    for (int i = 0; i < IDs_.Count; i++)
                    {
                        affiliations_.Add(Card.Affiliation.None);
                    }
                }

                if (setDescriptionForBattleFormationOptionNumbers_ == null)
                {
                    setDescriptionForBattleFormationOptionNumbers_ = new List<int>();
                    for (int i = 0; i < IDs_.Count; i++)
                    {
                        setDescriptionForBattleFormationOptionNumbers_.Add(-3);
                    }
                }


                List<IGameCard> optionCards_ = new List<IGameCard>();

                for (int i = 0; i < IDs_.Count; i++)
                {
                    var id = IDs_[i];
                    var affiliation = affiliations_[i];
                    var forBattleFormationOptionNumber = setDescriptionForBattleFormationOptionNumbers_[i];

                    IGameCard optionCard_ = GameCard.CreateOptionCard(byCard_.Player, id, affiliation);
                    HandleCreatedOptionCard(byCard_, optionCard_, forBattleFormationOptionNumber);
                    optionCards_.Add(optionCard_);
                }

                return optionCards_;
            }

            /// <summary>
            /// Template-based variant of the same path, with the owner passed in explicitly.
            /// </summary>
            public static IGameCard CreateOptionCard(IGameCard byCard_, UserObject.Owner player_, IGameCard templateCard_, 
                Card.Affiliation affiliation_ = Card.Affiliation.None, int setDescriptionForBattleFormationOptionNumber_ = -3)
            {
                IGameCard optionCard_ = GameCard.CreateOptionCard(player_, templateCard_, affiliation_);
                HandleCreatedOptionCard(byCard_, optionCard_, setDescriptionForBattleFormationOptionNumber_);

                return optionCard_;
            }

            /// <summary>
            /// A value of -3 means no battle-formation option: description, option number and extra
            /// changes are all skipped. Otherwise, in BNorm, the description comes from the option
            /// card's own ability params for that number. The number is then stored, and if byCard_
            /// has an ability, MakeExtraChangesToCardsForBattleFormation receives the card,
            /// byCard_'s ability id and the number.
            /// </summary>
            public static void HandleCreatedOptionCard(IGameCard byCard_, IGameCard card_, int setDescriptionForBattleFormationOptionNumber_)
            {
                var forBattleFormationOptionNumber = setDescriptionForBattleFormationOptionNumber_;
                if (forBattleFormationOptionNumber != -3)
                {
                    if (BNorm)
                    {
                        if (GameCardFunctions.IsMB(card_, "6751 card_"))
                            (card_ as GameCard).SetDescription(card_.MyAbility.GetCurrentParams().GetOptionDescription(forBattleFormationOptionNumber));
                    }

                    card_.BattleFormationOptionNumber = forBattleFormationOptionNumber;

                    if (byCard_ != null)
                    {
                        if (GameCardFunctions.GetBHasAbility(byCard_))
                        {
                            Ability.MakeExtraChangesToCardsForBattleFormation(card_, byCard_.MyAbility.ID, forBattleFormationOptionNumber);
                        }
                    }
                }

                // In debug builds the creator's name and unique id go into the option card's debug
                // history, or "Null" when byCard_ is null.
                if (RWDebug.IsDebug)
                {
                    string byCardName = "Null";
                    if (byCard_ != null)
                    {
                        byCardName = byCard_.Name + " UniqueID " + GameCardFunctions.GetUniqueID(byCard_);
                    }
                    card_.HistoryForDebugging.Add("Created by: " + byCardName);
                }
            }


            /// <summary>
            /// The emptiness check looks at spells of this_'s own race. The pick itself goes
            /// through AbilityLogic.GetRandomSpell with forcedRace_. With no spells found, the turn
            /// ends and nothing is created.
            /// </summary>
            static IEnumerator GrantARandomSpellAndPlayItInstantly(IGameCard this_, Card.Race forcedRace_ = Card.Race.None)
            {
                List<int> cardsIDs_ = new List<int>();
                cardsIDs_ = RWUtils.GetIDs(Card.Params.GetSpellOfRace(this_.MyRace));

                if (cardsIDs_.Count == 0)
                {
                    GameActions.EndTurn();
                    yield break;
                }

                int cardId_ = AbilityLogic.GetRandomSpell(this_, forcedRace_);

                // BNorm awaits the create-and-play routine; the other mode starts it without
                // yielding.
                if (BNorm)
                {
                    yield return MB.StartCoroutine(CreateAndPlaySpell(this_, cardId_));
                }
                else
                {
                    MB.StartCoroutine(CreateAndPlaySpell(this_, cardId_));
                }
            }

            /// <summary>
            /// The spell is created for this_'s owner with CreateCard's defaults. In BNorm it is
            /// recorded in the match history, and a unit this_ gets it as its granted-ability
            /// presenter. It is then shown in the show-before-go area with the vanish effect turned
            /// off.
            /// </summary>
            public static IEnumerator CreateAndPlaySpell(IGameCard this_, int cardId_)
            {
                IGameCard newCard_ = CreateCard(this_, cardId_);

                if (BNorm)
                {
                    if (GameCardFunctions.IsMB(this_, "7508 this_") && GameCardFunctions.IsMB(newCard_, "7508 newCard_"))
                    {
                        GameCard myCard = this_ as GameCard;
                        GameCard newCard = newCard_ as GameCard;

                        GameActions.AddPlayedSpellFromDeckToMatchHistory(myCard, newCard);

                        if (GameCardFunctions.GetIsUnit(this_))
                        {
                            GameActions.SetGrantedAbilityPresentorCardForEnlargedCard(myCard, cardId_, false);
                        }

                        newCard.BDontShowVanishEffectInShowBeforeGo = true;

                        ShowBeforeGoArea.ShowWithEffect(newCard);
                    }

                    // A 2-second pause in BNorm passes before the spell is played. Outside BNorm
                    // it plays at once.
                    yield return CoroutinesYieldsCollection.GetForDuration(2.0f);
                }

                GameCardFunctions.PlayCardImplement(newCard_, false, -4, false, true, 5.0f, true);
            }
        }
    }
}
