/*
 * Emote choice button. Unless a campaign is running, it registers itself in a static list and
 * shows its emote type's text in the current language, and RefreshTextsToFitCurrentLanguage
 * re-runs that for every listed button. A click sends the emote through the network manager, in
 * bot games with a callback that makes the bot respond, and then hides the emotes panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using ZalteNia.UserControllers.UserAvatars;

namespace ZalteNia
{
    public class HeroEmoteOptionButton : Button3DBase
    {
        [SerializeField]
        private HeroEmoteType _type;

        [SerializeField]
        private TextMeshPro _text;

        protected override void Awake()
        {
            // In a campaign the button is hidden and never listed, so language refreshes skip it.
            if (Singleplayer.CampaignManager.InCampaign)
            {
                ShowImplement(false);
            }
            else
            {
                _list.Add(this);
                RefreshText();
            }
        }
        private void OnDestroy()
        {
            // For a campaign button that was never listed, the removal changes nothing.
            _list.Remove(this);
        }


        public static void RefreshTextsToFitCurrentLanguage()
        {
            foreach(HeroEmoteOptionButton emoteOptionButton_ in _list)
            {
                if (RWUtils.IsValid(emoteOptionButton_, "37"))
                {
                    emoteOptionButton_.RefreshText();
                }
            }
        }

        private void RefreshText()
        {
            RWUtils.RWSetTextMultilanguage(
                _text,
                HeroPlayEmotesPanel.GetText(_type),
                "1"
            );
        }

        private void OnClick()
        {
            if (GameManager.BBotOpponentMode)
            {
                RWNetworkManager.PlayMyHeroEmote(
                    _type,
                    () =>
                    {
                        MultiplayerBotEmotesResponseManager.ResponseTo(_type);
                    }
                );
            }
            else
            {
                RWNetworkManager.PlayMyHeroEmote(_type);
            }

            EmotesButtonsPanel.Hide();
        }

        [ContextMenu("Assign TextMeshPro Component")]
        private void Editor_AssignTextMeshProComponent()
        {
            // Editor helper that takes the TextMeshPro on the child whose name contains the given
            // text.
            _text = RWUtils.Editor_GetChildThatContainsStringInName(
                transform,
                "TextMeshPro_Emote"
            ).GetComponent<TextMeshPro>();
        }

        private static List<HeroEmoteOptionButton> _list = new List<HeroEmoteOptionButton>();
    }
}
