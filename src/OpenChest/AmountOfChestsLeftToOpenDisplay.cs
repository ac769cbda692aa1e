/*
 * Shows a localized chest count on a TextMeshPro through one static instance that Awake sets. The
 * static Set and RefreshTextsToFitCurrentLanguage forward to that instance and return early if
 * none has woken. The last amount is kept so that a language change can rebuild the same count in
 * the new language. The object starts hidden until Show(true) is called.
 */
using TMPro;
using UnityEngine;

namespace OpenChest
{
    public class AmountOfChestsLeftToOpenDisplay : MonoBehaviour
    {
        /// <summary>
        /// Single-instance handle. The component that ran Awake most recently is the one that gets
        /// updated.
        /// </summary>
        static AmountOfChestsLeftToOpenDisplay instance;
        TextMeshPro _textMesh_text;

        int _lastAmountOfDecksAssigned;

        private void Awake()
        {
            _textMesh_text = GetComponent<TextMeshPro>();
            instance = this;
            // Hidden from the start, so a caller has to call Show(true) before the count is
            // visible.
            Show(false);
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(instance, "23"))
                return;
            instance.RefreshMultilanguageTextInternal();
        }
        void RefreshMultilanguageTextInternal()
        {
            // Rebuilds the text from the stored amount. If Set was never called, the stored amount
            // is 0, which gives the plural form "You have 0 Chests" when the fallbacks apply.
            Set(_lastAmountOfDecksAssigned);
        }
        public static void Set(int amount_)
        {
            if (RWUtils.IsNull(instance, "21"))
                return;
            instance.SetInternal(amount_);
        }
        void SetInternal(int amount_)
        {
            string otpText_ = string.Empty;
            // Only 1 uses its own whole string. Every other count, including 0 and negatives, is
            // built as start + number + end. For example, 3 with both fallbacks gives "You have "
            // + 3 + " Chests".
            if (amount_ == 1)
            {
                otpText_ = RWUIMultilanguageManager.GetString("Scenes", "Shop", "ChestCounter1");
                otpText_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                    otpText_,
                    "You have 1 Chest",
                    "45");
            }
            else
            {
                string start_ = RWUIMultilanguageManager.GetString("Scenes", "Shop", "ChestCounter2");
                start_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                        start_,
                "You have ",
                "50");
                string end_ = RWUIMultilanguageManager.GetString("Scenes", "Shop", "ChestCounter3");
                end_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                    end_,
                " Chests",
                "52");
                otpText_ = start_ + amount_ + end_;
            }

            // Stored before the text is written, so a later language refresh reproduces this exact
            // count.
            _lastAmountOfDecksAssigned = amount_;
            RWUtils.RWSetTextMultilanguage(_textMesh_text, otpText_, "33");
        }

        public static void Show(bool bShow_)
        {
            if (instance == null)
            {
                RWDebug.LogError("AmountOfChestsLeftToOpenDisplay.Show: instance is null!");
                return;
            }
            instance.gameObject.SetActive(bShow_);
        }
    }
}
