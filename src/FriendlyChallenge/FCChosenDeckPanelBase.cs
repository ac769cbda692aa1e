/*
 * Shared base for the two friendly challenge deck panels, adding rank text, league icon, wins text
 * and a ready indicator to the generic chosen-deck panel. Its static methods act on the static
 * _instance of the concrete type T, so callers can toggle the indicator or refresh texts without
 * holding a reference.
 */
using GameSparks.Core;
using TMPro;
using UnityEngine;

namespace FriendlyChallenge
{
    public abstract class FCChosenDeckPanelBase<T> : ChosenDeckPanelBase<T> where T : FCChosenDeckPanelBase<T>
    {
        [SerializeField] protected TextMeshPro _rank;
        [SerializeField] protected SpriteRenderer _leagueIcon;

        [SerializeField] protected GameObject _readyIndicator;

        [SerializeField] protected TextMeshPro _wins;

        protected override void Awake()
        {
            base.Awake();

            // The indicator starts hidden until ShowReadyIndicator turns it on.
            RWUtils.SetActiveWithLog(_readyIndicator, false, "1");
        }

        public static void ShowReadyIndicator(bool bShow_)
        {
            GameObject readyIndicator = RWUtils.Get<T, GameObject>(_instance, "1", x => x._readyIndicator);

            RWUtils.SetActiveWithLog(readyIndicator, bShow_, "2");
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(_instance, "1"))
                return;

            _instance.RefreshTextsToFitCurrentLanguageProtected();
        }
    }
}
