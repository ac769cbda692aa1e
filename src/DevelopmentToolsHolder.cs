/*
 * A debug-only inspector toolbox that lets a developer trigger game flows by hand from a
 * component's context menu. Awake keeps the object alive across scene loads in debug builds and
 * destroys it otherwise, so none of the menu actions exist in release play. Each lettered action
 * reads the serialized field that carries the same letter prefix. For example, "A" writes
 * A_onboardingStatus and "D" writes D_Value under D_Type. The remaining actions open menus,
 * onboarding flows or bubbles directly, some of them deferred by a frame.
 */
using MainMenu;
using System.Linq;
using UnityEngine;

public class DevelopmentToolsHolder : MonoBehaviour
{
    /// <summary>
    /// Overwritten on every scene load once the profile is initiated, so the inspector shows the
    /// current status before "A" is used to change it.
    /// </summary>
    [SerializeField] Constants.UserOnBoardingStatus A_onboardingStatus;
    [SerializeField] string B_prefabName;
    [SerializeField] RWAssetBundle.Type B_assetBundleType;
    [SerializeField] Innkeeper_WelcomeBackMessage.Type C_Type;
    [SerializeField] RWPlayerScriptDataManager.Type D_Type;
    [SerializeField] int D_Value;
    [SerializeField] League.Name E_LeagueName;

    void Awake()
    {
        if (RWDebug.IsDebug)
        {
            DontDestroyOnLoad(gameObject);

            // The handler is registered once, because a DontDestroyOnLoad object runs Awake only
            // once, and it is never removed.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += ( lScene_, lMode_ ) =>
            {
                // Guarded because the profile may not be loaded yet on early scenes, and reading
                // the status before then would show a stale value.
                if (UserProfile.CurrentData.IsInitiated())
                {
                    A_onboardingStatus = UserProfile.OnBoardingStatus;
                }
            };
        }
        else
        {
            Destroy(gameObject);
        }
    }

    [ContextMenu("A => Update Onboarding Status")]
    void A_UpdateOnboardingStatus() => UserProfile.UpdateUserOnBoardingStatus(A_onboardingStatus);

    [ContextMenu("B => Create From AssetBundle")]
    void B_CreateFromAssetBundle() => StorageManager.CreateGeneric(B_prefabName, B_assetBundleType);

    [ContextMenu("C => Create InnKeeperWelcomeBackMessage")]
    void C_CreateInnKeeperWelcomeBackMessage() => Innkeeper_WelcomeBackMessage.Show(C_Type);

    [ContextMenu("D => Set PlayerScriptDataManager Value")]
    void D_SetPlayerScriptDataManagerValue() => RWPlayerScriptDataManager.SetInt(D_Type, D_Value);

    [ContextMenu("E => Show EndSeasonRewardsMenuPanel")]
    void ShowEndSeasonRewardsMenuPanel()
    {
        // Uses the league picked in E_LeagueName as the key, so that league must have an entry in
        // the current profile's end-season rewards.
        RewardBundle rewards = UserProfile.CurrentData.EndSeasonRewards[E_LeagueName];
        EndSeasonRewardsMenuPanel.Show(rewards, E_LeagueName);
    }

    /// <summary>
    /// Adds only a separator to the context menu and does nothing when clicked.
    /// </summary>
    [ContextMenu("---------------------------------")]
    void LineBreak()
    {
        // Line Break To Keep the Inspector Clean =]]
    }

    [ContextMenu("Send GameImage To Self")]
    void SendGameImageToSelf()
    {
        // Started on MBInstance rather than on this object, so the coroutine is not owned by this
        // component.
        MBInstance.Instance.StartCoroutine(ZalteNia.GameManager.SendMatchImageToSpectator(ZalteNiaSparksManager.MyPlayerId));
    }

    [ContextMenu("Start New Hero OnBoarding")]
    void StartNewHeroOnBoarding()
    {
        // The onboarding managers are only driven from the main menu scene, so in any other scene
        // this logs the error and does nothing.
        if (!SceneInfo.InMainMenu)
        {
            RWDebug.LogError("Start New Hero OnBoarding from Main Menu Only!");
            return;
        }

        MainMenuOnBoardingManager.StartNewHeroOnBoarding();
    }

    [ContextMenu("Start Crafting OnBoarding")]
    void StartCraftOnBoarding()
    {
        if (!SceneInfo.InMainMenu)
        {
            RWDebug.LogError("Start Crafting OnBoarding from Main Menu Only!");
            return;
        }

        MainMenuOnBoardingManager.StartCraftingOnBoarding();
    }

    [ContextMenu("Try TweenPanel Sequnce")]
    void TryTweenPanelSequnce()
    {
        // Both menus must have instances before they are queued, since AddToSequence receives
        // Instance directly.
        SettingsMenu.CreateIfNeededButNotForShowing();
        ProfileMenu.CreateIfNeededButNotForShowing();

        // Queues the same Settings/Profile pair four times, giving eight alternating entries to
        // exercise the sequence manager.
        TweenPanelsSequenceManager.AddToSequence(SettingsMenu.Instance, SettingsMenu.Show);
        TweenPanelsSequenceManager.AddToSequence(ProfileMenu.Instance, () => ProfileMenu.Show());

        TweenPanelsSequenceManager.AddToSequence(SettingsMenu.Instance, SettingsMenu.Show);
        TweenPanelsSequenceManager.AddToSequence(ProfileMenu.Instance, () => ProfileMenu.Show());

        TweenPanelsSequenceManager.AddToSequence(SettingsMenu.Instance, SettingsMenu.Show);
        TweenPanelsSequenceManager.AddToSequence(ProfileMenu.Instance, () => ProfileMenu.Show());

        TweenPanelsSequenceManager.AddToSequence(SettingsMenu.Instance, SettingsMenu.Show);
        TweenPanelsSequenceManager.AddToSequence(ProfileMenu.Instance, () => ProfileMenu.Show());
    }

    [ContextMenu("Show Crafting Tutorial Reward")]
    void ShowCraftingTutorialRewards()
    {
        DeckBuilder.CollectRunesForCraftingOnBoardingMessage.Show();

        // The button's parent is moved to Constants.OUT_OF_VIEW before the message is shown with a
        // fixed value of 100.
        DeckBuilder.CollectRunesForCraftingOnBoardingButton.Instance.transform.parent.position = Constants.OUT_OF_VIEW;
        DeckBuilder.CollectRunesForCraftingOnBoardingButton.Instance.ShowRewardMessage(100);
    }

    [ContextMenu("Show KingInShadows talking bubble LeageUp")]
    void ShowKingInShadowsTextBubble_LeageUp()
    {
        // Each KingInShadows action hands its call to ExecuteNextFrame instead of running it
        // inside the context-menu click.
        this.ExecuteNextFrame(() => 
        { 
            TwitchBotTheKingInShadowsTextBubbdle.Show(TwitchBotTheKingInShadowsTextBubbdle.Type.LeageUp); 
        });
        
    }

    [ContextMenu("Show KingInShadows talking bubble LeageUpArchon")]
    void ShowKingInShadowsTextBubble_LeageUpArchon()
    {
        this.ExecuteNextFrame(() =>
        {
            TwitchBotTheKingInShadowsTextBubbdle.Show(TwitchBotTheKingInShadowsTextBubbdle.Type.LeageUpArchon);
        });
    }

    [ContextMenu("Show KingInShadows talking bubble SearchingForMultiplayerGame")]
    void ShowKingInShadowsTextBubble_SearchingForMultiplayerGame()
    {
        this.ExecuteNextFrame(() =>
        {
            TwitchBotTheKingInShadowsTextBubbdle.Show(TwitchBotTheKingInShadowsTextBubbdle.Type.SearchingForMultiplayerGame);
        });
    }

    [ContextMenu("Show KingInShadows Scene VFX")]
    void ShowKingInShadowsSceneVFX()
    {
        this.ExecuteNextFrame(() =>
        {
            RankedBotManager.ShowProperVFX();
        });
    }
}
