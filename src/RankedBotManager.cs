/*
 * Holds the ranked-bot event settings and per-league bot decks, and plays the event's one-time
 * menu visual effects. Parse fills the static fields from a GameSparks payload, replacing earlier
 * values. GetBShouldShowVFXNow decides from those fields, player progress and saved flags whether
 * the effect is due in the current scene. ShowProperVFX then blocks events, records the scene's
 * seen flag and spawns the effect. In the multiplayer menu it also schedules ShowWinBotQuest,
 * which adds a local quest and shows the quest panel.
 */
using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

public static class RankedBotManager
{
    public static bool IsOn = false;
    public static bool BShowVisualEffects = false;
    public static int TryFindAfterDurationInSeconds = 0;
    /// <summary>
    /// Rebuilt from the "findChances" list on each Parse, so entries from an earlier payload are
    /// discarded.
    /// </summary>
    public static List<FindChance> FindChances = new List<FindChance>();

    /// <summary>
    /// Keyed by league; UnRanked never gets an entry, and a league has one only if Parse's callback
    /// ran for its list.
    /// </summary>
    public static Dictionary<League.Name, List<Deck>> Decks = new Dictionary<League.Name, List<Deck>>();

    /// <summary>
    /// One duration and chance pair, read from an entry of the "findChances" list.
    /// </summary>
    public class FindChance
    {
        public int duration = 0;
        public int chance = 0;
    }

    /// <summary>
    /// Every check must pass: first onboarding finished, quest group at least 1, then effects
    /// enabled. Only the main menu and multiplayer scenes can return true, and only while their own
    /// seen flag is unset; any other scene gives false.
    /// </summary>
    public static bool GetBShouldShowVFXNow()
    {
        if (!UserProfile.BFinishedFirstOnBoarding)
        {
            return false;
        }

        if (RWPlayer.Me.questsGroup < 1)
        {
            return false;
        }

        if (!BShowVisualEffects)
        {
            return false;
        }

        if (SceneInfo.InMainMenu)
        {
            if (!RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.RankedBotEvent_SeenVFX_MainMenu))
            {
                return true;
            }
        }
        else if (SceneInfo.InMultiplayer)
        {
            if (!RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.RankedBotEvent_SeenVFX_MultiplayerMenu))
            {
                return true;
            }
        }

        return false;
    }

    public static void ShowProperVFX()
    {
        if (SceneInfo.InMainMenu)
        {
            var vfxPrefab = StorageManager.GetPrefab("VFX_MainMenu", RWAssetBundle.Type.GlobalVfx, false);
            // Events are blocked before the flag is saved and before the effect spawns three
            // frames later.
            new RWUtils.BlockEventsHandler().Start(RWUtils.BlockReason.AfterBattle_AboveCutsceneWithSingleplayerProgress_SeeVisualsBeforePlayFullscreen_QuestProgr);

            // Saving the flag makes GetBShouldShowVFXNow return false in this scene from now on.
            RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.RankedBotEvent_SeenVFX_MainMenu, true);
            RWUtils.ExecuteAfterFrames(3, () =>
            {
                RWUtils.Spawn(vfxPrefab, RWUIRoot.GetTransform());
            });
            
        }
        else if (SceneInfo.InMultiplayer)
        {
            var vfxPrefab = StorageManager.GetPrefab("VFX_MultiplayerMenu", RWAssetBundle.Type.GlobalVfx, false);
            var blockEventsObject = new RWUtils.BlockEventsHandler();
            blockEventsObject.Start(RWUtils.BlockReason.AfterBattle_MultiplayerSeeVisualsBeforeFullscreenQuestWinBot5Times_Carousel);

            // The win-bot quest is shown only in the multiplayer branch, through a timer of 6 that
            // runs alongside the effect.
            RWUtils.SetTimer(6f, ShowWinBotQuest);

            RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.RankedBotEvent_SeenVFX_MultiplayerMenu, true);
            RWUtils.ExecuteAfterFrames(3, () =>
            {
                RWUtils.Spawn(vfxPrefab, RWUIRoot.GetTransform());
            });
            
        }
    }

    private static void ShowWinBotQuest()
    {
        var questShortCode = "winBot5Times";

        // The dictionary indexer overwrites any existing entry under this short code with a fresh
        // local quest at 0 of 5.
        UserProfile.CurrentData.UpdatedRegularQuests[questShortCode] = new RegularQuest
        {
            ShortCode = questShortCode,
            MyPrizeType = RegularQuest.PrizeType.Card,
            Kind = Constants.AchievementKind.quest,
            Counter = 0,
            Goal = 5,
            AchievementType = "winBot5Times_AddedLocally"
        };

        UpdatedRegularQuestsPanel.Show();
    }

    public static void Parse(GSData data_)
    {
        if(data_.IsNull("1"))
        {
            return;
        }

        // Settings are read only inside RWUtils.Do's callback.
        GSData settings = data_.GetGSData("settings");
        RWUtils.Do(settings, (GSData lSettins_) =>
          {
              IsOn = lSettins_.GetBoolean("isOn").ToBool();
              TryFindAfterDurationInSeconds = lSettins_.GetInt("tryFindAfterDurationInSeconds").ToInt();
              BShowVisualEffects = lSettins_.GetBoolean("bShowVisualEffects").ToBool();
              // A new list is assigned before the loop, so each entry is appended once per Parse.
              FindChances = new List<FindChance>();
              List<GSData> temp = lSettins_.GetGSDataList("findChances");
              RWUtils.Do(temp, (List<GSData> lFindChances_) =>
              {
                  foreach(var findChance in lFindChances_)
                  {
                      FindChances.Add(new FindChance { duration = findChance.GetInt("duration").ToInt(), chance = findChance.GetInt("chance").ToInt() });
                  }
              });
          });

        GSData decks = data_.GetGSData("decks");
        RWUtils.Do(decks,(GSData lDecks_) =>
        {
            // Cleared before the league loop, so leagues missing from the new payload lose their
            // old decks.
            Decks.Clear();
            foreach (League.Name iValue_ in Enum.GetValues(typeof(League.Name)))
            {
                if (iValue_ == League.Name.UnRanked)
                { continue; }

                RWUtils.Do(lDecks_.GetGSDataList(iValue_.ToString()), "29", (List<GSData> lList_) =>
                {
                    // A fresh list per league, so repeated entries in one payload are kept and
                    // nothing from an earlier parse carries over.
                    Decks[iValue_] = new List<Deck>();
                    foreach (GSData d in lList_)
                    {
                        Decks[iValue_].Add(new Deck(d));
                    }
                });
            }
        });
    }
}
