/*
 * Fills the act purchase panel at the two act-boundary campaign stages: stage 6 offers act II with
 * the monsters sprite, and stage 11 offers act III with the nature sprite. Awake registers the
 * instance that the static UpdatePanel uses.
 */
using Singleplayer;
using TMPro;
using UnityEngine;

namespace Singleplayer
{
    public class ActToPurchaseDisplay : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro price;
        [SerializeField]
        private TextMeshPro title;
        [SerializeField]
        private SpriteRenderer monstersSprite;
        [SerializeField]
        private SpriteRenderer natureSprite;

        #region externals

        public static ActToPurchaseDisplay instance;

        #endregion

        private void Awake()
        {
            instance = this;
        }

        #region external calls

        public static void UpdatePanel()
        {
            // Returns quietly when no panel has woken, so callers need not check.
            if (RWUtils.IsNull(instance, "37 instance"))
            {
                return;
            }
            instance.UpdatePanelInternal();
        }

        #endregion

        private void UpdatePanelInternal()
        {
            // Any other stage leaves the texts and sprites as they were.
            if (CampaignManager.CurrentStage == 6)
            {
                title.RWSetTextMultilanguage("Unlock Campaign:\nACT II");
                price.RWSetTextMultilanguage("3.99$");
                monstersSprite.SetEnabled(true);
                natureSprite.SetEnabled(false);
            }
            else if (CampaignManager.CurrentStage == 11)
            {
                title.RWSetTextMultilanguage("Unlock Campaign:\nACT III");
                price.RWSetTextMultilanguage("3.99$");
                monstersSprite.SetEnabled(false);
                natureSprite.SetEnabled(true);
            }
        }
    }
}
