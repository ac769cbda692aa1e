/*
 * Sits behind the crafting panel as a collider: clicking it clears the enlarged card. The static
 * Enabled setter switches that collider through the single registered instance, so clicks behind
 * the panel can be let through or blocked.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class CraftingPanelBackClickBlocker : MonoBehaviour, IRWAutoTester
    {
        //private vars
        static CraftingPanelBackClickBlocker instance;

        BoxCollider _collider;

        //Unity's methods
        void Awake()
        {
            instance = this;
            _collider = GetComponent<BoxCollider>();

        }

        void OnDestroy()
        {
            // Clears the static only if it still points here, so a newer blocker survives an older
            // one's destruction.
            if (instance == this)
            {
                instance = null;
            }
        }

        //tester
        public static IRWAutoTester Tester { get { return instance; } }

        //events
        void OnClick()
        {
            DeckBuilderCard.ClearEnlargedCard();
        }

        //public methods

        public static bool Enabled
        {
            set
            {
                // With no instance, the setter only logs an error.
                if (instance == null)
                {
                    RWDebug.LogError("DeckBuilder.CraftingPanelBackClickBlocker.Enabled: instance is null!");
                    return;
                }

                // Disabling is ignored while the panels rotate, so the collider stays on. Enabling
                // always applies.
                if (value == false && RotatingPanelsRotator.GetIsRotating()) { return; }

                instance._collider.enabled = value;
            }
        }
    }
}
