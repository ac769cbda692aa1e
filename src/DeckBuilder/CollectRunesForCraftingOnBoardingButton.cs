/*
 * Handles a one-time claim of onboarding runes for crafting. A click locks the button, blocks UI
 * input behind a loading circle and asks ZalteNiaSparksManager for the runes. OnFinish then
 * restores input and branches on the result. On success it reads the rune count from the response
 * script data, hides CollectRunesForCraftingOnBoardingMessage after a short delay, credits the
 * player and opens the rewards panel. On failure it hides the message and shows an already-claimed
 * notice.
 */
using UnityEngine;

using GameSparks.Core;

using GameSparks.Api.Responses;

namespace DeckBuilder
{
    public class CollectRunesForCraftingOnBoardingButton : Button3DBaseSingleton<CollectRunesForCraftingOnBoardingButton>
    {
        /// <summary>
        /// Cleared on the first accepted click and never set back to true in this class, so every
        /// later click returns at once, even after the request has finished.
        /// </summary>
        private bool _bClickable = true;
        
        private void OnClick()
        {
            if (!_bClickable)
            {
                return;
            }

            _bClickable = false;

            LoadingCircle.Show();
            UICamera.ignoreAllEvents = true;
            
            ZalteNiaSparksManager.GetRunesForCraftingOnBoarding(OnFinish);
        }
    
        private void OnFinish(bool bSuccess_, LogEventResponse response_)
        {
            // Input and the loading circle are restored before any branch, so every outcome,
            // including the early returns below, leaves the UI usable.
            UICamera.ignoreAllEvents = false;
            LoadingCircle.Hide();

            if (bSuccess_)
            {
                if (RWUtils.IsNull(response_.ScriptData))
                {
                    return;
                }

                // The script data number is read as a long and then narrowed to int; a reply
                // carrying 150 gives runes_ of 150.
                int runes_ = RWUtils.ToInt(RWUtils.ToLong(response_.ScriptData.GetNumber("runes")));

                // A zero count is treated as a bad reply: the script data JSON is logged and
                // nothing is credited.
                if (runes_ == 0)
                {
                    RWDebug.LogError(response_.ScriptData.JSON);
                    return;
                }

                RWUtils.SetTimer(0.3f, delegate()
                {
                    CollectRunesForCraftingOnBoardingMessage.SimpleHide(() =>
                    {
                        // Crediting waits until the message has finished hiding, so the card
                        // refresh and the reward panel come after the new rune total is applied.
                        RWPlayer.Me.AddRunes(runes_, true);

                        AvailableCardsSection.RefreshMBCards();

                        ShowRewardMessage(runes_);
                    });
                });
            }
            else
            {

                CollectRunesForCraftingOnBoardingMessage.SimpleHide(delegate ()
                {
                    RWUtils.SetTimer(0.1f, delegate ()
                    {
                        InstructionsHand.Hide();

                        UICamera.constraintEventsTo = null;

                        ProgressBar.Show();
                        ProgressBar.ShowFailedMessage("ALREADY CLAIMED!");
                    });
                });
            }
        }

        private string GetRewardDescription()
        {
            string description_ = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "Rewards", "Title");
			description_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(description_, "Congratulations!");

            return description_;
        }

        private string GetRewardPrizeDescription()
        {
            string description_ = RWUIMultilanguageManager.GetString("Global", "Runes");
            description_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(description_, "Runes");

            return description_;
        }

        private string GetRewardTitle()
        {
            string title_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "Crafting", "CraftingButton");
            title_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(title_, "Crafting");

            return title_;
        }

        public void ShowRewardMessage(int runes_)
        {
            System.Collections.Generic.List<Achievement> achievements_ = new System.Collections.Generic.List<Achievement>();
            achievements_.Add(new Achievement(Achievement.PrizeType.Runes, runes_, GetRewardPrizeDescription(), GetRewardTitle(), GetRewardDescription()));        

            RewardsMenuPanel.ShowForAchievements(achievements_);
        }
    }
}
