/*
 * The ShowAnimate override refreshes the text on every show before the base animation runs, so
 * each opening uses the language current at that moment. Show(bool) only chooses between the
 * singleton's SimpleShow and SimpleHide.
 */
using System;
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// The panel that explains fusion. Its text is Scenes/DeckBuilder/FusionInstructions in the
    /// current language, or the English text when there is none; the player closes it.
    /// </summary>
    public class FusionInstructionPanel : TweenPanelSingleton<FusionInstructionPanel>
    {
        [SerializeField]
        private TextMeshPro _textMesh_text;

        public static void Show(bool bShow_)
        {
            if (bShow_)
            {
                SimpleShow();
            }
            else
            {
                SimpleHide();
            }
        }

        public override void ShowAnimate(bool bShow_, Action onFinish_ = null)
        {
            if (bShow_)
            {
                // The text is set before the animation starts, so the panel comes in already
                // showing the new text.
                RefreshText();
            }
            base.ShowAnimate(bShow_, onFinish_);
        }

        private void RefreshText()
        {
            if (_textMesh_text == null)
            {
                // The serialized mesh may be unset; the first TextMeshPro in the children is
                // taken, inactive ones included, and kept for later shows.
                _textMesh_text = GetComponentInChildren<TextMeshPro>(true);
            }
            if (RWUtils.IsNull(_textMesh_text, "FusionInstructionPanel _textMesh_text"))
            {
                // Without a text mesh the text is left alone, but the panel still animates.
                return;
            }
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "FusionInstructions");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Fusion turns cards into brand new ones. Drag cards into the Fusion List and click Transmute: when the cards make a known combination, you get the new card.", "FusionInstructionPanel");
            _textMesh_text.RWSetTextMultilanguage(text_, "FusionInstructionPanel");
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
