using System;
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Explains a click on the locked crafting button: a new player enters crafting once the runes for
    /// its tutorial are collected ({0} in the text is that amount). Its text is
    /// Scenes/DeckBuilder/CraftingRequiresMoreRunes in the current language, or the English text when
    /// there is none; the player closes it.
    /// </summary>
    public class CraftingRequiresMoreRunesMessage : TweenPanelSingleton<CraftingRequiresMoreRunesMessage>
    {
        [SerializeField]
        private TextMeshPro _textMesh_text;

        public override void ShowAnimate(bool bShow_, Action onFinish_ = null)
        {
            if (bShow_)
            {
                RefreshText();
            }
            base.ShowAnimate(bShow_, onFinish_);
        }

        private void RefreshText()
        {
            if (_textMesh_text == null)
            {
                _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
            }
            if (RWUtils.IsNull(_textMesh_text, "CraftingRequiresMoreRunesMessage _textMesh_text"))
            {
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "CraftingRequiresMoreRunes");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Crafting opens once you have {0} Runes.", "CraftingRequiresMoreRunesMessage");
            _textMesh_text.RWSetTextMultilanguage(string.Format(text_, Constants.DECKBUILDER.CRAFTING.TUTORIAL_REQUIRES), "CraftingRequiresMoreRunesMessage");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
