/*
 * Plays scripted campaign exchanges between a player speech bubble and an opponent speech bubble.
 * The lines are chosen by a static chapter number and by whether the match is starting or has
 * ended in a win or a loss. SetChapter stores the chapter, then ShowDialogueOfAct forwards to the
 * singleton's ShowDialogueOfActInternal. That method picks a case and builds a chain in which each
 * step calls SetDialogue on one bubble, then shows it and passes the next step as that bubble's
 * callback. The caller's nextAction_ goes to the last Show in the chain, so it runs only when the
 * final bubble invokes it. BPlayingDialogue reports whether either bubble is visible.
 */
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Static members reach the two bubbles through the Instance property inherited from
    /// MBABSingleton&lt;CampaignInGameDialogueManager&gt;. The chapter number is a static field, so
    /// it is not stored on the instance and keeps its value across instances.
    /// </summary>
    public class CampaignInGameDialogueManager : MBABSingleton<CampaignInGameDialogueManager>
    {
        /// <summary>
        /// Serialized so it can be assigned in the Unity Inspector. It receives every Player
        /// message, and ShowDialogueOfActInternal returns before choosing a case when this bubble
        /// is missing.
        /// </summary>
        [SerializeField]
        private CampaignDialogueBubble _dialogue_bubblePlayer;
        /// <summary>
        /// Receives every Opponent message and is also the bubble used by DialogueBubbleOpponent
        /// and ShowAbilitySpecialDialogue. A missing value makes ShowDialogueOfActInternal return
        /// before any message is set.
        /// </summary>
        [SerializeField]
        private CampaignDialogueBubble _dialogue_bubbleOpponent;

        /// <summary>
        /// Selects the case in ShowDialogueOfActInternal. Cases exist for 1 through 15; the default
        /// value 0, or any other number, matches no case. In that situation no bubble is shown and
        /// the nextAction_ passed in is never invoked.
        /// </summary>
        private static int _currentChapter;

        /// <summary>
        /// Static access to the opponent bubble, so other code can reach it without holding the
        /// instance, for example to set a message before calling ShowAbilitySpecialDialogue.
        /// </summary>
        public static CampaignDialogueBubble DialogueBubbleOpponent
        {
            get
            {
                // The second argument passed to RWUtils.Get depends on GameManager.BDebuggingMode:
                // "1" when not debugging, string.Empty when debugging. The lambda only reads the
                // opponent field from the instance.
                return RWUtils.Get(Instance, !GameManager.BDebuggingMode ? "1" : string.Empty, x => { return x._dialogue_bubbleOpponent; });
            }
        }

        /// <summary>
        /// True while either bubble reports IsVisible, which lets callers wait until a chain
        /// started by ShowDialogueOfAct has finished showing its current line. Both bubbles are
        /// read through RWUtils.Get, which passes each bubble to its lambda; no tag string is given
        /// here.
        /// </summary>
        public static bool BPlayingDialogue
        {
            get
            {
                return
                    RWUtils.Get(
                        Instance,
                        x =>
                        {
                            // The opponent bubble is checked first; because of the ||
                            // short-circuit, the player bubble is read only when the opponent
                            // bubble is not visible.
                            return
                                RWUtils.Get(
                                    x._dialogue_bubbleOpponent,
                                    y => { return y.IsVisible; })
                                || RWUtils.Get(
                                    x._dialogue_bubblePlayer,
                                    y => { return y.IsVisible; });
                        });
            }
        }

        /// <summary>
        /// Shows the player bubble with whatever message was last given to it through SetDialogue,
        /// so callers must call SetDialogue before this. The first Show argument is always false
        /// here, and nextAction_ is forwarded as the bubble's callback; that is how the act chains
        /// advance.
        /// </summary>
        public void ShowPlayerDialogue(System.Action nextAction_ = null)
        {
            // The bubble is handed to RWUtils.Do together with the tag "1", and the lambda runs
            // Show on it.
            RWUtils.Do(
                _dialogue_bubblePlayer,
                "1",
                x => { x.Show(false, nextAction_); });
        }

        /// <summary>
        /// Opponent counterpart of ShowPlayerDialogue. It takes the same steps, passing false and
        /// the callback to Show, so the message must already be set on the opponent bubble.
        /// </summary>
        public void ShowOpponentDialogue(System.Action nextAction = null)
        {
            // Uses the same "1" tag as the player method.
            RWUtils.Do(
                _dialogue_bubbleOpponent,
                "1",
                x => { x.Show(false, nextAction); });
        }

        #region Ability
        /// <summary>
        /// Shows the opponent bubble without calling SetDialogue, so it displays whatever message
        /// the bubble already holds; a caller can set one through DialogueBubbleOpponent first.
        /// Unlike ShowDialogueOfAct, this method still runs nextAction_ when the instance is
        /// missing, so a caller's chain keeps going.
        /// </summary>
        public static void ShowAbilitySpecialDialogue(System.Action nextAction_ = null)
        {
            // As in DialogueBubbleOpponent, the tag passed to RWUtils.IsNull depends on
            // GameManager.BDebuggingMode.
            if (RWUtils.IsNull(Instance, !GameManager.BDebuggingMode ? "1" : string.Empty))
            {
                // Runs the continuation immediately through RWUtils.Run so the caller does not
                // stall waiting for a bubble that will never call back.
                RWUtils.Run(nextAction_);

                return;
            }

            // Reads the opponent field directly through Instance rather than through the
            // DialogueBubbleOpponent property, so the property's debugging-mode tag is not used on
            // this path.
            RWUtils.Do(
                Instance._dialogue_bubbleOpponent,
                "1",
                x => { x.Show(false, nextAction_); });
        }
        #endregion

        #region Acts
        /// <summary>
        /// Stores the chapter without any range check. It must be called before ShowDialogueOfAct,
        /// because a value outside 1–15 silently selects no dialogue.
        /// </summary>
        public static void SetChapter(int actNum)
        {
            _currentChapter = actNum;
        }

        /// <summary>
        /// Static entry point for the act dialogue. With the default arguments (true, null, true)
        /// it plays the current chapter's match-start exchange. matchStart_ takes precedence, so
        /// playerWin_ is read only when matchStart_ is false.
        /// </summary>
        public static void ShowDialogueOfAct(bool matchStart_ = true, System.Action nextAction_ = null, bool playerWin_ = true)
        {
            // When the instance is missing this returns without invoking nextAction_, so any code
            // waiting on that callback is not resumed.
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }

            // Forwards all three arguments unchanged; the static chapter field is read inside the
            // instance method.
            Instance.ShowDialogueOfActInternal(matchStart_, nextAction_, playerWin_);
        }

        /// <summary>
        /// Picks the exchange for _currentChapter in three steps. First, matchStart_ selects the
        /// opening lines. Otherwise, playerWin_ selects the win lines. Otherwise the loss lines are
        /// used. Every branch ends by passing nextAction_ to the last Show call. For example,
        /// chapter 2 with matchStart_ false and playerWin_ true shows Chapter2OpponentLoseMessage,
        /// then Chapter2PlayerWinMessage, then runs nextAction_.
        /// </summary>
        public void ShowDialogueOfActInternal(bool matchStart_ = true, System.Action nextAction_ = null, bool playerWin_ = true)
        {
            // Both bubbles are checked before any SetDialogue call, so a missing bubble stops the
            // whole exchange, and nextAction_ is not invoked, rather than breaking partway through
            // a chain.
            if (RWUtils.IsNull(_dialogue_bubblePlayer, "1"))
            {
                return;
            }

            // Uses a different tag from the player check ("2" instead of "1"), so the two failures
            // can be told apart.
            if (RWUtils.IsNull(_dialogue_bubbleOpponent, "2"))
            {
                return;
            }

            // Each case has the same shape: a start branch that breaks, a win branch that breaks,
            // then the loss lines. The chapters differ only in which bubble speaks first and how
            // many lines are chained.
            switch (_currentChapter)
            {
                // Start order: player, opponent, player, then nextAction_. Win order: player, then
                // opponent. Loss: a single opponent line.
                case 1:
                    {
                        // Taken whenever matchStart_ is true, whatever playerWin_ holds.
                        if (matchStart_)
                        {
                            // The message is set on the bubble before it is shown. Each later line
                            // is set only inside the previous bubble's callback, so a bubble is
                            // never given its next message while the current one is still being
                            // shown.
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1PlayerStartMessage);
                            // The nesting is the sequencing: this lambda runs only when the player
                            // bubble invokes its callback, and that lambda in turn sets up the
                            // next line.
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1OpponentStartMessage);
                                ShowOpponentDialogue(() =>
                                {
                                    _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1PlayerStartMessage2);
                                    ShowPlayerDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        // Reached only at match end. A false playerWin_ falls through to the
                        // single loss line below.
                        if (playerWin_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1PlayerWinMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1OpponentLoseMessage);
                                ShowOpponentDialogue(nextAction_);
                            });

                            break;
                        }
                        // Every chapter's loss path except chapter 11 is one opponent line
                        // followed by nextAction_.
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter1OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start: player, then opponent. Win: the opponent's lose line comes before the
                // player's win line, which is the reverse of chapter 1.
                case 2:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter2PlayerStartMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter2OpponentStartMessage);
                                ShowOpponentDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter2OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter2PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter2OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start: player, opponent, player, as in chapter 1. Win: opponent lose line, then
                // player win line.
                case 3:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3PlayerStartMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3OpponentStartMessage);
                                ShowOpponentDialogue(() =>
                                {
                                    _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3PlayerStartMessage2);
                                    ShowPlayerDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter3OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Same structure as chapter 3: a three-line start beginning with the player, and a
                // win that opens with the opponent.
                case 4:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4PlayerStartMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4OpponentStartMessage);
                                ShowOpponentDialogue(() =>
                                {
                                    _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4PlayerStartMessage2);
                                    ShowPlayerDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter4OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // From this chapter on, every start exchange opens with the opponent. Start:
                // opponent, then player. Win: opponent, then player.
                case 5:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter5OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter5PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter5OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter5PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter5OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start opens with the opponent, then the player. Win reverts to the player
                // speaking first, then the opponent's lose line.
                case 6:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter6OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter6PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter6PlayerWinMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter6OpponentLoseMessage);
                                ShowOpponentDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter6OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start: opponent, then player. Win: opponent lose line, then player win line.
                case 7:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter7OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter7PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter7OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter7PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter7OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Same two-line start and two-line win as chapter 7, each ending with nextAction_.
                case 8:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter8OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter8PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter8OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter8PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter8OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start: opponent, then player. Win: player first, then the opponent's lose line,
                // as in chapters 1 and 6.
                case 9:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter9OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter9PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter9PlayerWinMessage);
                            ShowPlayerDialogue(() =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter9OpponentLoseMessage);
                                ShowOpponentDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter9OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Win path has three lines: Chapter10OpponentLoseMessage,
                // Chapter10PlayerWinMessage, a timer delay, then Chapter10PlayerWinMessage2, then
                // nextAction_.
                case 10:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10PlayerWinMessage);
                                ShowPlayerDialogue(() =>
                                {
                                    // The player bubble speaks twice in a row here, and the second
                                    // line is set only after a RWUtils.SetTimer delay of 0.1f.
                                    // Every timer in this method sits between two consecutive
                                    // lines on the same bubble, while lines on different bubbles
                                    // follow each other directly.
                                    RWUtils.SetTimer(0.1f, () =>
                                    {
                                        _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10PlayerWinMessage2);
                                        ShowPlayerDialogue(nextAction_);
                                    }, false, false);
                                });
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter10OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // The only chapter with a multi-line loss. The win path is opponent lose, lose 2,
                // lose 3, then player win. The loss path is opponent win, win 2, win 3. Timers
                // separate each pair of consecutive opponent lines.
                case 11:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                // First of two 0.1f delays between the three consecutive opponent
                                // lose lines.
                                RWUtils.SetTimer(0.1f, () =>
                                {
                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentLoseMessage2);
                                    ShowOpponentDialogue(() =>
                                    {
                                        // Second delay, before Chapter11OpponentLoseMessage3. The
                                        // player's win line then follows with no timer because the
                                        // bubble changes.
                                        RWUtils.SetTimer(0.1f, () =>
                                        {
                                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentLoseMessage3);
                                            ShowOpponentDialogue(() =>
                                            {
                                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11PlayerWinMessage);
                                                ShowPlayerDialogue(nextAction_);
                                            });
                                        }, false, false);
                                    });
                                }, false, false);
                            });

                            break;
                        }

                        // Unlike every other chapter, the loss here is a chain rather than a
                        // single line, so nextAction_ runs only after the third opponent line.
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentWinMessage);
                        ShowOpponentDialogue(() =>
                        {
                            // First delay between the opponent's consecutive win lines.
                            RWUtils.SetTimer(0.1f, () =>
                            {
                                _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentWinMessage2);
                                ShowOpponentDialogue(() =>
                                {
                                    // Delay before the last opponent win line, which carries
                                    // nextAction_.
                                    RWUtils.SetTimer(0.1f, () =>
                                    {
                                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter11OpponentWinMessage3);
                                        ShowOpponentDialogue(nextAction_);
                                    }, false, false);
                                });
                            }, false, false);
                        });
                    }
                    break;
                // Start: opponent, then player. Win: opponent lose line, then player win line.
                case 12:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter12OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter12PlayerStartMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter12OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter12PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter12OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Start has three lines, opponent, player, opponent, so nextAction_ goes to the
                // opponent bubble. Win: opponent, then player.
                case 13:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13PlayerStartMessage);
                                ShowPlayerDialogue(() =>
                                {
                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13OpponentStartMessage2);
                                    ShowOpponentDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter13OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // Same pattern as chapter 13: a three-line start ending on the opponent, and a
                // two-line win.
                case 14:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14PlayerStartMessage);
                                ShowPlayerDialogue(() =>
                                {
                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14OpponentStartMessage2);
                                    ShowOpponentDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14PlayerWinMessage);
                                ShowPlayerDialogue(nextAction_);
                            });

                            break;
                        }
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter14OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
                // The longest win path. Traced: OpponentLose, delay, OpponentLose2, delay,
                // OpponentLose3, PlayerWin, OpponentLose4, then nextAction_. The start is a
                // three-line exchange like chapters 13 and 14.
                case 15:
                    {
                        if (matchStart_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentStartMessage);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15PlayerStartMessage);
                                ShowPlayerDialogue(() =>
                                {
                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentStartMessage2);
                                    ShowOpponentDialogue(nextAction_);
                                });
                            });

                            break;
                        }

                        if (playerWin_)
                        {
                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentLoseMessage);
                            ShowOpponentDialogue(() =>
                            {
                                // The 0.1f delays occur only between the first three consecutive
                                // opponent lines.
                                RWUtils.SetTimer(0.1f, () =>
                                {
                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentLoseMessage2);
                                    ShowOpponentDialogue(() =>
                                    {
                                        RWUtils.SetTimer(0.1f, () =>
                                        {
                                            _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentLoseMessage3);
                                            ShowOpponentDialogue(() =>
                                            {
                                                _dialogue_bubblePlayer.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15PlayerWinMessage);
                                                // After the player's win line the chain returns to
                                                // the opponent bubble for a fourth lose line. No
                                                // timer is used because the previous line was on the
                                                // other bubble.
                                                ShowPlayerDialogue(() =>
                                                {
                                                    _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentLoseMessage4);
                                                    ShowOpponentDialogue(nextAction_);
                                                });
                                            });
                                        }, false, false);
                                    });
                                }, false, false);
                            });

                            break;
                        }
                        // The loss is a single opponent line followed directly by nextAction_.
                        _dialogue_bubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.Chapter15OpponentWinMessage);
                        ShowOpponentDialogue(nextAction_);
                    }
                    break;
            }
        }
        #endregion
    }
}
