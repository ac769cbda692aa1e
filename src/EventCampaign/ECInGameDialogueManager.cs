using System;
using UnityEngine;

namespace EventCampaign
{
    /// <summary>
    /// Plays the exchange of the event campaign's current stage on two speech bubbles during the
    /// match, one for the player and one for the opponent. Each line starts from the callback of
    /// the one before, and the caller's callback follows the last line.
    /// </summary>
    public class ECInGameDialogueManager : MBABSingleton<ECInGameDialogueManager>
    {
        [SerializeField]
        private ECDialogueBubble _dialogue_bubblePlayer;
        [SerializeField]
        private ECDialogueBubble _dialogue_bubbleOpponent;

        /// <summary>
        /// Defaults mean match start; at match end matchStart_ is false and playerWin_ says who
        /// won. nextAction_ runs after the last line, or at once when there is nothing to show.
        /// </summary>
        public static void ShowDialogueForCurrentStage(bool matchStart_ = true, Action nextAction_ = null, bool playerWin_ = true)
        {
            if (RWUtils.IsNull(Instance, "ECInGameDialogueManager instance"))
            {
                RWUtils.Run(nextAction_);
                return;
            }
            Instance.ShowDialogueForStage(ECManager.CurrentStage, matchStart_, nextAction_, playerWin_);
        }

        private void ShowDialogueForStage(int stage_, bool matchStart_, Action nextAction_, bool playerWin_)
        {
            if (RWUtils.IsNull(_dialogue_bubblePlayer, "1") || RWUtils.IsNull(_dialogue_bubbleOpponent, "2"))
            {
                RWUtils.Run(nextAction_);
                return;
            }

            switch (stage_)
            {
                case 1:
                    if (matchStart_)
                    {
                        ShowPlayer(ECDialogueBubble.MessageType.Level1PlayerStartMessage, () =>
                            ShowOpponent(ECDialogueBubble.MessageType.Level1OpponentStartMessage, () =>
                                ShowPlayer(ECDialogueBubble.MessageType.Level1PlayerStartMessage2, nextAction_)));
                    }
                    else if (playerWin_)
                    {
                        ShowPlayer(ECDialogueBubble.MessageType.Level1PlayerWinMessage, nextAction_);
                    }
                    else
                    {
                        ShowOpponent(ECDialogueBubble.MessageType.Level1OpponentWinMessage, nextAction_);
                    }
                    break;
                case 2:
                    if (matchStart_)
                    {
                        ShowOpponent(ECDialogueBubble.MessageType.Level2OpponentStartMessage1, () =>
                            ShowPlayer(ECDialogueBubble.MessageType.Level2PlayerStartMessage1, nextAction_));
                    }
                    else if (playerWin_)
                    {
                        ShowPlayer(ECDialogueBubble.MessageType.Level2PlayerWinMessage1, () =>
                            ShowOpponent(ECDialogueBubble.MessageType.Level2OpponentLoseMessage1, () =>
                                ShowPlayer(ECDialogueBubble.MessageType.Level2PlayerWinMessage2, nextAction_)));
                    }
                    else
                    {
                        ShowOpponent(ECDialogueBubble.MessageType.Level2OpponentWinMessage1, nextAction_);
                    }
                    break;
                case 3:
                    if (matchStart_)
                    {
                        ShowOpponent(ECDialogueBubble.MessageType.Level3OpponentStartMessage1, () =>
                            ShowPlayer(ECDialogueBubble.MessageType.Level3PlayerStartMessage1, nextAction_));
                    }
                    else if (playerWin_)
                    {
                        ShowPlayer(ECDialogueBubble.MessageType.Level3PlayerWinMessage1, () =>
                            ShowOpponent(ECDialogueBubble.MessageType.Level3OpponentLoseMessage1, nextAction_));
                    }
                    else
                    {
                        ShowOpponent(ECDialogueBubble.MessageType.Level3OpponentWinMessage1, nextAction_);
                    }
                    break;
                default:
                    RWUtils.Run(nextAction_);
                    break;
            }
        }

        /// <summary>
        /// Sets the line on the player bubble and shows it, clicks not blocked.
        /// </summary>
        private void ShowPlayer(ECDialogueBubble.MessageType message_, Action nextAction_)
        {
            _dialogue_bubblePlayer.SetDialogue(message_);
            _dialogue_bubblePlayer.Show(false, nextAction_);
        }

        private void ShowOpponent(ECDialogueBubble.MessageType message_, Action nextAction_)
        {
            _dialogue_bubbleOpponent.SetDialogue(message_);
            _dialogue_bubbleOpponent.Show(false, nextAction_);
        }
    }
}
