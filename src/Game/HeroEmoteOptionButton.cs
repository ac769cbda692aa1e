/*
 * One emote choice button. Outside campaign, each button adds itself to a static list and labels
 * itself with HeroPlayEmotesPanel's text for its type. RefreshTextsToFitCurrentLanguage relabels
 * every listed button. In campaign a button only hides itself and is never listed. A click plays
 * the emote through RWNetworkManager and then hides EmotesButtonsPanel.
 */
namespace Game
{
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;

    /// <summary>
    /// Each button that appears over the heroes of the local player when he wants his hero to say something.
    /// The button will be hidden in campaign mode.
    /// </summary>    
    public class HeroEmoteOptionButton : Button3DBase
    {
        #region Editor Vars

        [SerializeField]
        private HeroEmoteType _type;

        [SerializeField]
        private TextMeshPro _text;

        #endregion
        
        /// <summary>
        /// Holds the live non-campaign buttons; buttons add themselves in Awake and remove
        /// themselves in OnDestroy.
        /// </summary>
        private static List<HeroEmoteOptionButton> _list = new List<HeroEmoteOptionButton>();
        
        protected override void Awake()
        {
            if (Singleplayer.CampaignManager.InCampaign)
            {
                ShowInternal(false);
            }
            else
            {
                // Campaign buttons skip this, so language refreshes never touch them.
                _list.Add(this);
                RefreshText();
            }
        }

        private void OnDestroy()
        {
            // Removing a button that was never added, such as a campaign one, leaves the list
            // unchanged.
            _list.Remove(this);
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            foreach (HeroEmoteOptionButton item in _list)
            {
                // Skips entries that are no longer valid objects.
                if (RWUtils.IsValid(item))
                {
                    item.RefreshText();
                }
            }
        }

        private void RefreshText()
        {
            RWUtils.RWSetText(_text, HeroPlayEmotesPanel.GetText(_type));
        }

        private void OnClick()
        {
            RWNetworkManager.PlayMyHeroEmote(_type);
            EmotesButtonsPanel.Hide();
        }

        [ContextMenu("Assign TextMeshPro Component")]
        private void Editor_AssignTextMeshProComponent()
        {
            // Editor helper that finds the child whose name contains the given text and takes its
            // TextMeshPro.
            _text = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "TextMeshPro_Emote").GetComponent<TextMeshPro>();
        }
    }
}
