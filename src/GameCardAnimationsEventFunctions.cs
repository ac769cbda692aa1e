/*
 * Lets an animation event on the card play the unit-hits-battlefield drop sound.
 */
using UnityEngine;
using ZalteNia;

public class GameCardAnimationsEventFunctions : MonoBehaviour
{

    public void PlayHitBattlefieldSound()
    {
        AudioClip sound = SoundsStorageManager.GetUnitHitBattlefieldOnDropSound();
        SoundsManager.Play(sound);
    }
}
