/*
 * Covers each scene with a full-screen black sprite as it loads, fades the sprite away once that
 * scene is ready, and then chains the popups shown after loading. Awake registers the single
 * static instance, Start hides the cover, and Initiate picks a routine from SceneInfo.EnumName.
 * Most routines queue work on _onNextFadeOutFinish, which OnFadeFinish runs once after the next
 * fade to transparent ends. That queued work shows pending rewards and quests, then timed offers,
 * and can end in OnMainSequenceFinish, which fires the static _onNextSequenceFinish chain. The
 * static Fade and ShowInstantBlack let other code drive the same cover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DeckBuilder;
using MainMenu;
using ZalteNia;
using Singleplayer;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BlackSpriteCover : MonoBehaviour
{
    /// <summary>
    /// Its color is reset to opaque black before each fade, and its enabled state is what IsVisible
    /// reports.
    /// </summary>
    private SpriteRenderer _sprite;
    /// <summary>
    /// Enabled and disabled together with the sprite and the cover camera by SetComponentsActive.
    /// </summary>
    private BoxCollider _collider;
    /// <summary>
    /// Multicast list that OnFadeFinish invokes after a fade to transparent and then sets to null,
    /// so each registration fires at most once.
    /// </summary>
    private Action _onNextFadeOutFinish;
    /// <summary>
    /// Static, so it is not tied to one cover instance; each entry added by AddOnNextSequenceFinish
    /// removes itself after it runs.
    /// </summary>
    private static Action _onNextSequenceFinish;
    /// <summary>
    /// When set, HandleMultiplayerScene skips the cover and its reward chain for one load and then
    /// clears the flag.
    /// </summary>
    public static bool BDontShowBlackSpriteInMultiplayerSceneInNextLoad;

    /// <summary>
    /// Set by the most recent Awake; the static helpers return early when this is missing, and Fade
    /// still runs its callback.
    /// </summary>
    private static BlackSpriteCover instance;
    /// <summary>
    /// Unity's bool conversion treats destroyed objects as false, so this is true only while the
    /// instance and sprite exist and the renderer is enabled.
    /// </summary>
    public static bool IsVisible => instance && instance._sprite && instance._sprite.enabled;

    private void Awake()
    {
        instance = this;
        _sprite = GetComponent<SpriteRenderer>();
        _collider = GetComponent<BoxCollider>();
    }

    private void Start()
    {
        // The cover starts hidden; the routines chosen by Initiate turn it back on through
        // ShowInstantBlackInternal or a fade.
        SetComponentsActive(false);

        Initiate();
    }

    /// <summary>
    /// Wraps onFinish_ in a delegate that unsubscribes itself after running, so it fires only on
    /// the first invocation of _onNextSequenceFinish that follows.
    /// </summary>
    public static void AddOnNextSequenceFinish(Action onFinish_)
    {
        // Declared as null first so the lambda below can refer to itself when unsubscribing.
        Action action_ = null;
        action_ = () =>
        {
            RWUtils.Run(onFinish_);
            // Delegates are immutable, so removing this entry during an invocation does not affect
            // the list that is currently running.
            _onNextSequenceFinish -= action_;
        };
        _onNextSequenceFinish += action_;
    }

    /// <summary>
    /// Without an instance the callback is dropped, not run.
    /// </summary>
    public static void AddOnNextFadeOutFinish(Action onFinish_)
    {
        if (RWUtils.IsNull(instance, "45")) return;
        instance._onNextFadeOutFinish += onFinish_;
    }

    /// <summary>
    /// Tutorial scenes get no routine and keep the hidden state set in Start; unknown scenes log an
    /// error and fade anyway.
    /// </summary>
    private void Initiate()
    {
        switch (SceneInfo.EnumName)
        {
            case Constants.SceneName.LogoIntro:
            case Constants.SceneName.LogoIntroMobile:
            case Constants.SceneName.Login:
            case Constants.SceneName.LoginMobile:
                FadeFromBlackToTransparent();
                break;
            case Constants.SceneName.MainMenu:
            case Constants.SceneName.MainMenuMobile:
                HandleMainMenuScene();
                break;
            case Constants.SceneName.Game:
            case Constants.SceneName.GameMobile:
                StartCoroutine(HandleGameScene());
                break;
            case Constants.SceneName.SingleplayerMenu:
            case Constants.SceneName.SingleplayerMenuMobile:
                HandleSingleplayerScene();
                break;
            case Constants.SceneName.ShopMenu:
                FadeFromBlackToTransparent();
                break;
            case Constants.SceneName.OpenChestMenu:
                FadeFromBlackToTransparent();
                break;
            case Constants.SceneName.MultiplayerMenu:
                HandleMultiplayerScene();
                break;
            case Constants.SceneName.TutorialMenu:
            case Constants.SceneName.TutorialMenuMobile:
                break;
            case Constants.SceneName.DeckBuilder:
            case Constants.SceneName.DeckBuilderMobile:
                // The quest and offer chain is queued first, but the fade itself waits for
                // DeckBuilderManager to report that initialization finished.
                AddDefaultRoutine();
                DeckBuilderManager.AddToOnInitializationFinished(FadeFromBlackToTransparent);
                break;
            case Constants.SceneName.AdventureMenu:
                HandleAdventureScene();
                break;
            case Constants.SceneName.EventMenu:
                HandleDefaultMenuRoutine();
                break;
            case Constants.SceneName.FriendlyChallengeMenu:
                HandleDefaultMenuRoutine();
                break;
            case Constants.SceneName.EndGameMenu:
                FadeFromBlackToTransparent();
                break;
            default:
                RWDebug.LogError("NO CASE FOUND FOR " + SceneInfo.EnumName);
                FadeFromBlackToTransparent();
                break;
        }
    }
    
    /// <summary>
    /// Shows one reward popup at a time and recurses from each popup's close callback: league
    /// end-season rewards come before generic daily rewards, and onFinish_ runs only when neither
    /// is pending.
    /// </summary>
    private void HandleGetDataRewards(Action onFinish_)
    {
        GetDataRewardDetails endSeasonReward_ = GetDataRewardDetails.GetByType(GetDataRewardDetails.Type.Leagues);
        if (endSeasonReward_ != null)
        {
            // Parses the stored name into League.Name and falls back to Bronze when it doesn't
            // parse.
            League.Name leagueName_ = RWUtils.GetAsEnum(endSeasonReward_.name, "1", League.Name.Bronze);
            EndSeasonRewardsMenuPanel.Show(endSeasonReward_.rewardBundle, leagueName_, () => HandleGetDataRewards(onFinish_));
        }
        else
        {
            GetDataRewardDetails dailyRewards_ = GetDataRewardDetails.GetByType(GetDataRewardDetails.Type.Generic);
            // The daily reward counts only when the bundle's parsed list has at least one entry;
            // each step is read through RWUtils.Get.
            if (dailyRewards_ != null &&
                RWUtils.Get(RWUtils.Get(dailyRewards_.rewardBundle, "141", (RewardBundle x) => x.Parsed), "142", x => x.Count > 0))
            {
                DailyRewardsPanel.Show(dailyRewards_.rewardBundle.Parsed, () => HandleGetDataRewards(onFinish_));
                // The generic entry is removed right after showing, so the recursive call from the
                // panel's close callback moves on instead of showing it again.
                GetDataRewardDetails.CleanOne(GetDataRewardDetails.Type.Generic);
            }
            else
            {
                RWUtils.Run(onFinish_);
            }
        }
    }

    /// <summary>
    /// Coroutine that covers instantly. Spectators wait up to 10 s for the match start, apply the
    /// spectator image, wait 1 s and then fade. Other players fade 0.5 s after their hero
    /// initiates, with a 10 s timer that fades anyway if that never happens.
    /// </summary>
    private IEnumerator HandleGameScene()
    {
        ShowInstantBlackInternal();

        if (ZalteNia.GameManager.BSpectateMode)
        {
            // Sometimes players join results came too late
            yield return RWUtils.WaitForCondition(() => GameManager.BStartedMatch, 10f, "BSC70");
            GameManager.MeMB.ApplySpectatorImage();
            yield return CoroutinesYieldsCollection.GetForDuration(1f);
            FadeFromBlackToTransparent();
            yield break;
        }

        // Shared by the safe timer and the hero callback so that only the first of them schedules
        // a fade.
        bool bAlreadyFaded_ = false;
        Coroutine safeTimer_ = this.SetTimer(() =>
        {
            bAlreadyFaded_ = true;
            RWDebug.LogSafeTimerError("48 safeTimer was needed!");
            FadeFromBlackToTransparent();
        }, 10f);

        ZalteNia.UserActiveHero activeHero_ =
            OwnerTools.GetActiveHeroMB(RWUtils.P1);
        // With no valid hero the timer is stopped and the fade is scheduled after 0.5 s.
        if (RWUtils.IsValid(activeHero_, "1"))
        {
            activeHero_.AddOnNextInitiated(() =>
            {
                if (!bAlreadyFaded_)
                {
                    safeTimer_.Stop(this);
                    if (TutorialManager.InTutorialMode)
                        this.SetTimer(() => FadeFromBlackToTransparent(), 0.5f);
                    else
                        this.SetTimer(() => FadeFromBlackToTransparent(), 0.5f);
                    bAlreadyFaded_ = true;
                }
            });
        }
        else
        {
            safeTimer_.Stop(this);
            bAlreadyFaded_ = true;
            this.SetTimer(() => FadeFromBlackToTransparent(), 0.5f);
        }
    }

    /// <summary>
    /// Fires the static sequence chain. When journey quests are ready and the scene is not the deck
    /// builder, shop or chest opening, the chain first goes through the upgrade card panel's close
    /// (if a card should upgrade) and the completed journey quests panel.
    /// </summary>
    private void OnMainSequenceFinish()
    {
        Action ShowQuestOrDraftTokenRewards = () =>
        {
            // With a cutscene due or the Twitch bot on, the chain runs at once; if the panel is
            // already showing it runs when the panel hides; otherwise the panel is shown with the
            // chain as its callback.
            if (CutsceneManager.BShouldShow) RWUtils.Run(_onNextSequenceFinish);
            else if (MenuPanelSingleton<CompletedJourneyQuestsPanel>.IsVisible)
                CompletedJourneyQuestsPanel.Instance.AddToNextOnHideFinish(_onNextSequenceFinish);
            else if (GamePlaySettingsManager.BTwitchBotOn) RWUtils.Run(_onNextSequenceFinish);
            else CompletedJourneyQuestsPanel.Show(_onNextSequenceFinish);
        };

        // Show upgrade card panel first if needed
        if (JourneyQuest.BAreThereQuestsToCollect &&
            !SceneInfo.InDeckBuilder &&
            !SceneInfo.InShop &&
            !SceneInfo.InOpenChest)
        {
            if (CampaignManager.BCardShouldUpgrade)
                UpgradeCardPanel
                    .AddOnAnimationClose(() => RWUtils.Run(ShowQuestOrDraftTokenRewards));
            else
                RWUtils.Run(ShowQuestOrDraftTokenRewards);
        }
        else
        {
            RWUtils.Run(_onNextSequenceFinish);
        }
    }

    /// <summary>
    /// Shows the latest available timed offer only if its type is not in the seen list stored in
    /// player prefs, waiting for any visible quests or rewards to finish first.
    /// OnMainSequenceFinish follows the offer panel, or runs directly when there is no offer; in
    /// the game scene nothing happens at all.
    /// </summary>
    private void HandleTimedOffersIfNeeded()
    {
        if(SceneInfo.InGame) return;

        List<string> seenOffers_ = RWPlayerPrefs.GetStringList(RWPlayerPrefs.Type.SeenSpecialOfferMenus);
        RWTimedOffer offer_ = RWTimedOffer.GetLastAvailable();
        if (offer_ != null && !seenOffers_.Contains(offer_.type.ToString()))
        {
            if (QuestsAndRewardsFunctions.BAreThereAnyQuestsOrRewardsAboutToBeVisibleOrVisibleAlready)
                QuestsAndRewardsFunctions.AddToNextOnQuestsAndRewardsShowingFinished(() =>
                {
                    // Checked again because the scene can change to the game between scheduling
                    // and the quests finishing.
                    if (SceneInfo.InGame) return;
                    SpecialOfferMenuPanel.Show(offer_.type, OnMainSequenceFinish);
                });
            else
                SpecialOfferMenuPanel.Show(offer_.type, OnMainSequenceFinish);
        }
        else
        {
            OnMainSequenceFinish();
        }
    }

    private void HandleMainMenuScene()
    {
        // Onboarded players get the fade, then rewards, then pending quests, then one-time
        // messages, then offers; during first onboarding the fade waits for onboarding quests and
        // only pending quests follow.
        ShowInstantBlackInternal();
        // Onboarded players get fade, then rewards, then quests, then one-time messages, then
        // offers. First onboarding shows only pending quests.
        if (UserProfile.BFinishedFirstOnBoarding)
        {
            FadeFromBlackToTransparent();

            AddOnNextFadeOutFinish(() =>
            {
                HandleGetDataRewards(() =>
                {
                    ShowPendingUpdatedQuests(() => OneTimeMessagesManager.ShowIfNeeded(HandleTimedOffersIfNeeded));
                });
            });
        }
        else // first onboarding
        {
            AddOnNextFadeOutFinish(() => { ShowPendingUpdatedQuests(); });

            // The onboarding quest count is read one frame later, not immediately.
            RWUtils.ExecuteNextFrame(() =>
            {
                if (TutorialManager.OnBoardingQuests.Count == 0)
                {
                    // Fades once onboarding quests appear; once more than 5 s have passed since
                    // the level loaded, the fallback logs an error and fades anyway.
                    this.ExecuteWhenConditionMet(FadeFromBlackToTransparent,
                        () => TutorialManager.OnBoardingQuests.Count > 0, () => Time.timeSinceLevelLoad > 5f, () =>
                        {
                            RWDebug.LogError("BlackSpriteCover.HandleMainMenuScene: Waiting for too long!");
                            FadeFromBlackToTransparent();
                        }, .3f);
                }
                else
                {
                    FadeFromBlackToTransparent();
                }
            });
        }
    }

    /// <summary>
    /// The cover fades only after the player status update reports back through its callback, and
    /// the reward, quest and offer chain is queued to run after that fade.
    /// </summary>
    private void HandleMultiplayerScene()
    {
        if (BDontShowBlackSpriteInMultiplayerSceneInNextLoad)
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu);
            BDontShowBlackSpriteInMultiplayerSceneInNextLoad = false;
        }
        else
        {
            ShowInstantBlack();

            AddOnNextFadeOutFinish(() => HandleGetDataRewards(() =>
            {
                ShowPendingUpdatedQuests(() => HandleTimedOffersIfNeeded());
            }));
            
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu, 
                () => FadeFromBlackToTransparent());
        }
    }

    /// <summary>
    /// Restores the cover camera depth, queues the default quest and offer chain, and leaves the
    /// screen black; this method starts no fade itself.
    /// </summary>
    private void HandleSingleplayerScene()
    {
        BlackSpriteCoverCamera.RestoreOriginalDepth();
        AddDefaultRoutine();
        ShowInstantBlack();
    }

    private void HandleAdventureScene()
    {
        HandleDefaultMenuRoutine();
    }

    private void HandleDefaultMenuRoutine()
    {
        AddDefaultRoutine();
        FadeFromBlackToTransparent();
    }

    private void AddDefaultRoutine()
    {
        // Pending quests first, then timed offers, once the next fade to transparent finishes.
        AddOnNextFadeOutFinish(() => ShowPendingUpdatedQuests(HandleTimedOffersIfNeeded));
    }

    public static void ShowInstantBlack()
    {
        if (RWUtils.IsNull(instance, "1")) return;
        instance.ShowInstantBlackInternal();
    }

    /// <summary>
    /// Color.black has alpha 1, so this also resets any transparency left by an earlier fade.
    /// </summary>
    private void ShowInstantBlackInternal()
    {
        SetComponentsActive(true);
        RWUtils.Do(_sprite, "1", (SpriteRenderer x) => x.color = Color.black);
    }

    /// <summary>
    /// Starts from fully opaque so every fade covers the full range, over a duration that depends
    /// on the active scene.
    /// </summary>
    private void FadeFromBlackToTransparent()
    {
        ShowInstantBlackInternal();
        Fade(false, GetDurationFor_MainMenu_To_Scene());
    }

    /// <summary>
    /// Shows at most one kind of popup per call, in priority order: completed quests, then updated
    /// regular quests, then achievements (only when RewardsMenuPanel exists). onFinish_ runs at
    /// once when profile data isn't initiated or nothing is pending; otherwise it waits for the
    /// quests-and-rewards finish hook.
    /// </summary>
    private void ShowPendingUpdatedQuests(Action onFinish_ = null)
    {
        if (UserProfile.CurrentData.IsInitiated(string.Empty) == false)
        {
            RWUtils.Run(onFinish_);
            return;
        }

        Action showQuestsOrRewards_ = null;
        List<RegularQuest> finishedQuests_ = UserProfile.PullCompletedQuests();

        if (finishedQuests_.Count > 0)
            showQuestsOrRewards_ = () => RewardsMenuPanel.ShowForQuests(finishedQuests_);
        else if (UserProfile.CurrentData.GetBAreThereAnyUpdatedRegularQuestsToShow())
            showQuestsOrRewards_ = () => UpdatedRegularQuestsPanel.Show();
        else if (UserProfile.CurrentData.UpdatedAchievements.Count > 0 &&
                 RewardsMenuPanel.Instance != null)
            showQuestsOrRewards_ = () =>
            {
                // Achievements are pulled when the panel is about to show, not when this branch is
                // chosen.
                List<Achievement> completedAchievements_ = UserProfile.PullCompletedAchievements();
                RewardsMenuPanel.ShowForAchievements(completedAchievements_);
            };
        
        if (showQuestsOrRewards_ != null)
        {
            // Registered before showing, so the finish hook that the panel triggers already holds
            // onFinish_.
            QuestsAndRewardsFunctions.AddToNextOnQuestsAndRewardsShowingFinished(onFinish_);

            // Show upgrade card panel first if needed
            if (SceneInfo.InSingleplayer &&
                CampaignManager.InCampaign && CampaignManager.BCardShouldUpgrade)
            {
                UpgradeCardPanel
                    .AddOnAnimationClose(() => showQuestsOrRewards_.Invoke());
            }
            else
                showQuestsOrRewards_.Invoke();
        }
        else
        {
            RWUtils.Run(onFinish_);
        }
    }

    /// <summary>
    /// Keyed on the active scene's name: LogoIntro fades over 2 s, Login over 0.1 s, the listed
    /// menus and game over 0.25 s, and any other scene, such as EventMenu, over 1 s.
    /// </summary>
    public static float GetDurationFor_MainMenu_To_Scene()
    {
        switch (RWUtils.GetNameAsEnum(SceneManager.GetActiveScene(), "1"))
        {
            case Constants.SceneName.MainMenu:
                return 0.25f;
            case Constants.SceneName.MainMenuMobile:
                return 0.25f;
            case Constants.SceneName.DeckBuilder:
                return 0.25f;
            case Constants.SceneName.Game:
                return 0.25f;
            case Constants.SceneName.GameMobile:
                return 0.25f;
            case Constants.SceneName.MultiplayerMenu:
                return 0.25f;
            case Constants.SceneName.Login:
                return 0.1f;
            case Constants.SceneName.LoginMobile:
                return 0.1f;
            case Constants.SceneName.LogoIntro:
                return 2f;
            case Constants.SceneName.ShopMenu:
                return 0.25f;
            case Constants.SceneName.OpenChestMenu:
                return 0.25f;
            default:
                return 1f;
        }
    }

    /// <summary>
    /// Without an instance, onFinish_ still runs immediately, so callers' chains continue.
    /// </summary>
    public static void Fade(bool bFadeIn_, float duration_, Action onFinish_ = null)
    {
        if (RWUtils.IsNull(instance, "1"))
        {
            RWUtils.Run(onFinish_);
            return;
        }

        if (RWDebug.IsDebug)
            RWDebug.LogDevelopmentOnly("BlackSpriteCover.Fade(2)(bFadeIn_: " + bFadeIn_
                                                                             + ", duration_: " + duration_
                                                                             + ", onFinish_: " + onFinish_);
        instance.FadeInternal(bFadeIn_, duration_, onFinish_);
    }

    /// <summary>
    /// The components stay on during the fade; the appended step leaves them on after a fade to
    /// black and turns them off after a fade to transparent. Target alpha is 1 for a fade in and 0
    /// for a fade out, and the caller's callback runs before the one-shot fade-out list.
    /// </summary>
    private void FadeInternal(bool bFadeIn_, float duration_, Action onFinish_ = null)
    {
        SetComponentsActive(true);
        onFinish_ += () => SetComponentsActive(bFadeIn_);
        Action onFadeFinish_ = () =>
        {
            RWUtils.Run(onFinish_);
            OnFadeFinish(bFadeIn_);
        };
        RWUtils.Fade(_sprite, instance, bFadeIn_ ? 1 : 0, duration_, onFadeFinish_);
    }

    private void OnFadeFinish(bool bFadeIn_)
    {
        // Only fades to transparent drain the one-shot list; fades to black leave it queued.
        if (bFadeIn_ == false && _onNextFadeOutFinish != null)
        {
            _onNextFadeOutFinish();
            _onNextFadeOutFinish = null;
        }
    }

    private void OnDestroy()
    {
        // Stops coroutines and timers started on this behaviour, such as HandleGameScene and its
        // delayed fades.
        StopAllCoroutines();
    }

    /// <summary>
    /// The cover camera, sprite and collider are always toggled together.
    /// </summary>
    private void SetComponentsActive(bool bActive_)
    {
        BlackSpriteCoverCamera.SetEnabled(bActive_);
        RWUtils.SetEnabled(_sprite, bActive_, "1");
        RWUtils.SetEnabled(_collider, bActive_, "2");
    }
}
