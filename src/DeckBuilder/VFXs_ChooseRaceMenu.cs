/*
 * Spawns an effect for each button on the race selection menu. For each race that is unlocked but
 * not yet marked as seen in the server prefs, it also plays a one-time unlock animation. AwakeVFX
 * fills vfx_ChoosenRace_ActiveVFXs with one slot per button, UnlockRaceVFX plays the Animation in
 * a fixed slot, and DestroyVFX destroys and empties the slots. AwakeVFX only appends, so
 * DestroyVFX has to run before AwakeVFX is called again; otherwise slots 0 and 1 keep pointing at
 * the first set.
 */
namespace DeckBuilder
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;

    public class VFXs_ChooseRaceMenu : MonoBehaviour
    {
        /// <summary>
        /// Matched by index with vfx_ChooseRace: the prefab at i is spawned under the button at i.
        /// Both lists therefore need the same order, and there must be at least as many prefabs as
        /// buttons.
        /// </summary>
        [SerializeField]
        private List<GameObject> chooseRaceButton;

        [SerializeField]
        private List<GameObject> vfx_ChooseRace;

        /// <summary>
        /// Holds one slot per processed button, in button order. A slot is null when its race's
        /// unlock effect was already seen.
        /// </summary>
        private List<GameObject> vfx_ChoosenRace_ActiveVFXs = new List<GameObject>();

        public void UnlockRaceVFX(Card.Race race)
        {
            RWUtils.Try("1", () =>
            {
                // The slot indices are fixed: Monsters plays slot 0 and Nature plays slot 1. This
                // only lines up when the Monsters button comes first and the Nature button second
                // in chooseRaceButton.
                switch (race)
                {
                    case Card.Race.Monsters:
                        Animation vFXAnimation = vfx_ChoosenRace_ActiveVFXs[0].GetComponent<Animation>();
                        vFXAnimation.Play();
                        break;

                    case Card.Race.Nature:
                        vFXAnimation = vfx_ChoosenRace_ActiveVFXs[1].GetComponent<Animation>();
                        vFXAnimation.Play();
                        break;
                }
            });
        }

        public void AwakeVFX()
        {
            RWUtils.Try("1", () =>
            {
                if (chooseRaceButton.Count > 0)
                {
                    // Declared outside the loop, so it keeps races queued by earlier buttons, and
                    // each later button runs the scheduling loop below over all of them.
                    List<Card.Race> iRaces_ = new List<Card.Race>();

                    for (int i = 0; i < chooseRaceButton.Count; i++)
                    {
                        ChooseRaceButton chooseRaceButton = this.chooseRaceButton[i].GetComponent<ChooseRaceButton>();
                        Card.Race race = chooseRaceButton.MyRace;

                        // An unlocked race that was already seen gets a null slot and no effect.
                        // An unlocked race not yet seen is queued. A locked race, or any other
                        // race, falls through and still spawns its effect.
                        switch (race)
                        {
                            case Card.Race.Nature:
                                if (RWPlayer.Me.GetBCanChooseRace_Nature() == true)
                                {
                                    if (RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.BSeenDeckBuilderRaceUnlockEffect_Nature) == true)
                                    {
                                        // The null keeps every later slot index equal to its
                                        // button index.
                                        vfx_ChoosenRace_ActiveVFXs.Add(null);

                                        continue; // for
                                    }
                                    else
                                    {
                                        iRaces_.Add(Card.Race.Nature);
                                    }
                                }
                                break;

                            case Card.Race.Monsters:
                                if (RWPlayer.Me.GetBCanChooseRace_Monsters() == true)
                                {
                                    if (RWServerPlayerPrefs.GetIsTrue(RWServerPlayerPrefs.Type.BSeenDeckBuilderRaceUnlockEffect_Monsters) == true)
                                    {
                                        vfx_ChoosenRace_ActiveVFXs.Add(null);

                                        continue; // for
                                    }
                                    else
                                    {
                                        iRaces_.Add(Card.Race.Monsters);
                                    }
                                }
                                break;
                        }

                        GameObject iObject = GameObject.Instantiate(vfx_ChooseRace[i], this.chooseRaceButton[i].transform);
                        vfx_ChoosenRace_ActiveVFXs.Add(iObject);

                        if (iRaces_.Count > 0)
                        {
                            foreach (Card.Race iRace_ in iRaces_)
                            {
                                // Input stays blocked from here until the second timer fires,
                                // three seconds later in total.
                                UICamera.ignoreAllEvents = true;

                                if (RWDebug.IsDebug == true)
                                {
                                    RWDebug.Log("Starting unlock routine...");
                                }

                                // Example: Nature is unlocked and unseen at button 1, so it gets
                                // an effect in slot 1. After 1 second, slot 1's Animation plays.
                                // After 2 more seconds, input returns and the seen flag is saved,
                                // so the next AwakeVFX gives that slot null.
                                RWUtils.SetTimer(1.0f, () =>
                                {
                                    this.UnlockRaceVFX(iRace_);

                                    if (RWDebug.IsDebug == true)
                                    {
                                        RWDebug.Log("Starting unlock animation...");
                                    }

                                    RWUtils.SetTimer(2f, () =>
                                    {
                                        if (RWDebug.IsDebug == true)
                                        {
                                            RWDebug.Log("Finished unlock animation!");

                                        }
                                        UICamera.ignoreAllEvents = false;

                                        // Saving the seen flag here is what stops the animation
                                        // from replaying on later visits.
                                        switch (iRace_)
                                        {
                                            case Card.Race.Nature:
                                                RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.BSeenDeckBuilderRaceUnlockEffect_Nature, true);
                                                break;

                                            case Card.Race.Monsters:
                                                RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.BSeenDeckBuilderRaceUnlockEffect_Monsters, true);
                                                break;
                                        }
                                    }, false, false);
                                }, false, false);
                            }
                        }
                    }
                }
                else
                {
                    RWDebug.Log("Missing ChooseRaceButtons and VFXs in inspector of ChooseRaceMenu.");
                }
            });
        }

        public void DestroyVFX()
        {
            RWUtils.Try("1", () =>
            {
                // Destroys every slot, null ones included, then clears the list so the next
                // AwakeVFX starts again at index 0.
                if (vfx_ChoosenRace_ActiveVFXs.Count > 0)
                {
                    for (int i = 0; i < vfx_ChoosenRace_ActiveVFXs.Count; i++)
                    {
                        Destroy(vfx_ChoosenRace_ActiveVFXs[i]);
                    }

                    vfx_ChoosenRace_ActiveVFXs.Clear();
                }
                else
                {
                    if (RWDebug.IsDebug == true)
                    {
                        RWDebug.Log("Didn't add in AwakeVFX.");
                    }
                }
            });
        }

        /// <summary>
        /// These inspector context menu entries replay an unlock animation. The effects must
        /// already have been spawned by AwakeVFX.
        /// </summary>
        [ContextMenu("Play Unlock Nature Animation")]
        private void Editor_PlayUnlockNatureAnimation()
        {
            UnlockRaceVFX(Card.Race.Nature);
        }

        [ContextMenu("Play Unlock Monsters Animation")]
        private void Editor_PlayUnlockMonstersAnimation()
        {
            UnlockRaceVFX(Card.Race.Monsters);
        }
    }
}
