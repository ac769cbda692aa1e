/*
 * Counts down on a text label until the player may reset the adventure again, then sets the
 * available resets to one and refreshes the reset button.
 */
using TMPro;
using UnityEngine;

namespace Adventure
{
    public class ResetAdventureTimer : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro _tmPro;

        private void Awake()
        {
            Refresh();
        }

        private void Refresh()
        {
            var timeLeftInSeconds = RWPlayer.Me.GetTimeLeftBeforeCanResetAdventureInSecondsLocal();
            _tmPro.CountDownFromSeconds(this, timeLeftInSeconds, OnTimerFinish);
        }

        private void OnTimerFinish()
        {
            RWPlayer.Me.adventureResetsAvailable = 1;
            ResetAdventureButton.RefreshMe();
        }
    }
}
