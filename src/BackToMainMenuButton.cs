/*
 * Returns the player to the main menu from whichever scene is loaded. A click must pass several
 * guards. It then latches so it acts only once, shows the loading circle, disables the button and
 * picks a handler from the scene flags. Every handler ends in FadeToMainMenu, which fades sound
 * and a black cover and then loads the main-menu scene. Some handlers first refresh user data or
 * cancel a match. StartBouncing runs a loop that bounces the button until the latch is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMainMenuButton : Button3DBase, IRWAutoTester
{
    [SerializeField] private float waitSecondsBetweenBounces = 3;
    [SerializeField] private float bounceScaleUp = 1.3f;
    /// <summary>
    /// Built once in Awake from the serialized interval, so the bounce loop reuses one object.
    /// Changing the interval after Awake has no effect.
    /// </summary>
    private WaitForSeconds waitSecondsBetweenBouncesWait;

    /// <summary>
    /// Handle from StartBouncing, kept so OnClick can stop the loop early.
    /// </summary>
    private Coroutine coroutineBounceUntilClickCache_;

    /// <summary>
    /// While true, OnClick returns before touching any state.
    /// </summary>
    public bool BBlockClicks;


    /// <summary>
    /// Set by the first accepted click and never reset in this class. It also ends the bounce loop.
    /// </summary>
    private bool _bAlreadyClicked = false;
    /// <summary>
    /// Static reference to the most recent instance to run Awake.
    /// </summary>
    public static BackToMainMenuButton Instance = null;

    protected override void Awake()
    {
        base.Awake();

        Instance = this;

        waitSecondsBetweenBouncesWait = new WaitForSeconds(waitSecondsBetweenBounces);
    }

    public void StartBouncing()
    {
        coroutineBounceUntilClickCache_ = StartCoroutine(bounceUntilClick());
    }

    private void OnClick()
    {
        // If blocked // could be because the OB didn't finish relevant phases.
        if (BBlockClicks) return;

        // To make it a one time clickable only.
        if (_bAlreadyClicked)
            return;

        // If dragging a card, ignore click.
        if (CardDragDropBase.CurrentlyDragged != null) return;

        // Guards run in this order: block flag, one-shot latch, card drag, disabled state. The
        // latch is set only after all of them pass.
        if (CurrentState == State.Disabled) return;

        _bAlreadyClicked = true;

        LoadingCircle.Show();

        // The bounce is stopped here only while the onboarding status is at or before that step,
        // compared as ints, so the enum order matters. In other cases the loop sees the latch and
        // exits after its current wait.
        if ((int) UserProfile.OnBoardingStatus <= (int) Constants.UserOnBoardingStatus.Opened_CardRewardsMessages_And_Packs)
        {
            coroutineBounceUntilClickCache_.Stop(this);
        }

        // Disabling the button makes any later click fail the state check as well.
        SetState(State.Disabled);

        // The first true scene flag wins, so this order decides the handler if more than one flag
        // is set. A scene that matches none fades straight to the menu.
        if (SceneInfo.InShop)
            HandleShopScene();

        else if (SceneInfo.InOpenChest)
            HandleOpenChestScene();

        else if (SceneInfo.InDeckBuilder)
            HandleDeckBuilderScene();

        else if (SceneInfo.InMultiplayer)
            HandleMultiplayerScene();

        else if (SceneInfo.InSingleplayer)
            HandleSingleplayerScene();

        else if (SceneInfo.InAdventure)
            HandleAdventureScene();

        else if (SceneInfo.InEvent)
            HandleEventScene();

        else if (SceneInfo.InFriendlyChallenge)
            HandleFriendlyChallengeScene();

        else
            FadeToMainMenu(0.25f);
    }

    private IEnumerator bounceUntilClick()
    {
        // The latch is checked before each bounce. After a click, the loop exits once the current
        // wait ends, which is up to 3 seconds with the default interval.
        while (!_bAlreadyClicked)
        {
            RWUtils.Bounce(transform, bounceScaleUp);
            yield return waitSecondsBetweenBouncesWait;
        }
    }

    #region Private Methods
    private void HandleShopScene()
    {
        // The fade happens only inside the user-data callback, so the loading circle stays up
        // until that callback runs.
        UserProfile.GetUserData(() =>
        {
            FadeToMainMenu(0.25f);
        });
    }

    private void HandleOpenChestScene()
    {
        UserProfile.GetUserData(() =>
        {
            FadeToMainMenu(0.25f);
        });
    }

    private void HandleDeckBuilderScene()
    {
        // After the data refresh, a player who hasn't finished first onboarding gets status
        // FinishedUserOnBoarding written, and the fade waits for that update's callback. Other
        // players fade at once.
        UserProfile.GetUserData(() =>
        {
            // Update OnBoarding status to signal that he finished it.
            if (!UserProfile.BFinishedFirstOnBoarding)
                UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.FinishedUserOnBoarding,
                    () =>
                    {
                        FadeToMainMenu(0.25f);
                    });
            else
                FadeToMainMenu(0.25f);
        });
    }

    private void HandleMultiplayerScene()
    {
        FadeToMainMenu(0.25f);
    }

    private void HandleSingleplayerScene()
    {
        FadeToMainMenu(0.25f);
    }

    private void HandleAdventureScene()
    {
        FadeToMainMenu(0.25f);
    }

    private void HandleEventScene()
    {
        FadeToMainMenu(0.25f);
    }

    private void HandleFriendlyChallengeScene()
    {
        // Blocks clicks and cancels the pending match, then fades only when the cancellation calls
        // back.
        ClickBlocker.Enabled = true;
        LoadingCircle.Show();

        ZalteNia.RWMatchManager.StartBattleMatchCanceled(() =>
        {
            FadeToMainMenu(0.25f);
        });
    }

    private void FadeToMainMenu(float duration_)
    {
        // Flags StorageManager to unload all resources on its next free-resources call, set before
        // the scene changes.
        StorageManager.BUnloadAllResourcesNextCallOfFreeResourcesFunction = true;
        // The argument is the reciprocal of the duration, for example 1 / 0.25 = 4.
        SoundElement.FadeOutAllSounds(1.0f / duration_);

        // The main-menu load and the hiding of the loading circle both wait until the fade to
        // black completes.
        BlackSpriteCover.Fade(true, duration_, () =>
            {
                SceneManager.LoadScene(Constants.GetMainMenuSceneName());
                LoadingCircle.Hide();
            });
    }
    #endregion
}
