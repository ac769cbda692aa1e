/*
 * Plays the event campaign's stage cutscene as a chain of opponent and player dialogue bubbles
 * over a darkened background. ShowCutsceneForCurrentStage fades the background in and attaches
 * OnNextCutsceneFinished to the caller's callback. It then waits for any visible quest/reward
 * display or black cover to finish before calling PlayDialogueImplement. PlayDialogueImplement
 * raises the static bIsPlaying flag and enables ClickBlocker. It chains bubbles by callback
 * according to ECManager.CurrentStage. When the last bubble finishes, OnNextCutsceneFinished runs
 * any queued listeners once, then lifts the blocker, clears the flag, fades the background out and
 * hides the characters.
 */
using System;
using UnityEngine;

namespace EventCampaign
{
    public class ECCutsceneManager : MonoBehaviour
    {
        [SerializeField] ECDialogueBubble _dialogue_bubblePlayer = null;
        [SerializeField] ECDialogueBubble _dialogue_bubbleOpponent = null;
        [SerializeField] SpriteRenderer _blackBG = null;
        [SerializeField] GameObject _charactersSpritesHolder = null;
        /// <summary>
        /// Public and not serialized, so it is set only from code at runtime.
        /// </summary>
        [NonSerialized] public Vector3 showPosition;

        const float BLACK_BG_FADE_DURATION = .3f;
        const float BLACK_BG_VISIBLE_ALPHA = .78431372549f;

        Action _onNextCutsceneFinished = null;
        /// <summary>
        /// Static, so it reflects whether any instance is mid-cutscene, from PlayDialogueImplement
        /// until OnNextCutsceneFinished.
        /// </summary>
        public static bool bIsPlaying = false;

        void Awake()
        {
            // The character sprites start hidden and are shown only while a dialogue chain plays.
            ShowCharacters(false);
        }

        void ShowPlayerDialogue(Action nextAction_ = null)
        {
            // With no bubble assigned, the continuation runs immediately, so the chain still
            // reaches onFinish_ and the click blocker is still released.
            if (_dialogue_bubblePlayer.IsNull("1"))
            {
                nextAction_.Run();
                return;
            }

            _dialogue_bubblePlayer.Show(false, () =>
            {
                // The stay duration is zeroed before moving on.
                _dialogue_bubblePlayer.SetStayDuration(0);
                nextAction_.Run();
            });
        }

        void ShowOpponentDialogue(Action nextAction_ = null)
        {
            if (_dialogue_bubbleOpponent.IsNull("1"))
            {
                nextAction_.Run();
                return;
            }

            _dialogue_bubbleOpponent.Show(false, () =>
            {
                _dialogue_bubbleOpponent.SetStayDuration(0);
                nextAction_.Run();
            });
        }

        public void FadeOutBlackBG()
        {
            _blackBG.FadeOut(this, BLACK_BG_FADE_DURATION);
        }

        public void ShowCutsceneForCurrentStage(Action onFinish_ = null, bool bAfterSequence_ = false)
        {
            // enable black bg
            _blackBG.Do("1", x => 
            {
                // The fade starts only when the background is fully transparent, so a call while
                // it is already visible or fading does not restart the fade.
                if (x.color.a == 0)
                {
                    x.Fade(this, BLACK_BG_VISIBLE_ALPHA, BLACK_BG_FADE_DURATION);
                }
            });

            // Added before any deferral so the cleanup travels with the callback into the
            // re-entered call.
            onFinish_ += OnNextCutsceneFinished;

            // prevent appearing cutscene during events finishing animation
            if (QuestsAndRewardsFunctions.IsQuestOrRewardVisible == true)
            {
                // Re-enters this method once the quest/reward display finishes, so both checks run
                // again at that point.
                QuestsAndRewardsFunctions.AddToNextOnQuestsAndRewardsShowingFinished(
                    () => ShowCutsceneForCurrentStage(onFinish_, true));

                return;
            }
            if (BlackSpriteCover.IsVisible == true)
            {
                BlackSpriteCover.AddOnNextFadeOutFinish(() =>
                {
                    // After the cover's fade-out ends, a further timer of 1 passes before the
                    // dialogue starts.
                    RWUtils.SetTimer(1, () =>
                    {
                        PlayDialogueImplement(onFinish_);
                    });
                });
            }
            else
            {
                PlayDialogueImplement(onFinish_);
            }
        }

        void ShowCharacters(bool bShow_)
        {
            _charactersSpritesHolder.SetActiveWithLog(bShow_, "1");
        }

        void PlayDialogueImplement(Action onFinish_)
        {
            bIsPlaying = true;
            // Input stays blocked for the whole chain and is released only in
            // OnNextCutsceneFinished.
            ClickBlocker.Enabled = true;

            ShowCharacters(true);

            // Stage 1 alternates four bubbles, opponent first. Stages 2 and 3 each play one
            // opponent and one player bubble. Stage 4 plays two opponent bubbles with a .1 timer
            // between them, then one player bubble.
            switch (ECManager.CurrentStage)
            {
                case 1:
                    _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.Level1CutsceneOpponentMessage1);
                    ShowOpponentDialogue(() =>
                    {
                        _dialogue_bubblePlayer.SetDialogue(ECDialogueBubble.MessageType.Level1CutscenePlayerMessage1);
                        ShowPlayerDialogue(() =>
                        {
                            _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.Level1CutsceneOpponentMessage2);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(ECDialogueBubble.MessageType.Level1CutscenePlayerMessage2);
                                ShowPlayerDialogue(() =>
                                {
                                    onFinish_.Run();
                                });
                            });
                        });
                    });
                    break;
                case 2:
                    _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.Level2CutsceneOpponentMessage1);
                    ShowOpponentDialogue(() =>
                    {
                        _dialogue_bubblePlayer.SetDialogue(ECDialogueBubble.MessageType.Level2CutscenePlayerMessage1);
                        ShowPlayerDialogue(() =>
                        {
                            onFinish_.Run();
                        });
                    });
                    break;
                case 3:
                    _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.Level3CutsceneOpponentMessage1);
                    ShowOpponentDialogue(() =>
                    {
                        _dialogue_bubblePlayer.SetDialogue(ECDialogueBubble.MessageType.Level3CutscenePlayerMessage1);
                        ShowPlayerDialogue(() =>
                        {
                            onFinish_.Run();
                        });
                    });
                    break;
                case 4:
                    _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.FinishedLevel3CutsceneOpponentMessage1);
                    ShowOpponentDialogue(() =>
                    {
                        // The short timer separates the two consecutive opponent messages, which
                        // use the same bubble.
                        RWUtils.SetTimer(.1f, () =>
                        {
                            _dialogue_bubbleOpponent.SetDialogue(ECDialogueBubble.MessageType.FinishedLevel3CutsceneOpponentMessage2);
                            ShowOpponentDialogue(() =>
                            {
                                _dialogue_bubblePlayer.SetDialogue(ECDialogueBubble.MessageType.FinishedLevel3CutscenePlayerMessage1);
                                ShowPlayerDialogue(() =>
                                {
                                    onFinish_.Run();
                                });
                            });
                        });
                    });
                    break;
                default:
                    // For any other stage value, no dialogue plays and the finish callback runs at
                    // once, so the cleanup still happens.
                    ShowCharacters(false);
                    onFinish_.Run();
                    break;
            }
        }

        /// <summary>
        /// Listeners added here fire at the end of the next finished cutscene only.
        /// </summary>
        public void AddToOnNextCutsceneFinished(Action onFinish_)
        {
            _onNextCutsceneFinished += onFinish_;
        }

        void OnNextCutsceneFinished()
        {
            if (_onNextCutsceneFinished != null)
            {
                _onNextCutsceneFinished();
                // Cleared after invoking, so these listeners do not fire again for later
                // cutscenes. They run while ClickBlocker is still enabled.
                _onNextCutsceneFinished = null;
            }

            ClickBlocker.Enabled = false;
            bIsPlaying = false;

            FadeOutBlackBG();

            ShowCharacters(false);
        }
    }
}
