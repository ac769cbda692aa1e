/*
 * Drives the guided steps in the deck builder for three onboarding flows: first-time deck
 * creation, pointing at a newly gained hero, and crafting. Static flags set before the deck
 * builder opens choose the flow, and OnStartHandler checks them in that order and starts only the
 * first one that is set. Each flow moves forward through handlers and chained callbacks (timers,
 * panel rotations, closed messages, one-shot click listeners) that show and hide the hand pointer,
 * the messages and the click blockers. Input is narrowed through UICamera.constraintEventsTo and
 * set back to null when a flow ends or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalteNia.DeckBuilder;

namespace DeckBuilder
{
    public static class DeckBuilderOnBoardingManager
    {
        #region Fields&Props
        public static bool IsOnboardingCrafting; //must be asigned to true or false before getting to DeckBuilder

        public static bool IsOnboardingNewHero; //must be asigned to true or false before getting to DeckBuilder

        /// <summary>
        /// Filled by StartNewHeroOnBoarding from the found hero's params; ResetStaticVariables sets
        /// them back to None and 0.
        /// </summary>
        public static Card.Race OnBoardingNewHeroRace;
        public static int OnBoardingNewHeroID;

        /// <summary>
        /// Selects the first-time deck creation flow, which OnStartHandler checks before the other
        /// two flags.
        /// </summary>
        public static bool IsOnboarding1;

        /// <summary>
        /// True when any of the three flow flags is set; the stored hero race and id play no part.
        /// </summary>
        public static bool IsSomeKindOfOnboarding
        {
            get { return (IsOnboardingCrafting || IsOnboardingNewHero || IsOnboarding1); }
        }
        #endregion


        #region Static Methods
        /// <summary>
        /// The fields are static, so their values outlive any single deck builder visit until this
        /// is called.
        /// </summary>
        public static void ResetStaticVariables()
        {
            IsOnboardingCrafting = false;
            IsOnboardingNewHero = false;
            IsOnboarding1 = false;

            OnBoardingNewHeroRace = Card.Race.None;
            OnBoardingNewHeroID = 0;
        }
        #endregion


        #region OnBoardingType1
        /// <summary>
        /// Sets up the drag step: the partial blocker in its DragCard state, the hand over the deck
        /// and the matching hint.
        /// </summary>
        public static void OnEnteringCreateDeckModeHandler()
        {
            OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.DragCard);
            OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.DragCardIntoTheDeck);
            OnBoardingDeckBuilderSmallMessage.Show(OnBoardingDeckBuilderSmallMessage.Type.DragCardIntoDeck);
        }

        /// <summary>
        /// Records the drag step, then runs a timed chain. At 0.5s the hand and hint hide. At 1.0s
        /// the minimum-cards highlight and message appear. When that message is closed the blocker
        /// switches to FillDeck, and 0.5s later the hand and hint point at filling the deck.
        /// </summary>
        public static void OnAddedFirstCardToDeckHandler()
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.DeckBuilder_DraggedCardIntoTheDeck);
            float delay = 0.5f;
            RWUtils.SetTimer(delay, delegate
            {
                OnBoardingDeckBuilderHand.Hide();
                OnBoardingDeckBuilderSmallMessage.Hide();

                // Each timer reads delay when it is scheduled, so resetting the shared captured
                // variable to 0.5 keeps every step 0.5s after the one before it.
                delay = 0.5f;
                RWUtils.SetTimer(delay, delegate
                {
                    OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.DragCard);
                    OnBoardingDeckBuilderHighlightBlackRenderer.Show(OnBoardingDeckBuilderHighlightBlackRenderer.State.DeckMinimumCards);
                    OnBoardingDeckBuilderMessage.Show(OnBoardingDeckBuilderMessage.Type.MinimumCardsAmount,
                            delegate
                            {
                                OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.FillDeck);
                                OnBoardingDeckBuilderHighlightBlackRenderer.Hide();

                                delay = 0.5f;
                                RWUtils.SetTimer(delay, delegate
                                {
                                    OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.FillDeck);
                                    OnBoardingDeckBuilderSmallMessage.Show(OnBoardingDeckBuilderSmallMessage.Type.FillDeck);
                                });
                            });
                });
            });
        }
        #endregion


        #region StartOnBoarding
        /// <summary>
        /// Only one branch runs, so if several flags are set the first-time flow wins over the
        /// new-hero flow, and the new-hero flow wins over crafting.
        /// </summary>
        public static void OnStartHandler()
        {
            if(IsOnboarding1)
            {
                UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.EnteredTheDeckBuilder);
                const string OnBoardingDeckBuilder = "OnBoardingDeckBuilder";
                StorageManager.CreateGenericMultiPlatform(OnBoardingDeckBuilder);

                // Compares statuses by their order, so users who already reached DeckBuilder_Done
                // skip the welcome message.
                if(UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.DeckBuilder_Done)
                {
                    // Clicks stay blocked for the 0.3s before the welcome message appears.
                    ClickBlocker.Enabled = true;

                    float delay = 0.3f;
                    RWUtils.SetTimer(delay, delegate
                    {
                        ClickBlocker.Enabled = false;
                        Innkeeper_DeckbuilderFirstTimeMessage.Show
                        (delegate
                        {
                            StartCreateDeckRoutine();
                        });

                        // Runs right after the message is shown, not when it is closed, so the
                        // status is set even if the message is never dismissed.
                        UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.DeckBuilder_SeenWelcomeMessage, null);
                    });
                }
                else if(!UserProfile.BFinishedFirstOnBoarding)
                    StartCreateDeckRoutine();
            }
            else if(IsOnboardingNewHero)
            {
                // The new-hero and crafting branches both block clicks for 0.5s before their flow
                // starts.
                ClickBlocker.Enabled = true;
                float delay = 0.5f;
                RWUtils.SetTimer(delay, delegate
                {
                    ClickBlocker.Enabled = false;
                    StartNewHeroOnBoarding();
                });
            }
            else if(IsOnboardingCrafting)
            {
                ClickBlocker.Enabled = true;
                float delay = 0.5f;
                RWUtils.SetTimer(delay, delegate
                {
                    ClickBlocker.Enabled = false;
                    StartCraftingOnBoarding();
                });
            }
        }

        /// <summary>
        /// Finds the user's hero that is not a base hero or an upgrade of one, stores its race and
        /// id, and points the hand at the next control. That control is a deck of the same race,
        /// the create-deck button when no such deck exists, or the create-deck button when the user
        /// has no decks.
        /// </summary>
        private static void StartNewHeroOnBoarding()
        {
            List<int> heroesIDs_List = UserProfile.CurrentData.Heroes;
            // When no hero matches, List.Find returns 0, and that id goes through the null check
            // below like any other.
            int heroID = heroesIDs_List.Find(x => !Constants.BaseHeroesAndTheirUpgrades.Contains(x));

            Card.Params heroParams = Card.Params.GetReferenceByID(heroID);
            if(RWUtils.IsNull(heroParams, "1"))
            {
                UICamera.constraintEventsTo = null;
                return;
            }

            OnBoardingNewHeroRace = heroParams.race;
            OnBoardingNewHeroID = heroParams.id;

            if(DeckBuilderDeck.Decks.Count > 0)
            {
                // Takes the first valid deck whose race matches the hero; any further matching
                // decks are ignored.
                DeckBuilderDeck deckToShow = DeckBuilderDeck.Decks.Find(x => RWUtils.IsValid(x, "1")
                                                                         && x.Race == OnBoardingNewHeroRace);
                if(deckToShow != null)   //i have a deck with this kind of hero
                {
                    InstructionsHand.ShowTap(deckToShow.transform.position);
                    UICamera.constraintEventsTo = deckToShow.gameObject;

                    // Once the panels finish rotating into the opened deck, the tap moves to the
                    // hero inside it and input is narrowed to that hero.
                    RotatingPanelsRotator.AddOnFinishForNextRotation(delegate
                    {
                        InstructionsHand.ShowTap(RWUtils.GetPosition(HeroInDeck.MB, "102"));
                        InstructionsHand.SetLayer(LayersManager.Layers.DraggedCard);

                        UICamera.constraintEventsTo = RWUtils.GetGameObject(HeroInDeck.MB, "104");
                    });
                }
                else    //i don't have a deck with this kind of hero
                {
                    InstructionsHand.ShowTap(RWUtils.GetPosition(CreateDeckButton.MB, "109"));
                    UICamera.constraintEventsTo = RWUtils.GetGameObject(CreateDeckButton.MB, "110");
                }
            }
            else    //i don't have a deck at all
            {
                InstructionsHand.ShowTap(RWUtils.GetPosition(CreateDeckButton.MB, "115"));
                UICamera.constraintEventsTo = RWUtils.GetGameObject(CreateDeckButton.MB, "116");
            }

            // Runs for all three branches right after the first tap is shown; the rotation
            // callback sets the layer again for its own tap.
            InstructionsHand.SetLayer(LayersManager.Layers.DraggedCard);
        }

        /// <summary>
        /// Guides the player from the crafting-mode button to an unowned, non-basic, craftable card
        /// and then to its craft button. Each step waits for the step before it: a click, a panel
        /// rotation, a message closing, the rewards panel hiding or a tween finishing. The last
        /// click clears the flow flag and saves it to the server preference.
        /// </summary>
        private static void StartCraftingOnBoarding()
        {
            try
            {
                InstructionsHand.ShowTap(RWUtils.GetPosition(EnterCraftingModeButton.MB, "109"), -1f, 0f, string.Empty, 130f);
                UICamera.constraintEventsTo = RWUtils.GetGameObject(EnterCraftingModeButton.MB, "110");

                // One-shot listener: on click the UIEventListener component is destroyed, which
                // drops this handler along with any other onClick handlers on it.
                UIEventListener.Get(RWUtils.GetGameObject(EnterCraftingModeButton.MB, string.Empty)).onClick += delegate(GameObject unUsed_)
                {
                    GameObject enterCraftingModeButtonObj = RWUtils.GetGameObject(EnterCraftingModeButton.MB, string.Empty);
                    UnityEngine.Object.Destroy(enterCraftingModeButtonObj.GetComponent<UIEventListener>());

                    RotatingPanelsRotator.AddOnFinishForNextRotation(delegate
                    {
                        RWUtils.SetTimer(0.1f, delegate
                        {
                            UICamera.constraintEventsTo = null;
                            InstructionsHand.Hide();

                            Innkeeper_CraftingTutorialMessage.Show(delegate
                            {
                                CollectRunesForCraftingOnBoardingMessage.Show(delegate
                                {
                                    GameObject cardObj = null;

                                    //select the first craftable non-basic card that we don't have
                                    RWUtils.WhileSafeIntervals(inverval_: 0f, maxInterations_: AvailableCardsSection.Instance.NumberOfAvailablePages, logIfError_: "160", condition_: () => cardObj == null && !ProgressBar.IsVisible, whileDo_: delegate
                                    {
                                        if(ProgressBar.IsVisible)
                                            return;

                                        cardObj = RWUtils.GetGameObject(DeckBuilderManager.MBCards.Find(x => !DeckBuilderCardFuncitons.GetBUserHaveCard(x)
                                                                                                         && x.MyRarity != Card.Rarity.Basic
                                                                                                         && DeckBuilderCardFuncitons.GetCanBeCrafted(x)), string.Empty);
                                        if(cardObj == null)
                                            AvailableCardsSection.FlipPage(moveForward: true);
                                    },
                                    onFinish_: delegate
                                    {
                                        // If the progress bar is visible the flow simply stops
                                        // here, with the flag, the hand and the input constraint
                                        // left as they are.
                                        if(ProgressBar.IsVisible)
                                            return;

                                        // No matching card on any page searched ends the crafting
                                        // flow for this visit.
                                        if(cardObj == null)
                                        {
                                            IsOnboardingCrafting = false;
                                            InstructionsHand.Hide();
                                            UICamera.constraintEventsTo = null;
                                            return;
                                        }

                                        // The tap on the card waits until the rewards panel next
                                        // finishes hiding.
                                        RewardsMenuPanel.Instance.AddToNextOnHideFinish(delegate
                                        {
                                            InstructionsHand.ShowTap(cardObj.transform.position, -3f);
                                            UICamera.constraintEventsTo = cardObj;

                                            UIEventListener.Get(cardObj).onClick += delegate(GameObject unUsedB_)
                                            {
                                                UnityEngine.Object.Destroy(cardObj.GetComponent<UIEventListener>());

                                                EnlargedCardCraftingPanel.Instance.OnNextTweenInFinish += delegate
                                                {
                                                    GameObject craftButtonObj = RWUtils.GetGameObject(CraftButton.GetRelevantInstance(), string.Empty);
                                                    InstructionsHand.ShowTap(craftButtonObj.transform.position, -0.5f);
                                                    // Uses the craft button's own layer so the hand
                                                    // draws on the same layer as the panel that holds
                                                    // it.
                                                    InstructionsHand.SetLayer(craftButtonObj.GetLayer());

                                                    UICamera.constraintEventsTo = craftButtonObj;
                                                    UIEventListener.Get(craftButtonObj).onClick += delegate(GameObject unUsedC_)
                                                    {
                                                        UnityEngine.Object.Destroy(craftButtonObj.GetComponent<UIEventListener>());
                                                        UICamera.constraintEventsTo = null;
                                                        InstructionsHand.Hide();

                                                        IsOnboardingCrafting = false;  //so next time you enter crafting you won't get to this instructions
                                                        // Stores the flow as done on the server, in addition
                                                        // to clearing the static flag.
                                                        RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.OnBoarding2_Crafting, true);
                                                    };
                                                };
                                            };
                                        });
                                    });
                                });
                            });
                        });
                    });
                };
            }
            catch(Exception e)
            {
                RWDebug.LogError(e);
                IsOnboardingCrafting = false;
                InstructionsHand.Hide();
                UICamera.constraintEventsTo = null;
            }
        }
        #endregion

        #region Create Deck
        /// <summary>
        /// Records the done step, then after the next panel rotation points the hand at the back
        /// button with the back-to-main-menu hint.
        /// </summary>
        public static void OnDoneCreatingDoneButtonClickedHandler()
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
            OnBoardingDeckBuilderHand.Hide();
            OnBoardingDeckBuilderSmallMessage.Hide();

            RotatingPanelsRotator.AddOnFinishForNextRotation(delegate
            {
                OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.BackButton);
                OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.BackButton);
                OnBoardingDeckBuilderSmallMessage.Show(OnBoardingDeckBuilderSmallMessage.Type.BackToMainMenu);
            });
        }

        /// <summary>
        /// Records the filled deck and, after 0.5s, points at the back button with the hint for
        /// leaving create-deck mode.
        /// </summary>
        public static void OnFillDeckButtonClickedHandler()
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.DeckBuilder_FilledDeck);
            OnBoardingDeckBuilderHand.Hide();
            OnBoardingDeckBuilderSmallMessage.Hide();

            float delay = 0.5f;
            RWUtils.SetTimer(delay, delegate
            {
                OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.BackButton);
                OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.BackButton);
                OnBoardingDeckBuilderSmallMessage.Show(OnBoardingDeckBuilderSmallMessage.Type.BackFromCreateDeck);
            });
        }

        /// <summary>
        /// Shows the first create-deck prompt: the create-deck button bounces, and the hint, the
        /// hand and the partial blocker all target it.
        /// </summary>
        private static void StartCreateDeckRoutine()
        {
            CreateDeckButton.StartBouncing();

            OnBoardingDeckBuilderSmallMessage.Show(OnBoardingDeckBuilderSmallMessage.Type.CreateDeck);
            OnBoardingDeckBuilderHand.Show(OnBoardingDeckBuilderHand.Target.CreateDeck);
            OnBoardingDeckBuilderPartialClickBlocker.Show(OnBoardingDeckBuilderPartialClickBlocker.State.CreateDeck);
        }
        #endregion
    }
}
